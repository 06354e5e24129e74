using System.Windows;
using System.Windows.Controls;


namespace ERP.UserCtrl
{
    /// <summary>
    /// Lógica de interacción para ucPersonaContacto.xaml
    /// </summary>
    public partial class ucPersonaContacto : UserControl
    {
        /// <summary>
        /// Has no logic beyond loading its XAML.
        /// </summary>
        public ucPersonaContacto()
        {
            InitializeComponent();
        }

   
    }
}
