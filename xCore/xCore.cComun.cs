using System.Windows;
using System.Windows.Controls;

namespace xCore
{
    /// <summary>
    /// Utilidades de controles WPF.
    /// </summary>
    public static class cComun
    {
        public static void SetAutoWithDataGridColumn(ref DataGrid grid)
        {
            foreach (DataGridColumn columna in grid.Columns)
            {
                columna.Width = DataGridLength.Auto;
            }
        }

        /// <summary>
        /// Saca el control de donde esta: su pestaña deja el TabControl, su ventana se cierra o
        /// deja el panel.
        /// </summary>
        public static void cerrarUserControl(UserControl control)
        {
            if (control.Parent is TabItem tab)
            {
                ItemsControl.ItemsControlFromItemContainer(tab).Items.Remove(tab);
            }
            else if (control.Parent is Window ventana)
            {
                ventana.Close();
            }
            else if (control.Parent is Panel panel)
            {
                panel.Children.Remove(control);
            }
        }
    }
}
