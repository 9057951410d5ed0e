/*
 * Loads sales agent rows from the company SQL Server database and converts each one into an
 * AgenteAPI object. The constructor joins server, instance, SQL user and password from the
 * JSON-backed configuration with the database name from application settings, and keeps one
 * SqlConnection per instance. GetAgentes runs the query held in baseDatos.agentesInsert, builds a
 * new Agentes per row and returns the list, or null on any failure. ToApi is then called on each
 * item.
 */
using Admin_pedidos.modelo.Entities.API;
using Admin_pedidos.util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Properties = Admin_pedidos.Properties;

namespace Admin_pedidos.modelo.Entities
{
    class Agentes
    {
        private SqlConnection ConexionDB;

        #region Propiedades
        public int IdAgente { set; get; }
        public string Codigo { set; get; }
        public string Nombre { set; get; }
        public int Estatus { set; get; }
        public string UltimaModificacion { set; get; }
        #endregion

        private string conexionString = "";
        private Properties.configuracion json = new Properties.configuracion();
        public Agentes()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresaBd = Properties.Settings.Default.empresaBd;
            string usuarioSql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            // The host is always written as servidor\instancia, and integrated security is off, so
            // the SQL login from configuration is what authenticates.
            conexionString = $"Server ={servidor}\\{instancia}; Initial Catalog={empresaBd}; Uid={usuarioSql}; Pwd={contrasenaSql}; Integrated Security=false";
            ConexionDB = new SqlConnection(conexionString);
        }

        public List<Agentes> GetAgentes()
        {
            try
            {
                List<Agentes> lista = new List<Agentes> { };
                using (var comando = new SqlCommand(baseDatos.agentesInsert, this.ConexionDB)
                {
                    CommandTimeout = 0
                })
                {
                    // The connection is closed when the call finishes, so this instance can be
                    // called again.
                    this.ConexionDB.Open();
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A null cEstatus reads as an empty string, which Convert.ToInt16
                            // rejects, and that exception ends the whole load; ultimaAct becomes
                            // text in the yyyy-MM-dd HH:mm:ss pattern.
                            lista.Add(new Agentes()
                            {
                                IdAgente = Convert.ToInt32(reader["idAgente"].ToString()),
                                Codigo = reader["codAgente"].ToString(),
                                Nombre = reader["cNombreAgente"].ToString(),
                                Estatus = Convert.ToInt16(reader["cEstatus"].ToString()),
                                UltimaModificacion = string.Format("{0:yyyy-MM-dd HH:mm:ss}", reader["ultimaAct"])
                            });
                        }
                    }
                }
                return lista;
            }
            catch
            {
                // Rows already read are discarded, so callers get null, not a partial or empty
                // list.
                return null;
            }
            finally
            {
                this.ConexionDB.Close();
            }
        }
        public AgenteAPI ToApi()
        {
            // Only a status of exactly 1 becomes true; 0 or any other value becomes false.
            return new AgenteAPI()
            {
                AgentId = this.IdAgente,
                Code = this.Codigo,
                Name = this.Nombre,
                Status = this.Estatus == 1,
                LastUpdate = this.UltimaModificacion
            };
        }
    }
}
