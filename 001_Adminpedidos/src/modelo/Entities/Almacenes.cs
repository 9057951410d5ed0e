/*
 * Loads warehouses from the company SQL Server database and converts each into an AlmacenAPI
 * object. Construction reads the same configuration and settings as the other loaders to build the
 * connection string and one SqlConnection. getAlmacenes runs baseDatos.almacenesInsert, maps id,
 * code, name and last-change time per row, and returns null if anything fails. ToApi copies one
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
    class Almacenes
    {
        /// <summary>
        /// Each warehouse built while reading also runs the constructor, so it reads configuration
        /// and creates its own connection object too.
        /// </summary>
        SqlConnection ConexionDB;
        public int IdAlmacenes { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public string UltimaModificacion { get; set; }

        private string conexionString = "";
        private Properties.configuracion json = new Properties.configuracion();
        public Almacenes()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresaBd = Properties.Settings.Default.empresaBd;
            string usuarioSql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = $"Server ={servidor}\\{instancia}; Initial Catalog={empresaBd}; Uid={usuarioSql}; Pwd={contrasenaSql}; Integrated Security=false";
            ConexionDB = new SqlConnection(conexionString);
        }

        public List<Almacenes> getAlmacenes()
        {
            try
            {
                List<Almacenes> lista = new List<Almacenes> { };
                using (var comando = new SqlCommand(baseDatos.almacenesInsert, this.ConexionDB)
                {
                    CommandTimeout = 0
                })
                {
                    // The connection is opened here and closed in the finally block, so the same
                    // instance can be called again.
                    this.ConexionDB.Open();
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A DBNull idAlmacen turns into an empty string, Convert.ToInt32
                            // throws, and the whole call returns null. The timestamp becomes text
                            // in the yyyy-MM-dd HH:mm:ss pattern, and a DBNull value formats to an
                            // empty string.
                            lista.Add(new Almacenes()
                            {
                                IdAlmacenes = Convert.ToInt32(reader["idAlmacen"].ToString()),
                                Codigo = reader["codAlmacen"].ToString(),
                                Nombre = reader["nombreAlmacen"].ToString(),
                                UltimaModificacion = string.Format("{0:yyyy-MM-dd HH:mm:ss}", reader["ultimaAct"])
                            });
                        }
                    }
                }
                return lista;
            }
            catch
            {
                return null;
            }
            finally
            {
                this.ConexionDB.Close();
            }
        }
        public AlmacenAPI ToApi()
        {
            // There is no status column here, so the API object carries only id, code, name and
            // last-change text.
            return new AlmacenAPI
            {
                WarehouseId = this.IdAlmacenes,
                Code = this.Codigo,
                Name = this.Nombre,
                LastUpdate = this.UltimaModificacion
            };
        }
    }
}
