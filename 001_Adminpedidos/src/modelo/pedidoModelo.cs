using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.Properties;
using Admin_pedidos.util;
using RestSharp;

namespace Admin_pedidos.modelo
{
    /// <summary>
    /// Data access for the order list: listing, downloading orders from the web API into the
    /// company database, cancelling, and the reads and writes of the automatic send to the
    /// accounting system. Each method opens its own connection. On failure it shows a message box
    /// and returns an empty or default value instead of throwing.
    /// </summary>
    class pedidoModelo
    {
        string conexionString = "";
        string sql = "";
        configuracion json = new configuracion();
        // The accounting reads and writes that the order detail already has are the same job here.
        pedidoDetalleModelo modeloDetalle = new pedidoDetalleModelo();

        public pedidoModelo()
        {
            string server = json.servidor;
            string instancia = json.instancia;
            string bd = Settings.Default.empresaBd;
            string usuario = json.usuarioSql;
            string password = json.contrasenaSql;
            this.conexionString = "Server =" + server + "\\" + instancia + "; Initial Catalog=" + bd + "; Uid=" + usuario + "; Pwd=" + password + "; Integrated Security=false";
        }

        /// <summary>
        /// Orders dated between inicio and fin (dd/MM/yyyy, style 103) whose customer, code, folio,
        /// series or total contains busqueda. Documento is the accounting document the order was
        /// sent as, empty while it has none.
        /// </summary>
        internal DataTable CargarDatos(string busqueda, string inicio, string fin)
        {
            DataTable pedidos = new DataTable();
            try
            {
                sql = "select ped.idSql, ped.idPedido, ped.idAgente, ped.serie Serie, ped.folio Folio, ped.fecha Fecha," +
                    " cli.CRAZONSOCIAL Cliente, age.CNOMBREAGENTE Agente, ISNULL(ped.serieFolio,'') Documento, ped.total Total," +
                    " (case ped.estatus when 1 then 'Pendiente' when 2 then 'Surtiendo' when 3 then 'Crédito' when 4 then 'Finalizado'" +
                    " when 5 then 'Cancelado' when 6 then 'Enviado con error' end) Estatus" +
                    " from CSI_Pedidos_ADME ped" +
                    " inner join admClientes cli on cli.CIDCLIENTEPROVEEDOR = ped.idCliente" +
                    " inner join admAgentes age on age.CIDAGENTE = ped.idAgente" +
                    " where ped.fecha >= convert(datetime, @inicio, 103) and ped.fecha <= convert(datetime, @fin, 103)" +
                    " and (cli.CRAZONSOCIAL like '%' + @busqueda + '%' or cli.CCODIGOCLIENTE like '%' + @busqueda + '%'" +
                    " or ped.folio like '%' + @busqueda + '%' or ped.serie like '%' + @busqueda + '%' or ped.total like '%' + @busqueda + '%')" +
                    " order by ped.idSql desc";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@inicio", inicio ?? "");
                da.SelectCommand.Parameters.AddWithValue("@fin", fin ?? "");
                da.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                da.Fill(pedidos);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error cargarDatos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return pedidos;
        }

        public string obtenerDocumentoModelo(string codConcepto)
        {
            return modeloDetalle.obtenerDocumentoModelo(codConcepto);
        }

        /// <summary>
        /// Marks in the company parameters whether a download is running. Nothing changes while the
        /// parameters table has no row.
        /// </summary>
        public void actualizarDescargando(bool descargando)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(conexionString);
            try
            {
                sql = @"IF EXISTS (SELECT * FROM CSI_Parametros_ADME)
                        BEGIN
                            UPDATE CSI_Parametros_ADME SET descargando = @descargando
                        END";
                conexion.Open();
                da.InsertCommand = new SqlCommand(sql, conexion);
                da.InsertCommand.Parameters.AddWithValue("@descargando", descargando ? 1 : 0);
                da.InsertCommand.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception e)
            {
                conexion.Close();
                MessageBox.Show("Error: " + e.Message, "Error actualizarDescargando", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// True when this agent already has an order with the series and folio. An error also gives
        /// true, so the downloaded order takes a new local folio rather than a duplicate one.
        /// </summary>
        public Task<bool> existeSerieFolio(string folio, string serie)
        {
            sql = @"if exists(select * from CSI_Pedidos_ADME 
                where serie = @serie and folio = @folio and idAgente = @idAgente)
                    select 1 as ExisteSerieFolio
                else
                    select 0 as ExisteSerieFolio;";
            SqlConnection cn = new SqlConnection(conexionString);
            SqlCommand cmd = new SqlCommand(sql, cn);
            cmd.Parameters.AddWithValue("@serie", serie ?? "");
            cmd.Parameters.AddWithValue("@folio", folio ?? "");
            cmd.Parameters.AddWithValue("@idAgente", Settings.Default.idAgente ?? "");
            try
            {
                cn.Open();
                bool existe = Convert.ToBoolean(cmd.ExecuteScalar());
                cn.Close();
                return Task.FromResult(existe);
            }
            catch (Exception ex)
            {
                cn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error existeSerieFolio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Stores a downloaded order with status 1. The positions in datos are fixed: 0 idPedido, 1
        /// idAgente, 2 idCliente, 3 referencia, 4 fecha, 5 total, 6 contado, 7 facturado, 8
        /// montoFactura, 9 folio, 10 serie.
        /// </summary>
        internal bool registroPedido(object[] datos)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(conexionString);
            try
            {
                sql = "INSERT INTO CSI_Pedidos_ADME (idPedido, idAgente, idCliente, referencia , folio, fecha, total , contado, facturado, montoFactura , estatus, serie) VALUES (" +
                    "@idPedido, @idAgente, @idCliente, @referencia, @folio, @fecha, @total, @contado, @facturado, @montoFactura, '1', @serie)";
                conexion.Open();
                da.InsertCommand = new SqlCommand(sql, conexion);
                da.InsertCommand.Parameters.AddWithValue("@idPedido", datos[0]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@idAgente", datos[1]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@idCliente", datos[2]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@referencia", datos[3]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@folio", datos[9]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@fecha", datos[4]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@total", datos[5]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@contado", datos[6]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@facturado", datos[7]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@montoFactura", datos[8]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@serie", datos[10]?.ToString() ?? "");
                da.InsertCommand.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception e)
            {
                conexion.Close();
                MessageBox.Show("Error: " + e.Message, "Error registroPedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The idSql of the newest order with the idPedido, idAgente and idCliente of datos (the
        /// same positions as registroPedido).
        /// </summary>
        internal DataTable ultimoPedido(object[] datos)
        {
            DataTable pedido = new DataTable();
            try
            {
                sql = @"select top 1 idSql from CSI_Pedidos_ADME 
                        where idPedido = @idPedido and idAgente = @idAgente and idCliente = @idCliente
                        order by idSql desc";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@idPedido", datos[0]?.ToString() ?? "");
                da.SelectCommand.Parameters.AddWithValue("@idAgente", datos[1]?.ToString() ?? "");
                da.SelectCommand.Parameters.AddWithValue("@idCliente", datos[2]?.ToString() ?? "");
                da.Fill(pedido);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error ultimoPedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return pedido;
        }

        /// <summary>
        /// Stores one line of a downloaded order as not invoiced and 'Pendiente por surtir'. The
        /// positions in datos are fixed: 0 idMovimiento, 1 idPedido, 2 idAgente, 3 serie, 4 folio,
        /// 5 idProducto, 6 precio, 7 cantidad, 8 idUnidad, 9 total, 10 promocion, 11 clista, 12
        /// precioNeto, 13 sqlP (the order's idSql), 14 almacen.
        /// </summary>
        internal bool movimientoPedidos(object[] datos)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(conexionString);
            try
            {
                sql = "INSERT INTO CSI_Movimientos_ADME (idMovimiento, idPedido, idAgente, serie, folio , idProducto, precio, cantidad , idUnidad, total, promocion , clista, facturado, precioNeto, sqlP, detalle, almacen) VALUES (" +
                    "@idMovimiento, @idPedido, @idAgente, @serie, @folio, @idProducto, @precio, @cantidad, @idUnidad, " +
                    "@total, @promocion, @clista, 0, @precioNeto, @sqlP, 'Pendiente por surtir', @almacen)";
                conexion.Open();
                da.InsertCommand = new SqlCommand(sql, conexion);
                string[] nombres = { "@idMovimiento", "@idPedido", "@idAgente", "@serie", "@folio", "@idProducto", "@precio", "@cantidad",
                    "@idUnidad", "@total", "@promocion", "@clista", "@precioNeto", "@sqlP", "@almacen" };
                for (int i = 0; i < nombres.Length; i++)
                {
                    da.InsertCommand.Parameters.AddWithValue(nombres[i], datos[i]?.ToString() ?? "");
                }
                da.InsertCommand.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception e)
            {
                conexion.Close();
                MessageBox.Show("Error: " + e.Message, "Error movimientoPedidos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tells the web API the new folios of the downloaded orders whose folio was already taken
        /// here. Each item is {serie, original folio, new folio, idAgente}. The answer is only
        /// written to the console.
        /// </summary>
        public void refolearPedidoAPI(List<object> pedidos)
        {
            RestClient client = new RestClient(API.PEDIDO_MOVIMIENTO);
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.PUT);
            request.AddJsonBody(new
            {
                pedidos,
                empresa = Settings.Default.claveEmpresa
            });
            IRestResponse response = client.Execute(request);
            Console.WriteLine(response.Content);
        }

        /// <summary>
        /// Header of one order with its customer and agent codes. Empty when the customer or the
        /// agent is missing.
        /// </summary>
        public DataTable getPedido(string sqlP)
        {
            DataTable pedido = new DataTable();
            try
            {
                sql = @"select ped.idSql, ped.idPedido, age.CCODIGOAGENTE, cli.CCODIGOCLIENTE,
                    ped.folio, ped.fecha, ped.total, ped.referencia, ped.estatus from CSI_Pedidos_ADME ped
                    inner join admClientes cli on cli.CIDCLIENTEPROVEEDOR = ped.idCliente
                    inner join admAgentes age on age.CIDAGENTE = ped.idAgente
                    where ped.idSql = @sqlP";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@sqlP", sqlP ?? "");
                da.Fill(pedido);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error getPedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return pedido;
        }

        public string getAlmacenConcepto(string codConcepto)
        {
            return modeloDetalle.getAlmacenConcepto(codConcepto);
        }

        /// <summary>
        /// Lines of one order with product code and name, the line's warehouse, the last cost
        /// there, and the period-12 stock of the current year in that warehouse and in warehouse
        /// '999' (0 when there is no stock row).
        /// </summary>
        public DataTable getMovimientos(string sqlP)
        {
            DataTable movimientos = new DataTable();
            try
            {
                sql = @"select mov.idSql, mov.idMovimiento, mov.idPedido, age.CCODIGOAGENTE, mov.idProducto,
                    pro.CCODIGOPRODUCTO, pro.CNOMBREPRODUCTO, mov.precio, mov.almacen,
                    ISNULL((select top 1 CCOSTOH from admCostosHistoricos where CIDPRODUCTO = mov.idProducto
                    and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = mov.almacen)
                    order by CFECHACOSTOH desc),0) UltCosto, mov.cantidad,
                    ROUND(ISNULL((select (CENTRADASPERIODO12 - CSALIDASPERIODO12) from admExistenciaCosto ex
                        where CIDEJERCICIO = (select CIDEJERCICIO from admEjercicios where CEJERCICIO = year(GETDATE()))
                        and CIDPRODUCTO = mov.idProducto and ex.CTIPOEXISTENCIA = 1
                        and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = mov.almacen)), 0), 3) existencia,
                    ROUND(ISNULL((select (CENTRADASPERIODO12 - CSALIDASPERIODO12) from admExistenciaCosto ex
                        where CIDEJERCICIO = (select CIDEJERCICIO from admEjercicios where CEJERCICIO = year(GETDATE()))
                        and CIDPRODUCTO = mov.idProducto
                        and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = '999')), 0), 3) existencia999,
                    mov.idUnidad, mov.total, mov.precioNeto, mov.sqlP from CSI_Movimientos_ADME mov 
                    inner join admAgentes age on age.CIDAGENTE = mov.idAgente
                    inner join admProductos pro on pro.CIDPRODUCTO = mov.idProducto
                    where mov.sqlP = @sqlP";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@sqlP", sqlP ?? "");
                da.Fill(movimientos);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error getMovimientos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return movimientos;
        }

        internal bool obtenerVenderSinExistencia()
        {
            return modeloDetalle.obtenerVenderSinExistencia();
        }

        /// <summary>
        /// The highest folio of this agent in the series (column folio); no row when the series
        /// has no order.
        /// </summary>
        public DataTable folioLocal(string serie)
        {
            DataTable folio = new DataTable();
            try
            {
                sql = "select top 1 folio from CSI_Pedidos_ADME where idAgente = @idAgente and serie = @serie order by folio desc";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@idAgente", Settings.Default.idAgente ?? "");
                da.SelectCommand.Parameters.AddWithValue("@serie", serie ?? "");
                da.Fill(folio);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error folioLocal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return folio;
        }

        /// <summary>
        /// Whether automatic download is on, whether one is running, and who is in charge of it.
        /// </summary>
        public Task<DataTable> ObtenerParamDescargaAutomatica()
        {
            DataTable descargaAutomatica = new DataTable();
            try
            {
                sql = @"select isnull(descargaAutomatica,0) descargaAutomatica, isnull(descargando,0) descargando,
                    isnull(responsableDeDescarga,'') responsableDeDescarga
                    from CSI_Parametros_ADME";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.Fill(descargaAutomatica);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error descargaAutomatica", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return Task.FromResult(descargaAutomatica);
        }

        /// <summary>
        /// Cancels the order with this idSql: status 5 on the header, 'Pedido cancelado' on its
        /// lines. False only when the statement failed.
        /// </summary>
        internal bool actualizarEstatus(string id)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);
            try
            {
                sql = @"update CSI_Pedidos_ADME set estatus = '5' where idSql = @id;
                    update CSI_Movimientos_ADME set detalle = 'Pedido cancelado' where sqlP = @id;";
                conexion.Open();
                da.InsertCommand = new SqlCommand(sql, conexion);
                da.InsertCommand.Parameters.AddWithValue("@id", id ?? "");
                da.InsertCommand.ExecuteNonQuery();
                conexion.Close();
                return true;
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error actualizarEstatus", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        public void actualizarVenta(string id, string idCome, string seFolio, int documento, string serie, double folio, string remision)
        {
            modeloDetalle.actualizarVenta(id, idCome, seFolio, documento, serie, folio, remision);
        }

        public bool pedidoConError(int idDocumento)
        {
            return modeloDetalle.pedidoConError(idDocumento);
        }

        public Documento RevisarDocumento(string id)
        {
            return modeloDetalle.RevisarDocumento(id);
        }

        public bool detallePedido(int idPedidoSQL, string detalle)
        {
            return modeloDetalle.detallePedido(idPedidoSQL, detalle);
        }

        public bool detalleMovimiento(int idMovimientoSQL, string detalle)
        {
            return modeloDetalle.detalleMovimiento(idMovimientoSQL, detalle);
        }


        /// <summary>
        /// Period-12 stock (entries minus exits) of the product in the warehouse for the current
        /// year (column existencia); no row when there is no stock record.
        /// </summary>
        public DataTable obtenerExistenciaActual(string codProducto, string codAlmacen)
        {
            DataTable existencia = new DataTable();
            try
            {
                sql = @"select (CENTRADASPERIODO12 - CSALIDASPERIODO12) existencia
                    from admExistenciaCosto ex
                    where CIDEJERCICIO = (select CIDEJERCICIO from admEjercicios where CEJERCICIO = year(GETDATE()))
                    and CIDPRODUCTO = (select CIDPRODUCTO from admProductos where CCODIGOPRODUCTO = @codProducto)
                    and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @codAlmacen)";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@codProducto", codProducto ?? "");
                da.SelectCommand.Parameters.AddWithValue("@codAlmacen", codAlmacen ?? "");
                da.Fill(existencia);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerExistenciaActual", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return existencia;
        }
    }
}
