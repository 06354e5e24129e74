/*
 * Holds a company's data field by field, with the picture kept as a System.Drawing Image.
 */
using System;
using System.Drawing;

namespace ERP.Clase.Maestros
{
    /// <summary>
    /// Una empresa, como la edita ucEmpresa.
    /// </summary>
    public class cEmpresa
    {
        public long id { get; set; }
        /// <summary>
        /// Null means no date was given; fechaCreacion is nullable the same way.
        /// </summary>
        public DateTime? fechaAlta { get; set; }
        public string cif { get; set; }
        public string razonSocial { get; set; }
        public string nombreComercial { get; set; }
        public string domicilioFiscal { get; set; }
        public string poblacion { get; set; }
        public string provincia { get; set; }
        public string codigoPostal { get; set; }
        public string idPais { get; set; }
        public DateTime? fechaCreacion { get; set; }
        public Image fotografia { get; set; }
    }
}
