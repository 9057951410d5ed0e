/*
 * Copies the chosen company's catalogs from the accounting database to the web API and sends
 * product stock there, driving a sync form through the controls it is given. Both sync methods
 * refuse to start while modelo reports a sync running and check the company key before raising the
 * running flag. They then handle products, agents, clients and warehouses in that order, each only
 * when its box is checked. sincronizacionForzada first deletes each catalog locally and through
 * the API, while sincronizar first posts the company through principalControlador. A null catalog
 * read ends the run through lecturaFallida, which clears the flag, and enviarExistencias pages
 * stock rows into multi-row insert statements posted to the API.
 */
using Admin_pedidos.modelo;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.Properties;
using Admin_pedidos.util;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.controlador
{
    /// <summary>
    /// Holds the form's controls so the sync methods can read the checkboxes and append progress
    /// text as they go; modelo carries the running flag and every delete, merge, post and status
    /// call.
    /// </summary>
    class sincronizarControlador
    {
        sincronizarModelo modelo;
        /// <summary>
        /// Used only by sincronizar, to register the company before its catalogs are sent.
        /// </summary>
        principalControlador principal;
        CheckBox _productos, _clientes, _agentes,  _almacenes;
        ProgressBar _progreso;
        TextBox _tbText;
        Button _btnSin;
        
        /// <summary>
        /// campos has a fixed order: 0 products box, 1 clients box, 2 agents box, 3 progress bar, 4
        /// log text box, 5 sync button, 6 warehouses box. The warehouses box comes last, after the
        /// button, and a control in the wrong position makes its cast throw InvalidCastException.
        /// </summary>
        public sincronizarControlador(object[] campos)
        {
            _productos = (CheckBox)campos[0];
            _clientes = (CheckBox)campos[1];
            _agentes = (CheckBox)campos[2];
            _progreso = (ProgressBar)campos[3];
            _tbText = (TextBox)campos[4];
            _btnSin = (Button)campos[5];
            _almacenes = (CheckBox)campos[6];
            modelo = new sincronizarModelo();            
            principal = new principalControlador();
        }

        /// <summary>
        /// Full resync: each checked catalog is emptied locally and through the API before it is
        /// merged and sent again. Returns false without touching the flag when a sync is already
        /// active or the key is rejected, false with the flag cleared when a catalog read fails,
        /// and true once all checked catalogs are done.
        /// </summary>
        internal async Task<bool> sincronizacionForzada()
        {
            // Checked before anything else, so a run already marked as active is not started
            // again; the flag is raised only after the key check, so these early returns leave
            // nothing to clear.
            if (await modelo.sincronizacionActiva())
            {
                MessageBox.Show("Ya se encuentra en proceso de sincronización por favor espere.", "Sincronización activa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            _tbText.Text += "Obteniendo información\n\r";
            string claveEmpresa = Settings.Default.claveEmpresa;

            if (!modelo.EsClaveDeEmpresa(claveEmpresa))
            {
                MessageBox.Show("No fue posible sincronizar.\nSu empresa no está registrada o la clave no es correcta.", "Falló al sincronizar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // Below this point, both exits the code handles clear the flag again: the end of the
            // method and lecturaFallida.
            modelo.sincronizando(true);
            if (_productos.Checked)
            {
                _tbText.Text += "\n\rPreparando información\n\r";

                // The six deletes start together, local and API side for products, conversions and
                // units, and all of them finish before any merge begins, because WhenAll is
                // awaited between the stages.
                Task<bool> deleteProducts = modelo.deleteProducts();
                Task<bool> deleteProductsAPI = modelo.deleteProductsAPI();

                Task<bool> deleteConversions= modelo.deleteConversionUnit();
                Task<bool> deleteConversionsAPI = modelo.deleteConversionAPI();

                Task<bool> deleteUnits = modelo.deleteUnit();
                Task<bool> deleteUnitsAPI = modelo.deleteUnidadesAPI();

                await Task.WhenAll(deleteProducts, deleteProductsAPI, deleteConversions, deleteConversionsAPI, deleteUnits, deleteUnitsAPI);

                // The three merges likewise run at once and complete before the catalogs are read.
                Task<bool> mergeProducts = modelo.MergeProducts();
                Task<bool> mergeConversions = modelo.MergeConversions();
                Task<bool> mergeUnits = modelo.MergeUnits();

                await Task.WhenAll(mergeProducts, mergeConversions, mergeUnits);
                
                // The five reads run concurrently. A null product list aborts the whole run, so
                // agents, clients and warehouses are skipped as well.
                Task<List<modelo.Entities.Productos>> productosTask = new Productos().getProductoInsert();
                Task<List<modelo.Entities.Unidades>> unidadesTask = new Unidades().GetUnidades();
                Task<List<modelo.Entities.listaPrecios>> listasTask = new listaPrecios().GetListas();
                Task<List<modelo.Entities.UnidadesConversion>> unidadesConversionTask = new UnidadesConversion().GetUnidadesConversions();
                Task<List<modelo.Entities.PreciosPorVolumen>> preciosPorVolumensTask = new PreciosPorVolumen().GetPrecioPorVolumen();
                await Task.WhenAll(productosTask, unidadesTask, listasTask,unidadesConversionTask, preciosPorVolumensTask);
                if (productosTask.Result == null) return lecturaFallida("productos");
                // Counts in a fixed order for obtenerEstatusProductos: units, price lists,
                // conversions, volume prices, products. For example, 3 units, 2 lists, 5
                // conversions, no volume prices and 120 products give {3, 2, 5, 0, 120}.
                int[] registros = new int[5] { unidadesTask.Result.Count, listasTask.Result.Count, unidadesConversionTask.Result.Count, preciosPorVolumensTask.Result.Count, productosTask.Result.Count};

                _tbText.Text += "\n\rSincronizando Productos\n\r";

                Task<bool> postUnitsTask = modelo.PostUnidades(unidadesTask.Result);
                Task<bool> postConversionTask = modelo.PostConversiones(unidadesConversionTask.Result);

                // The product upload is the one step that takes the progress bar and yields no
                // success flag; it runs alongside the four catalog posts.
                Task insertProductsTask = modelo.InsertProductos(productosTask.Result, _progreso);

                Task<bool> postListsTask = modelo.PostListasPrecios(listasTask.Result);
                Task<bool> postVolumenTask = modelo.PostPreciosVolumen(preciosPorVolumensTask.Result);

                await Task.WhenAll(postUnitsTask, postConversionTask, insertProductsTask, postListsTask, postVolumenTask);
                
                // FinishUnits runs only when PostUnidades reported success, and FinishConversions
                // only when PostConversiones did; reading Result does not block because the
                // WhenAll above has already completed both tasks.
                Task finishUnitsTasks = Task.Run(async() => 
                {
                    if (postUnitsTask.Result)
                        await modelo.FinishUnits(unidadesTask.Result);
                });

                Task finishConversionsTasks = Task.Run(async () =>
                {
                    if (postConversionTask.Result)
                        await modelo.FinishConversions(unidadesConversionTask.Result);
                });

                await Task.WhenAll(finishUnitsTasks, finishConversionsTasks);

                // obtenerEstatusProductos receives the counts taken before the upload, and its
                // answer is appended to the log.
                _tbText.Text += "\n\rProductos: " + await modelo.obtenerEstatusProductos(registros) + "\n\r";
            }
            if (_agentes.Checked)
            {
                // Same delete, merge, read, insert order as products, but one catalog at a time.
                // GetAgentes returns its list directly rather than a task, so the read blocks
                // until it is done.
                Task<bool> agentsTask = modelo.deleteAgents();
                Task<bool> agentsAPITask = modelo.deleteAgentsAPI();
                await Task.WhenAll(agentsTask, agentsAPITask);

                await modelo.MergeAgents();
                List<modelo.Entities.Agentes> agentes = new Agentes().GetAgentes();
                if (agentes == null) return lecturaFallida("agentes");
                int registros = agentes.Count;
                await modelo.InsertAgentes(agentes, _progreso);
                
                _tbText.Text += "\n\rAgentes: " + await modelo.obtenerEstatusAgentes(registros) + "\n\r";
            }
            if (_clientes.Checked)
            {
                Task<bool> clientsTask = modelo.deleteClients();
                Task<bool> clientsAPITask = modelo.deleteClientsAPI();
                await Task.WhenAll(clientsAPITask, clientsTask);

                await modelo.MergeClients();
                List<modelo.Entities.Clientes> clientes = new Clientes().GetClientes();
                // The ?. keeps this console line from throwing before the null check that follows.
                Console.WriteLine("Lista; " + clientes?.ToString());
                if (clientes == null) return lecturaFallida("clientes");
                int registros = clientes.Count;
                await modelo.InsertClientes(clientes, _progreso);

                _tbText.Text += "\n\rClientes: " + await modelo.obtenerEstatusClientes(registros) + "\n\r";
            }
            if (_almacenes.Checked)
            {
                Task<bool> warehousesTask = modelo.deleteWarehouses();
                Task<bool> warehousesAPITask = modelo.deleteWarehousesAPI();
                await Task.WhenAll(warehousesAPITask, warehousesTask);

                await modelo.MergeWarehouse();
                List<modelo.Entities.Almacenes> almacenes = new Almacenes().getAlmacenes();
                if (almacenes == null) return lecturaFallida("almacenes");
                int registros = almacenes.Count;
                await modelo.InsertAlmacenes(almacenes, _progreso);

                _tbText.Text += "\n\rAlmacenes: " + await modelo.obtenerEstatusAlmacenes(registros) + "\n\r";
            }

            // Reached only when no catalog read failed; this path alone re-enables the sync button
            // and hides the progress bar.
            MessageBox.Show("Sincronización finalizada", "Sincronizar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            modelo.sincronizando(false);
            _btnSin.Enabled = true;
            _progreso.Visible = false;
            
            return true;
        }

        /// <summary>
        /// Regular sync: the same catalog steps as sincronizacionForzada without the local and API
        /// deletes, after first sending the company to the API. The early returns and the running
        /// flag follow the same rules.
        /// </summary>
        internal async Task<bool> sincronizar()
        {
            if (await modelo.sincronizacionActiva())
            {
                MessageBox.Show("Ya se encuentra en proceso de sincronización por favor espere.", "Sincronización activa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            _tbText.Text += "Obteniendo información\n\r";
            string claveEmpresa = Settings.Default.claveEmpresa;

            if (!modelo.EsClaveDeEmpresa(claveEmpresa))
            {
                MessageBox.Show("No fue posible sincronizar.\nSu empresa no está registrada o la clave no es correcta.", "Falló al sincronizar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            modelo.sincronizando(true);

            string rfc = Settings.Default.rfcEmpresa;
            string nombre = Settings.Default.empresaActiva;
            // The name and RFC come from saved settings, but the key sent with them is asked of
            // principalControlador rather than taken from claveEmpresa above.
            var s = await principal.ObtenerClaveEmpresa();
            await principal.PostCompany(nombre, rfc, s);
            
            if (_productos.Checked)
            {
                _tbText.Text += "\n\rPreparando información\n\r";

                // Merges start directly since nothing is deleted first; from here each block
                // matches sincronizacionForzada step for step.
                Task<bool> mergeProducts = modelo.MergeProducts();
                Task<bool> mergeConversions = modelo.MergeConversions();
                Task<bool> mergeUnits = modelo.MergeUnits();

                await Task.WhenAll(mergeProducts, mergeConversions, mergeUnits);

                Task<List<modelo.Entities.Productos>> productosTask = new Productos().getProductoInsert();
                Task<List<modelo.Entities.Unidades>> unidadesTask = new Unidades().GetUnidades();
                Task<List<modelo.Entities.listaPrecios>> listasTask = new listaPrecios().GetListas();
                Task<List<modelo.Entities.UnidadesConversion>> unidadesConversionTask = new UnidadesConversion().GetUnidadesConversions();
                Task<List<modelo.Entities.PreciosPorVolumen>> preciosPorVolumensTask = new PreciosPorVolumen().GetPrecioPorVolumen();
                await Task.WhenAll(productosTask, unidadesTask, listasTask, unidadesConversionTask, preciosPorVolumensTask);

                if (productosTask.Result == null) return lecturaFallida("productos");
                int[] registros = new int[5] { unidadesTask.Result.Count, listasTask.Result.Count, unidadesConversionTask.Result.Count, preciosPorVolumensTask.Result.Count, productosTask.Result.Count };

                _tbText.Text += "\n\rSincronizando Productos\n\r";

                Task<bool> postUnitsTask = modelo.PostUnidades(unidadesTask.Result);
                Task<bool> postConversionTask = modelo.PostConversiones(unidadesConversionTask.Result);

                Task insertProductsTask = modelo.InsertProductos(productosTask.Result, _progreso);

                Task<bool> postListsTask = modelo.PostListasPrecios(listasTask.Result);
                Task<bool> postVolumenTask = modelo.PostPreciosVolumen(preciosPorVolumensTask.Result);

                await Task.WhenAll(postUnitsTask, postConversionTask, insertProductsTask, postListsTask, postVolumenTask);

                Task finishUnitsTasks = Task.Run(async () =>
                {
                    if (postUnitsTask.Result)
                        await modelo.FinishUnits(unidadesTask.Result);
                });

                Task finishConversionsTasks = Task.Run(async () =>
                {
                    if (postConversionTask.Result)
                        await modelo.FinishConversions(unidadesConversionTask.Result);
                });

                await Task.WhenAll(finishUnitsTasks, finishConversionsTasks);

                _tbText.Text += "\n\rProductos: " + await modelo.obtenerEstatusProductos(registros) + "\n\r";
            }
            if (_agentes.Checked)
            {
                await modelo.MergeAgents();
                List<modelo.Entities.Agentes> agentes = new Agentes().GetAgentes();
                if (agentes == null) return lecturaFallida("agentes");
                int registros = agentes.Count;
                await modelo.InsertAgentes(agentes, _progreso);

                _tbText.Text += "\n\rAgentes: " + await modelo.obtenerEstatusAgentes(registros) + "\n\r";
            }
            if (_clientes.Checked)
            {
                await modelo.MergeClients();
                List<modelo.Entities.Clientes> clientes = new Clientes().GetClientes();
                Console.WriteLine("Lista; " + clientes?.ToString());
                if (clientes == null) return lecturaFallida("clientes");
                int registros = clientes.Count;
                await modelo.InsertClientes(clientes, _progreso);

                _tbText.Text += "\n\rClientes: " + await modelo.obtenerEstatusClientes(registros) + "\n\r";
            }
            if (_almacenes.Checked)
            {
                await modelo.MergeWarehouse();
                List<modelo.Entities.Almacenes> almacenes = new Almacenes().getAlmacenes();
                if (almacenes == null) return lecturaFallida("almacenes");
                int registros = almacenes.Count;
                await modelo.InsertAlmacenes(almacenes, _progreso);

                _tbText.Text += "\n\rAlmacenes: " + await modelo.obtenerEstatusAlmacenes(registros) + "\n\r";
            }

            MessageBox.Show("Sincronización finalizada", "Sincronizar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            modelo.sincronizando(false);
            _btnSin.Enabled = true;
            _progreso.Visible = false;
            
            return true;
        }

        /// <summary>
        /// Sends product stock for the configured warehouse to the API, entirely inside Task.Run
        /// with blocking POSTs. With conMovimientos true, which is the default, it first empties
        /// the company's stock table through the API, makes one pass, then calls itself with false
        /// for a second pass. With false it makes only that pass.
        /// </summary>
        public async Task enviarExistencias(bool conMovimientos = true)
        {
            int j = 0;
            StringBuilder insert = new StringBuilder();
            // Warehouse of the stock read by obtenerExistencias, the table's last column.
            string almacen = string.IsNullOrEmpty(Settings.Default.codigoAlmacen) ? "1" : Settings.Default.codigoAlmacen;

            //De manera asíncrona
            await Task.Run(async () =>
            {
                //Si se indica que se solitan movimientos
                if (conMovimientos)
                {
                    //Primero se limpia la tabla existenciaProductos
                    RestClient delClient = new RestClient(API.URL_BASE);
                    // The delete travels as the insertQuery parameter of a POST to productos, the
                    // same channel the inserts use below; the table name carries the company key
                    // as its suffix.
                    RestRequest delRequest = new RestRequest("productos");
                    delRequest.AddParameter("insertQuery", "delete from existenciaProductos_" + Settings.Default.claveEmpresa);
                    Console.WriteLine(delClient.Post(delRequest).Content);
                }

                //Se traen/Envian existencias en paquetes con el maximo de registros que resive el ws
                bool continua = true;
                // lastCode starts empty and afterwards holds the last product code of the previous
                // page, which is passed back to obtenerExistencias; the loop ends only when a call
                // returns no rows.
                string lastCode = "";
                while (continua)
                {
                    // The date argument is today as dd/MM/yyyy, while each row's own timestamp
                    // below uses yyyy-MM-dd HH:mm:ss.
                    var query = modelo.obtenerExistencias(DateTime.Now.ToString("dd/MM/yyyy"), lastCode, conMovimientos);

                    if (query.Rows.Count != 0)
                    {
                        foreach (DataRow row in query.Rows)
                        {
                            //Si es el primer registro solo agrega la linea del insert
                            if (j == 0)
                            {
                                // The first row of a page opens the statement. Text cleanup runs
                                // in order: backslashes doubled, single quotes turned into double
                                // quotes, double quotes escaped, ampersands dropped, so O'Neil &
                                // Co becomes O\"Neil  Co. Doubling backslashes first keeps the
                                // ones added for quotes from being doubled.
                                insert.Append(
                                    $"insert into existenciaProductos_{Settings.Default.claveEmpresa} values " +
                                    $"({row["CIDPRODUCTO"]}, " +
                                    $"'{row["CCODIGOPRODUCTO"].ToString().Replace("\\", "\\\\").Replace('\'', '"').Replace("\"", "\\\"").Replace("&", "")}', " +
                                    $"'{row["CNOMBREPRODUCTO"].ToString().Replace("\\", "\\\\").Replace('\'', '"').Replace("\"", "\\\"").Replace("&", "")}', " +
                                    $"{row["existencia"]}, " +
                                    $"'{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}', '{almacen}')"
                                );
                            }
                            else
                            {
                                // Later rows add a comma and their values tuple, building one
                                // multi-row insert per page; two rows give insert into ... values
                                // (...) ,(...).
                                insert.Append(
                                    $" ," +
                                    $"({row["CIDPRODUCTO"]}, " +
                                    $"'{row["CCODIGOPRODUCTO"].ToString().Replace("\\", "\\\\").Replace('\'', '"').Replace("\"", "\\\"").Replace("&", "")}', " +
                                    $"'{row["CNOMBREPRODUCTO"].ToString().Replace("\\", "\\\\").Replace('\'', '"').Replace("\"", "\\\"").Replace("&", "")}', " +
                                    $"{row["existencia"]}, " +
                                    $"'{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}', '{almacen}')"
                                );
                            }
                            j++;
                        }
                        // Taken from the page's last row as returned. j goes back to 0 so the next
                        // page opens a new insert statement.
                        lastCode = query.Rows[query.Rows.Count - 1]["CCODIGOPRODUCTO"].ToString();
                        j = 0;
                        
                        // One POST per page; the response body is only written to the console, and
                        // insert is cleared afterwards so pages never share text.
                        RestClient client = new RestClient(API.URL_BASE);
                        RestRequest request = new RestRequest("productos");
                        request.AddParameter("insertQuery", insert.ToString());
                        Console.WriteLine(client.Post(request).Content);
                        insert.Clear();
                    }
                    else
                    {
                        continua = false;
                    }
                }

                // The second pass runs with conMovimientos false, so it skips the delete and does
                // not recurse again; it gets its own j and builder.
                if (conMovimientos)
                    await enviarExistencias(false);
            });
        }

        /// <summary>
        /// A catalog whose reader failed (it returns null) stops the sync: the flag is cleared and the
        /// form re-enables its button on false.
        /// </summary>
        private bool lecturaFallida(string catalogo)
        {
            MessageBox.Show("No fue posible leer " + catalogo + " de la empresa.", "Falló al sincronizar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            modelo.sincronizando(false);
            return false;
        }

        //Función para checar la conexion a la red
        public bool netAvailable()
        {
            // True only when a network interface is up and a request to API.URL_CONEXION returns a
            // response. Any exception from GetResponse gives false, and for HTTP that includes
            // error status codes. The call blocks until the response arrives or times out.
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                WebRequest request = WebRequest.Create(API.URL_CONEXION);
                try
                {
                    WebResponse response = request.GetResponse();
                    response.Close();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

    }
}
