/*
 * Edits a list of contact entries in a grid, where each row's type combobox draws from contact
 * types read once from the shared system dataset. The backing list is a plain List<cContacto>, so
 * adding and removing rows change the list and then call Items.Refresh for the grid to show it. A
 * caller can replace the list through setListaContactos or ListaContactos, and calls valida before
 * saving. valida walks the list in order and stops at the first row with a missing type or value,
 * putting the grid into edit on that cell.
 */
namespace ERP.UserCtrl
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using ERP.Clase.Maestros;
    using xCore;
    using ERP.Clase.Comun;

    /// <summary>
    /// Lógica de interacción para ucContactos.xaml
    /// </summary>
    public partial class ucContactos : UserControl
    {
        List<cTipoContacto> listaTipoContacto;

        List<cContacto> _listaContactos;
        
        /// <summary>
        /// Assigning this property does not rebind the grid; only setListaContactos and the Loaded
        /// handler set ItemsSource.
        /// </summary>
        public List<cContacto> ListaContactos
        {
            get { return _listaContactos; }
            set { _listaContactos = value; }
        }
        
        public ucContactos()
        {
            InitializeComponent();

            // In the designer the constructor returns before reading the dataset, so both lists
            // stay null there.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject())) return;

            listaTipoContacto = new List<cTipoContacto>();
            
            // Rows whose marcaBorrado is null count as not deleted; types come back sorted by the
            // tipoContacto column.
            foreach (DataRow dr in uSistema.ds_Sistema.Tables["TipoContacto"].Select("isnull(marcaBorrado,0)=0", "tipoContacto").ToArray())
            {
                listaTipoContacto.Add(cTipoContacto.row2cTipoContacto(dr));
            }
            
            _listaContactos = new List<cContacto>();
        }

        #region **** carga y changes ****

        private void gridContactos_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged)
            {
                // Ten pixels are reserved, and the remaining width is split 20/40/40; for example,
                // a width of 510 gives 100, 200 and 200. Every header must be a TextBlock and each
                // title must appear once, or the cast or Single throws.
                double largo = (e.NewSize.Width) - 10;
                gridContactos.Columns.Single(x => ((TextBlock)x.Header).Text == "Tipo").Width = largo * 0.2;
                gridContactos.Columns.Single(x => ((TextBlock)x.Header).Text == "Contacto").Width = largo * 0.4;
                gridContactos.Columns.Single(x => ((TextBlock)x.Header).Text == "Observaciones").Width = largo * 0.4;
            }
        }

        private void uContacto_Loaded(object sender, RoutedEventArgs e)
        {
            // The grid is bound to whatever list is current when the control loads, including one
            // set earlier through the property.
            gridContactos.ItemsSource = _listaContactos;
        }

        #endregion

        #region *** button events ***

        private void btn_AñadirContacto_Click(object sender, RoutedEventArgs e)
        {
            _listaContactos.Add(new cContacto());
            gridContactos.Items.Refresh();
        }

        private void cmbIdTipoContacto_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox cmb = (ComboBox) sender;
            // Every row's combobox shares the same type list instance.
            cmb.ItemsSource = listaTipoContacto;
        }

        private void btn_EliminarContacto_Click(object sender, RoutedEventArgs e)
        {
            // The selected items are copied with ToList before removal, because removing from the
            // bound list changes SelectedItems during the loop.
            if (gridContactos.SelectedIndex > -1)
            {
                // The selected contacts themselves are removed, whatever the sort order.
                foreach (cContacto contacto in gridContactos.SelectedItems.Cast<cContacto>().ToList())
                    _listaContactos.Remove(contacto);
                gridContactos.Items.Refresh();
            }
        }

        #endregion

        public void setListaContactos(List<cContacto> ListaContactos_)
        {
            _listaContactos = ListaContactos_;
            this.gridContactos.ItemsSource = _listaContactos;
            gridContactos.Items.Refresh();
        }

        /// <summary>
        /// A null or empty list passes. A row is checked for its type before its value, and the
        /// first failure ends the loop, so only one warning is shown.
        /// </summary>
        public bool valida()
        {
            bool valida = true;

            if (this.ListaContactos != null)
            {
                foreach (cContacto itemCont in ListaContactos)
                {
                    if (itemCont.idTipoContacto == null || itemCont.idTipoContacto.Trim() == "")
                    {
                        System.Windows.MessageBox.Show("Por favor informe un Tipo de Contacto", "Atencion", MessageBoxButton.OK, MessageBoxImage.Warning);
                        this.gridContactos.Focus();
                        // The failing row's Tipo cell is made current and scrolled into view
                        // before BeginEdit, so editing starts on that exact cell.
                        System.Windows.Controls.DataGridCellInfo cellInfo = new System.Windows.Controls.DataGridCellInfo(itemCont, gridContactos.Columns.Single(x => ((System.Windows.Controls.TextBlock)x.Header).Text == "Tipo"));
                        this.gridContactos.CurrentCell = cellInfo;
                        this.gridContactos.ScrollIntoView(itemCont);
                        gridContactos.BeginEdit();
                        valida = false;
                        break;
                    }

                    if (itemCont.contacto == null || itemCont.contacto.Trim()=="")
                    {
                        System.Windows.MessageBox.Show("Por favor informe el contacto", "Atencion", MessageBoxButton.OK, MessageBoxImage.Warning);
                        this.gridContactos.Focus();
                        System.Windows.Controls.DataGridCellInfo cellInfo = new System.Windows.Controls.DataGridCellInfo(itemCont, gridContactos.Columns.Single(x => ((System.Windows.Controls.TextBlock)x.Header).Text == "Contacto"));
                        this.gridContactos.CurrentCell = cellInfo;
                        this.gridContactos.ScrollIntoView(itemCont);
                        gridContactos.BeginEdit();
                        valida = false;
                        break;
                    }
                }
            }

            return valida;
        }
    }
}
