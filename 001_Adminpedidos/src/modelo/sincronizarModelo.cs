/*
 * Moves catalogue data (products, units, conversions, price ranges, agents, clients, warehouses,
 * price lists) between a local SQL Server company database and a remote HTTP API. Local work runs
 * fixed SQL scripts from baseDatos to merge, delete or update staging tables, and a shared flag in
 * CSI_Parametros_ADME records whether a sync is running. Remote work clears a company's records
 * with DELETE calls, then the Insert methods upload lists in batches of 5000 through the Post
 * methods. After each accepted batch, the Finish methods reset the rows' actualizado flag. The
 * obtenerEstatus methods then report record counts so the API can judge whether the sync is
 * complete, and they clear the local flag when it is not.
 */
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.modelo.Entities.API;
using Admin_pedidos.util;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.modelo
{
    /// <summary>
    /// Every instance builds its connection string once in the constructor, and each database
    /// method opens and closes its own SqlConnection with it. Calls share no open connection.
    /// </summary>
    class sincronizarModelo
    {
        /// <summary>
        /// Built once by the constructor from the configuration object and the empresaBd setting,
        /// and reused by every SQL method in the class.
        /// </summary>
        private string conexionString = "";
        /// <summary>
        /// Holds the SQL text for sincronizacionActiva, sincronizando and obtenerExistencias. Each
        /// one overwrites it before running, and their catch blocks read it back to log the
        /// statement that failed.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Supplies the server, instance and SQL login values for the connection string, and
        /// receives error logs through guardarError.
        /// </summary>
        private Properties.configuracion json = new Properties.configuracion();

        /// <summary>
        /// Reads the server, instance, login and password from the configuration object and the
        /// catalogue name from application settings, then joins them into a SQL Server connection
        /// string.
        /// </summary>
        public sincronizarModelo()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresa = Admin_pedidos.Properties.Settings.Default.empresaBd;
            string usuario = json.usuarioSql;
            string clave = json.contrasenaSql;
            // Server and instance are joined with a backslash, so servidor "SRV" and instancia
            // "SQLEXPRESS" give "Server =SRV\SQLEXPRESS". Integrated Security=false makes SQL
            // Server use the Uid/Pwd login instead of the Windows account.
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + empresa + "; Uid=" + usuario + "; Pwd=" + clave + "; Integrated Security=false";
        }

        /// <summary>
        /// Reads the shared sincronizando flag so callers can avoid starting a second sync. The
        /// work runs synchronously and the result is wrapped in a completed Task.
        /// </summary>
        public Task<bool> sincronizacionActiva()
        {
            // isnull turns a NULL flag into 0. If the table has no rows, ExecuteScalar returns
            // null, and Convert.ToBoolean turns that into false.
            sql = "select isnull(sincronizando, 0) as sincronizando from CSI_Parametros_ADME;";

            SqlConnection conn = new SqlConnection(conexionString);
            SqlCommand comando = new SqlCommand(sql, conn);
            try
            {
                conn.Open();
                // Any non-zero value read back counts as true, so both 1 and 0 map cleanly onto
                // the bit-like flag.
                bool estatus = Convert.ToBoolean(comando.ExecuteScalar());
                conn.Close();
                return Task.FromResult(estatus);
            }
            catch (Exception ex)
            {
                // On failure the exception and the SQL are both logged and shown to the user. The
                // method then reports true, so a caller that checks this result treats the sync as
                // already running and does not start one.
                conn.Close();
                json.guardarError(ex.ToString());
                json.guardarError(sql);
                MessageBox.Show(ex.Message, "Error: sincronizacionActiva", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return Task.FromResult(true);
            }
        }

        /// <summary>
        /// Writes the shared flag: true stores 1 and false stores 0. obtenerEstatus methods call it
        /// with false whenever the API does not confirm the sync.
        /// </summary>
        public void sincronizando(bool sincronizando)
        {
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            SqlConnection conn = new SqlConnection(conexionString);

            try
            {
                // The IF EXISTS guard means only an existing parameter row is updated. If
                // CSI_Parametros_ADME is empty, nothing is inserted and the flag stays absent,
                // which sincronizacionActiva then reads as false.
                sql = string.Format(@"IF EXISTS (SELECT * FROM CSI_Parametros_ADME)
                        BEGIN	
	                        UPDATE CSI_Parametros_ADME SET sincronizando = '{0}'
                        END", (sincronizando == true) ? 1 : 0);
                conn.Open();
                // The adapter only holds the command here. ExecuteNonQuery runs the UPDATE
                // directly, and no DataSet fill or update takes place.
                dataAdapter.InsertCommand = new SqlCommand(sql, conn);
                dataAdapter.InsertCommand.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                conn.Close();
                // Errors are shown but not logged or rethrown, so the caller cannot tell whether
                // the flag was written.
                MessageBox.Show("Error: " + ex.Message, "Error sincronizando", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs the baseDatos.mergeProductos script on the local database. Like every merge, delete
        /// and update method below, it runs synchronously, returns a completed Task, and reports
        /// false only when the command itself throws. Open is outside the try, so a connection
        /// failure reaches the caller as an exception, not as false.
        /// </summary>
        internal Task<bool> MergeProducts()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                // CommandTimeout = 0 removes the ADO.NET time limit, so a long merge script is
                // never cut off by the client.
                using (var command = new SqlCommand(baseDatos.mergeProductos, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                // The exception is dropped without logging, and false is the only sign of failure.
                conn.Close();
                return Task.FromResult(false);
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs the baseDatos.deleteProducts script. It has the same open, run and close pattern as
        /// MergeProducts: true on success, false when the command throws.
        /// </summary>
        internal Task<bool> deleteProducts()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (var command = new SqlCommand(baseDatos.deleteProducts, conn) { CommandTimeout = 0 }) {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs the baseDatos.deleteAgent script with no time limit. It returns false only if
        /// executing the command throws.
        /// </summary>
        internal Task<bool> deleteAgents()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (var command = new SqlCommand(baseDatos.deleteAgent, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            } catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs the baseDatos.deleteClients script. A failure to open the connection is thrown to
        /// the caller, while a failing command yields false.
        /// </summary>
        internal Task<bool> deleteClients()
        {
            SqlConnection conn = new SqlConnection(conexionString);

            conn.Open();
            try
            {
                using (var command = new SqlCommand(baseDatos.deleteClients, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);

        }

        /// <summary>
        /// Runs the baseDatos.deleteWarehouses script locally. The remote warehouse records are
        /// removed separately by deleteWarehousesAPI.
        /// </summary>
        internal Task<bool> deleteWarehouses()
        {
            SqlConnection conn = new SqlConnection(conexionString);

            conn.Open();
            try
            {
                using (var command = new SqlCommand(baseDatos.deleteWarehouses, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);

        }

        /// <summary>
        /// Runs the baseDatos.deleteConversionUnit script with CommandTimeout 0, and reports false
        /// when the command throws.
        /// </summary>
        internal Task<bool> deleteConversionUnit()
        {
            SqlConnection conn = new SqlConnection(conexionString);

            conn.Open();
            try
            {
                using (var command = new SqlCommand(baseDatos.deleteConversionUnit, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs the baseDatos.deleteUnit script, following the same pattern as the other local
        /// delete methods.
        /// </summary>
        internal Task<bool> deleteUnit()
        {
            SqlConnection conn = new SqlConnection(conexionString);

            conn.Open();
            try
            {
                using (var command = new SqlCommand(baseDatos.deleteUnit, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Asks the API to delete every warehouse record of the current company. It returns true
        /// only for a success status code and false for an error status or any exception. Nothing
        /// is thrown to the caller, and messages go only to the console.
        /// </summary>
        internal async Task<bool> deleteWarehousesAPI()
        {
            try
            {
                string api = API.ALMACENES;
                // A new HttpClient is created per call with a two-minute timeout, and the API key
                // header is attached to every request it sends.
                HttpClient clientApi = new HttpClient();
                clientApi.Timeout = TimeSpan.FromMinutes(2);
                clientApi.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
                // The body names the remote collection as a prefix plus the company key, so a
                // claveEmpresa of "ABC" yields codigoEmpresa "almacenes_ABC" with RFC "ABC".
                StringContent requestContent = new StringContent(JsonConvert.SerializeObject(new { codigoEmpresa = "almacenes_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa, RFC = Admin_pedidos.Properties.Settings.Default.claveEmpresa }), Encoding.UTF8, "application/json");

                // HttpClient.DeleteAsync cannot carry a body, so the DELETE is built as an
                // HttpRequestMessage to send the JSON content with it.
                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Delete,
                    RequestUri = new Uri(api),
                    Content = requestContent
                };

                HttpResponseMessage response = await clientApi.SendAsync(request);

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine("Registros eliminados exitosamente.");
                    return true;
                } else
                {
                    // On an error status, the response body is read and printed so the API's
                    // reason appears on the console before false is returned.
                    Console.WriteLine("Error al eliminar registros: " + await response.Content.ReadAsStringAsync());
                    return false;
                }
            } catch (Exception ex)
            {
                // Exceptions are printed and fall through to the final return false.
                Console.WriteLine("Excepción al intentar borrar registros: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Deletes the company's remote product records, using the "productos_" prefix for
        /// codigoEmpresa. It uses the same request shape and true/false rules as
        /// deleteWarehousesAPI.
        /// </summary>
        internal async Task<bool> deleteProductsAPI()
        {
            try
            {
                string api = API.PRODUCTOS;
                HttpClient clientApi = new HttpClient();
                clientApi.Timeout = TimeSpan.FromMinutes(2);
                clientApi.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
                StringContent requestContent = new StringContent(JsonConvert.SerializeObject(new { codigoEmpresa = "productos_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa, RFC = Admin_pedidos.Properties.Settings.Default.claveEmpresa }), Encoding.UTF8, "application/json");

                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Delete,
                    RequestUri = new Uri(api),
                    Content = requestContent
                };

                HttpResponseMessage response = await clientApi.SendAsync(request);

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine("Registros eliminados exitosamente.");
                    return true;
                }
                else
                {
                    Console.WriteLine("Error al eliminar registros: " + await response.Content.ReadAsStringAsync());
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Excepción al intentar borrar registros: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Deletes the company's remote agent records, using the "agentes_" prefix. Any exception
        /// or non-success status gives false.
        /// </summary>
        internal async Task<bool> deleteAgentsAPI()
        {
            try
            {
                string api = API.AGENTES;
                HttpClient clientApi = new HttpClient();
                clientApi.Timeout = TimeSpan.FromMinutes(2);
                clientApi.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
                StringContent requestContent = new StringContent(JsonConvert.SerializeObject(new { codigoEmpresa = "agentes_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa, RFC = Admin_pedidos.Properties.Settings.Default.claveEmpresa }), Encoding.UTF8, "application/json");

                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Delete,
                    RequestUri = new Uri(api),
                    Content = requestContent
                };

                HttpResponseMessage response = await clientApi.SendAsync(request);

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine("Registros eliminados exitosamente.");
                    return true;
                }
                else
                {
                    Console.WriteLine("Error al eliminar registros: " + await response.Content.ReadAsStringAsync());
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Excepción al intentar borrar registros: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Deletes the company's remote client records, using the "clientes_" prefix, with a
        /// two-minute timeout and the API key header.
        /// </summary>
        internal async Task<bool> deleteClientsAPI()
        {
            try
            {
                string api = API.CLIENTES;
                HttpClient clientApi = new HttpClient();
                clientApi.Timeout = TimeSpan.FromMinutes(2);
                clientApi.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
                StringContent requestContent = new StringContent(JsonConvert.SerializeObject(new { codigoEmpresa = "clientes_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa, RFC = Admin_pedidos.Properties.Settings.Default.claveEmpresa }), Encoding.UTF8, "application/json");

                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Delete,
                    RequestUri = new Uri(api),
                    Content = requestContent
                };

                HttpResponseMessage response = await clientApi.SendAsync(request);

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine("Registros eliminados exitosamente.");
                    return true;
                }
                else
                {
                    Console.WriteLine("Error al eliminar registros: " + await response.Content.ReadAsStringAsync());
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Excepción al intentar borrar registros: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Deletes the company's remote unit conversion records. The "conversion_unidades_" prefix
        /// matches the name sent as codigoEmpresaUnidadesConversion by obtenerEstatusProductos.
        /// </summary>
        internal async Task<bool> deleteConversionAPI()
        {
            try
            {
                string api = API.UNIDADES_CONVERSION;
                HttpClient clientApi = new HttpClient();
                clientApi.Timeout = TimeSpan.FromMinutes(2);
                clientApi.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
                StringContent requestContent = new StringContent(JsonConvert.SerializeObject(new { codigoEmpresa = "conversion_unidades_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa, RFC = Admin_pedidos.Properties.Settings.Default.claveEmpresa }), Encoding.UTF8, "application/json");

                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Delete,
                    RequestUri = new Uri(api),
                    Content = requestContent
                };

                HttpResponseMessage response = await clientApi.SendAsync(request);

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine("Registros eliminados exitosamente.");
                    return true;
                }
                else
                {
                    Console.WriteLine("Error al eliminar registros: " + await response.Content.ReadAsStringAsync());
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Excepción al intentar borrar registros: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Deletes the company's remote unit records, using the "unidades_" prefix, and returns
        /// false on any failure.
        /// </summary>
        internal async Task<bool> deleteUnidadesAPI()
        {
            try
            {
                string api = API.UNIDADES;
                HttpClient clientApi = new HttpClient();
                clientApi.Timeout = TimeSpan.FromMinutes(2);
                clientApi.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
                StringContent requestContent = new StringContent(JsonConvert.SerializeObject(new { codigoEmpresa = "unidades_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa, RFC = Admin_pedidos.Properties.Settings.Default.claveEmpresa }), Encoding.UTF8, "application/json");

                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Delete,
                    RequestUri = new Uri(api),
                    Content = requestContent
                };

                HttpResponseMessage response = await clientApi.SendAsync(request);

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine("Registros eliminados exitosamente.");
                    return true;
                }
                else
                {
                    Console.WriteLine("Error al eliminar registros: " + await response.Content.ReadAsStringAsync());
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Excepción al intentar borrar registros: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Runs util.baseDatos.updateProduct on the local database with no command time limit. It
        /// returns false if the command throws.
        /// </summary>
        internal Task<bool> UpdateProducts()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (SqlCommand command = new SqlCommand(util.baseDatos.updateProduct, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            } catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs util.baseDatos.updateAgent. The result is true unless executing the command throws.
        /// </summary>
        internal Task<bool> UpdateAgent()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (SqlCommand command = new SqlCommand(util.baseDatos.updateAgent, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            } catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs util.baseDatos.updateClient with the shared open, run and close pattern.
        /// </summary>
        internal Task<bool> UpdateClient()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (SqlCommand command = new SqlCommand(util.baseDatos.updateClient, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            } catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs util.baseDatos.updateWarehouse. A failed Open is thrown to the caller, while a
        /// failed command gives false.
        /// </summary>
        internal Task<bool> UpdateWarehouse()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (SqlCommand command = new SqlCommand(util.baseDatos.updateWarehouse, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            } catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs util.baseDatos.updateConversionUnit with CommandTimeout 0.
        /// </summary>
        internal Task<bool> UpdateConversionUnit()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (SqlCommand command = new SqlCommand(util.baseDatos.updateConversionUnit, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            } catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs util.baseDatos.updateUnit and returns a completed Task holding the outcome.
        /// </summary>
        internal Task<bool> UpdateUnit()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (SqlCommand command = new SqlCommand(util.baseDatos.updateUnit, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            } catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs the baseDatos.mergeAgentes script locally. Exceptions from the command are turned
        /// into false and not logged.
        /// </summary>
        internal Task<bool> MergeAgents()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (SqlCommand command = new SqlCommand(baseDatos.mergeAgentes, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs the baseDatos.mergeClientes script with no command time limit.
        /// </summary>
        internal Task<bool> MergeClients()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (SqlCommand command = new SqlCommand(baseDatos.mergeClientes, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs the baseDatos.mergeConversion script and reports true or false.
        /// </summary>
        internal Task<bool> MergeConversions()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (SqlCommand command = new SqlCommand(baseDatos.mergeConversion, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs the baseDatos.mergeUnidades script using the same pattern as the other merges.
        /// </summary>
        internal Task<bool> MergeUnits()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (SqlCommand command = new SqlCommand(baseDatos.mergeUnidades, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs the baseDatos.mergeAlmacenes script. False means only that the command threw.
        /// </summary>
        internal Task<bool> MergeWarehouse()
        {
            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (SqlCommand command = new SqlCommand(baseDatos.mergeAlmacenes, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// POSTs one batch of products to the API and returns whether the status code was a
        /// success. Network exceptions are not caught here, so they propagate to InsertProductos.
        /// </summary>
        internal async Task<bool> PostProductos(List<Productos> productos)
        {

            // The company key is appended as a path segment, so base PRODUCTOS plus key "ABC"
            // becomes PRODUCTOS + "/ABC".
            var endPoint = API.PRODUCTOS + "/" + Admin_pedidos.Properties.Settings.Default.claveEmpresa;
            HttpClient client = new HttpClient();

            client.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
            // Each product is mapped to its API shape with ToApi before serialization. An empty
            // list serializes to an empty JSON array and is still posted.
            var json = JsonConvert.SerializeObject(productos.ConvertAll<ProductoAPI>(x => x.ToApi()), Newtonsoft.Json.Formatting.Indented);

            var result = await client.PostAsync(endPoint, new StringContent(json, Encoding.UTF8, "application/json"));
            if (result.IsSuccessStatusCode)
                return true;
            else
                return false;
        }

        // Metodo asyncrono plano.
        internal async Task InsertProductos(List<Productos> productos, ProgressBar progreso)
        {
            // Uploads the whole list in batches of 5000 and marks each accepted batch as synced.
            // The caller's list is consumed: RemoveRange empties it as batches are sent. The
            // progress bar's Value and Maximum are set here on the calling thread, before the work
            // moves to the thread pool.
            var maxProgress = productos.Count;
            var avance = 0;
            progreso.Value = avance;
            progreso.Maximum = maxProgress;
            // The batching runs on a pool thread so the UI thread stays free while the HTTP calls
            // are awaited.
            await Task.Run(async () =>
            {
                //COMENZAMOS EL DONDE SE RECORRE PARA MANDAR.
                actualizarStatusProductos("Sincronizando");
                // Trace with 12345 products: the loop sends 0-4999, then 5000-9999, leaving 2345,
                // and progress reads 5000 and then 10000. The remaining 2345 go in the final post
                // below.
                while (productos.Count >= 5000)
                {
                    // Obtenemos los primeros 5mil productos.
                    var productsToSend = productos.GetRange(0, 5000);
                    // A rejected batch is not marked as synced, so its rows keep their actualizado
                    // flag. It is still removed and counted in the progress, so no retry happens
                    // here.
                    if (await PostProductos(productsToSend))
                    {
                        await FinishProducts(productsToSend);
                    }
                    avance = avance + 5000;
                    // The progress bar belongs to the UI thread, so updates from this pool thread
                    // go through Invoke.
                    progreso.Invoke((MethodInvoker)(() => progreso.Value = avance));
                    // Removing the sent batch from the front lets the next GetRange(0, 5000) take
                    // the following 5000 items.
                    productos.RemoveRange(0, 5000);
                }
                // Sends whatever is left, between 0 and 4999 items. With exactly 10000 products
                // this posts an empty array, and FinishProducts then returns without touching the
                // database.
                if (await PostProductos(productos))
                {
                    await FinishProducts(productos);
                }
            });
            // Back on the caller's context after the await, the bar jumps to the original count,
            // covering the final partial batch that the loop did not add to avance.
            progreso.Value = maxProgress;
        }



        /// <summary>
        /// Sends the API the record counts from the local sync so it can judge the product sync.
        /// registros must have at least five entries, in this order: units, price lists, unit
        /// conversions, volume price ranges, products. The call runs synchronously, and the reply
        /// text is returned in a completed Task.
        /// </summary>
        public Task<string> obtenerEstatusProductos(int[] registros)
        {
            var client = new RestClient(API.STATUS_SINCRONIZACION_PRODUCTOS);
            client.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            // Each collection name is its prefix plus the company key, matching the names used by
            // the delete and post calls, for example "productos_ABC" for key "ABC".
            var body = new
            {
                codigoEmpresaUnidad = "unidades_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa,
                codigoEmpresaListaclave = "listas_precios_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa,
                codigoEmpresaUnidadesConversion = "conversion_unidades_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa,
                codigoEmpresaPreciosPorVolumen = "rangoPrecio_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa,
                codigoEmpresaProducto = "productos_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa,
                registrosEstaticoUnidad = registros[0],
                registrosEstaticoListaClave = registros[1],
                registrosEstaticoConversionUnidad = registros[2],
                registrosEstaticoPreciosPorVolumen = registros[3],
                registrosDinamicosProducto = registros[4],
                RFC = Admin_pedidos.Properties.Settings.Default.claveEmpresa,
            };
            request.AddJsonBody(body);
            IRestResponse response = client.Execute(request);
            Console.WriteLine(response.Content);
            string respuesta = response.Content;
            // Only the two exact reply texts count as valid. Anything else, including an empty
            // body from a failed request, clears the local sync flag and is replaced by the retry
            // message.
            if (respuesta != "Sincronización completa" && respuesta != "Sincronización incompleta")
            {
                sincronizando(false);
                respuesta = "Error, vuelve a intentar";
            }
            return Task.FromResult(respuesta);
        }

        /// <summary>
        /// Reports the single agent count to the agent status endpoint. It follows the same reply
        /// check as obtenerEstatusProductos, and any unrecognized reply clears the local sync flag.
        /// </summary>
        public Task<string> obtenerEstatusAgentes(int registros)
        {
            var client = new RestClient(API.STATUS_SINCRONIZACION_AGENTES);
            client.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            var body = new
            {
                codigoEmpresaAgente = "agentes_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa,
                registrosDinamicosAgente = registros,
                RFC = Admin_pedidos.Properties.Settings.Default.claveEmpresa
            };
            request.AddJsonBody(body);
            IRestResponse response = client.Execute(request);
            Console.WriteLine(response.Content);
            string respuesta = response.Content;
            if (respuesta != "Sincronización completa" && respuesta != "Sincronización incompleta")
            {
                sincronizando(false);
                respuesta = "Error, vuelve a intentar";
            }
            return Task.FromResult(respuesta);
        }

        /// <summary>
        /// Reports the client count under codigoEmpresaClientes and registrosDinamicosClientes.
        /// Replies other than the two known texts become "Error, vuelve a intentar".
        /// </summary>
        public Task<string> obtenerEstatusClientes(int registros)
        {
            var client = new RestClient(API.STATUS_SINCRONIZACION_CLIENTES);
            client.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            var body = new
            {
                codigoEmpresaClientes = "clientes_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa,
                registrosDinamicosClientes = registros,
                RFC = Admin_pedidos.Properties.Settings.Default.claveEmpresa
            };
            request.AddJsonBody(body);
            IRestResponse response = client.Execute(request);
            Console.WriteLine(response.Content);
            string respuesta = response.Content;
            if (respuesta != "Sincronización completa" && respuesta != "Sincronización incompleta")
            {
                sincronizando(false);
                respuesta = "Error, vuelve a intentar";
            }
            return Task.FromResult(respuesta);
        }

        /// <summary>
        /// Reports the warehouse count for the company and validates the reply the same way as the
        /// other status calls.
        /// </summary>
        public Task<string> obtenerEstatusAlmacenes(int registros)
        {
            var client = new RestClient(API.STATUS_SINCRONIZACION_ALMACENES);
            client.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            var body = new
            {
                codigoEmpresaAlmacenes = "almacenes_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa,
                registrosDinamicosAlmacenes = registros,
                RFC = Admin_pedidos.Properties.Settings.Default.claveEmpresa
            };
            request.AddJsonBody(body);
            IRestResponse response = client.Execute(request);
            Console.WriteLine(response.Content);
            string respuesta = response.Content;
            if (respuesta != "Sincronización completa" && respuesta != "Sincronización incompleta")
            {
                sincronizando(false);
                respuesta = "Error, vuelve a intentar";
            }
            return Task.FromResult(respuesta);
        }

        /// <summary>
        /// POSTs units to UNIDADES/{claveEmpresa}. It returns true only for a success status, and
        /// HTTP exceptions are not caught.
        /// </summary>
        internal async Task<bool> PostUnidades(List<Unidades> unidades)
        {

            var endPoint = API.UNIDADES + "/" + Admin_pedidos.Properties.Settings.Default.claveEmpresa;
            HttpClient client = new HttpClient();

            client.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
            var json = JsonConvert.SerializeObject(unidades.ConvertAll<UnidadAPI>(x => x.ToApi()), Newtonsoft.Json.Formatting.Indented);

            var result = await client.PostAsync(endPoint, new StringContent(json, Encoding.UTF8, "application/json"));
            if (result.IsSuccessStatusCode)
                return true;
            else
                return false;
        }
        /// <summary>
        /// POSTs unit conversions, each mapped through ToApi, to
        /// UNIDADES_CONVERSION/{claveEmpresa}. It sends everything in one request, with no
        /// batching.
        /// </summary>
        internal async Task<bool> PostConversiones(List<UnidadesConversion> conversiones)
        {

            var endPoint = API.UNIDADES_CONVERSION + "/" + Admin_pedidos.Properties.Settings.Default.claveEmpresa;
            HttpClient client = new HttpClient();

            client.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
            var json = JsonConvert.SerializeObject(conversiones.ConvertAll<UnidadConversionAPI>(x => x.ToApi()), Newtonsoft.Json.Formatting.Indented);

            var result = await client.PostAsync(endPoint, new StringContent(json, Encoding.UTF8, "application/json"));
            if (result.IsSuccessStatusCode)
                return true;
            else
                return false;
        }

        /// <summary>
        /// POSTs volume price ranges to RANGO_PRECIOS/{claveEmpresa} as indented JSON and returns
        /// whether the API accepted them.
        /// </summary>
        internal async Task<bool> PostPreciosVolumen(List<PreciosPorVolumen> preciosPorVolumens)
        {

            var endPoint = API.RANGO_PRECIOS + "/" + Admin_pedidos.Properties.Settings.Default.claveEmpresa;
            HttpClient client = new HttpClient();

            client.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
            var json = JsonConvert.SerializeObject(preciosPorVolumens.ConvertAll<PrecioPorVolumenAPI>(x => x.ToApi()), Newtonsoft.Json.Formatting.Indented);

            var result = await client.PostAsync(endPoint, new StringContent(json, Encoding.UTF8, "application/json"));
            if (result.IsSuccessStatusCode)
                return true;
            else
                return false;
        }

        /// <summary>
        /// POSTs one batch of agents for InsertAgentes. Exceptions from the send propagate into the
        /// batching task.
        /// </summary>
        internal async Task<bool> PostAgentes(List<Agentes> agentes)
        {

            var endPoint = API.AGENTES + "/" + Admin_pedidos.Properties.Settings.Default.claveEmpresa;
            HttpClient client = new HttpClient();

            client.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
            var json = JsonConvert.SerializeObject(agentes.ConvertAll<AgenteAPI>(x => x.ToApi()), Newtonsoft.Json.Formatting.Indented);

            var result = await client.PostAsync(endPoint, new StringContent(json, Encoding.UTF8, "application/json"));
            if (result.IsSuccessStatusCode)
                return true;
            else
                return false;
        }


        internal async Task InsertAgentes(List<Agentes> agentes, ProgressBar progreso)
        {
            // Uploads agents in batches of 5000, using the same consumption, progress and marking
            // rules as InsertProductos. The caller's list is empty when this finishes.
            var maxProgress = agentes.Count;
            var avance = 0;
            progreso.Value = avance;
            progreso.Maximum = maxProgress;
            // The work runs on a pool thread, and the agent sync status is sent to the API before
            // the first batch.
            await Task.Run(async () =>
            {
                //COMENZAMOS EL DONDE SE RECORRE PARA MANDAR.
                actualizarStatusAgente("Sincronizando");
                // With 5000 agents the loop runs once, leaving an empty list. The final
                // PostAgentes then sends an empty array, and FinishAgents skips it.
                while (agentes.Count >= 5000)
                {
                    // Obtenemos los primeros 5mil agentes.
                    var agentesToSend = agentes.GetRange(0, 5000);
                    // Only batches the API accepts are marked synced locally through FinishAgents.
                    if (await PostAgentes(agentesToSend))
                    {
                        await FinishAgents(agentesToSend);
                    }
                    avance = avance + 5000;
                    // The UI control is updated through Invoke because this code runs off the UI
                    // thread.
                    progreso.Invoke((MethodInvoker)(() => progreso.Value = avance));
                    agentes.RemoveRange(0, 5000);
                }
                if (await PostAgentes(agentes))
                {
                    await FinishAgents(agentes);
                }
            });
            // Sets the bar to the full count once all batches, including the last partial one,
            // have been sent.
            progreso.Value = maxProgress;
        }

        /// <summary>
        /// POSTs one batch of clients to CLIENTES/{claveEmpresa} and returns the success flag of
        /// the status code.
        /// </summary>
        internal async Task<bool> PostClientes(List<Clientes> clientes)
        {
            var endPoint = API.CLIENTES + "/" + Admin_pedidos.Properties.Settings.Default.claveEmpresa;
            HttpClient client = new HttpClient();

            client.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
            var json = JsonConvert.SerializeObject(clientes.ConvertAll<ClienteAPI>(x => x.ToApi()), Newtonsoft.Json.Formatting.Indented);

            var result = await client.PostAsync(endPoint, new StringContent(json, Encoding.UTF8, "application/json"));
            if (result.IsSuccessStatusCode)
                return true;
            else
                return false;
        }

        internal async Task InsertClientes(List<Clientes> clientes, ProgressBar progreso)
        {
            // Uploads clients in batches of 5000, using the same pattern as InsertProductos:
            // status set to "Sincronizando" first, accepted batches marked through FinishClients,
            // and the list consumed.
            var maxProgress = clientes.Count;
            var avance = 0;
            progreso.Value = avance;
            progreso.Maximum = maxProgress;
            await Task.Run(async () =>
            {
                //COMENZAMOS EL DONDE SE RECORRE PARA MANDAR.
                actualizarStatusClientes("Sincronizando");
                // Trace with 7000 clients: one full batch of 5000 goes here and progress shows
                // 5000. The final post then sends the remaining 2000.
                while (clientes.Count >= 5000)
                {
                    // Obtenemos los primeros 5mil clientes.
                    var clientesToSend = clientes.GetRange(0, 5000);
                    if (await PostClientes(clientesToSend))
                    {
                        await FinishClients(clientesToSend);
                    }
                    avance = avance + 5000;
                    progreso.Invoke((MethodInvoker)(() => progreso.Value = avance));
                    // The batch is removed even when the post failed, so a failed batch is
                    // skipped, not retried.
                    clientes.RemoveRange(0, 5000);
                }
                if (await PostClientes(clientes))
                {
                    await FinishClients(clientes);
                }
            });
            // Progress ends at the original client count even if some batches were rejected.
            progreso.Value = maxProgress;
        }

        /// <summary>
        /// POSTs price lists to LISTAS_PRECIOS/{claveEmpresa} in a single request.
        /// </summary>
        internal async Task<bool> PostListasPrecios(List<listaPrecios> listas)
        {

            var endPoint = API.LISTAS_PRECIOS + "/" + Admin_pedidos.Properties.Settings.Default.claveEmpresa;
            HttpClient client = new HttpClient();

            client.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
            var json = JsonConvert.SerializeObject(listas.ConvertAll<ListaPreciosAPI>(x => x.ToApi()), Newtonsoft.Json.Formatting.Indented);

            var result = await client.PostAsync(endPoint, new StringContent(json, Encoding.UTF8, "application/json"));
            if (result.IsSuccessStatusCode)
                return true;
            else
                return false;
        }

        /// <summary>
        /// POSTs one batch of warehouses for InsertAlmacenes and reports whether the API accepted
        /// it.
        /// </summary>
        internal async Task<bool> PostAlmacenes(List<Almacenes> almacenes)
        {

            var endPoint = API.ALMACENES + "/" + Admin_pedidos.Properties.Settings.Default.claveEmpresa;
            HttpClient client = new HttpClient();

            client.DefaultRequestHeaders.Add(API.API_KEY_KEY, API.API_KEY_VALUE);
            var json = JsonConvert.SerializeObject(almacenes.ConvertAll<AlmacenAPI>(x => x.ToApi()), Newtonsoft.Json.Formatting.Indented);

            var result = await client.PostAsync(endPoint, new StringContent(json, Encoding.UTF8, "application/json"));
            if (result.IsSuccessStatusCode)
                return true;
            else
                return false;
        }

        internal async Task InsertAlmacenes(List<Almacenes> almacenes, ProgressBar progreso)
        {
            // Uploads warehouses in batches of 5000, using the same flow as the other Insert
            // methods: status update, batch post, local marking of accepted batches, and removal
            // from the caller's list.
            var maxProgress = almacenes.Count;
            var avance = 0;
            progreso.Value = avance;
            progreso.Maximum = maxProgress;
            await Task.Run(async () =>
            {
                //COMENZAMOS EL DONDE SE RECORRE PARA MANDAR.
                actualizarStatusAlmacenes("Sincronizando");
                // Each pass takes the first 5000 remaining warehouses, and the shorter remainder
                // goes in the post after the loop.
                while (almacenes.Count >= 5000)
                {
                    // Obtenemos los primeros 5mil almacenes.
                    var almacenesToSend = almacenes.GetRange(0, 5000);
                    if (await PostAlmacenes(almacenesToSend))
                    {
                        await FinishWarehouses(almacenesToSend);
                    }
                    avance = avance + 5000;
                    progreso.Invoke((MethodInvoker)(() => progreso.Value = avance));
                    almacenes.RemoveRange(0, 5000);
                }
                // Sends the last 0 to 4999 warehouses. The empty-list case is handled inside
                // FinishWarehouses.
                if (await PostAlmacenes(almacenes))
                {
                    await FinishWarehouses(almacenes);
                }
            });
            progreso.Value = maxProgress;
        }

        /// <summary>
        /// Delegates to fGlobal.EsClaveDeEmpresa, passing the rfcEmpresa setting along with the
        /// given key.
        /// </summary>
        public bool EsClaveDeEmpresa(string clave)
        {
            return fGlobal.EsClaveDeEmpresa(clave, Admin_pedidos.Properties.Settings.Default.rfcEmpresa);
        }

        public DataTable obtenerExistencias(string fecha, string codProducto, bool conMovimientos)
        {
            DataTable dtProductos = new DataTable();
            // An empty codigoAlmacen setting falls back to warehouse code "1", so the query always
            // filters by some warehouse.
            string pAlmacen = (string.IsNullOrEmpty(Admin_pedidos.Properties.Settings.Default.codigoAlmacen)) ? "1" : Admin_pedidos.Properties.Settings.Default.codigoAlmacen;

            try
            {
                // conMovimientos selects between products that have movements in the warehouse,
                // with a computed stock, and products with no movements at all, reported as 0.
                if (conMovimientos)
                {
                    // If either CSI table is missing, stock is the plain sum of affecting
                    // movements up to the date: type 1 adds units and type 2 subtracts, so +10 and
                    // -3 give 7. Otherwise it combines the movements on the date and before it,
                    // each reduced by the quantities of CSI sales with status 1 or 2 and
                    // id_comercial 0. Style 103 reads @fecha as day/month/year text.
                    sql = @"IF ((NOT EXISTS(select* from sysobjects where name= 'CSI_Movimiento_PC' and xtype = 'U'))
	                        or (NOT EXISTS(select* from sysobjects where name= 'CSI_venta_PC' and xtype = 'U')))
                        begin
	                        select top 5000 prd.CIDPRODUCTO,prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO,
	                        SUM(CASE M.CAFECTAEXISTENCIA WHEN 1 THEN M.CUNIDADES WHEN 2 THEN (M.CUNIDADES * (-1)) ELSE 0 END) existencia
	                        from admProductos prd 
	                        inner join admMovimientos m on m.CIDPRODUCTO = prd.CIDPRODUCTO AND M.CAFECTADOINVENTARIO != 0 AND M.CFECHA <= CONVERT(datetime,@fecha,103)  
	                        inner join admAlmacenes alm on alm.CIDALMACEN = m.CIDALMACEN
	                        where prd.CTIPOPRODUCTO = '1'
		                        and prd.CSTATUSPRODUCTO = '1'
		                        and alm.CCODIGOALMACEN = @almacen
								and prd.CCODIGOPRODUCTO > @codProducto
	                        group by prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO	                        
	                        order by prd.CCODIGOPRODUCTO
                        end
                        else
                        begin
	                        select top 5000 prd.CIDPRODUCTO,prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO,
	                        SUM(CASE WHEN M.CAFECTAEXISTENCIA = 1 AND M.CFECHA >= convert(datetime,@fecha,103) AND M.CFECHA <= convert(datetime,@fecha,103) 
		                        THEN M.CUNIDADES 
		                        WHEN M.CAFECTAEXISTENCIA = 2 AND M.CFECHA >= convert(datetime,@fecha,103) AND M.CFECHA <= convert(datetime,@fecha,103) 
		                        THEN (M.CUNIDADES * (-1)) ELSE 0 END) -
			                        (select isnull(sum(mov.cantidad),0)
			                        from CSI_Movimiento_PC mov
			                        inner join CSI_venta_PC ven on mov.id_venta = ven.id_venta
			                        inner join admAlmacenes alm on ven.CIDALMACEN = alm.CIDALMACEN
			                        where ven.estatus in (1,2) and ven.id_comercial = 0
				                        and ven.fecha < convert(datetime,@fecha,103)
				                        and mov.id_pro = prd.CIDPRODUCTO and alm.CCODIGOALMACEN = @almacen)+
	                        SUM(CASE WHEN M.CAFECTAEXISTENCIA = 1 AND M.CFECHA < convert(datetime,@fecha,103) THEN M.CUNIDADES 
		                        WHEN M.CAFECTAEXISTENCIA = 2 AND M.CFECHA < convert(datetime,@fecha,103) THEN (M.CUNIDADES * (-1)) ELSE 0 END) - 
		                        (select isnull(sum(mov.cantidad),0)
		                        from CSI_Movimiento_PC mov
		                        inner join CSI_venta_PC ven on mov.id_venta = ven.id_venta 
		                        inner join admAlmacenes alm on ven.CIDALMACEN = alm.CIDALMACEN
		                        where ven.estatus in (1,2) and ven.id_comercial = 0
			                        and ven.fecha >= convert(datetime,@fecha,103) and ven.fecha <= convert(datetime,@fecha,103)
			                        and mov.id_pro = prd.CIDPRODUCTO and alm.CCODIGOALMACEN = @almacen) existencia
	                        from admProductos prd 
	                        left join admMovimientos m on m.CIDPRODUCTO = prd.CIDPRODUCTO AND M.CAFECTADOINVENTARIO != 0 
                            inner join admAlmacenes alm on alm.CIDALMACEN = m.CIDALMACEN
	                        where prd.CTIPOPRODUCTO = '1' 
		                        and prd.CSTATUSPRODUCTO = '1'
		                        and alm.CCODIGOALMACEN = @almacen
								and prd.CCODIGOPRODUCTO > @codProducto
	                        group by prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO
	                        order by prd.CCODIGOPRODUCTO
                        end";
                }
                else
                {
                    // Lists active products that have no rows in admMovimientos at all, with
                    // existencia fixed at 0. This branch ignores @fecha and @almacen, although
                    // they are still added as parameters.
                    sql = @"select top 5000 prd.CIDPRODUCTO,prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO, 0 as 'existencia' from admProductos prd 
                        where prd.CTIPOPRODUCTO = 1 and prd.CSTATUSPRODUCTO = 1
                        and not exists(select null from admMovimientos m where m.CIDPRODUCTO = prd.CIDPRODUCTO)
                        and prd.CCODIGOPRODUCTO > @codProducto
                        group by prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO
                        order by prd.CCODIGOPRODUCTO";
                }

                // The adapter opens and closes its own connection from the connection string, and
                // CommandTimeout 0 lets the large stock query run without a client time limit.
                SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexionString) { SelectCommand = { CommandTimeout = 0 } };
                // A null fecha or codProducto becomes an empty string. An empty codProducto makes
                // the > filter start from the first product code.
                adaptador.SelectCommand.Parameters.AddWithValue("@fecha", fecha ?? "");
                adaptador.SelectCommand.Parameters.AddWithValue("@codProducto", codProducto ?? "");
                adaptador.SelectCommand.Parameters.AddWithValue("@almacen", pAlmacen);
                // Fill adds the selected columns (product id, code, name, existencia) to the
                // table.
                adaptador.Fill(dtProductos);
            }
            catch (Exception ex)
            {
                // Errors are logged with the SQL text but not shown or rethrown. The caller sees
                // only an empty or short table.
                json.guardarError(sql);
                json.guardarError(ex.ToString());
            }

            return dtProductos;
        }

        /// <summary>
        /// Sends a PUT to the company's record at GET_SHOW_EMPRESAS + claveEmpresa that sets only
        /// sincronizandoProducto to the given status. The response is not checked.
        /// </summary>
        public void actualizarStatusProductos(string status)
        {
            var clientApi = new RestClient(API.GET_SHOW_EMPRESAS + Admin_pedidos.Properties.Settings.Default.claveEmpresa);
            clientApi.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            var body = new
            {
                sincronizandoProducto = status
            };
            request.AddJsonBody(body);
            IRestResponse response = clientApi.Execute(request);
        }

        /// <summary>
        /// Sets the company's sincronizandoAgente field remotely with one PUT. Failures are not
        /// reported to the caller.
        /// </summary>
        public void actualizarStatusAgente(string status)
        {
            var clientApi = new RestClient(API.GET_SHOW_EMPRESAS + Admin_pedidos.Properties.Settings.Default.claveEmpresa);
            clientApi.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            var body = new
            {
                sincronizandoAgente = status
            };
            request.AddJsonBody(body);
            IRestResponse response = clientApi.Execute(request);
        }

        /// <summary>
        /// Sets the company's sincronizandoCliente field through a PUT to the company endpoint,
        /// ignoring the response.
        /// </summary>
        public void actualizarStatusClientes(string status)
        {
            var clientApi = new RestClient(API.GET_SHOW_EMPRESAS + Admin_pedidos.Properties.Settings.Default.claveEmpresa);
            clientApi.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            var body = new
            {
                sincronizandoCliente = status
            };
            request.AddJsonBody(body);
            IRestResponse response = clientApi.Execute(request);
        }

        /// <summary>
        /// Sets the company's sincronizandoAlmacen field through a PUT, and the result is
        /// discarded.
        /// </summary>
        public void actualizarStatusAlmacenes(string status)
        {
            var clientApi = new RestClient(API.GET_SHOW_EMPRESAS + Admin_pedidos.Properties.Settings.Default.claveEmpresa);
            clientApi.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            var body = new
            {
                sincronizandoAlmacen = status
            };
            request.AddJsonBody(body);
            IRestResponse response = clientApi.Execute(request);
        }

        #region FINAL_TASKS_USERS

        /// <summary>
        /// Marks the given units as synced by setting actualizado = 0 in CSI_Unidad_ADME. The work
        /// runs synchronously, any SQL error is swallowed, and a completed Task is always returned.
        /// </summary>
        internal Task FinishUnits(List<Unidades> units)
        {
            // An empty list would produce "in ()", which is invalid SQL, so the method returns
            // before building the statement.
            if (units.Count == 0)
            {
                return Task.CompletedTask;
            }
            // The ids are joined into the statement text, so units with Id 4, 9 and 12 give "where
            // idUnidad in (4,9,12)".
            var ids = string.Join(",", units.Select(x => x.Id).ToList());
            var sqlQry = $"update CSI_Unidad_ADME set actualizado = 0 where idUnidad in ({ids});";

            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (var command = new SqlCommand(sqlQry, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                // The update failure is ignored, and the rows keep their previous actualizado
                // value.
                conn.Close();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets actualizado = 0 for the listed conversion ids in CSI_ConversionUnidad_ADME. An
        /// empty list is skipped and errors are swallowed.
        /// </summary>
        internal Task FinishConversions(List<UnidadesConversion> conversions)
        {
            if (conversions.Count == 0)
            {
                return Task.CompletedTask;
            }
            var ids = string.Join(",", conversions.Select(x => x.Id).ToList());
            var sqlQry = $"update CSI_ConversionUnidad_ADME set actualizado = 0 where idConversion in ({ids});";

            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (var command = new SqlCommand(sqlQry, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Called by InsertProductos after each accepted batch. It sets actualizado = 0 in
        /// CSI_Producto_ADME for every Idproducto in the batch, so a 5000-item batch produces one
        /// IN list of 5000 ids.
        /// </summary>
        private Task FinishProducts(List<Productos> products)
        {
            if (products.Count == 0)
            {
                return Task.CompletedTask;
            }
            var ids = string.Join(",", products.Select(x => x.Idproducto).ToList());
            var sqlQry = $"update CSI_Producto_ADME set actualizado = 0 where idProducto in ({ids});";

            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (var command = new SqlCommand(sqlQry, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Called by InsertAgents after each accepted batch. It clears actualizado in
        /// CSI_Agente_ADME for the batch's IdAgente values in a single statement.
        /// </summary>
        private Task FinishAgents(List<Agentes> agentes)
        {
            if (agentes.Count == 0)
            {
                return Task.CompletedTask;
            }
            var ids = string.Join(",", agentes.Select(x => x.IdAgente).ToList());
            var sqlQry = $"update CSI_Agente_ADME set actualizado = 0 where idAgente in ({ids});";

            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (var command = new SqlCommand(sqlQry, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Called by InsertClientes after each accepted batch. It clears actualizado in
        /// CSI_Cliente_ADME by IdCliente, and an empty final batch returns immediately.
        /// </summary>
        private Task FinishClients(List<Clientes> clientes)
        {
            if (clientes.Count == 0)
            {
                return Task.CompletedTask;
            }
            var ids = string.Join(",", clientes.Select(x => x.IdCliente).ToList());
            var sqlQry = $"update CSI_Cliente_ADME set actualizado = 0 where idCliente in ({ids});";

            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (var command = new SqlCommand(sqlQry, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Called by InsertAlmacenes after each accepted batch. It clears actualizado in
        /// CSI_Almacen_ADME for the listed IdAlmacenes and ignores SQL errors.
        /// </summary>
        private Task FinishWarehouses(List<Almacenes> almacenes)
        {
            if (almacenes.Count == 0)
            {
                return Task.CompletedTask;
            }
            var ids = string.Join(",", almacenes.Select(x => x.IdAlmacenes).ToList());
            var sqlQry = $"update CSI_Almacen_ADME set actualizado = 0 where idAlmacen in ({ids});";

            SqlConnection conn = new SqlConnection(conexionString);
            conn.Open();
            try
            {
                using (var command = new SqlCommand(sqlQry, conn) { CommandTimeout = 0 })
                {
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
                conn.Close();
            }

            return Task.CompletedTask;
        }
        #endregion

        /// <summary>
        /// Static, so a single HttpClient is shared by all instances for the life of the process.
        /// The HTTP methods above create their own local clients instead.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();
    }


}
