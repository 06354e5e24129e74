using System;
using System.Globalization;
using System.IO;
using xCore.Manage;

namespace xCore.SecurityManage
{
    /// <summary>
    /// Licencia del producto: la clave es el texto cifrado (password: el producto) de
    /// "MAC&amp;serie de disco&amp;yyyyMMdd", este equipo y el ultimo dia de la licencia.
    /// </summary>
    public class cActivacion
    {
        string producto;
        cEncrypt encrypt = new cEncrypt(cEncrypt.SymmProvEnum.DES);

        public cActivacion(string producto_)
        {
            producto = producto_;
        }

        /// <summary>
        /// Cierto solo si la clave se descifra, nombra este equipo y su dia no ha pasado; nunca
        /// lanza una excepcion.
        /// </summary>
        public bool verificarVigenciaClave(string clave)
        {
            try
            {
                cWMI wmi = new cWMI();
                string[] partes = encrypt.Decrypt(clave, producto).Split('&');
                return partes.Length == 3
                    && partes[0] == wmi.MAC_GET_ArrayList()[0].ToString().Trim()
                    && partes[1] == wmi.HD_GET_SerialsNOs()[0].ToString().Trim()
                    && ultimoDia(partes[2]) >= DateTime.Today;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Dias desde hoy hasta el ultimo dia de la licencia.
        /// </summary>
        public int calcularDiasActivacion(string clave)
        {
            return (ultimoDia(encrypt.Decrypt(clave, producto).Split('&')[2]) - DateTime.Today).Days;
        }

        public void putKeyOnFile(string clave)
        {
            File.WriteAllText(rutaClave(), clave);
        }

        /// <summary>
        /// La clave guardada, o "" si no hay ninguna.
        /// </summary>
        public string getKeyFromFile()
        {
            string ruta = rutaClave();
            return File.Exists(ruta) ? File.ReadAllText(ruta) : "";
        }

        /// <summary>
        /// El mismo fichero que borra fActivacion.
        /// </summary>
        private string rutaClave()
        {
            return uSistema.coreConfig.RutaSistema + @"\" + producto + @".key";
        }

        private static DateTime ultimoDia(string yyyyMMdd)
        {
            return DateTime.ParseExact(yyyyMMdd, "yyyyMMdd", CultureInfo.InvariantCulture);
        }
    }
}
