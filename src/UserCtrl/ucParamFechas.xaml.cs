/*
 * Code-behind that builds the control from ucParamFechas.xaml; its accept click handler holds no
 * logic.
 */
using System.Windows;
using System.Windows.Controls;
using xCore;

namespace ERP.UserCtrl
{
    /// <summary>
    /// Lógica de interacción para ucParamFechas.xaml
    /// </summary>
    public partial class ucParamFechas : UserControl
    {
        public ucParamFechas()
        {
            InitializeComponent();
        }

        private void btn_Aceptar_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
