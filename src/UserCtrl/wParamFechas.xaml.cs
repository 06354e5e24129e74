/*
 * A window that edits a pair of dates held in a cParamFechas bound as its DataContext. On accept
 * it passes that object to the caller's delegate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using xCore;

namespace ERP.UserCtrl
{
    /// <summary>
    /// Lógica de interacción para wParamFechas.xaml
    /// </summary>
    public partial class wParamFechas : Window
    {

        cParamFechas pFechas;
        TypeDelegadoParamFechas delegRespFechas;
        public delegate void TypeDelegadoParamFechas(cParamFechas fechas);

        public wParamFechas(TypeDelegadoParamFechas delegRespFechas_, string titulo_)
        {
            InitializeComponent();
            Title = titulo_;
            delegRespFechas = delegRespFechas_;
            // Without supplied dates, both values start at the current time.
            pFechas = new cParamFechas(DateTime.Now, DateTime.Now);
            this.DataContext = pFechas;
        }

        /// <summary>
        /// The other constructor runs first, and then the supplied dates replace the defaults as
        /// the DataContext.
        /// </summary>
        public wParamFechas(cParamFechas pFechas_, TypeDelegadoParamFechas delegRespFechas_, string titulo_):this(delegRespFechas_,titulo_)
        {
            pFechas = pFechas_;
            this.DataContext = pFechas;
        }

        private void btn_Aceptar_Click(object sender, RoutedEventArgs e)
        {
            // The window is not closed here; the delegate receives the same object that the
            // bindings edited.
            delegRespFechas(pFechas);
        }
    }
}
