/*
 * A WPF user control for editing a bank account object. At construction it loads the bank entities
 * that are not marked deleted from the shared uSistema.ds_Sistema dataset, sorted by
 * nombreEntidad, and it fills the bank combo when the control loads. setCuentaBancaria makes the
 * given account the DataContext so that the XAML bindings show and edit it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using xCore;
using ERP.Clase.Maestros;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.ComponentModel;

namespace ERP.UserCtrl
{
    /// <summary>
    /// Lógica de interacción para ucCuentaBancaria.xaml
    /// </summary>
    public partial class ucCuentaBancaria : UserControl
    {

        List<cEntidadBancaria> listaEntidadBancaria;
        cCuentaBancaria cuentaBancaria;      
        public cCuentaBancaria CuentaBancaria
        {
            get { return cuentaBancaria; }
            set { cuentaBancaria = value; }
        }
                
        public ucCuentaBancaria()
        {
            
            InitializeComponent();

            // In the designer the constructor returns here, so it never reads uSistema, and
            // listaEntidadBancaria and cuentaBancaria stay null.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;
            

            if (uSistema.productivo)
            {
                lblId.Visibility = Visibility.Collapsed;
                id.Visibility = Visibility.Collapsed;
            }
                
            listaEntidadBancaria = new List<cEntidadBancaria>();
            // The filter keeps rows whose marcaBorrado is null or 0.
            foreach (var dr in uSistema.ds_Sistema.Tables["EntidadBancaria"].Select("isnull(marcaBorrado,0)=0", "nombreEntidad").ToArray())
            {
                listaEntidadBancaria.Add(cEntidadBancaria.row2cEntidadBancaria(dr));
            }

            
            // This default account is not made the DataContext; only setCuentaBancaria does that.
            cuentaBancaria = new cCuentaBancaria();
            

        }

        private void fCuentaBancaria_Loaded(object sender, RoutedEventArgs e)
        {
            cmb_idEntidadBancaria.ItemsSource = listaEntidadBancaria;
        }

        public void setCuentaBancaria(cCuentaBancaria cuentaBancaria_)
        {
            // A null argument becomes an empty account so the bindings always have an object.
            if (cuentaBancaria_ == null)
                cuentaBancaria_ = new cCuentaBancaria();

            cuentaBancaria = cuentaBancaria_;
            this.DataContext = cuentaBancaria;
        }
    }
}
