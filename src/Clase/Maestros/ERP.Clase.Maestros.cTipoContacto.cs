/*
 * Maps a TipoContacto row to an object by column name. ToString turns a null column into an empty
 * string.
 */
using System.Data;

namespace ERP.Clase.Maestros
{
    /// <summary>
    /// Un tipo de contacto (tabla TipoContacto).
    /// </summary>
    public class cTipoContacto
    {
        public string idTipoContacto { get; set; }
        public string tipoContacto { get; set; }

        public static cTipoContacto row2cTipoContacto(DataRow dr)
        {
            return new cTipoContacto { idTipoContacto = dr["idTipoContacto"].ToString(), tipoContacto = dr["tipoContacto"].ToString() };
        }
    }
}
