/*
 * Holds a person's data as fields, with the photo as a System.Drawing Image. fechaAlta and
 * fechaNacimiento are nullable so either can be left empty.
 */
using System;
using System.Drawing;

namespace ERP.Clase.Maestros
{
    /// <summary>
    /// Una persona, como la edita ucPersona.
    /// </summary>
    public class cPersona
    {
        public long id { get; set; }
        public DateTime? fechaAlta { get; set; }
        public string nie { get; set; }
        public string nombre { get; set; }
        public string apellido { get; set; }
        public DateTime? fechaNacimiento { get; set; }
        public string sexo { get; set; }
        public string idPais { get; set; }
        public Image fotografia { get; set; }
    }
}
