/*
 * Maps a bank-table row to an object. Both fields go through ToString, so a null column gives an
 * empty string, not null.
 */
using System.Data;

namespace ERP.Clase.Maestros
{
    /// <summary>
    /// Una entidad bancaria (tabla EntidadBancaria).
    /// </summary>
    public class cEntidadBancaria
    {
        public string idEntidadBancaria { get; set; }
        public string nombreEntidad { get; set; }

        public static cEntidadBancaria row2cEntidadBancaria(DataRow dr)
        {
            return new cEntidadBancaria { idEntidadBancaria = dr["idEntidadBancaria"].ToString(), nombreEntidad = dr["nombreEntidad"].ToString() };
        }
    }
}
