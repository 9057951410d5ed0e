/*
 * Loads orders into a grid and downloads orders from a JSON array into local storage, then can
 * post them as documents through the SDK. The constructor takes five form controls in a fixed
 * order and creates the model that every query goes through. descargarPro walks the array on a
 * background task. For each order not yet downloaded it saves the order, reassigning the folio if
 * it collides, pulls its movements over HTTP and marks it downloaded on the server. When automatic
 * sending is on, it also builds Documento objects and per-product stock totals, then checks
 * warehouse and stock before generar creates the documents, which validarDocumentos compares with
 * what the SDK stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;
using Admin_pedidos.Properties;
using Admin_pedidos.vistas;
using System.Threading.Tasks;
using RestSharp;
using System.Windows.Forms;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.modelo;
using System.Text;
using Admin_pedidos.util;
using System.Net.NetworkInformation;

namespace Admin_pedidos.controlador
{
    class pedidoControlador
    {
        /// <summary>
        /// Created in the constructor and shared by every method; all local reads, inserts, flags
        /// and remote refolio calls go through it.
        /// </summary>
        pedidoModelo modelo;
        TextBox _busqueda;
        DateTimePicker _inicio;
        DateTimePicker _fin;
        DataGridView _datos;
        ProgressBar _progreso;
        /// <summary>
        /// campos must hold, in this order, the search TextBox, the start and end DateTimePickers,
        /// the DataGridView and the ProgressBar. A wrong type at any position throws
        /// InvalidCastException, and fewer than five elements throws IndexOutOfRangeException.
        /// </summary>
        public pedidoControlador(object[] campos)
        {
            _busqueda = (TextBox)campos[0];
            _inicio = (DateTimePicker)campos[1];
            _fin = (DateTimePicker)campos[2];
            _datos = (DataGridView)campos[3];
            _progreso = (ProgressBar)campos[4];
            modelo = new pedidoModelo();
        }
        internal void cargarDatos()
        {
            // Filters are passed as the controls' displayed text, so the date strings follow the
            // pickers' format settings. Rebinding regenerates the grid columns, and every column
            // lookup below expects these names in the returned table; a missing name yields a null
            // column and a NullReferenceException.
            DataTable datos = modelo.CargarDatos(_busqueda.Text, _inicio.Text, _fin.Text);
            _datos.DataSource = datos;
            // The id columns stay in the bound rows but are not shown to the user.
            _datos.Columns["idSql"].Visible = false;
            _datos.Columns["idPedido"].Visible = false;
            _datos.Columns["idAgente"].Visible = false;
            // The standard "C" format shows Total as currency in the current culture, for example
            // 1234.5 as $1,234.50 in an en-US culture.
            _datos.Columns["Total"].DefaultCellStyle.Format = "C";
            _datos.Columns["Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _datos.Columns["Serie"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Folio"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Fecha"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Documento"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Total"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Estatus"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside one quoted SQL literal, for example
        /// A'B becomes A''B. A null token gives null, which string interpolation writes as an empty
        /// string.
        /// </summary>
        private static string textoSql(JToken valor)
        {
            return valor?.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns true once the background work finishes without throwing; an error in one order
        /// is shown and the loop moves on to the next. It touches _progreso directly before and
        /// after Task.Run, so it has to be called from the UI thread. Maximum counts every array
        /// entry, including entries already downloaded, because the counter advances for each one.
        /// </summary>
        internal async Task<Boolean> descargarPro(JArray jsonDatos)
        {
            _progreso.Visible = true;
            _progreso.Maximum = jsonDatos.Count;
            _progreso.Minimum = 0;
            int i = 0;
            string sqlP = "";
            // Read once before the loop. When it is true, or CrearConsignas is on, no stock totals
            // are gathered and no stock check runs.
            bool salidaSinExistenciaCom = this.salidaSinExists();
            // obtain documento modelo
            int docModelo = Convert.ToInt32( modelo.obtenerDocumentoModelo(Settings.Default.codRemision) );
            // doc gathers one Documento per order registered in this pass. movsExistencias keeps
            // one entry per product id, holding the units summed over all orders and the stock
            // values read last.
            List<Documento> doc = new List<Documento>();
            List<Movimiento> movsExistencias = new List<Movimiento>();
            // The loop runs off the UI thread, and progress updates are sent back to the control
            // through Invoke.
            await Task.Run(async () =>
            {
                // The downloading flag stays set through the loop and the remote refolio, and is
                // cleared before any sending starts.
                modelo.actualizarDescargando(true);
                List<object> pedidosList = new List<object>();
                // cambiarFolios turns true if any order needed a new folio. codAlmacenCorrecto
                // turns false if any movement of any order has a warehouse other than the
                // concept's; one mismatch blocks sending for the whole batch.
                bool cambiarFolios = false;
                bool codAlmacenCorrecto = true;
                foreach (JObject json in jsonDatos.Children<JObject>())
                {
                    try
                    {
                        // Value is set before the increment, so with three entries the bar shows
                        // 0, 1 and 2.
                        _progreso.Invoke(new MethodInvoker(() => _progreso.Value = i));
                        i++;
                        // Only entries whose descargado text is "0" are processed. A missing key
                        // throws NullReferenceException, which the per-order catch handles.
                        if (json["descargado"].ToString() == "0")
                        {
                            // Resetting sqlP for each order means the sending block below only
                            // runs for an order that was registered in this pass.
                            sqlP = "";
                            // The positions in datos form the layout that registroPedido and
                            // ultimoPedido read.
                            object[] datos = new object[11];
                            datos[0] = json["idPedido"];
                            datos[1] = json["idAgente"];
                            datos[2] = json["idCliente"];
                            datos[3] = json["referencia"];
                            datos[4] = json["fecha"];
                            datos[5] = json["total"];
                            datos[6] = json["contado"];
                            datos[7] = json["facturado"];
                            datos[8] = json["montoFactura"];
                            datos[9] = json["folio"];
                            datos[10] = json["serie"];
                            // A non-numeric folio throws FormatException, and that order is
                            // skipped through the catch.
                            int folio = Convert.ToInt32(datos[9]);
                            string serie = Convert.ToString(datos[10]);
                            // On a collision the order is stored under the next local folio, and
                            // the tuple serie, old folio, new folio, agent is queued for one
                            // refolearPedidoAPI call after the loop. Example: if folio 15 already
                            // exists and the highest local folio is 40, the order is saved as 41
                            // and (15, 41) is queued.
                            Boolean existeSerFol = await modelo.existeSerieFolio(folio.ToString(), serie);
                            if (existeSerFol)
                            {
                                cambiarFolios = true;
                                int nuevoF = obtenerSiguienteFolioLocal(serie);
                                datos[9] = nuevoF;
                                pedidosList.Add(new object[4] { serie, folio, nuevoF, Settings.Default.idAgente });
                                folio = nuevoF;
                            }
                            if (modelo.registroPedido(datos))
                            {
                                // The first cell of the row read back is taken as the local order
                                // id. Movements are linked to it and the local lookups below use
                                // it.
                                DataTable ultimopedido = modelo.ultimoPedido(datos);
                                sqlP = ultimopedido.Rows[0][0].ToString();
                                // The server is queried with the original folio from json, while
                                // the movements are stored under the folio that may have been
                                // reassigned.
                                await obtenerMovimiento(json["serie"].ToString(), json["idAgente"].ToString(), sqlP, json["folio"].ToString(), folio.ToString());

                                // Marks the original serie, agent and folio as downloaded on the
                                // server. The statement travels as text to the productos endpoint,
                                // with each value quoted through textoSql.
                                string consulta = $"UPDATE pedidos_{Settings.Default.claveEmpresa} SET descargado = 1 where serie = '{textoSql(json["serie"])}' and  idAgente =  '{textoSql(json["idAgente"])}' and  folio =  '{textoSql(json["folio"])}' ";
                                await postProductos(consulta);
                            }
                            if (Settings.Default.envioAutomatico && sqlP != "")
                            {
                                DataTable result = modelo.getPedido(sqlP);
                                // When the kind is 3, the configured public client code replaces
                                // the client stored on the order.
                                string codCliProv = docModelo == 3 ? Settings.Default.codClientePublico : result.Rows[0]["CCODIGOCLIENTE"].ToString();
                                string codAlm = modelo.getAlmacenConcepto(Settings.Default.codRemision);
                                DataTable movs = modelo.getMovimientos(sqlP);
                                List<Movimiento> movimientos = new List<Movimiento>();
                                for (int mov = 0; mov < movs.Rows.Count; mov++)
                                {
                                    // The comparison trims both codes, so "01 " and "01" count as
                                    // the same warehouse.
                                    if (codAlm.Trim() != movs.Rows[mov]["almacen"].ToString().Trim())
                                    {
                                        codAlmacenCorrecto = false;
                                    }
                                    int idP = Convert.ToInt32(movs.Rows[mov]["idProducto"].ToString());
                                    decimal cant = Convert.ToDecimal(movs.Rows[mov]["cantidad"].ToString());
                                    decimal existencia = Convert.ToDecimal(movs.Rows[mov]["existencia"].ToString());
                                    decimal existencia999 = Convert.ToDecimal(movs.Rows[mov]["existencia999"].ToString());
                                    movimientos.Add(new Movimiento() { Id = Convert.ToInt32(movs.Rows[mov]["idSql"].ToString()),
                                                                        IdProducto = idP,
                                                                        CodProducto = movs.Rows[mov]["CCODIGOPRODUCTO"].ToString(),
                                                                        NomProducto = movs.Rows[mov]["CNOMBREPRODUCTO"].ToString(),
                                                                        CodAlmacen = movs.Rows[mov]["almacen"].ToString(),
                                                                        Unidades = cant,
                                                                        Precio = Convert.ToDecimal(movs.Rows[mov]["precio"].ToString()),
                                                                        UltCosto = Convert.ToDecimal(movs.Rows[mov]["UltCosto"].ToString()),
                                                                        Neto = Convert.ToDecimal(movs.Rows[mov]["precioNeto"].ToString()),
                                                                        Total = Convert.ToDecimal(movs.Rows[mov]["total"].ToString()),
                                                                        Fecha = DateTime.Now});
                                    // Stock is summed per product across all orders, because one
                                    // product can appear in several orders of a batch.
                                    if (!salidaSinExistenciaCom && !Settings.Default.CrearConsignas)
                                    {
                                        // Example: product 7 with 2 units in order A and 3 in
                                        // order B ends up as one entry with 5 units, carrying the
                                        // stock read from B's row. Removing and adding the entry
                                        // back moves it to the end of the list.
                                        List<Movimiento> movsActual = movsExistencias
                                                        .Where(x => x.IdProducto == idP)
                                                        .ToList();
                                        if ( movsActual.Count == 0 )
                                        {
                                            // movimientos[mov] is the movement added just above,
                                            // since both lists grow in step with the row index.
                                            movsActual.Add(new Movimiento() { IdProducto = idP, CodProducto = movimientos[mov].CodProducto, NomProducto = movimientos[mov].NomProducto, Unidades = cant });
                                            movsActual[0].Existencia = existencia;
                                            movsActual[0].Existencia999 = existencia999;
                                            movsExistencias.Add(movsActual[0]);
                                        } else
                                        {
                                            movsExistencias.Remove(movsActual[0]);
                                            movsActual[0].Unidades += cant;
                                            movsActual[0].Existencia = existencia;
                                            movsActual[0].Existencia999 = existencia999;
                                            movsExistencias.Add(movsActual[0]);
                                        }
                                    }
                                }
                                // Folio here is the order's original folio from json; generar
                                // ignores it and asks the SDK for a new one.
                                doc.Add(new Documento
                                {
                                    Id = Convert.ToInt32(result.Rows[0]["idSql"].ToString()),
                                    DocumentoDe = docModelo,
                                    CodConcepto = Settings.Default.codRemision,
                                    CodAgente = result.Rows[0]["CCODIGOAGENTE"].ToString(),
                                    Serie = json["serie"].ToString(),
                                    Folio = Convert.ToDouble(json["folio"].ToString()),
                                    Fecha = DateTime.Now,
                                    CodClienteProv = codCliProv,
                                    Total = Convert.ToDecimal(result.Rows[0]["total"].ToString()),
                                    Observaciones = result.Rows[0]["referencia"].ToString(),
                                    movimientos = movimientos
                                });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is reported for this order only, and the loop continues with
                        // the next entry.
                        MessageBox.Show("Error:" + ex.Message, "Error descargarPro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                // All the folio remappings are sent in a single call after every order has been
                // saved.
                if (cambiarFolios)
                {
                    await Task.Run(() =>
                    {
                        modelo.refolearPedidoAPI(pedidosList);
                    });
                }
                modelo.actualizarDescargando(false);
                if (Settings.Default.envioAutomatico)
                {
                    // This return leaves only the background lambda. The progress bar is still
                    // hidden afterwards and the method still returns true.
                    if (codAlmacenCorrecto == false)
                    {
                        MessageBox.Show("EL almacén del movimiento es diferente al configurado en el concepto.", "Enviar a comercial", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Both flags start true, so when the stock checks are skipped the documents go
                    // straight to generar.
                    bool existenciaSuficiente = true;
                    bool existenciaSuficiente999 = true;
                    //Validar las existencias del documento solo si el parámetro "Vender sin existencia" está apagado
                    if (!salidaSinExistenciaCom && !Settings.Default.CrearConsignas)
                    {
                        //retiros no validan existencia999
                        if (Settings.Default.codRemision != "2" )
                        {
                            existenciaSuficiente999 = validarExistencias(movsExistencias, true);
                        }
                        // The general stock is checked only when the 999 stock check passes.
                        if (existenciaSuficiente999 )
                        {
                            existenciaSuficiente = validarExistencias(movsExistencias, false);
                        }
                    }
                    // A 999 shortage is reported first. A general shortage is reported only when
                    // the kind is not 2. Otherwise the documents are generated.
                    if (!existenciaSuficiente999)
                    {
                        mostrarExistenciasProductos(movsExistencias);
                    } else if (docModelo != 2 && !existenciaSuficiente)
                    {
                        mostrarExistencias(doc, movsExistencias);
                    }
                    else
                    {
                        // serie and folio are passed by reference, but generar does not assign
                        // them.
                        string serie = "";
                        string folio = "";
                        if (generar(doc, ref serie, ref folio))
                        {
                            MessageBox.Show("Pedidos actualizados y enviados a comercial", "Creación de documentos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            });
            _progreso.Visible = false;
            return true;
        }

        /// <summary>
        /// Builds the form from all pending documents and the summed products, and opens it modally
        /// once the user has dismissed the warning.
        /// </summary>
        private void mostrarExistencias(List<Documento> docs, List<Movimiento> productos)
        {
            // enviar esta info a siguiente form
            frmDocumentoSinExistencia frm = new frmDocumentoSinExistencia(docs, productos);
            MessageBox.Show("No se pudo mandar a comercial por falta de existencia en los siguientes productos.", "Falta de existencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            frm.ShowDialog();
        }

        /// <summary>
        /// A row is marked sufficient when Existencia999 is zero or more, whatever the quantity.
        /// For example, -2 marks the row insufficient even if only 1 unit is needed.
        /// </summary>
        private void mostrarExistenciasProductos(List<Movimiento> productos)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("CCODIGOPRODUCTO");
            dt.Columns.Add("CNOMBREPRODUCTO");
            dt.Columns.Add("cantidad");
            dt.Columns.Add("existencia");
            dt.Columns.Add("existenciaSuficiente", typeof(bool));

            for (int i = 0; i < productos.Count; i++)
            {
                decimal exis = productos[i].Existencia999;
                decimal cantidad = productos[i].Unidades;
                bool existenciaSuficiente = exis >= Convert.ToDecimal(0);
                DataRow dr = dt.NewRow();
                dr["CCODIGOPRODUCTO"] = productos[i].CodProducto;
                dr["CNOMBREPRODUCTO"] = productos[i].NomProducto;
                dr["cantidad"] = cantidad;
                dr["existencia"] = exis;
                dr["existenciaSuficiente"] = existenciaSuficiente;
                dt.Rows.Add(dr);
            }
            frmProductoExistencia frm = new frmProductoExistencia(dt);
            MessageBox.Show("No se pudo mandar a comercial por falta de existencia de los siguientes productos en el almacén de mercancia en consignación.", "Falta de existencia almacén 999", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            frm.ShowDialog();
        }

        /// <summary>
        /// In 999 mode it fails on any negative stock; in normal mode it fails when the summed
        /// units exceed the stock. Example: 5 units against a stock of 4 returns false. It stops at
        /// the first failure, and an empty list returns true.
        /// </summary>
        private Boolean validarExistencias(List<Movimiento> movs, bool esAlmacen999 = false)
        {
            Boolean bandera = true;
            for (int i = 0; i < movs.Count; i++)
            {
                decimal exis = esAlmacen999 ? movs[i].Existencia999 : movs[i].Existencia;
                if (esAlmacen999)
                {
                    if (exis < Convert.ToDecimal(0))
                    {
                        bandera = false;
                        break;
                    }
                }
                else
                {
                    if (movs[i].Unidades > exis)
                    {
                        bandera = false;
                        break;
                    }
                }
            }
            return bandera;
        }

        public Boolean salidaSinExists()
        {
            return modelo.obtenerVenderSinExistencia();
        }

        /// <summary>
        /// Takes the folio from the first row the model returns and adds one, for example 40 gives
        /// 41; with no rows it starts at 1. The model query's ordering decides which folio comes
        /// first.
        /// </summary>
        private int obtenerSiguienteFolioLocal(string serie)
        {
            int siguiente = 0;
            DataTable dt = modelo.folioLocal(serie);
            if (dt.Rows.Count > 0)
            {
                siguiente = Convert.ToInt32(dt.Rows[0]["folio"].ToString());
                siguiente++;
            } else
            {
                siguiente = 1;
            }
            return siguiente;
        }

        public async Task<DataTable> descargaAutomatica()
        {
            return await modelo.ObtenerParamDescargaAutomatica();
        }

        /// <summary>
        /// Sends the SQL text as the insertQuery form parameter in a POST to the productos
        /// endpoint. The response body is only written to the console, and nothing here reads its
        /// status.
        /// </summary>
        async Task postProductos(string consulta)
        {
            await Task.Run(() =>
            {
                RestSharp.RestClient clientTask = new RestSharp.RestClient(API.URL_BASE);
                RestSharp.RestRequest requestTask = new RestSharp.RestRequest("productos");
                requestTask.AddParameter("insertQuery", consulta);
                RestSharp.IRestResponse respuestTask = clientTask.Post(requestTask);
                Console.WriteLine(respuestTask.Content);
            });
        }

        /// <summary>
        /// The server path is made of company key, serie, original folio and agent. Each returned
        /// movement is saved with folioRegistro and the local id sqlP. HTTP or JSON parse errors
        /// reach the caller's per-order catch.
        /// </summary>
        async Task obtenerMovimiento(string serie, string idA, string sqlP, string folio, string folioRegistro)
        {
            String urlMovimientos = API.GET_SHOW_MOVIMIENTOS + "/" + Settings.Default.claveEmpresa + "/" + serie + "/" + folio + "/" + idA;
            System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient();
            string jsonMovs = await httpClient.GetStringAsync(urlMovimientos);
            JArray jsonPreservar = JArray.Parse(jsonMovs);
            await Task.Run(() =>
            {
                foreach (JObject jsonMov in jsonPreservar.Children<JObject>())
                {
                    // The positions in dMov form the layout that movimientoPedidos reads; index 4
                    // takes the local folio rather than the server's.
                    object[] dMov = new object[15];
                    dMov[0] = jsonMov["idMovimiento"];
                    dMov[1] = jsonMov["idPedido"];
                    dMov[2] = jsonMov["idAgente"];
                    dMov[3] = jsonMov["serie"];
                    dMov[4] = folioRegistro;
                    dMov[5] = jsonMov["idProducto"];
                    dMov[6] = jsonMov["precio"];
                    dMov[7] = jsonMov["cantidad"];
                    dMov[8] = jsonMov["idUnidad"];
                    dMov[9] = jsonMov["total"];
                    dMov[10] = jsonMov["promocion"];
                    dMov[11] = jsonMov["clista"];
                    dMov[12] = jsonMov["precioNeto"];
                    dMov[13] = sqlP;
                    dMov[14] = jsonMov["almacen"];
                    modelo.movimientoPedidos(dMov);
                }
            });
        }
        internal bool cancelarPedido(string id)
        {
            bool bandera = modelo.actualizarEstatus(id);
            return bandera;
        }

        /// <summary>
        /// Returns true only when an interface reports a network and the request to URL_CONEXION
        /// gets a response. GetResponse throws a WebException for error status codes, so those
        /// responses also count as offline.
        /// </summary>
        public bool netAvailable()
        {
            //look for internet connection
            bool internet = NetworkInterface.GetIsNetworkAvailable();
            if (internet)
            {
                WebRequest request = WebRequest.Create(API.URL_CONEXION);
                try
                {
                    WebResponse response = request.GetResponse();
                    response.Close();
                    return true; //It's working
                }
                catch (Exception)
                {
                    return false; //Not working 
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the SDK session and the company once, then handles each document in turn: optional
        /// consignment, new folio, header, observations, movements, unlock and validation. The
        /// first failure returns false, and documents already created stay in place. A failure
        /// while setting observations throws instead of returning.
        /// </summary>
        public bool generar(List<Documento> doc, ref string serie, ref string folio)
        {

            int iRetorno = 0;
            CSInformatica.SDKCom.General.FInicioSesionSDKCONTPAQi(Settings.Default.usuarioSDK, Settings.Default.passSDK); //inicio la sesion de sdk con contraseña
            iRetorno = CSInformatica.SDKCom.Empresas.FAbreEmpresa(Settings.Default.empresaRuta);
            double dFolio = 0;
            // The 12-character buffer receives the series from FSiguienteFolio, but the document
            // takes its series from settings; cSerie only appears in the error message.
            StringBuilder cSerie = new StringBuilder(12);
            if (iRetorno != 0)
            {
                MessageBox.Show("Error: No puede abrir la empresa", "Documentos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            for (int i = 0; i < doc.Count; i++)
            {
                // When consignments are enabled, each document whose kind is not 2 first gets a
                // consignment for its shortfalls, and the company is opened again afterwards; a
                // nonzero result stops the run.
                if (Settings.Default.CrearConsignas && doc[i].DocumentoDe != 2 )
                {
                    consignacion(doc[i].movimientos);
                    iRetorno = CSInformatica.SDKCom.Empresas.FAbreEmpresa(Settings.Default.empresaRuta);
                    if (iRetorno != 0)
                    {
                        MessageBox.Show("Error: No puede abrir la empresa", "Documentos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                // The folio returned by the SDK replaces the order's own folio in the created
                // document.
                iRetorno = CSInformatica.SDKCom.Documentos.FSiguienteFolio(Settings.Default.codRemision, cSerie, ref dFolio);
                if (iRetorno != 0)
                {
                    MessageBox.Show($"Error: {CSInformatica.SDKCom.General.RError(iRetorno)}", "Documento Siguente folio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                //Llena los datos principales del documento
                CSInformatica.SDKCom.Estructuras.tDocumento tdocumento = new CSInformatica.SDKCom.Estructuras.tDocumento
                {
                    aCodConcepto = Settings.Default.codRemision,
                    aSerie = Settings.Default.serieRemision,
                    aFolio = dFolio,
                    aFecha = doc[i].Fecha.ToString("MM/dd/yyyy"),
                    aCodigoCteProv = doc[i].CodClienteProv,
                    aCodigoAgente = doc[i].CodAgente,
                };
                //crea el documento
                int lRetorno = 0;
                // lRetorno receives the new document id. The movements, actualizarVenta and the
                // later validation all use it.
                iRetorno = CSInformatica.SDKCom.Documentos.FAltaDocumento(ref lRetorno, ref tdocumento);
                if (iRetorno != 0)
                {
                    MessageBox.Show($"Error: {CSInformatica.SDKCom.General.RError(iRetorno)}", "Documento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                iRetorno = CSInformatica.SDKCom.Documentos.FSetDatoDocumento("COBSERVACIONES", doc[i].Observaciones);
                if (iRetorno != 0) { 
                    throw new Exception(String.Format("Error: {0}", CSInformatica.SDKCom.General.RError(iRetorno))); 
                }
                //Lee los movmientos del docuemnto y los ingresa
                for (int j = 0; j < doc[i].movimientos.Count; j++)
                {
                    //Crear el movimiento
                    CSInformatica.SDKCom.Estructuras.tMovimiento tMovimiento = new CSInformatica.SDKCom.Estructuras.tMovimiento
                    {
                        aCodAlmacen = Settings.Default.codigoAlmacen,
                        aCodProdSer = doc[i].movimientos[j].CodProducto,
                        aUnidades = Convert.ToDouble(doc[i].movimientos[j].Unidades),
                        aPrecio = Convert.ToDouble(doc[i].movimientos[j].Precio)
                    };

                    int lIdMovimiento = 0;
                    // If a movement fails, the document is unlocked and the SDK session ended
                    // before returning.
                    if (CSInformatica.SDKCom.Movimientos.FAltaMovimiento(lRetorno, ref lIdMovimiento, ref tMovimiento) != 0)
                    {
                        MessageBox.Show($"Error: no se puede agregar el producto\n{doc[i].movimientos[j].CodProducto}", "Movimiento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        CSInformatica.SDKCom.Documentos.FDesbloqueaDocumento();
                        CSInformatica.SDKCom.General.FTerminaSDK();
                        return false;
                    }
                    // Runs once per movement with the same arguments, linking the local order to
                    // the document id and the text "serie folio".
                    modelo.actualizarVenta(doc[i].Id.ToString(), lRetorno.ToString(), $"{tdocumento.aSerie} {tdocumento.aFolio}", lRetorno, Settings.Default.serieRemision, dFolio, doc[i].DocumentoDe.ToString());
                    // The stored id lets validarDocumentos match each sent movement with the
                    // stored one at the same position.
                    doc[i].movimientos[j].IdComercial = lIdMovimiento;
                }
                CSInformatica.SDKCom.Documentos.FDesbloqueaDocumento();
                doc[i].IdComercial = lRetorno;

                String mensaje = "";
                // On a validation failure the order is marked with an error and the remaining
                // documents are not processed.
                iRetorno = validarDocumentos(doc[i], ref mensaje);
                if (iRetorno != 0)
                {
                    MessageBox.Show($"Error en la creación documento {doc[i].IdComercial}\nDocumento: {cSerie} {dFolio}\n{mensaje}", "Creación de documentos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    modelo.pedidoConError(doc[i].IdComercial);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the stored document back and compares movements by position. A count mismatch is
        /// written to the order and returns 1 at once. Otherwise every movement is checked, so each
        /// mismatch gets its own detail and mensaje keeps the last one. Example: a sent total of
        /// 100 against a stored 95 records "(100 -&gt; 95)" and returns 1.
        /// </summary>
        private int validarDocumentos(Documento doc, ref String mensaje)
        {
            //check documento 
            Documento check = modelo.RevisarDocumento(doc.IdComercial.ToString());
            int flag = 0;
            String descripcion = "";
            int cantMovs = doc.movimientos.Count;
            int i = 0;
            // The count comparison sits inside the loop, so a document with no sent movements
            // returns 0 whatever was stored.
            while (cantMovs != i)
            {
                if (cantMovs != check.movimientos.Count)
                {
                    mensaje = "No se registraron la misma cantidad de movimientos";
                    flag = 1;
                    descripcion = $"Enviado con error: No se registraron la misma cantidad de movimientos.";
                    modelo.detallePedido(doc.Id, descripcion);
                    return flag;
                }
                Movimiento enviado = doc.movimientos[i];
                Movimiento comercial = check.movimientos[i];
                i++;
                if (enviado.IdComercial == comercial.IdComercial) //check precios y totales
                {
                    // The margin test uses the sent price and last cost; the stored price only
                    // appears in the message. When the price test hits, the total is not compared.
                    if (enviado.Precio < enviado.UltCosto)
                    {
                        mensaje = "El precio del producto " + enviado.CodProducto + " es menor al último costo";
                        flag = 1;
                        descripcion = $"Enviado con error: El precio del producto fue cambiado (${enviado.Precio} -> ${comercial.Precio}) porque estaba debajo del Margen de Utilidad.";
                        modelo.detalleMovimiento(enviado.Id, descripcion);
                    } else if (enviado.Total != comercial.Total)
                    {
                        mensaje = "El total del producto " + enviado.CodProducto + " no es el correcto";
                        flag = 1;
                        descripcion = $"Enviado con error: El movimiento se registró con un total diferente (${enviado.Total} -> ${comercial.Total}).";
                        modelo.detalleMovimiento(enviado.Id, descripcion);
                    }
                }
                else
                {
                    mensaje = "No se registró el movimiento con el producto " + enviado.CodProducto;
                    flag = 1;
                    descripcion = $"Enviado con error: El movimiento no se registró en comercial.";
                    modelo.detalleMovimiento(enviado.Id, descripcion);

                }
                
            }
            if (flag == 1)
            {
                return flag;
            }
            return 0;
        }

        /// <summary>
        /// For each movement the shortfall is units minus current stock, where a missing or
        /// negative stock counts as 0. Example: 10 units against a stock of 4 consigns 6 at
        /// UltCosto, and against -3 it consigns 10. Each movement is compared with the same stock,
        /// so repeated products are not summed.
        /// </summary>
        public void consignacion (List<Movimiento> movs )
        {
            List<listaConsigna> listaParaConsigna = new List<listaConsigna>();
            for (int i = 0; i < movs.Count; i++)
            {
                decimal unidadesMovimiento = movs[i].Unidades;
                string codProducto = movs[i].CodProducto;
                string codigoAlmacen = movs[i].CodAlmacen;
                DataTable existenciaActual = modelo.obtenerExistenciaActual(codProducto, codigoAlmacen);
                decimal existenciaA = 0;
                if (existenciaActual.Rows.Count != 0)
                {
                    existenciaA = Convert.ToDecimal(existenciaActual.Rows[0]["existencia"].ToString());
                }
                existenciaA = existenciaA >= 0 ? existenciaA : 0;

                if (unidadesMovimiento > existenciaA )
                {
                    //realizar consigna
                    try
                    {
                        listaParaConsigna.Add(new listaConsigna
                        {
                            codProducto = codProducto,
                            codAlmacen = codigoAlmacen,
                            cantidad = Convert.ToDecimal(unidadesMovimiento - existenciaA),
                            precio = movs[i].UltCosto
                        });
                    }
                    catch (Exception ex)
                    {
                        // The return drops the whole list, so no consignment is created for this
                        // document.
                        MessageBox.Show("Error 275: " + ex.Message);
                        return;
                    }
                }
            }
            if (listaParaConsigna.Count > 0)
            {
                crearConsigna(listaParaConsigna);
            }

        }

        /// <summary>
        /// Builds one consignment document from the configured concept, series and supplier. A
        /// movement that fails is reported and skipped, and the document is still unlocked and the
        /// method returns true. consignacion ignores the result.
        /// </summary>
        private Boolean crearConsigna(List<listaConsigna> lista)
        {
            string codConcepto = Settings.Default.codConceptoCons;
            string series = Settings.Default.serieConceptoCons;
            string codCliProv = Settings.Default.codProveedor;
            // A blank concept code only shows a message and creates nothing.
            if (codConcepto.Trim() == "")
            {
                MessageBox.Show("Concepto para consignación no configurado", "Consignación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            int iRetorno = 0;
            double dFolio = 0;
            StringBuilder cSerie = new StringBuilder(12);
            iRetorno = CSInformatica.SDKCom.Documentos.FSiguienteFolio(codConcepto, cSerie, ref dFolio);
            if (iRetorno != 0)
            {
                MessageBox.Show($"Error: {CSInformatica.SDKCom.General.RError(iRetorno)}", "Consignación. Siguente folio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // The series comes from settings and the folio from FSiguienteFolio; the importe,
            // discount and afecta fields are set to zero, with currency and exchange rate set to
            // 1.
            CSInformatica.SDKCom.Estructuras.tDocumento tdocumento = new CSInformatica.SDKCom.Estructuras.tDocumento
            {
                aCodConcepto = codConcepto,
                aSerie = series,
                aFolio = dFolio,
                aFecha = DateTime.Now.ToString("MM/dd/yyyy"),
                aCodigoCteProv = codCliProv,
                aSistemaOrigen = 0,
                aNumMoneda = 1,
                aTipoCambio = 1,
                aImporte = 0,
                aDescuentoDoc1 = 0,
                aDescuentoDoc2 = 0,
                aAfecta = 0,
            };
            //crea el documento
            int lRetorno = 0;
            iRetorno = CSInformatica.SDKCom.Documentos.FAltaDocumento(ref lRetorno, ref tdocumento);
            if (iRetorno != 0)
            {
                MessageBox.Show($"Error: {CSInformatica.SDKCom.General.RError(iRetorno)}", "Consignación documento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //Lee los movmientos del docuemnto y los ingresa
            foreach (var item in lista)
            {
                //Crear el movimiento
                CSInformatica.SDKCom.Estructuras.tMovimiento tMovimiento = new CSInformatica.SDKCom.Estructuras.tMovimiento
                {
                    aCodAlmacen = item.codAlmacen,
                    aCodProdSer = item.codProducto,
                    aUnidades = Convert.ToDouble(item.cantidad),
                    aPrecio = Convert.ToDouble(item.precio),
                };

                int lIdMovimiento = 0;
                int kRetorno = CSInformatica.SDKCom.Movimientos.FAltaMovimiento(lRetorno, ref lIdMovimiento, ref tMovimiento);
                if (kRetorno != 0)
                {
                    MessageBox.Show($"Error: no se puede agregar el producto \"{item.codProducto}\"\n, Error SDK: {CSInformatica.SDKCom.General.RError(kRetorno)}", "Consignación Movimiento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // Unlocking closes editing of the consignment before generar opens the company again.
            CSInformatica.SDKCom.Documentos.FDesbloqueaDocumento();
            return true;
        }
    }
}
