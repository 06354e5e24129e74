/*
 * Edits a single cEmpresa record through WPF data binding, with the record used as the control's
 * DataContext. The constructor loads non-deleted contact types and countries from the shared
 * system dataset. The Loaded handler binds the current record and fills the country combobox.
 * valida checks the dates and business name in a fixed order, and the photo button opens a capture
 * window whose callback stores the image on the record.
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
    using xCore.Tipos;
    using System.Windows.Media;
    using System.Linq.Expressions;

    /// <summary>
    /// Lógica de interacción para ucEmpresa.xaml
    /// </summary>
    public partial class ucEmpresa : UserControl
    {
        cEmpresa empresa;

        List<cTipoContacto> listaTipoContacto;

        List<ERP.Clase.Maestros.cPais> listaPais;
        
        public cEmpresa Empresa
        {
            get { return empresa; }
            set { empresa = value; }
        }
        
        public ucEmpresa()
        {
            InitializeComponent();

            // In the designer this returns before any dataset access, leaving empresa and both
            // lists null.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject())) return;
            
            listaTipoContacto = new List<cTipoContacto>();
            
            foreach (DataRow dr in uSistema.ds_Sistema.Tables["TipoContacto"].Select("isnull(marcaBorrado,0)=0", "tipoContacto").ToArray())
            {
                listaTipoContacto.Add(cTipoContacto.row2cTipoContacto(dr));
            }

            listaPais = new List<cPais>();

            // Countries are sorted by Descripcion; rows with a null marcaBorrado are kept.
            foreach (DataRow dr in uSistema.ds_Sistema.Tables["Pais"].Select("isnull(marcaBorrado,0)=0", "Descripcion").ToArray())
            {
                listaPais.Add(cPais.row2cPais(dr));
            }

            empresa = new cEmpresa();
        }

        public ucEmpresa(long id_) : this()
        {
        }
        
        /// <summary>
        /// Chains to the parameterless constructor so listaPais and listaTipoContacto are loaded.
        /// </summary>
        public ucEmpresa(cEmpresa empresa_) : this()
        {
            // The record is only stored here; it becomes the DataContext when Loaded fires.
            empresa = empresa_;
        }

        /// <summary>
        /// Unlike the constructors, this rebinds at once, so it can replace the record after the
        /// control has loaded.
        /// </summary>
        public void setEmpresa(cEmpresa empresa_)
        {
            empresa = empresa_;
            this.DataContext = empresa;
        }

        #region **** carga y changes ****
        
        private void fEmpresa_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext = empresa;
            cmb_idPais.ItemsSource = listaPais;
        }

        #endregion

        #region *** button events ***

        private void Guardar_Click(object sender, RoutedEventArgs e)
        {
           
        }

        private void limpiar() {
        }

        /// <summary>
        /// The checks run in the order fechaAlta, razonSocial, fechaCreacion, and the first failure
        /// returns false after a warning and focus. A date picker with no date passes, because a
        /// lifted comparison against null is false.
        /// </summary>
        public bool valida() {
            bool valida = true;
                        
            if (fechaAlta.SelectedDate < uSistema.FechaCERO) {
                System.Windows.MessageBox.Show("Ingrese una fecha de alta valida", "Atencion", MessageBoxButton.OK, MessageBoxImage.Warning);
                fechaAlta.Focus();
                return false;
            }                    

            // Trim makes a name made only of spaces fail as empty.
            if (razonSocial.Text.Trim() == "")
            {
                System.Windows.MessageBox.Show("Por favor informe una Razon Social Valida", "Atencion", MessageBoxButton.OK, MessageBoxImage.Warning);
                razonSocial.Focus();
                return false;
            }

            if (fechaCreacion.SelectedDate < uSistema.FechaCERO)
            {
                System.Windows.MessageBox.Show("Ingrese una fecha de creacion valida", "Atencion", MessageBoxButton.OK, MessageBoxImage.Warning);
                fechaCreacion.Focus();
                return false;
            }            

            return valida;
        }

        private void btn_AñadirContacto_Click(object sender, RoutedEventArgs e)
        {
        }

        private void cmbIdTipoContacto_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox cmb = (ComboBox) sender;
            cmb.ItemsSource = listaTipoContacto;
        }

        private void btn_EliminarContacto_Click(object sender, RoutedEventArgs e)
        {
        }

        private void gridContactos_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void btn_AñadirPersonaToEmpresa_Click(object sender, RoutedEventArgs e)
        {
        }
                
        #endregion      
        
        private void metodo_CallBack(uParametroForm param_ret)
        {
            if (param_ret.Cancelo)
            { this.IsEnabled = param_ret.formEnabled;
              return;
            }

            switch ((TypeModif)param_ret.modo)
            {
                
                case TypeModif.Nuevo:
                    string id_pais = param_ret.descripcion;
                    break;
                case TypeModif.Modificado:
                    
                    break;
            }
        }

        private void Cerrar_Click(object sender, RoutedEventArgs e)
        {
            cComun.cerrarUserControl(this);
        }

        private void btn_Fotografia_Click(object sender, RoutedEventArgs e)
        {
            // The "fotografiaCapture" tag is the value metodoCallBack matches on. The window is
            // shown non-modally, so the image arrives later through the callback rather than as a
            // return value.
            xCore.Formulario.ufImageAdquire uforms = new xCore.Formulario.ufImageAdquire(new uParametroForm(-1, "fotografiaCapture", false, true, metodoCallBack), 640, 480, uSistema.coreConfig.ImageAdquireDeviceID);
            uforms.Show();
        }

        private void metodoCallBack(xCore.uParametroForm param_ret)
        {
            // The image is accepted only when the tag matches, the capture was not cancelled and
            // the object is a System.Drawing.Image.
            if (param_ret.descripcion == "fotografiaCapture" && !param_ret.Cancelo && param_ret.Objeto is System.Drawing.Image)
            {
                this.empresa.fotografia = (System.Drawing.Image)param_ret.Objeto;
                // Setting DataContext to the same instance raises no change, so clearing it first
                // forces every binding, including the photo, to re-read the record.
                this.DataContext = null;
                this.DataContext = this.empresa;
            }
        }
    }
}
