/*
 * Hosts a caller-supplied DataGrid inside a scroll viewer and wires it to callbacks that the host
 * form provides. Pressing Enter in the criterion box or clicking the search button passes the text
 * to the search delegate, then refreshes the legend from the optional legend delegate.
 * Double-clicking hands the selected rows to the selection delegate, and the inactive-records
 * checkbox reports its state through its own optional delegate. Constructors chain down to
 * InitializeComponent, so named elements exist before any of them are touched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using xCore;

namespace ERP.UserCtrl
{
    /// <summary>
    /// Lógica de interacción para ucBusqueda.xaml
    /// </summary>
    public partial class ucBusqueda : UserControl
    {
        #region **** Atributos ****
        public delegate void TypeDelegadoSeleccion(object objeto);
        TypeDelegadoSeleccion _delegadoSeleccion;

        public delegate uRetorno TypeDelegadoMakeSearch(String criterio);
        TypeDelegadoMakeSearch _delegadoMakeSearch;

        public delegate string TypeDelegadoLeyenda();
        TypeDelegadoLeyenda _delegadoLeyenda;

        public delegate void TypeDelegadoCheckActiveChanged(bool includeInactives);
        TypeDelegadoCheckActiveChanged _delegadoIncludeInactivesChanged;
        #endregion

        #region **** Methods ****
        public ucBusqueda()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Settings for the legend and inactive-records callbacks are added after the
        /// three-argument constructor runs; setting IsChecked in code does not raise Click, so the
        /// inactives delegate is not called for the initial value.
        /// </summary>
        public ucBusqueda(TypeDelegadoSeleccion delegadoSeleccion_, DataGrid gridBusqueda_, TypeDelegadoMakeSearch delegadoMakeSearch_, TypeDelegadoLeyenda delegadoLeyenda_, TypeDelegadoCheckActiveChanged delegadoIncludeInactivesChanged_, bool includeInactivesInitialValue_) : this(delegadoSeleccion_, gridBusqueda_, delegadoMakeSearch_)
        {
            this.DelegadoLeyenda = delegadoLeyenda_;
            this.DelegadoIncludeInactivesChanged = delegadoIncludeInactivesChanged_;
            this.chkInactivos.IsChecked = includeInactivesInitialValue_;
        }

        /// <summary>
        /// The grid is reconfigured here, so callers must define its columns themselves, because
        /// AutoGenerateColumns is turned off.
        /// </summary>
        public ucBusqueda(TypeDelegadoSeleccion delegadoSeleccion_, DataGrid gridBusqueda_, TypeDelegadoMakeSearch delegadoMakeSearch_) : this()
        {
            gridBusqueda = gridBusqueda_;
            gridBusqueda.AutoGenerateColumns = false;
            gridBusqueda.SelectionUnit = DataGridSelectionUnit.FullRow;

            gridBusqueda.AddHandler(DataGrid.MouseDoubleClickEvent, new MouseButtonEventHandler(gridBusqueda_MouseDoubleClick));
            gridBusqueda.AddHandler(DataGrid.PreviewMouseWheelEvent, new MouseWheelEventHandler(gridBusqueda_PreviewMouseWheel));

            // The grid becomes the scroll viewer's content; wheel scrolling is then driven by
            // gridBusqueda_PreviewMouseWheel.
            this.dockPanelGridBusqueda.Content = gridBusqueda_;

            _delegadoSeleccion = delegadoSeleccion_;
            _delegadoMakeSearch = delegadoMakeSearch_;
        }

        

        public TypeDelegadoSeleccion DelegadoSeleccion
        {
            get { return _delegadoSeleccion; }
            set { _delegadoSeleccion = value; }
        }

        public TypeDelegadoMakeSearch DelegadoMakeSearch
        {
            get { return _delegadoMakeSearch; }
            set { _delegadoMakeSearch = value; }
        }

        public TypeDelegadoLeyenda DelegadoLeyenda
        {
            get { return _delegadoLeyenda; }
            set { _delegadoLeyenda = value; }
        }

        public TypeDelegadoCheckActiveChanged DelegadoIncludeInactivesChanged { get => _delegadoIncludeInactivesChanged; set => _delegadoIncludeInactivesChanged = value; }

        #endregion

        #region **** Delegados method's ****
        public void btnBuscar_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The search runs before the legend is read, so the legend can describe the new
            // results; the returned value is not used here.
            DelegadoMakeSearch(criterioBusqueda.Text);

            if (DelegadoLeyenda != null) leyenda.Text = DelegadoLeyenda();
        }

        private void gridBusqueda_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The check skips a double-click when nothing is selected or when the selected item is
            // the grid's new-row placeholder.
            if (gridBusqueda.SelectedItems.Count > 0 && gridBusqueda.SelectedItem.ToString() != "{NewItemPlaceholder}")
            {
                List<Object> csSeleccion = new List<object>();

                foreach (Object currentItem in gridBusqueda.SelectedItems)
                    csSeleccion.Add(currentItem);

                // Although the parameter type is object, the delegate always receives a
                // List<object>; a single selected row arrives as a one-element list.
                _delegadoSeleccion(csSeleccion);
            }
        } 
        #endregion

        private void criterioBusqueda_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                // Enter follows the same search-then-legend sequence as btnBuscar_Click.
                DelegadoMakeSearch(criterioBusqueda.Text);
                if (DelegadoLeyenda != null) leyenda.Text = DelegadoLeyenda();
            }
        }

        /// <summary>
        /// The outer viewer moves opposite to the wheel delta, so a delta of 120 at offset 300
        /// scrolls to 180; e.Handled is not set, so the event still reaches the grid.
        /// </summary>
        private void gridBusqueda_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // ScrollViewer.ScrollToVerticalOffset Method
            dockPanelGridBusqueda.ScrollToVerticalOffset(dockPanelGridBusqueda.VerticalOffset - e.Delta);
        }

        private void chkInactivos_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // DelegadoIncludeInactivesChanged is optional; an indeterminate check state is sent as
            // false.
            if (DelegadoIncludeInactivesChanged != null) DelegadoIncludeInactivesChanged(this.chkInactivos.IsChecked.GetValueOrDefault());
        }
    }
}
