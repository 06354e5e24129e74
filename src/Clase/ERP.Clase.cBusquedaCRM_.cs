/*
 * Gives fBuscar its result rows for people and companies. The three queries return the same six
 * columns. BuscarMuchosCriterioList runs one of them through uSistema.consultar and maps each row
 * to an instance. gridAdjust builds one text column per property of this class, so a grid can show
 * that list. Persons and companies share columns by aliasing: nie and cif become nif, and
 * razonSocial and nombreComercial become nombre and apellido.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using xCore;

namespace ERP.Clase
{
    /// <summary>
    /// Una fila de la busqueda de personas y empresas de fBuscar.
    /// </summary>
    public class cBusquedaCRM_
    {
        public long id { get; set; }
        public string tipo { get; set; }
        public string nif { get; set; }
        public string nombre { get; set; }
        public string apellido { get; set; }
        public string criterio { get; set; }

        /// <summary>
        /// Las consultas T-SQL de fBuscar, aqui para que se lean sin WPF.
        /// </summary>
        public static string queryMain = "SELECT id, 'Persona' as tipo,  nie as nif, nombre, apellido,  " +
                            "ltrim(rtrim(cast(id as varchar))) + ' '+ ltrim(rtrim(isnull(nie,''))) + ' '+ ltrim(rtrim(isnull(nombre,'')))+ ' '+ " +
                            "ltrim(rtrim(isnull(apellido,''))) as criterio  \tFROM Persona   UNION  select id, 'Empresa' as tipo, cif as nif, razonSocial as nombre, nombreComercial as apellido,  " +
                            " ltrim(rtrim(cast(id as varchar))) + ' '+ ltrim(rtrim(isnull(cif,''))) + ' '+ ltrim(rtrim(isnull(razonSocial,'')))+ ' '+ ltrim(rtrim(isnull(nombreComercial,''))) as criterio from Empresa  " ;

        /// <summary>
        /// criterio joins the trimmed id, nie, nombre and apellido with single spaces, and a null
        /// part counts as empty text. So person 2 with no nie and the name Luis Perez gets "2  Luis
        /// Perez", with two spaces in a row.
        /// </summary>
        public static string queryPersona = "SELECT id, 'Persona' as tipo,  nie as nif, nombre, apellido,  " +
                             "ltrim(rtrim(cast(id as varchar))) + ' '+ ltrim(rtrim(isnull(nie,''))) + ' '+ ltrim(rtrim(isnull(nombre,'')))+ ' '+ " +
                             "ltrim(rtrim(isnull(apellido,''))) as criterio  \tFROM Persona  " ;

        /// <summary>
        /// Has the same column shape as queryPersona, so queryMain can join the two with UNION.
        /// </summary>
        public static string queryEmpresa = " select id, 'Empresa' as tipo, cif as nif, razonSocial as nombre, nombreComercial as apellido,  " +
                             " ltrim(rtrim(cast(id as varchar))) + ' '+ ltrim(rtrim(isnull(cif,''))) + ' '+ ltrim(rtrim(isnull(razonSocial,'')))+ ' '+ " +
                             "ltrim(rtrim(isnull(nombreComercial,''))) as criterio from Empresa  " ;

        /// <summary>
        /// Sin columnas generadas y de solo lectura: una columna de texto por propiedad, con su
        /// nombre de cabecera. anchoCabeceraFila es el ancho de las cabeceras de fila.
        /// </summary>
        public static void gridAdjust(ref DataGrid grid, int anchoCabeceraFila)
        {
            grid.AutoGenerateColumns = false;
            grid.IsReadOnly = true;
            grid.RowHeaderWidth = anchoCabeceraFila;
            // Clearing first lets the method run again on the same grid without doubling the
            // columns.
            grid.Columns.Clear();
            foreach (PropertyInfo propiedad in typeof(cBusquedaCRM_).GetProperties())
            {
                grid.Columns.Add(new DataGridTextColumn { Header = propiedad.Name, Binding = new Binding(propiedad.Name) });
            }
        }

        public static List<cBusquedaCRM_> BuscarMuchosCriterioList(string sql)
        {
            List<cBusquedaCRM_> lista = new List<cBusquedaCRM_>();
            // Each call runs its own query through uSistema.consultar. Rows come in whatever order
            // the database returns, as none of the queries has an ORDER BY.
            foreach (DataRow dr in uSistema.consultar(sql).Rows)
            {
                // A null column becomes a null property through as string, not an empty string,
                // while id goes through Convert.ToInt64 and needs a value.
                lista.Add(new cBusquedaCRM_
                {
                    id = Convert.ToInt64(dr["id"]),
                    tipo = dr["tipo"] as string,
                    nif = dr["nif"] as string,
                    nombre = dr["nombre"] as string,
                    apellido = dr["apellido"] as string,
                    criterio = dr["criterio"] as string
                });
            }
            return lista;
        }
    }
}
