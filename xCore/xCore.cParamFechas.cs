using System;

namespace xCore
{
    /// <summary>
    /// Rango de fechas que pide wParamFechas.
    /// </summary>
    public class cParamFechas
    {
        public DateTime fechaDesde { get; set; }
        public DateTime fechaHasta { get; set; }

        public cParamFechas(DateTime fechaDesde_, DateTime fechaHasta_)
        {
            fechaDesde = fechaDesde_;
            fechaHasta = fechaHasta_;
        }
    }
}
