/*
 * Reads and writes new orders for the commercial database over ADO.NET and posts finished orders
 * to a REST service. The constructor builds one SQL Server connection string from the JSON
 * configuration and the application settings, and every query method reuses it. The lookup methods
 * (clients, products, prices, units, conversion factors, cost, stock) fill a DataTable or return a
 * scalar, and on failure show a message box and return an empty or zero result instead of
 * throwing. Order numbering comes from either the local CSI_Pedidos_ADME table or the remote API,
 * and orders are stored locally through nuevoPedido and nuevoMov or sent remotely through
 * registrarPedido.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using Admin_pedidos.Properties;

namespace Admin_pedidos.modelo
{
    class nuevoPedidoModelo
    {
        /// <summary>
        /// Built once in the constructor and read by every method that opens a connection.
        /// </summary>
        string conexionString = "";
        /// <summary>
        /// Shared by all methods: each one assigns its own statement here before using it, so the
        /// value only reflects the most recent call.
        /// </summary>
        string sql = "";
        private Properties.configuracion json = new Properties.configuracion();
        public nuevoPedidoModelo()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string Base = global::Admin_pedidos.Properties.Settings.Default.empresaBd;
            string sqlUser = json.usuarioSql;
            string sqlPass = json.contrasenaSql;

            // Uses SQL Server authentication with the configured user and password, and addresses
            // a named instance as servidor\instancia.
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + Base + "; Uid=" + sqlUser + "; Pwd=" + sqlPass + "; Integrated Security=false";

        }

        /// <summary>
        /// Searches active clients whose code or business name contains cod. Rows with CTIPOCLIENTE
        /// 3 and id 0 are left out. A null cod becomes "", and since '%' + '' + '%' matches
        /// everything, it returns all active clients. The lista column holds the client's price
        /// list number.
        /// </summary>
        internal DataTable obtenerCliente(string cod)
        {
            DataTable dataTable = new DataTable();
            try
            {
                sql = @"select CIDCLIENTEPROVEEDOR, CCODIGOCLIENTE 'Código', CRAZONSOCIAL Cliente, clistapreciocliente lista 
                        from admClientes where CTIPOCLIENTE <> 3 and CIDCLIENTEPROVEEDOR <> 0
                        and (CCODIGOCLIENTE like '%' + @cod + '%' or CRAZONSOCIAL like '%' + @cod + '%')
                        and CESTATUS = 1 
                        order by CCODIGOCLIENTE";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@cod", cod ?? "");
                adapter.Fill(dataTable);
            }
            catch (Exception ex) { MessageBox.Show("Error:" + ex.Message, "Error obtenerCliente", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return dataTable;
        }
        /// <summary>
        /// Returns the price list number of one active client, found by id. It returns 0 when there
        /// is no such client, when the value is not an integer, or when the query fails.
        /// </summary>
        public int obtenerClienteLista(int idCliente)
        {
            int lista = 0;
            try
            {
                sql = string.Format(@"select clistapreciocliente lista 
                        from admClientes where CTIPOCLIENTE <> 3 and CIDCLIENTEPROVEEDOR <> 0
                        and CIDCLIENTEPROVEEDOR = {0}
                        and CESTATUS = 1 
                        order by CCODIGOCLIENTE", idCliente);

                using (SqlConnection connection = new SqlConnection(conexionString))
                {
                    using (SqlCommand command = new SqlCommand(sql, connection))
                    {
                        connection.Open();
                        object result = command.ExecuteScalar();
                        if (result != null && int.TryParse(result.ToString(), out int precio))
                        {
                            lista = precio;
                        }
                    }
                }

            }
            catch (Exception err)
            {
                MessageBox.Show("Error: " + err.Message, "Error obtenerPrecioProducto", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return lista;
        }

        /// <summary>
        /// Searches active products of type 1 by a code or name fragment. It also returns the base
        /// unit id and the two tax columns, which callers need for unit and tax handling.
        /// </summary>
        public DataTable obtenerProducto(string busqueda)
        {
            DataTable dataTable = new DataTable();
            try
            {
                sql = @"select CIDPRODUCTO, p.CCODIGOPRODUCTO as Código, CNOMBREPRODUCTO as Producto, p.CIDUNIDADBASE, CIMPUESTO1, CIMPUESTO2 " +
                " from admProductos as p where p.CTIPOPRODUCTO = 1 and CSTATUSPRODUCTO = 1 " +
                "and(p.CCODIGOPRODUCTO like '%' + @busqueda + '%' or CNOMBREPRODUCTO like '%' + @busqueda + '%')";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                adapter.Fill(dataTable);
            }
            catch (Exception ex) { MessageBox.Show("Error:" + ex.Message, "Error obtenerProducto", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return dataTable;
        }

        /// <summary>
        /// Returns the ten price list columns of the product whose id is busqueda. Callers pick the
        /// column that matches the client's list.
        /// </summary>
        public DataTable obtenerPrecios(string busqueda)
        {
            DataTable dataTable = new DataTable();
            try
            {
                sql = @"select CPRECIO1, CPRECIO2, CPRECIO3, CPRECIO4, CPRECIO5, CPRECIO6, CPRECIO7, CPRECIO8, CPRECIO9, CPRECIO10 from admProductos where CIDPRODUCTO = @busqueda";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                adapter.Fill(dataTable);
            }
            catch (Exception ex) { MessageBox.Show("Error:" + ex.Message, "Error obtenerPrecios", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return dataTable;
        }
        /// <summary>
        /// Returns the product's price row only when at least one of its ten prices, compared as
        /// text, contains busqueda. An empty busqueda therefore returns the row unchanged.
        /// </summary>
        public DataTable obtenerPreciosGrid(string idProduct, string busqueda)
        {
            DataTable dataTable = new DataTable();
            try
            {
                sql = @"SELECT CPRECIO1, CPRECIO2, CPRECIO3, CPRECIO4, CPRECIO5, CPRECIO6, CPRECIO7, CPRECIO8, CPRECIO9, CPRECIO10 " +
                "FROM admProductos WHERE CIDPRODUCTO = @idProduct AND (" +
                "CPRECIO1 LIKE '%' + @busqueda + '%' OR CPRECIO2 LIKE '%' + @busqueda + '%' OR CPRECIO3 LIKE '%' + @busqueda + '%'" +
                " OR CPRECIO4 LIKE '%' + @busqueda + '%' OR CPRECIO5 LIKE '%' + @busqueda + '%' OR CPRECIO6 LIKE '%' + @busqueda + '%'" +
                " OR CPRECIO7 LIKE '%' + @busqueda + '%' OR CPRECIO8 LIKE '%' + @busqueda + '%' OR CPRECIO9 LIKE '%' + @busqueda + '%' OR CPRECIO10 LIKE '%' + @busqueda + '%')";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@idProduct", idProduct ?? "");
                adapter.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                adapter.Fill(dataTable);
                Console.WriteLine("SQl de los precios :   " + sql);
            }
            catch (Exception ex) { MessageBox.Show("Error:" + ex.Message, "Error obtenerPrecios", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return dataTable;
        }

        /// <summary>
        /// The union yields the given base unit plus every unit reachable from it through
        /// admConversionesUnidad, where the conversion's CIDUNIDAD1 is the base unit. UNION also
        /// removes duplicates, and the result is sorted by unit name.
        /// </summary>
        public DataTable obtenerUnidades(string busqueda)
        {
            DataTable dataTable = new DataTable();
            try
            {
                sql = @"select u.CIDUNIDAD, u.CNOMBREUNIDAD from admUnidadesMedidaPeso as u where u.CIDUNIDAD = @busqueda " +
                "union " +
                "select u.CIDUNIDAD, u.CNOMBREUNIDAD from admUnidadesMedidaPeso as u " +
                "inner join admConversionesUnidad c on c.CIDUNIDAD2 = u.CIDUNIDAD where c.CIDUNIDAD1 = @busqueda " +
                "order by u.CNOMBREUNIDAD ";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                adapter.Fill(dataTable);
            }
            catch (Exception ex) { MessageBox.Show("Error:" + ex.Message, "Error obtenerUnidades", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return dataTable;
        }

        /// <summary>
        /// Returns at most one row holding the highest local folio for the configured agent and the
        /// given series. The table is empty when the agent has no orders in that series.
        /// </summary>
        public DataTable folioLocal(string serie)
        {
            DataTable dataTable = new DataTable();
            try
            {
                sql = @"select top 1 folio from CSI_Pedidos_ADME where idAgente = @idAgente and serie = @serie order by folio desc";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@idAgente", Admin_pedidos.Properties.Settings.Default.idAgente);
                adapter.SelectCommand.Parameters.AddWithValue("@serie", serie ?? "");
                adapter.Fill(dataTable);
            }
            catch (Exception ex) { MessageBox.Show("Error:" + ex.Message, "Error folioLocal", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return dataTable;
        }

        /// <summary>
        /// Asks the agents API for this company's order table, agent and series, and returns the
        /// folio of the first element of the JSON array. It returns 0 when the array is empty or
        /// the folio is empty. Unlike the other methods there is no try/catch, so network and parse
        /// errors propagate to the awaiting caller.
        /// </summary>
        public async Task<int> folioAPI(string serie)
        {
            int folio = 0;
            HttpClient client = new HttpClient();

            var response = await client.GetStringAsync(Admin_pedidos.util.API.AGENTES + "/pedidos_" + Admin_pedidos.Properties.Settings.Default.claveEmpresa + "/" + Settings.Default.idAgente + "/" + serie);
            JArray array = JArray.Parse(response);

            if (Convert.ToInt32(array.Count.ToString()) > 0)
            {
                foreach (JObject content in array.Children<JObject>())
                {
                    // The loop only reads the first object because of the break, so an array
                    // ordered newest-first yields the latest folio.
                    folio = Convert.ToInt32(((String.IsNullOrEmpty(content["folio"].ToString()) ? "0" : content["folio"])));
                    break;
                }
            }
            else
            {
                return folio;
            }
            return folio;
        }

        /// <summary>
        /// Posts the order header together with its movement lines as one JSON body. The positions
        /// in datos are fixed: 0 order id, 1 agent, 2 client, 3 documentoDE, 4 date, 5 folio, 6
        /// total, 7 cash flag, 8 invoiced flag, 10 local idSql, 11 series. Index 9 is not read. A
        /// null entry or a short array throws here, outside any catch.
        /// </summary>
        public void registrarPedido(Object[] datos, List<Entities.MovimientoPost> movimientos)
        {
            RestClient client = new RestClient(util.API.PEDIDO_MOVIMIENTO);
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.POST);
            // The date is parsed with the current culture and re-emitted as yyyy/MM/dd HH:mm:ss,
            // so datos[4] must be parseable under that culture. The status is always sent as "1".
            request.AddJsonBody(new
            {
                tabla = "pedidos_" + Settings.Default.claveEmpresa,

                idPedido = datos[0].ToString(),
                idAgente = datos[1].ToString(),
                idCliente = datos[2].ToString(),
                idSql = datos[10].ToString(),
                fecha = Convert.ToDateTime(datos[4].ToString()).ToString("yyyy/MM/dd HH:mm:ss"),
                folio = datos[5].ToString(),
                total = datos[6].ToString(),
                contado = datos[7].ToString(),
                facturado = datos[8].ToString(),
                estatus = "1",
                serie = datos[11].ToString(),
                documentoDE = datos[3].ToString()
                , movimiento = movimientos
            });
            // A rejected post or a failed post is shown to the user in a message box.
            var response = client.Execute(request);
            if (!response.IsSuccessful)
            {
                MessageBox.Show("Error: " + (response.ErrorMessage ?? response.StatusCode.ToString()), "Error registrarPedido", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns the factor for converting between two units. Note the argument order: id1 is
        /// matched against CIDUNIDAD2 and id2 against CIDUNIDAD1, so pass the target unit first and
        /// the base unit second, as in obtenerUnidades.
        /// </summary>
        public DataTable factorConversion(string id1, string id2)
        {
            DataTable dataTable = new DataTable();
            try
            {
                sql = "select CFACTORCONVERSION from admConversionesUnidad where CIDUNIDAD2 = @id1 and CIDUNIDAD1 = @id2";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@id1", id1 ?? "");
                adapter.SelectCommand.Parameters.AddWithValue("@id2", id2 ?? "");
                adapter.Fill(dataTable);
            }
            catch (Exception ex) { MessageBox.Show("Error:" + ex.Message, "Error factorConversion", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return dataTable;
        }

        /// <summary>
        /// Returns the highest local idPedido for the configured agent as a single-row table, or an
        /// empty table when the agent has none.
        /// </summary>
        public DataTable ultimoPedido()
        {
            DataTable dataTable = new DataTable();
            try
            {
                sql = @"select top 1 idPedido  from CSI_Pedidos_ADME 
                        where idAgente = @idAgente order by idPedido desc";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@idAgente", Admin_pedidos.Properties.Settings.Default.idAgente);
                adapter.Fill(dataTable);
            }
            catch (Exception ex) { MessageBox.Show("Error:" + ex.Message, "Error ultimoPedido", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return dataTable;
        }

        internal bool nuevoPedido(string[] datos)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();//declara el adaptador
            SqlConnection conexion = new SqlConnection(conexionString);//declara la conexion a la base de datos

            try
            {
                // Style 103 in CONVERT reads @p4 as dd/mm/yyyy and keeps only the date part.
                // estatus is fixed to '1', and comercial, documentoDE and salidaAlmacen are fixed
                // to 0.
                sql =
                @"INSERT INTO CSI_Pedidos_ADME
                        (idPedido, idAgente, idCliente
                        , folio, fecha, total
                        , contado, facturado, montoFactura
                        , estatus, cpendiete, comercial
                        , documentoDE, salidaAlmacen, referencia, serie)
                        VALUES
                        ( @p0, @p1, @p2
                        , @p3, CONVERT(date, @p4, 103), @p5
                        , @p6, @p7, @p8
                        , '1', @p9, 0, 0, 0
                        , @p10, @p11)";

                conexion.Open();
                adapter.InsertCommand = new SqlCommand(sql, conexion);
                for (int n = 0; n < 12; n++)
                {
                    adapter.InsertCommand.Parameters.AddWithValue("@p" + n, datos[n] ?? "");
                }
                adapter.InsertCommand.ExecuteNonQuery();
                conexion.Close();

            }
            catch (Exception ex)
            {
                conexion.Close();
                MessageBox.Show("Error: " + ex.Message, "Error nuevoPedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs synchronously and wraps the table in an already completed task. It returns the most
        /// recent historical cost (by CFECHACOSTOH) and the product's utility margin for the
        /// configured warehouse, which falls back to warehouse code "1" when the setting is empty.
        /// The table is empty when there is no cost history.
        /// </summary>
        public Task<DataTable> obtenerCostoMargen(string codigoProducto)
        {
            DataTable dataTable = new DataTable();
            string codigoAlmacen = string.IsNullOrEmpty(Admin_pedidos.Properties.Settings.Default.codigoAlmacen) ? "1" : Admin_pedidos.Properties.Settings.Default.codigoAlmacen;
            try
            {
                sql = @"select top 1 cost.CCOSTOH, prod.CMARGENUTILIDAD from admCostosHistoricos cost
                    inner join admProductos prod on prod.CIDPRODUCTO = cost.CIDPRODUCTO
                    where CCODIGOPRODUCTO = @codigoProducto
                    and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @codigoAlmacen)
                    order by CFECHACOSTOH desc";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@codigoProducto", codigoProducto ?? "");
                adapter.SelectCommand.Parameters.AddWithValue("@codigoAlmacen", codigoAlmacen);
                adapter.Fill(dataTable);
            }
            catch (Exception ex) { MessageBox.Show("Error:" + ex.Message, "Error obtenerCostoMargen", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return Task.FromResult(dataTable);
        }
        //movimiento
        internal DataTable ultimoPedido(object[] datos)
        {
            DataTable dataTable = new DataTable();
            try
            {
                sql = @"select top 1 idSql from CSI_Pedidos_ADME 
                        where idPedido = @idPedido and idAgente = @idAgente and idCliente = @idCliente
                        order by idSql desc";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@idPedido", Convert.ToString(datos[0]));
                adapter.SelectCommand.Parameters.AddWithValue("@idAgente", Convert.ToString(datos[1]));
                adapter.SelectCommand.Parameters.AddWithValue("@idCliente", Convert.ToString(datos[2]));
                adapter.Fill(dataTable);
            }
            catch (Exception ex) { MessageBox.Show("Error:" + ex.Message, "Error ultimoPedido", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return dataTable;
        }
        /// <summary>
        /// Inserts one order line into CSI_Movimientos_ADME. datos needs at least 13 entries: order
        /// id, agent, product, price, quantity, unit, total, clista, net price, series, folio, sqlP
        /// and warehouse, in that order. idMovimiento, promocion and facturado are fixed to '0',
        /// and detalle starts as 'Pendiente por surtir'. Errors close the connection and return
        /// false.
        /// </summary>
        internal bool nuevoMov(string[] datos)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();//declara el adaptador
            SqlConnection conexion = new SqlConnection(conexionString);//declara la conexion a la base de datos

            try
            {
                sql =
                @"INSERT INTO CSI_Movimientos_ADME
                        ( idMovimiento, idPedido, idAgente
                        , idProducto, precio, cantidad
                        , idUnidad, total, promocion
                        , clista, facturado, precioNeto
                        , serie, folio, sqlP, detalle,almacen)
                        VALUES
                        ('0', @p0, @p1
                        , @p2, @p3, @p4
                        , @p5, @p6, '0'
                        , @p7, '0', @p8, @p9
                        , @p10, @p11, 'Pendiente por surtir', @p12)";

                conexion.Open();
                adapter.InsertCommand = new SqlCommand(sql, conexion);
                for (int n = 0; n < 13; n++)
                {
                    adapter.InsertCommand.Parameters.AddWithValue("@p" + n, datos[n] ?? "");
                }
                adapter.InsertCommand.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception ex)
            {
                conexion.Close();
                MessageBox.Show("Error: " + ex.Message, "Error nuevoPedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Picks the price list from CSI_rangoPrecio_ADME for a product and quantity. It returns an
        /// empty table without querying when cant cannot be converted to decimal.
        /// </summary>
        public DataTable listaPrecioPro(string id, string cant)
        {
            DataTable dataTable = new DataTable();
            try
            {
                Convert.ToDecimal(cant);
            }
            catch (Exception)
            {
                return dataTable;
            }
            try
            {
                // AND binds tighter than OR, so a row qualifies when it belongs to the product and
                // its minimo is at most cant. Only the top one, ordered by lista descending, is
                // kept. Example: with ranges list 1 (1 to 9) and list 2 (10 to 49), cant 20 or
                // cant 60 both give list 2, and cant 5 gives list 1.
                sql = @"select  top 1 lista from CSI_rangoPrecio_ADME where id_pro = @id and (maximo >= @cant AND minimo <= @cant ) 
                  or ( minimo <= @cant and  id_pro = @id ) 
               order by lista desc ";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@id", id ?? "");
                adapter.SelectCommand.Parameters.AddWithValue("@cant", cant ?? "");
                adapter.Fill(dataTable);
            }
            catch (Exception ex) { MessageBox.Show("Error:" + ex.Message, "Error listaPrecioPro", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return dataTable;
        }
        /// <summary>
        /// Reads a single price column chosen by the list number. For example, listaCliente 3
        /// selects CPRECIO3. It returns 0.0 when there is no row, when the value is not numeric, or
        /// on error, including a list number with no matching column.
        /// </summary>
        public double obtenerPrecioProducto(int idProd, int listaCliente)
        {
            double precio = 0.0;
            try
            {
                string precioSql = string.Format(@"SELECT CPRECIO{0} FROM admProductos WHERE CIDPRODUCTO = '{1}'", listaCliente, idProd);

                using (SqlConnection connection = new SqlConnection(conexionString))
                {
                    using (SqlCommand command = new SqlCommand(precioSql, connection))
                    {
                        connection.Open();
                        object result = command.ExecuteScalar();
                        if (result != null && double.TryParse(result.ToString(), out double precioValue))
                        {
                            precio = precioValue;
                        }
                    }
                }

            }
            catch (Exception err)
            {
                MessageBox.Show("Error: " + err.Message, "Error obtenerPrecioProducto", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return precio;
        }

        /// <summary>
        /// Reads mirrored stock by product code. When there is no row, ExecuteScalar returns null
        /// and Convert.ToDecimal turns it into 0. A database NULL instead throws and falls into the
        /// catch, which writes both the message and the statement to the error log before showing
        /// the message.
        /// </summary>
        internal decimal obtenerExistencia(string codProd)
        {
            decimal existencia = 0;
            sql = "select existencia from CSI_ExistenciaEspejo_ADME where codigo = @codigo;";

            using (SqlConnection connection = new SqlConnection(conexionString))
            {
                SqlCommand command = new SqlCommand(sql, connection);
                command.Parameters.AddWithValue("@codigo", codProd ?? "");
                try
                {
                    connection.Open();
                    existencia = Convert.ToDecimal(command.ExecuteScalar());
                }
                catch (Exception ex)
                {
                    json.guardarError(ex.Message);
                    json.guardarError(sql);
                    MessageBox.Show("Error:" + ex.Message, "Error obtenerExistencia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally { connection.Close(); }
            }
            return existencia;
        }
    }
}
