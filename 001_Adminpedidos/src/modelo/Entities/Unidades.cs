/*
 * Loads units of measure, each with id, name and abbreviation, from the company SQL Server
 * database and converts them to UnidadAPI objects. The constructor builds one SqlConnection from
 * configuration and settings. GetUnidades runs baseDatos.unidadesInsert and returns the rows read,
 * never null, even when an error stops it partway.
 */
using Admin_pedidos.modelo.Entities.API;
using Admin_pedidos.util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Properties = Admin_pedidos.Properties;

namespace Admin_pedidos.modelo.Entities
{
    class Unidades
    {
        private SqlConnection ConexionDB;
        #region Propiedades
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Abreviatura { get; set; }
        #endregion

        private string conexionString = "";
        private Properties.configuracion json = new Properties.configuracion();

        public Unidades()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresaBd = Properties.Settings.Default.empresaBd;
            string usuarioSql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = $"Server ={servidor}\\{instancia}; Initial Catalog={empresaBd}; Uid={usuarioSql}; Pwd={contrasenaSql}; Integrated Security=false";
            ConexionDB = new SqlConnection(conexionString);
        }

        /// <summary>
        /// Synchronous despite the Task type: the query runs on the calling thread and the list is
        /// wrapped in a completed task.
        /// </summary>
        public Task<List<Unidades>> GetUnidades()
        {
            List<Unidades> listado = new List<Unidades> { };
            try
            {
                
                using (var comando = new SqlCommand(baseDatos.unidadesInsert, this.ConexionDB)
                {
                    CommandTimeout = 0
                })
                {
                    // The connection is closed again when the call ends, so later calls on the
                    // same instance can open it.
                    this.ConexionDB.Open();
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // idUnidad goes through its string form; a DBNull becomes an empty
                            // string, which throws and stops reading at this row.
                            listado.Add(new Unidades { Id = Convert.ToInt32(reader["idUnidad"].ToString()), 
                                Nombre = reader["nombreUnidad"].ToString(),
                                Abreviatura = reader["abreviatura"].ToString(),
                            });
                        }
                    }
                }

                return Task.FromResult(listado);
            }
            catch
            {
                // Returns the units read before the error, so a failure looks like a shorter
                // result rather than an error.
                return Task.FromResult(listado);
            }
            finally
            {
                this.ConexionDB.Close();
            }
        }
        public UnidadAPI ToApi()
        {
            // Only id, name and abbreviation exist, and they are copied unchanged.
            return new UnidadAPI()
            {
                UnitId = this.Id,
                Name = this.Nombre,
                Abbreviation = this.Abreviatura
            };
        }
    }
}
