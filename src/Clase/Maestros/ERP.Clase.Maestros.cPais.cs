/*
 * Maps a country row to an object by column name; a null column becomes an empty string through
 * ToString.
 */
using System.Data;

namespace ERP.Clase.Maestros
{
    /// <summary>
    /// Un pais (tabla Pais).
    /// </summary>
    public class cPais
    {
        public string idPais { get; set; }
        public string Descripcion { get; set; }

        public static cPais row2cPais(DataRow dr)
        {
            return new cPais { idPais = dr["idPais"].ToString(), Descripcion = dr["Descripcion"].ToString() };
        }
    }
}
