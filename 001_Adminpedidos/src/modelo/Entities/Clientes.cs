/*
 * Loads customers with their price list and overdue balance from the company SQL Server database
 * and converts each to a ClienteAPI. The constructor builds one SqlConnection from configuration
 * and settings. GetClientes runs baseDatos.clientesInsert and maps each row, replacing null
 * columns with defaults instead of failing. On an exception it writes the message to the console
 * and returns null.
 */
using Admin_pedidos.Properties;
using Admin_pedidos.util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Properties = Admin_pedidos.Properties;
using Admin_pedidos.modelo.Entities.API;

namespace Admin_pedidos.modelo.Entities
{
    class Clientes
    {
        private SqlConnection ConexionDB;

        #region Propiedades

        public int IdCliente { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public int Estatus { get; set; }
        /// <summary>
        /// Price list number from clistaPrecios; 0 when the column is null.
        /// </summary>
        public int Lista { get; set; }
        /// <summary>
        /// Overdue balance as a double; 0.0 when the column is null.
        /// </summary>
        public double saldoVencido { get; set; }
        #endregion

        private string conexionString = "";
        private Properties.configuracion json = new Properties.configuracion();
        public Clientes()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresaBd = Properties.Settings.Default.empresaBd;
            string usuarioSql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = $"Server ={servidor}\\{instancia}; Initial Catalog={empresaBd}; Uid={usuarioSql}; Pwd={contrasenaSql}; Integrated Security=false";
            ConexionDB = new SqlConnection(conexionString);
        }

        public List<Clientes> GetClientes()
        {
            try
            {
                var listado = new List<Clientes>() { };
                using (var comando = new SqlCommand(baseDatos.clientesInsert, this.ConexionDB)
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
                            // Each column is checked for DBNull before converting, so a customer
                            // with missing fields yields 0, 0.0 or an empty string instead of
                            // aborting the load. Estatus and Lista still go through
                            // Convert.ToInt16, so a value outside the Int16 range throws and ends
                            // the load with null.
                            listado.Add(new Clientes()
                            {
                                IdCliente = reader["idCliente"] != DBNull.Value ? Convert.ToInt32(reader["idCliente"]) : 0,
                                Codigo = reader["codCliente"]?.ToString() ?? string.Empty,
                                Nombre = reader["nombreCli"]?.ToString() ?? string.Empty,
                                Estatus = reader["cEstatus"] == DBNull.Value ? 0 : Convert.ToInt16(reader["cEstatus"]),
                                Lista = reader["clistaPrecios"] == DBNull.Value ? 0 : Convert.ToInt16(reader["clistaPrecios"]),
                                saldoVencido = reader["saldoVencido"] != DBNull.Value ? Convert.ToDouble(reader["saldoVencido"]) : 0.0
                            });
                        }

                    }
                }
                return listado;
            }
            catch (Exception ex)
            {
                // The error only reaches the console; the caller sees null and gets no exception.
                Console.WriteLine("Error: " + ex.Message);
                return null;
            }
            finally
            {
                this.ConexionDB.Close();
            }
        }
        public ClienteAPI ToApi()
        {
            // Status is true only when Estatus is exactly 1; PriceList and Balance are copied
            // unchanged.
            return new ClienteAPI() {
                ClientId = this.IdCliente,
                Code = this.Codigo,
                Name = this.Nombre,
                Status = this.Estatus == 1,
                PriceList = this.Lista,
                Balance = this.saldoVencido
            };
        }

    }
}
