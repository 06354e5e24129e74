using System;
using System.Net;
using System.Net.Sockets;

namespace xCore.Manage
{
    /// <summary>
    /// Cliente SNTP: pide la hora al servidor por UDP, puerto 123.
    /// </summary>
    public class cNTPClient
    {
        string host;

        /// <summary>
        /// Hora de recepcion del servidor, en hora local.
        /// </summary>
        public DateTime ReceiveTimestamp { get; private set; }

        public cNTPClient(string host_)
        {
            host = host_;
        }

        /// <summary>
        /// Lanza una excepcion si el servidor no responde en 5 segundos. El reloj local no se
        /// ajusta aqui, sea cual sea updateSystemTime.
        /// </summary>
        public void Connect(bool updateSystemTime)
        {
            byte[] datos = new byte[48];
            datos[0] = 0x1B; // LI 0, version 3, modo cliente

            using (UdpClient udp = new UdpClient())
            {
                udp.Client.ReceiveTimeout = 5000;
                udp.Connect(host, 123);
                udp.Send(datos, datos.Length);
                IPEndPoint remoto = null;
                datos = udp.Receive(ref remoto);
            }

            // Receive Timestamp: segundos desde 1900 y fraccion, en big-endian, desde el byte 32.
            ulong segundos = (ulong)datos[32] << 24 | (ulong)datos[33] << 16 | (ulong)datos[34] << 8 | datos[35];
            ulong fraccion = (ulong)datos[36] << 24 | (ulong)datos[37] << 16 | (ulong)datos[38] << 8 | datos[39];
            ReceiveTimestamp = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                .AddSeconds(segundos)
                .AddMilliseconds(fraccion * 1000.0 / 0x100000000L)
                .ToLocalTime();
        }
    }
}
