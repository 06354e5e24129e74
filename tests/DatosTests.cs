/*
 * Runs the data code against a PostgreSQL database. Each test clears and fills its tables through
 * ejecutar, then reads them back through uSistema and the row-mapping classes. Tests run one at a
 * time because they share those tables and the static uSistema state.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using ERP.Clase;
using ERP.Clase.Maestros;
using Npgsql;
using xCore;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ERP.Tests
{
    /// <summary>
    /// Against the database stand-in (PostgreSQL with stubs/), on rows each test inserts.
    /// </summary>
    public class DatosTests
    {
        /// <summary>
        /// Opens a fresh connection for each statement. Values bind in order to $1, $2 and so on,
        /// and a null value is sent as DBNull.
        /// </summary>
        static void ejecutar(string sql, params object[] valores)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ERP"].ConnectionString))
            {
                con.Open();
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
                {
                    foreach (object valor in valores)
                        cmd.Parameters.Add(new NpgsqlParameter { Value = valor ?? DBNull.Value });
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The controls' own filter over a table of ds_Sistema.
        /// </summary>
        static DataRow[] vivos(string tabla, string orden)
        {
            // Keeps rows whose marcaBorrado is null or 0, sorted by the given column; a row marked
            // 1 is left out.
            return uSistema.ds_Sistema.Tables[tabla].Select("isnull(marcaBorrado,0)=0", orden);
        }

        [Fact]
        public void IniciarCargaLasTablasYLosControlesVenSoloLasFilasVivasOrdenadas()
        {
            // Clears the master tables so that only the rows inserted below exist.
            foreach (string tabla in new[] { "TipoContacto", "Pais", "EntidadBancaria" })
                ejecutar("delete from " + tabla);
            ejecutar("insert into TipoContacto values ($1, $2, $3)", "2", "Telefono", null);
            ejecutar("insert into TipoContacto values ($1, $2, $3)", "1", "Email", 0);
            // Marked 1, so Fax must not appear in the result.
            ejecutar("insert into TipoContacto values ($1, $2, $3)", "3", "Fax", 1);
            ejecutar("insert into Pais values ($1, $2, $3)", "FRA", "Francia", 0);
            ejecutar("insert into Pais values ($1, $2, $3)", "ESP", "España", null);
            ejecutar("insert into Pais values ($1, $2, $3)", "ALE", "Alemania", 1);
            ejecutar("insert into EntidadBancaria values ($1, $2, $3)", "2100", "Caixa", null);
            ejecutar("insert into EntidadBancaria values ($1, $2, $3)", "0049", "Banco Viejo", 1);

            // Must run after the inserts, since it copies the tables into ds_Sistema once.
            uSistema.iniciar();

            // Telefono was inserted first, but sorting by tipoContacto puts Email first. Fax is
            // left out because it is marked.
            Assert.Equal(new[] { "1 Email", "2 Telefono" },
                vivos("TipoContacto", "tipoContacto").Select(cTipoContacto.row2cTipoContacto).Select(t => t.idTipoContacto + " " + t.tipoContacto));
            Assert.Equal(new[] { "ESP España", "FRA Francia" },
                vivos("Pais", "Descripcion").Select(cPais.row2cPais).Select(p => p.idPais + " " + p.Descripcion));
            // Only 2100 remains, because 0049 is marked 1.
            Assert.Equal(new[] { "2100 Caixa" },
                vivos("EntidadBancaria", "nombreEntidad").Select(cEntidadBancaria.row2cEntidadBancaria).Select(e => e.idEntidadBancaria + " " + e.nombreEntidad));
        }

        [Fact]
        public void LaBusquedaPrincipalDaPersonasYEmpresasConSuCriterio()
        {
            ejecutar("delete from Persona");
            ejecutar("delete from Empresa");
            ejecutar("insert into Persona values ($1, $2, $3, $4)", 1L, "X1234567L", "Ana", "Garcia");
            // With a null nie, criterio carries two spaces after the id, as the expected text
            // shows.
            ejecutar("insert into Persona values ($1, $2, $3, $4)", 2L, null, "Luis", "Perez");
            ejecutar("insert into Empresa values ($1, $2, $3, $4)", 3L, "B12345678", "Acme SL", "Acme");

            // Sorted by id here because queryMain has no ORDER BY.
            var filas = cBusquedaCRM_.BuscarMuchosCriterioList(cBusquedaCRM_.queryMain).OrderBy(b => b.id).ToList();

            Assert.Equal(new[] { "1|Persona|X1234567L|Ana|Garcia|1 X1234567L Ana Garcia",
                                 "2|Persona||Luis|Perez|2  Luis Perez",
                                 "3|Empresa|B12345678|Acme SL|Acme|3 B12345678 Acme SL Acme" },
                filas.Select(b => string.Join("|", b.id, b.tipo, b.nif, b.nombre, b.apellido, b.criterio)));
            // A null nif stays null, not empty, through the as string mapping.
            Assert.Null(filas[1].nif);
        }
    }
}
