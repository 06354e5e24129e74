/*
 * Searches CRM records in a grid and, in picking modes, returns the chosen id to the caller. The
 * uParametroForm passed in selects a modoBusqueda through its modo. The search button loads the
 * full list for that mode's query from cBusquedaCRM_, then filters it in memory by the typed
 * words. In the person and company modes, a double click sends the selected id through the
 * caller's Deleg_param_retorn and closes the window. The remaining handlers move, resize, close
 * and restyle the window's own caption buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using xCore;
using ERP.Clase;

namespace ERP.Formulario
{
    public partial class fBuscar : Window
    {
        uParametroForm paramForm;
        /// <summary>
        /// Members are reached by casting paramForm.modo, so their order matters: 0 is the main
        /// window, 1 is persons and 2 is companies.
        /// </summary>
        public enum modoBusqueda
        {
            mainWindow,
            buscarPersonas,
            buscarEmpresas
        }
        public fBuscar(uParametroForm modo_)
        {
            InitializeComponent();
            paramForm = modo_;
        }
        private void criterioBusqueda_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter runs the search by raising the search button's Click event, so both paths
            // share one handler.
            if(e.Key == System.Windows.Input.Key.Return)
            {
                this.btnBuscar.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
            }
        }
        private void fMainContact_Loaded(object sender, RoutedEventArgs e)
        {

            // Each hidden column is found by its header text. Single throws if no column, or more
            // than one, has that header. The found DisplayIndex is then used as the position in
            // Columns, so the display order must match the collection order.
            ERP.Clase.cBusquedaCRM_.gridAdjust(ref this.gridBusqueda, 5);
            this.gridBusqueda.Columns[this.gridBusqueda.Columns.Where(x => (string)x.Header == "id").Single()
                                   .DisplayIndex].Visibility = System.Windows.Visibility.Hidden;
            this.gridBusqueda.Columns[this.gridBusqueda.Columns.Where(x => (string)x.Header == "criterio").Single()
                                   .DisplayIndex].Visibility = System.Windows.Visibility.Hidden;
            this.gridBusqueda.Columns[this.gridBusqueda.Columns.Where(x => (string)x.Header == "tipo").Single()
                                   .DisplayIndex].Visibility = System.Windows.Visibility.Hidden;
            cComun.SetAutoWithDataGridColumn(ref this.gridBusqueda);

            switch ((modoBusqueda)paramForm.modo)
            {
                case modoBusqueda.mainWindow:
                    break;
                // Both add buttons are hidden in the person and company picking modes, while main
                // mode keeps them visible.
                case modoBusqueda.buscarPersonas:
                    this.btn_AñadirEmpresa.Visibility = System.Windows.Visibility.Hidden;
                    this.btn_AñadirPersona.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case modoBusqueda.buscarEmpresas:
                    this.btn_AñadirEmpresa.Visibility = System.Windows.Visibility.Hidden;
                    this.btn_AñadirPersona.Visibility = System.Windows.Visibility.Hidden;
                    break;

            }
        }
        private void gridBusqueda_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        { 
            uParametroForm prm;

            switch ((modoBusqueda)paramForm.modo)
            {
                case modoBusqueda.mainWindow:
                    // Main mode reads the selected row's tipo but sends nothing back to the caller
                    // and leaves the window open.
                    if (!(gridBusqueda.SelectedIndex < 0))
                    {
                        cBusquedaCRM_ aux = (cBusquedaCRM_)gridBusqueda.SelectedItem;

                        if (aux.tipo == "Persona")
                        {
                        }
                        else if (aux.tipo == "Empresa")
                        {
                        }
                    }

                    break;
                case modoBusqueda.buscarPersonas:
                    // SelectedIndex is -1 when no row is selected, so the double click returns
                    // nothing and the window stays open.
                    if (gridBusqueda.SelectedIndex < 0)
                        break;
                    // The result is sent as a new uParametroForm named retornoIdPersona, with the
                    // record id in Objeto. The caller's delegate runs before this window closes.
                    prm = new uParametroForm(-1, "retornoIdPersona", false);
                    prm.Objeto = ((cBusquedaCRM_)gridBusqueda.SelectedItem).id;
                    this.paramForm.Deleg_param_retorn(prm);
                    this.Close();

                    break;
                case modoBusqueda.buscarEmpresas:
                    if (gridBusqueda.SelectedIndex < 0)
                        break;
                    // This works the same way as the person case, but the result is tagged
                    // retornoIdEmpresa so the caller can tell it is a company id.
                    prm = new uParametroForm(-1, "retornoIdEmpresa", false);
                    prm.Objeto = ((cBusquedaCRM_)gridBusqueda.SelectedItem).id;
                    this.paramForm.Deleg_param_retorn(prm);
                    this.Close();

                    break;

            }
        }

        private void btnBuscar_Click(object sender, RoutedEventArgs e)
        {
            // Every search reloads the whole list from the mode's query, and filtering is done
            // afterwards in memory.
            List<cBusquedaCRM_> lst = null;

            switch ((modoBusqueda)paramForm.modo)
            {
                case modoBusqueda.mainWindow:
                     lst = ERP.Clase.cBusquedaCRM_.BuscarMuchosCriterioList(ERP.Clase.cBusquedaCRM_.queryMain);
                    break;
                case modoBusqueda.buscarPersonas:
                     lst = ERP.Clase.cBusquedaCRM_.BuscarMuchosCriterioList(ERP.Clase.cBusquedaCRM_.queryPersona);
                    break;
                case modoBusqueda.buscarEmpresas:
                     lst = ERP.Clase.cBusquedaCRM_.BuscarMuchosCriterioList(ERP.Clase.cBusquedaCRM_.queryEmpresa);
                    break;

            }

            // Rows are added to Items directly, so the previous results must be cleared first or
            // they would pile up.
            gridBusqueda.Items.Clear();

            // The typed text is uppercased and trimmed before being passed to
            // partirStringEnXpedazosPorEspacios, and each piece it returns becomes a word a record
            // must contain.
            String[] arrayCriterio = xCore.xComun.partirStringEnXpedazosPorEspacios(criterioBusqueda.Text.ToUpper().Trim());

            // A null or empty word list shows every record unfiltered.
            if ((arrayCriterio != null) && (arrayCriterio.Count() > 0))
            {
                bool muestraRegistro;

                foreach (ERP.Clase.cBusquedaCRM_ registro in lst)
                {
                    muestraRegistro = true;

                    // Every word must match: a record is shown only if its uppercased criterio
                    // contains each word as a substring, in any order. For example, JUAN and PER
                    // match "Juan Perez SL", but JUAN and LOPEZ do not. A null criterio never
                    // matches while words are given.
                    foreach (String x in arrayCriterio)
                    {
                        if((registro.criterio == null) || (!registro.criterio.ToUpper().Contains(x)))
                            muestraRegistro = false;
                    }

                    //Si paso los filtros entonces lo añado al Grid
                    if (muestraRegistro)
                        gridBusqueda.Items.Add(registro);
                }
            }
            else
            {
                foreach (ERP.Clase.cBusquedaCRM_ x in lst)
                {
                     gridBusqueda.Items.Add(x);
                }
            }
        }

        private void btn_AñadirEmpresa_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btn_AñadirPersona_Click(object sender, RoutedEventArgs e)
        {
        }

        private void formulario_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is down, so the drag is started only for
            // that button.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                this.DragMove();
        }

        private void btn_Salir_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void formulario_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double click on the form switches between Normal and Maximized. A minimized window
            // is left unchanged.
            if (this.WindowState == WindowState.Normal)
                this.WindowState = WindowState.Maximized;
            else if (this.WindowState == WindowState.Maximized)
                this.WindowState = WindowState.Normal;
        }

        private void buttons_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            //cambio el color de los botones al pasar por encima (efecto visual)
            this.btnMinimizar.Background = GridButtons.FindResource("Min_act") as System.Windows.Media.ImageBrush;
            this.btnMaximizar.Background = GridButtons.FindResource("Max_act") as System.Windows.Media.ImageBrush;
            this.btnCerrar.Background = GridButtons.FindResource("Close_act") as System.Windows.Media.ImageBrush;

        }

        private void buttons_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            //cambio el color de los botones al pasar por encima (efecto visual)
            this.btnMinimizar.Background = GridButtons.FindResource("Min_inact") as System.Windows.Media.ImageBrush;
            this.btnMaximizar.Background = GridButtons.FindResource("Max_inact") as System.Windows.Media.ImageBrush;
            this.btnCerrar.Background = GridButtons.FindResource("Close_inact") as System.Windows.Media.ImageBrush;
        }

        private void btnMaximizar_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the form double click, any state other than Normal, including Minimized, goes
            // back to Normal.
            if (this.WindowState == WindowState.Normal)
                this.WindowState = WindowState.Maximized;
            else
                this.WindowState = WindowState.Normal;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnMinimizar_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }
    }
}
