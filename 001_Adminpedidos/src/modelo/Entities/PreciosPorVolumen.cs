/*
 * Loads volume price ranges, each tying a product and price list to a minimum and a maximum, from
 * the company SQL Server database and converts them to PrecioPorVolumenAPI objects. The
 * constructor builds one SqlConnection from configuration and settings. GetPrecioPorVolumen runs
 * baseDatos.preciosPorVolumen and, unlike the agent and customer loaders, never returns null: an
 * error yields whatever rows were read before it.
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
    class PreciosPorVolumen
    {
        private SqlConnection ConexionDB;
        #region Propiedades
        public int Id_cotizacion { get; set; }
        public int Id_producto { get; set; }
        public int Lista { get; set; }
        public decimal Minimo { get; set; }
        public decimal Maximo { get; set; }
        #endregion

        private string conexionString = "";
        private Properties.configuracion json = new Properties.configuracion();

        public PreciosPorVolumen()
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
        /// Runs synchronously despite the Task return type: the query and the reading happen on the
        /// calling thread, and the finished list is wrapped in a completed task.
        /// </summary>
        public Task<List<PreciosPorVolumen>> GetPrecioPorVolumen()
        {
            List<PreciosPorVolumen> listado = new List<PreciosPorVolumen> { };
            try
            {
                using (var comando = new SqlCommand(baseDatos.preciosPorVolumen, this.ConexionDB)
                {
                    CommandTimeout = 0
                })
                {
                    // The connection is closed again once reading ends, so this instance can be reused.
                    this.ConexionDB.Open();
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Every column goes through its string form; a DBNull gives an empty
                            // string, which makes the conversion throw and stops reading at this
                            // row.
                            listado.Add(new PreciosPorVolumen
                            {
                                Id_cotizacion = Convert.ToInt32(reader["id_cotizacion"].ToString()),
                                Id_producto = Convert.ToInt32(reader["id_pro"].ToString()),
                                Lista = Convert.ToInt32(reader["lista"].ToString()),
                                Minimo = Convert.ToDecimal(reader["minimo"].ToString()),
                                Maximo = Convert.ToDecimal(reader["maximo"].ToString()),
                            });
                        }
                    }
                }

                return Task.FromResult(listado);
            }
            catch
            {
                // The rows read before the error are returned as if the call succeeded, so an
                // empty list can mean no rows or a failure on the first one.
                return Task.FromResult(listado);
            }
            finally
            {
                this.ConexionDB.Close();
            }
        }

        public PrecioPorVolumenAPI ToApi()
        {
            // Minimo and Maximo are converted from decimal to double for the API; for example
            // 12.50m becomes 12.5.
            return new PrecioPorVolumenAPI()
            {
                Id = this.Id_cotizacion,
                ProductId = this.Id_producto,
                List = this.Lista,
                Min = Convert.ToDouble(this.Minimo),
                Max = Convert.ToDouble(this.Maximo),
            };
        }
    }
}
