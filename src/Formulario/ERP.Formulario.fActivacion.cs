/*
 * Runs the activation window for one product. On load it builds a seed from the first MAC address,
 * the first disk serial and an NTP timestamp, encrypts it with DES using the product name, and
 * shows it to the user. When the user enters a key, the shared cActivacion instance checks it,
 * works out the licence days and writes it to the product's .key file. That cActivacion is built
 * in the constructor from the same product name, so it exists before the click handler can use it.
 */
using System;
using System.Collections;
using System.Windows;
using System.Globalization;
using xCore;
using xCore.SecurityManage;
using xCore.Manage;

namespace ERP.Formulario
{
    /// <summary>
    /// Logica de interacción para fActivacion.xaml
    /// </summary>
    public partial class fActivacion : Window
    {
        /// <summary>
        /// The product name is used in three places: the window title, the encryption key for the
        /// seed, and the base name of the .key file in RutaSistema.
        /// </summary>
        string _producto;

        public fActivacion(string producto_)
        {
            InitializeComponent();
            _producto = producto_;
            act = new cActivacion(_producto);
            this.Title = "Activacion de producto (" + _producto + ")";
        }

        cWMI wmi = new cWMI();
        /// <summary>
        /// The NTP time makes the seed depend on the moment of activation as well as on the
        /// hardware.
        /// </summary>
        cNTPClient sntpCLIENT = new cNTPClient(uSistema.hostNTP);
        cEncrypt encriptSEED = new cEncrypt(cEncrypt.SymmProvEnum.DES);
        cActivacion act;

        private void fActivacion_Loaded(object sender, RoutedEventArgs e)
        {
            String s_hora = "";
            String seed = "";
            try
            {
                //Recogida de firmas hardware segun clase xCore.Manage.cWMI
                ArrayList MACSList = wmi.MAC_GET_ArrayList();
                // If no MAC address is found, the code treats it as having no valid network and
                // asks the application to shut down.
                if (MACSList.Count == 0)
                {
                    MessageBox.Show("El sistema necesita conexion a internet valida para activarse");
                    Application.Current.Shutdown();

                }
                ArrayList HDSList = wmi.HD_GET_SerialsNOs();
                if (HDSList.Count == 0)
                {
                    MessageBox.Show("El sistema no ha sido capaz de identificar la firma de hardware de su ordenador, comuniquese con el soporte técnico de Calrevo informatica.");
                    Application.Current.Shutdown();
                }
                // The seed is laid out as MAC&serial& followed by the timestamp. Only the first
                // entry of each list is used, with spaces trimmed.
                seed += MACSList[0].ToString().Trim() + "&";
                seed += HDSList[0].ToString().Trim() + "&";
                

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error en el chequeo de firma de hardware: " + ex.Message);
                Application.Current.Shutdown();
            }
            try
            {
                //Recogida de sello tiempo NTP
                sntpCLIENT.Connect(false);
                // A fixed en-US culture and the 24-hour yyyyMMddHHmmss pattern always give a
                // 14-digit stamp, whatever the user's locale.
                s_hora = sntpCLIENT.ReceiveTimestamp.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                seed += s_hora.Trim();

            }
            catch(Exception ex)
            {
                MessageBox.Show("El sistema necesita conexion a internet valida para activarse, error: " + ex.Message);
                Application.Current.Shutdown();
            }
            // The product name is the encryption key, so the same machine at the same moment
            // produces a different seed for each product.
            this.txt_SemillaActivacion.Text = encriptSEED.Encrypt(seed, _producto);
        }
        private void btnActivar_Click(object sender, RoutedEventArgs e)
        {
            int diasActivacion = 0;

            // An invalid key only shows a message, and the window stays open for another try.
            if (!act.verificarVigenciaClave(txt_LlaveActivacion.Text)){
                MessageBox.Show("La Clave Introducida no es valida");
            }else{
                int dias = act.calcularDiasActivacion(txt_LlaveActivacion.Text);
                // Any existing key file is deleted before putKeyOnFile runs, so the new key is
                // written without an earlier file present.
                if (System.IO.File.Exists(uSistema.coreConfig.RutaSistema + @"\" + _producto + @".key"))
                {
                    System.IO.File.Delete(uSistema.coreConfig.RutaSistema + @"\" + _producto + @".key");
                    act.putKeyOnFile(txt_LlaveActivacion.Text);
                    diasActivacion = dias;
                }
                else
                {
                    //meto la licencia
                    act.putKeyOnFile(txt_LlaveActivacion.Text);
                    diasActivacion = dias;
                    
                }
                // The days reported are those calculated from the entered key.
                MessageBox.Show("El producto ha sido registrado le quedan " + dias.ToString() + " dias de licencia...");
                this.Close();
               
            }
        }
    }
}
