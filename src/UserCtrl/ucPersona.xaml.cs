/*
 * A WPF user control for showing and editing a cPersona through XAML bindings. The constructor
 * loads the non-deleted contact types (sorted by tipoContacto) and countries (sorted by
 * Descripcion) from uSistema.ds_Sistema. On Loaded the control binds to persona and fills the
 * country combo, and each contact-type combo receives its list when it loads. valida checks the
 * dates and the name before saving. The photo button opens ufImageAdquire, and metodoCallBack
 * stores the returned image and rebinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Media;
using xCore;
using xCore.Formulario;
using ERP.Clase.Maestros;

namespace ERP.UserCtrl
{
    /// <summary>
    /// Lógica de interacción para ucPersona.xaml
    /// </summary>
    public partial class ucPersona : UserControl
    {
        /// <summary>
        /// The edited person; the radio-button handler writes sexo through Persona, and the photo
        /// callback writes fotografia through this field.
        /// </summary>
        cPersona persona;
        public cPersona Persona
        {
            get { return persona; }
            set { persona = value; }
        }

        List<cTipoContacto> listaTipoContacto;
        List<cPais> listaPais;

        public ucPersona()
        {
            
            InitializeComponent();

            // In the designer the constructor stops here, so both lists and persona stay null.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;

            if (uSistema.productivo)
            {
            }
            
            listaTipoContacto = new List<cTipoContacto>();
            foreach (var dr in uSistema.ds_Sistema.Tables["TipoContacto"].Select("isnull(marcaBorrado,0)=0", "tipoContacto").ToArray())
            {
                listaTipoContacto.Add(cTipoContacto.row2cTipoContacto(dr));
            }

            listaPais = new List<cPais>();
            foreach (var dr in uSistema.ds_Sistema.Tables["Pais"].Select("isnull(marcaBorrado,0)=0", "Descripcion").ToArray())
            {
                listaPais.Add(cPais.row2cPais(dr));
            }

            // A default empty person, so that fPersona_Loaded has an object to bind even if no
            // person is supplied.
            persona = new cPersona();
            
            
        }

        /// <summary>
        /// Runs only the parameterless constructor, so the lists load and persona starts as a new
        /// cPersona.
        /// </summary>
        public ucPersona(long id_):this()
        {
                        
        }

        /// <summary>
        /// Chains to the parameterless constructor so the lists are loaded, then shows the given
        /// person.
        /// </summary>
        public ucPersona(cPersona persona_):this()
        {
            persona = persona_;
        }
                
        //MOSTRAR UN OBJETO PERSONA EXISTENTE
        public void setPersona(cPersona persona_)
        {
            // This binds right away; if it is called before Loaded, fPersona_Loaded binds the same
            // object again.
            persona = persona_;
            this.DataContext = persona;            
        }

        private void fPersona_Loaded(object sender, RoutedEventArgs e)
        {
            // Binds whatever persona holds at load time, which is how a person passed to the
            // constructor gets shown.
            this.DataContext = persona;
            cmb_idPais.ItemsSource = listaPais;
        }        

        //EVENTOS
        private void Guardar_Click(object sender, RoutedEventArgs e)
        {
                       
        }

        //MÉTODOS

        private void limpiar()
        {
            
            
        }

        /// <summary>
        /// The checks run in a fixed order: alta date, then name, then birth date. At the first
        /// failure the method shows a message, focuses the offending field and returns false. An
        /// empty date picker has a null SelectedDate, so the comparison is false and the check
        /// passes.
        /// </summary>
        public bool valida()
        {
            bool funcionOk = true;

            if (fechaAlta.SelectedDate < uSistema.FechaCERO)
            {
                MessageBox.Show("Ingrese una fecha de alta valida", "Atencion", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                fechaAlta.Focus();
                return false;
            }

            // This fails only when both fields are blank after trimming; for example, nombre "  "
            // with apellido "Pérez" passes.
            if (nombre.Text.Trim()=="" && apellido.Text.Trim()=="")
            {
                MessageBox.Show("Por favor informe un Nombre Valido", "Atencion", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                nombre.Focus();
                return false;
            }

            if (fechaNacimiento.SelectedDate < uSistema.FechaCERO)
            {
                MessageBox.Show("Ingrese una fecha de nacimiento valida", "Atencion", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                fechaNacimiento.Focus();
                return false;
            }
            
            
            return funcionOk;
        }

        private void btn_AñadirContacto_Click(object sender, RoutedEventArgs e)
        {
                       
        }

        private void cmbIdTipoContacto_Loaded(object sender, RoutedEventArgs e)
        {
            // The sender is cast so that every contact-type combo raising Loaded gets the same
            // shared list.
            ComboBox combo = (ComboBox)sender;
            combo.ItemsSource = listaTipoContacto;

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

        private void metodo_CallBack(uParametroForm param_ret)
        {
            // On cancel the control only restores IsEnabled from the returned parameter.
            if (param_ret.Cancelo)
            {
                this.IsEnabled = param_ret.formEnabled;                       
            }
            else
            {
                switch ((uSistema.tiposOperacionesFormCallBack)param_ret.modo)
                {
                    case uSistema.tiposOperacionesFormCallBack.PERSONA_CONTACTOS_NEW:
                        
                        break;
                }
        
            }

        }               

        private void Cerrar_Click(object sender, RoutedEventArgs e)
        {
            cComun.cerrarUserControl(this);
        }

        private void rdb_Sexo_Checked(object sender, RoutedEventArgs e)
        {
            // Only the exact content text "Varon" yields "V"; any other checked radio button sets
            // "M".
            if(((RadioButton)sender).Content.ToString()=="Varon")
                Persona.sexo="V";
            else
                Persona.sexo="M";
        }

        private void btn_Fotografia_Click(object sender, RoutedEventArgs e)
        {
            // The description "fotografiaCapture" is the tag that metodoCallBack matches. 640, 480
            // and the configured device id are passed to ufImageAdquire.
            uParametroForm p=new uParametroForm(-1,"fotografiaCapture",false,true,metodoCallBack);
            ufImageAdquire fIA=new ufImageAdquire(p,640,480,uSistema.coreConfig.ImageAdquireDeviceID);
            fIA.Show();

        }

        private void metodoCallBack(uParametroForm param_ret)
        {
            
            // The image is stored only when the tag matches, the capture was not cancelled and the
            // returned object is a System.Drawing.Image.
            if(param_ret.descripcion=="fotografiaCapture" && !param_ret.Cancelo && param_ret.Objeto is System.Drawing.Image)
            {
                persona.fotografia = (System.Drawing.Image)param_ret.Objeto;
                // Setting the DataContext to null first forces the bindings to re-read persona,
                // because assigning the same object again would not raise a change.
                this.DataContext = null;
                this.DataContext = persona;
            }
        }
        

    }
}
