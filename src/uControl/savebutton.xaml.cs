using System.Windows;
using System.Windows.Controls;

namespace ERP.uControl
{
    /// <summary>
    /// Lógica de interacción para SaveButton.xaml
    /// </summary>
    public partial class SaveButton : UserControl
    {
        /// <summary>
        /// Has no logic beyond loading its XAML.
        /// </summary>
        public SaveButton()
        {
            InitializeComponent();

        }

    }
}
