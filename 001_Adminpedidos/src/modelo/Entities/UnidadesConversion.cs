/*
 * Acts as both the conversion entity and its loader. The constructor builds a SQL Server
 * connection from configuration, GetUnidadesConversions runs baseDatos.conversionInsert and maps
 * each row to a new instance, and ToApi shapes one instance for the API.
 */
using Admin_pedidos.modelo.Entities.API;
using Admin_pedidos.Properties;
using Admin_pedidos.util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;
using static System.Windows.Forms.DataFormats;

namespace Admin_pedidos.modelo.Entities
{
    // Entidad que representa una conversión entre unidades en el sistema
    // Donde una unidad multiplicada por el factor da como resultado la otra unidad
    class UnidadesConversion
    {
        public int Id { get; set; }
        public int Unidad1 { get; set; }
        public int Unidad2 { get; set; }
        public double Factor { get; set; }

        private string conexionString = "";
        private Properties.configuracion json = new Properties.configuracion();
        public UnidadesConversion()
        {
            // Datos de configuracion para la conexión
            var serv = json.servidor;
            var instancia = json.instancia;
            var bd = Properties.Settings.Default.empresaBd;
            var sqlId = json.usuarioSql;
            var sqlPass = json.contrasenaSql;
            // With servidor "A" and instancia "B", the server part becomes "A\B". empresaBd picks
            // the catalog, and SQL login uses usuarioSql and contrasenaSql.
            conexionString = "Server =" + serv + "\\" + instancia + "; Initial Catalog=" + bd + "; Uid=" + sqlId + "; Pwd=" + sqlPass + "; Integrated Security=false";
            ConexionDB = new SqlConnection(conexionString);
        }
        /// <summary>
        /// One connection per instance, opened and closed by every GetUnidadesConversions call, so
        /// calls on the same instance must not overlap.
        /// </summary>
        SqlConnection ConexionDB;

        /// <summary>
        /// Returns an already completed task, because the query runs synchronously on the caller's
        /// thread.
        /// </summary>
        public Task<List<UnidadesConversion>> GetUnidadesConversions()
        {
            List<UnidadesConversion> result = new List<UnidadesConversion>();
            try
            {
                using (SqlCommand comando = new SqlCommand(baseDatos.conversionInsert, ConexionDB))
                {
                    // Zero lets the command run with no time limit.
                    comando.CommandTimeout = 0;

                    ConexionDB.Open();
                    // Ejecutar stored procedure que crea las unidades de conversión
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row is built with the constructor, so each item also makes its
                            // own connection. Values go through ToString first, so a NULL column
                            // becomes "" and makes Convert throw.
                            result.Add(new UnidadesConversion()
                            {
                                Id = Convert.ToInt32(reader["idConversion"].ToString()),
                                Unidad1 = Convert.ToInt32(reader["idUnidad1"].ToString()),
                                Unidad2 = Convert.ToInt32(reader["idUnidad2"].ToString()),
                                Factor = Convert.ToDouble(reader["factor"].ToString())
                            });
                        }
                    }
                }

                return Task.FromResult(result);
            }
            catch
            {
                // Any failure, including opening the connection, stops reading and returns the
                // rows mapped so far, possibly none, with no error reported.
                return Task.FromResult(result);
            }
            finally
            {
                // Runs after either return, so the shared connection is closed for the next call
                // even when Open failed.
                ConexionDB.Close();
            }
        }

        /// <summary>
        /// The factor is sent as text with a decimal point whatever the PC's culture.
        /// </summary>
        public UnidadConversionAPI ToApi() => 
            new UnidadConversionAPI
            {
                ConversionId = Id,
                UnitId1 = Unidad1,
                UnitId2 = Unidad2,
                Factor = Factor.ToString(System.Globalization.CultureInfo.InvariantCulture)
            };
    }
}
