using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace xCore
{
    /// <summary>
    /// Estado del sistema: configuracion leida de App.config y tablas maestras comunes.
    /// </summary>
    public static class uSistema
    {
        public enum tiposOperacionesFormCallBack
        {
            PERSONA_CONTACTOS_NEW
        }

        /// <summary>
        /// Rutas y dispositivos de esta instalacion.
        /// </summary>
        public class cCoreConfig
        {
            public string RutaSistema { get; set; }
            public string ImageAdquireDeviceID { get; set; }
        }

        public static readonly DateTime FechaCERO = new DateTime(1900, 1, 1);
        public static string hostNTP;
        public static bool productivo;
        public static cCoreConfig coreConfig = new cCoreConfig();
        public static DataSet ds_Sistema;

        /// <summary>
        /// Lee appSettings y carga TipoContacto, Pais y EntidadBancaria en ds_Sistema.
        /// </summary>
        public static void iniciar()
        {
            hostNTP = ConfigurationManager.AppSettings["hostNTP"];
            productivo = bool.Parse(ConfigurationManager.AppSettings["productivo"]);
            coreConfig.RutaSistema = ConfigurationManager.AppSettings["RutaSistema"];
            coreConfig.ImageAdquireDeviceID = ConfigurationManager.AppSettings["ImageAdquireDeviceID"];

            ds_Sistema = new DataSet("ds_Sistema");
            foreach (string tabla in new[] { "TipoContacto", "Pais", "EntidadBancaria" })
            {
                DataTable dt = consultar("select * from " + tabla);
                dt.TableName = tabla;
                ds_Sistema.Tables.Add(dt);
            }
        }

        /// <summary>
        /// Ejecuta una consulta sobre la cadena de conexion "ERP", con el proveedor que esta nombra.
        /// </summary>
        public static DataTable consultar(string sql)
        {
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["ERP"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(cs.ProviderName);
            using (DbConnection con = factory.CreateConnection())
            {
                con.ConnectionString = cs.ConnectionString;
                con.Open();
                using (DbCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    DataTable dt = new DataTable();
                    using (DbDataReader dr = cmd.ExecuteReader())
                    {
                        dt.Load(dr);
                    }
                    return dt;
                }
            }
        }
    }
}
