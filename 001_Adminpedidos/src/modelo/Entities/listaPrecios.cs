/*
 * Loads the names of the ten price lists from the company SQL Server database and converts each to
 * a ListaPreciosAPI. The query in baseDatos.listaPrecios returns the names as columns
 * CNOMBRELISTA1 to CNOMBRELISTA10, and GetListas turns each row into ten entries numbered by
 * column. Errors never produce null; the entries added before the failure are returned.
 */
using Admin_pedidos.modelo.Entities.API;
using Admin_pedidos.util;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Properties = Admin_pedidos.Properties;

namespace Admin_pedidos.modelo.Entities
{
    class listaPrecios
    {
        private SqlConnection ConexionDB;
        #region Propiedades
        public int Id { get; set; }
        public string Nombre { get; set; }
        #endregion

        private string conexionString = "";
        private Properties.configuracion json = new Properties.configuracion();

        public listaPrecios()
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
        /// Synchronous despite the Task type: everything runs on the calling thread and the list is
        /// wrapped in a completed task.
        /// </summary>
        public Task<List<listaPrecios>> GetListas()
        {
            List<listaPrecios> listado = new List<listaPrecios> { };
            try
            {
                using (var comando = new SqlCommand(baseDatos.listaPrecios, this.ConexionDB)
                {
                    CommandTimeout = 0
                })
                {
                    // The connection is opened here and closed once the call ends, so the same
                    // instance can be called again.
                    this.ConexionDB.Open();
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row yields ten entries whose ids 1 to 10 come from the column
                            // number, not from the database. One row gives ten items; two rows
                            // give twenty, with the ids repeating.
                            listado.Add(new listaPrecios { Id = 1, Nombre = reader["CNOMBRELISTA1"].ToString() });
                            listado.Add(new listaPrecios { Id = 2, Nombre = reader["CNOMBRELISTA2"].ToString() });
                            listado.Add(new listaPrecios { Id = 3, Nombre = reader["CNOMBRELISTA3"].ToString() });
                            listado.Add(new listaPrecios { Id = 4, Nombre = reader["CNOMBRELISTA4"].ToString() });
                            listado.Add(new listaPrecios { Id = 5, Nombre = reader["CNOMBRELISTA5"].ToString() });
                            listado.Add(new listaPrecios { Id = 6, Nombre = reader["CNOMBRELISTA6"].ToString() });
                            listado.Add(new listaPrecios { Id = 7, Nombre = reader["CNOMBRELISTA7"].ToString() });
                            listado.Add(new listaPrecios { Id = 8, Nombre = reader["CNOMBRELISTA8"].ToString() });
                            listado.Add(new listaPrecios { Id = 9, Nombre = reader["CNOMBRELISTA9"].ToString() });
                            listado.Add(new listaPrecios { Id = 10, Nombre = reader["CNOMBRELISTA10"].ToString() });
                        }
                    }
                }

                return Task.FromResult(listado);
            }
            catch
            {
                // Entries are added one by one, so if reading CNOMBRELISTA5 fails on the first
                // row, the list returned holds only the first four names.
                return Task.FromResult(listado);
            }
            finally
            {
                this.ConexionDB.Close();
            }
        }
        public ListaPreciosAPI ToApi()
        {
            // The id is copied unchanged, so it stays the column number from 1 to 10.
            return new ListaPreciosAPI()
            {
                ListId = this.Id,
                Name = this.Nombre
            };
        }
    }
}
