/*
 * Window that captures one picture from the WIA device whose ID it was given, then hands the
 * result back through the caller's uParametroForm. The capture button looks up the device, takes
 * the picture, scales it to the requested size and returns it with Cancelo false. The cancel
 * button returns with Cancelo true. Both paths call param.Deleg_param_retorn before closing, so
 * the caller must set that delegate.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows;

namespace xCore.Formulario
{
    /// <summary>
    /// Toma una foto del dispositivo WIA (Windows Image Acquisition) indicado y la devuelve en
    /// param.Objeto como System.Drawing.Image.
    /// </summary>
    public partial class ufImageAdquire : Window
    {
        const string wiaCommandTakePicture = "{AF933CAC-ACAD-11D2-A093-00C04F72DC3C}";

        uParametroForm param;
        int ancho;
        int alto;
        string deviceID;

        public ufImageAdquire(uParametroForm param_, int ancho_, int alto_, string deviceID_)
        {
            InitializeComponent();
            param = param_;
            ancho = ancho_;
            alto = alto_;
            deviceID = deviceID_;
        }

        private void btnCapturar_Click(object sender, RoutedEventArgs e)
        {
            // WIA por COM, enlazado en tiempo de ejecucion por su ProgID.
            dynamic manager = Activator.CreateInstance(Type.GetTypeFromProgID("WIA.DeviceManager"));
            foreach (dynamic info in manager.DeviceInfos)
            {
                // Devices are matched by exact ID. If none matches, a message shows and the window
                // stays open for another try.
                if (info.DeviceID == deviceID)
                {
                    dynamic item = info.Connect().ExecuteCommand(wiaCommandTakePicture);
                    byte[] bytes = (byte[])item.Transfer().FileData.BinaryData;
                    using (MemoryStream ms = new MemoryStream(bytes))
                    using (Image foto = Image.FromStream(ms))
                    {
                        // The Bitmap constructor draws a scaled copy, so the decoded image and its
                        // stream can be disposed right after.
                        param.Objeto = new Bitmap(foto, ancho, alto);
                    }
                    param.Cancelo = false;
                    param.Deleg_param_retorn(param);
                    this.Close();
                    return;
                }
            }
            MessageBox.Show("No se encuentra el dispositivo de captura " + deviceID);
        }

        private void btnCancelar_Click(object sender, RoutedEventArgs e)
        {
            param.Cancelo = true;
            param.Deleg_param_retorn(param);
            this.Close();
        }
    }
}
