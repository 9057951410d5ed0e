/*
 * Reads classification data from the company SQL Server database for display. getClasificadores
 * returns the values of one classification id in a BindingList for data binding.
 * getNombresClasificadores returns the names of several classifications given as a comma-separated
 * id list. Both open the instance's connection, close it in finally, and return an empty
 * collection instead of null on any failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using Properties = Admin_pedidos.Properties;

namespace Admin_pedidos.modelo.Entities
{
    public class clasificaciones
    {
        SqlConnection ConexionDB;

        public string CVALORCLASIFICACION { get; set; }
        public string CIDVALORCLASIFICACION { get; set; }
        public int Clasificador { get; set; }
        private string conexionString = string.Empty;
        /// <summary>
        /// The configuration object is only needed here to build the connection string, so it stays
        /// a local.
        /// </summary>
        public clasificaciones()
        {
            Properties.configuracion json = new Properties.configuracion();
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresaBd = Properties.Settings.Default.empresaBd;
            string usuarioSql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = $"Server ={servidor}\\{instancia}; Initial Catalog={empresaBd}; Uid={usuarioSql}; Pwd={contrasenaSql}; Integrated Security=false";
            ConexionDB = new SqlConnection(conexionString);
        }

        public BindingList<clasificaciones> getClasificadores(int idclasificacion)
        {
            try
            {
                var lst = new BindingList<clasificaciones>();
                // The int id is written straight into the SQL text; for example 3 gives where
                // CIDCLASIFICACION = 3.
                using (var comando = new SqlCommand($"select CIDVALORCLASIFICACION, CVALORCLASIFICACION from admClasificacionesValores where CIDCLASIFICACION = {idclasificacion}", this.ConexionDB)
                {
                    CommandTimeout = 0
                })
                {
                    this.ConexionDB.Open();
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each value records the id it was queried with, since the query does
                            // not return it.
                            var cls = new clasificaciones
                            {
                                CVALORCLASIFICACION = reader["CVALORCLASIFICACION"].ToString(),
                                Clasificador = idclasificacion,
                                CIDVALORCLASIFICACION = reader["CIDVALORCLASIFICACION"].ToString()
                            };
                            lst.Add(cls);
                        }
                    }

                }
                return lst;
            }
            catch (Exception)
            {
                // Callers cannot tell a failure from a classification with no values; both give an
                // empty list.
                return new BindingList<clasificaciones>();
            }
            finally
            {
                this.ConexionDB.Close();
            }
        }

        public List<string> getNombresClasificadores(string clasificacionDe)
        {
            try
            {
                var lst = new List<string>();
                // Example: "1, 2,3" splits into three ids, giving placeholders @id0, @id1 and @id2
                // bound to the trimmed values 1, 2 and 3. A null argument throws here, and the
                // method returns an empty list.
                string[] ids = clasificacionDe.Split(',');
                var parametros = new List<string>();
                for (int i = 0; i < ids.Length; i++)
                {
                    parametros.Add("@id" + i);
                }
                // Names come back in id order, not input order: "3,1" yields the name for 1 first.
                // A repeated id such as "1,1" matches once and gives one name.
                using (var comando = new SqlCommand($"select CNOMBRECLASIFICACION from admClasificaciones where CIDCLASIFICACION in ({string.Join(", ", parametros)}) order by CIDCLASIFICACION", this.ConexionDB)
                {
                    CommandTimeout = 0
                })
                {
                    for (int i = 0; i < ids.Length; i++)
                    {
                        // Each id is bound as a trimmed string, not converted to a number here.
                        comando.Parameters.AddWithValue("@id" + i, ids[i].Trim());
                    }
                    this.ConexionDB.Open();
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            lst.Add(reader["CNOMBRECLASIFICACION"].ToString());
                        }
                    }

                }
                return lst;
            }
            catch (Exception)
            {
                return new List<string>();
            }
            finally
            {
                this.ConexionDB.Close();
            }
        }

    }
}
