/*
 * Carries a form's mode and text in, and brings its result back through Objeto and Cancelo when
 * the form calls Deleg_param_retorn.
 */
namespace xCore
{
    /// <summary>
    /// Parametros que un formulario recibe y devuelve a quien lo abrio por Deleg_param_retorn.
    /// </summary>
    public class uParametroForm
    {
        public delegate void TypeDelegadoRetorno(uParametroForm param);

        public int modo { get; set; }
        public string descripcion { get; set; }
        public bool Cancelo { get; set; }
        public bool formEnabled { get; set; }
        public object Objeto { get; set; }
        public TypeDelegadoRetorno Deleg_param_retorn { get; set; }

        /// <summary>
        /// Leaves formEnabled false, and Objeto and Deleg_param_retorn null.
        /// </summary>
        public uParametroForm(int modo_, string descripcion_, bool Cancelo_)
        {
            modo = modo_;
            descripcion = descripcion_;
            Cancelo = Cancelo_;
        }

        /// <summary>
        /// Sets the three basic values through the shorter constructor first, then the enabled flag
        /// and the return delegate.
        /// </summary>
        public uParametroForm(int modo_, string descripcion_, bool Cancelo_, bool formEnabled_, TypeDelegadoRetorno deleg_param_retorn_) : this(modo_, descripcion_, Cancelo_)
        {
            formEnabled = formEnabled_;
            Deleg_param_retorn = deleg_param_retorn_;
        }
    }
}
