/*
 * Reads and writes order data for invoicing in one SQL Server company database, joining the
 * CSI_Pedidos_ADME order headers and CSI_Movimientos_ADME order lines with the adm* tables for
 * products, warehouses, stock, costs, concepts and documents. The constructor builds one
 * connection string, and each method opens its own connection or lets a SqlDataAdapter open one,
 * so calls do not depend on each other's order. Failures are reported in a MessageBox instead of
 * being thrown, and the method returns an empty table, null, "", false or a default value. Some
 * values link the methods: actualizarVenta writes the document id into comercial, pedidoConError
 * later matches orders on that same column, and a non-zero documentoDE removes an order from
 * obtenerFacturas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CSInformatica.SDKCom.Modelos;
using Admin_pedidos.modelo.Entities;

namespace Admin_pedidos.modelo
{
    class remisionModelo
    {
        /// <summary>
        /// Stays empty until the constructor fills it; every method builds its connection or
        /// adapter from this string.
        /// </summary>
        private string conexionString = "";
        /// <summary>
        /// Scratch text shared by all methods: each one overwrites it with its own statement before
        /// running it, and several catch blocks hand its current value to json.guardarError.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Supplies the server, instance, SQL user and password read by the constructor, and
        /// receives error text through guardarError.
        /// </summary>
        private Properties.configuracion json = new Properties.configuracion();

        public remisionModelo()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresa = Properties.Settings.Default.empresaBd;
            string us = json.usuarioSql;
            string pas = json.contrasenaSql;
            // Server and instance are joined with a backslash as a named instance; for example
            // servidor "SRV" and instancia "INST" give "Server =SRV\INST". Integrated
            // Security=false makes the connection use the SQL login in Uid and Pwd rather than the
            // Windows account.
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + empresa + "; Uid=" + us + "; Pwd=" + pas + "; Integrated Security=false";
        }

        /// <summary>
        /// Returns the products in the given orders that are inactive (status 0) or frozen in the
        /// given warehouse. idVentas is a comma-separated list of order idSql values. On any error the
        /// error is shown and the result is null, so callers can tell "no blocked products" from a
        /// failed query.
        /// </summary>
        public List<Producto> getProductoInactivos(string idVentas, string codAlm)
        {
            List<Producto> prods = new List<Producto>();
            SqlDataAdapter da = new SqlDataAdapter();
            // The connection is created outside the try so that the finally block can close it on
            // every path, including the early return for an empty id list, where closing a
            // connection that was never opened is allowed.
            SqlConnection sqlConn = new SqlConnection(conexionString);

            try
            {
                using (SqlCommand command = new SqlCommand("", sqlConn))
                {
                    // Each id becomes its own parameter (@idVenta0, @idVenta1…), so the IN list is
                    // never built from raw text. If idVentas has no usable ids there are no
                    // products to check, and the list is returned empty.
                    string listaVentas = agregarParametrosLista(command.Parameters, "idVenta", idVentas);
                    if (listaVentas.Length == 0) return prods;
                    // An order line reaches products through sqlP, the order's idSql. The stock
                    // row is limited to the warehouse whose code is codAlm. If that code matches
                    // no warehouse, the subquery is NULL and no row qualifies, so the list comes
                    // back empty. Distinct keeps one row per product even when it appears on
                    // several lines or in several orders.
                    string consulta = @"select distinct prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO 
                        from CSI_Pedidos_ADME ven
                        inner join CSI_Movimientos_ADME mov
                        on ven.idSql = mov.sqlP
                        inner join admProductos prd
                        on mov.idProducto = prd.CIDPRODUCTO
                        inner join admExistenciaCosto exi
                        on prd.CIDPRODUCTO = exi.CIDPRODUCTO
                        where ven.idSql in (" + listaVentas + @") and exi.CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @codAlm)
                        and (prd.CSTATUSPRODUCTO = 0 or exi.CBANCONGELADO = 1)";
                    command.CommandText = consulta;
                    command.Parameters.AddWithValue("@codAlm", codAlm ?? "");
                    // A timeout of 0 lets the query run for as long as it needs instead of failing
                    // after the default 30 seconds.
                    command.CommandTimeout = 0;
                    sqlConn.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            prods.Add(new Producto()
                            {
                                Id = Convert.ToInt32(reader["CIDPRODUCTO"]),
                                Codigo = reader["CCODIGOPRODUCTO"].ToString(),
                                Nombre = reader["CNOMBREPRODUCTO"].ToString(),
                            });
                        }
                    }
                }
                return prods;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error getProductoInactivos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Null, unlike the empty list returned when nothing is blocked, tells the caller
                // that the check itself failed.
                return null;
            }
            finally
            {
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Lists one row per order that is ready to invoice: estatus 4, no documentoDE yet,
        /// salidaAlmacen 0, and at least one line that is not yet invoiced (facturado 0) in the
        /// branch warehouse. Total is the sum of only those qualifying lines, not the whole order.
        /// </summary>
        public DataTable obtenerFacturas()
        {
            // Only an empty setting falls back to warehouse "1". A null setting stays null here
            // and becomes "" when the parameter is bound below, which matches no line.
            string sucursal = (Properties.Settings.Default.codigoAlmacen == "") ? "1" : Properties.Settings.Default.codigoAlmacen;
            DataTable dt = new DataTable();
            try
            {
                sql = "select " +
                    "distinct p.idSql, p.serie Serie, p.folio Folio," +
                    "a.CCODIGOAGENTE, a.CNOMBREAGENTE Agente, c.CCODIGOCLIENTE , c.CRAZONSOCIAL Cliente, fecha Fecha, " +
                    " sum(m.total) Total, p.idPedido, p.idAgente, p.referencia " +
                    "from CSI_Pedidos_ADME as p " +
                    "inner join CSI_Movimientos_ADME as m on m.idPedido = p.idPedido and m.idAgente = p.idAgente " +
                    "inner join admClientes as c " +
                    "on c.CIDCLIENTEPROVEEDOR = p.idCliente " +
                    "inner join admAgentes as a " +
                    "on a.CIDAGENTE = p.idAgente " +
                    "where ISNULL(documentoDE,0) = 0 and salidaAlmacen = 0 and estatus = 4 and m.facturado = 0 and m.almacen = @sucursal " +
                    "group by " +
                    "p.idSql, p.serie, p.folio, a.CCODIGOAGENTE, a.CNOMBREAGENTE, c.CCODIGOCLIENTE, c.CRAZONSOCIAL, fecha, p.idPedido, p.idAgente, p.referencia ";

                // Built from a connection string, the adapter opens and closes its own connection
                // inside Fill.
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@sucursal", sucursal ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerFacturas", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The table is returned even after an error, so the caller learns of a failure only
            // through the message box.
            return dt;
        }

        /// <summary>
        /// Records on the order row (idSql = id) the document created for it: documentoDE, the
        /// document id in comercial, and a "serie folio" text. Once documentoDE is non-zero,
        /// obtenerFacturas no longer lists the order, and pedidoConError can find the order by the
        /// value written to comercial.
        /// </summary>
        public void actualizarVenta(string id, string idCome, string seFolio, int documento, string serie, double folio, string docDe)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlConn = new SqlConnection(conexionString);
            try
            {
                sql = @"update CSI_Pedidos_ADME 
                    set
                    documentoDE = @docDe, 
                    comercial = @documento, 
                    serieFolio = @serieFolio 
                    where idSql = @id;";

                sqlConn.Open();
                // InsertCommand only holds the UPDATE statement; the adapter itself never runs it,
                // and the command is executed directly.
                da.InsertCommand = new SqlCommand(sql, sqlConn);
                da.InsertCommand.Parameters.AddWithValue("@docDe", docDe ?? "");
                da.InsertCommand.Parameters.AddWithValue("@documento", documento.ToString());
                // Serie and folio are joined with one space; for example serie "A" and folio 15.0
                // give "A 15", because a whole double prints without decimals.
                da.InsertCommand.Parameters.AddWithValue("@serieFolio", serie + " " + folio.ToString());
                da.InsertCommand.Parameters.AddWithValue("@id", id ?? "");
                da.InsertCommand.ExecuteNonQuery();
                sqlConn.Close();
            }
            catch (Exception ex)
            {
                // The catch closes the connection itself because this method has no finally block.
                // It returns nothing, so the caller cannot tell that the update failed.
                sqlConn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error actualizarVenta", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Loads the lines of one order not yet invoiced, with price, last cost, stock in the order's
        /// warehouse and stock in warehouse '999'.
        /// </summary>
        public DataTable obtenerMovimiento(string id)
        {
            // The configured warehouse is used only as a fallback, when the order's lines carry no
            // warehouse code.
            string almacen = Properties.Settings.Default.codigoAlmacen;
            DataTable dt = new DataTable();
            try
            {
                // The batch takes the warehouse code from one line of the order (top 1, no
                // ordering) and turns a NULL code into '' so that the default can replace it.
                // Stock is period-12 entries minus exits for the exercise of the current year; for
                // example 120 in and 37.5 out gives 82.5. Stock is rounded to 3 decimals and is 0
                // when there is no stock row. UltCosto is the most recent historical cost in that
                // warehouse, or 0. Only lines with facturado = 0 are returned.
                sql =
                @"declare @almacen varchar(50);
                    set @almacen = (select top 1 isnull(mov.almacen,'') almacen from CSI_Movimientos_ADME mov where mov.sqlP = @id)
                    if(@almacen = '') set @almacen = @almacenDefecto;

                    select mov.idSql,mov.idMovimiento,mov.idPedido,age.CCODIGOAGENTE,mov.idProducto,
                                        pro.CCODIGOPRODUCTO, pro.CNOMBREPRODUCTO, mov.precio, @almacen almacen,
                                        ISNULL((select top 1 CCOSTOH from admCostosHistoricos where CIDPRODUCTO = mov.idProducto
                                        and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN =  @almacen)
                                        order by CFECHACOSTOH desc),0) UltCosto, mov.cantidad,
                                        ROUND( ISNULL((select (CENTRADASPERIODO12 - CSALIDASPERIODO12) existencia
					                        from admExistenciaCosto ex
					                        where CIDEJERCICIO = (select CIDEJERCICIO from admEjercicios where CEJERCICIO = year(GETDATE()))
					                        and CIDPRODUCTO = mov.idProducto and ex.CTIPOEXISTENCIA = 1
					                        and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @almacen)), 0), 3) existencia,
					                    ROUND( ISNULL((select (CENTRADASPERIODO12 - CSALIDASPERIODO12) existencia
					                        from admExistenciaCosto ex
					                        where CIDEJERCICIO = (select CIDEJERCICIO from admEjercicios where CEJERCICIO = year(GETDATE()))
					                        and CIDPRODUCTO = mov.idProducto
					                        and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = '999')), 0), 3) existencia999,
                                        mov.idUnidad,mov.total, mov.precioNeto,
                                        mov.sqlP from CSI_Movimientos_ADME mov 
                                        inner join admAgentes age on age.CIDAGENTE = mov.idAgente
                                        inner join admProductos pro on pro.CIDPRODUCTO = mov.idProducto
					                    where mov.sqlP = @id and mov.facturado = 0";

                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@id", id ?? "");
                da.SelectCommand.Parameters.AddWithValue("@almacenDefecto", almacen ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerMovimiento", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return dt;
        }

        /// <summary>
        /// Changes the unit of one admMovimientos row. Both ids are sent as text and left to SQL
        /// Server to convert.
        /// </summary>
        public void actualizarUnidadMedida(string idm, string idu)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlConn = new SqlConnection(conexionString);

            try
            {
                sql = " update admMovimientos set CIDUNIDAD = @idu where CIDMOVIMIENTO = @idm ";

                sqlConn.Open();
                da.InsertCommand = new SqlCommand(sql, sqlConn);
                da.InsertCommand.Parameters.AddWithValue("@idu", idu ?? "");
                da.InsertCommand.Parameters.AddWithValue("@idm", idm ?? "");
                da.InsertCommand.ExecuteNonQuery();
                sqlConn.Close();
            }
            catch (Exception ex)
            {
                sqlConn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error actualizarTotalNV", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private static string agregarParametrosLista(SqlParameterCollection parametros, string prefijo, string lista)
        {
            List<string> nombres = new List<string>();
            string[] valores = (lista ?? "").Split(',');
            for (int i = 0; i < valores.Length; i++)
            {
                string valor = valores[i].Trim().Trim('\'').Trim();
                if (valor.Length == 0) continue;
                string nombre = "@" + prefijo + i;
                parametros.AddWithValue(nombre, valor);
                nombres.Add(nombre);
            }
            return string.Join(",", nombres);
        }

        /// <summary>
        /// Returns one row per product across the given orders: the quantity ordered, a stock
        /// figure and the latest cost in warehouse codAlm. The stock figure adds units from all
        /// admMovimientos rows of the product, counting CAFECTAEXISTENCIA 1 as incoming and 2 as
        /// outgoing and ignoring the rest, with no warehouse or period filter.
        /// </summary>
        public DataTable obtenerProductos(string id, string codAlm)
        {
            DataTable dt = new DataTable();
            try
            {
                // The adapter is created with empty text so that its SelectCommand already exists
                // to receive the list parameters before the query text is built.
                SqlDataAdapter da = new SqlDataAdapter("", conexionString);
                string listaIds = agregarParametrosLista(da.SelectCommand.Parameters, "idSql", id);
                sql = "select  p.CCODIGOPRODUCTO, sum(mo.cantidad) venta, " +
                    "isnull((select SUM(CASE M.CAFECTAEXISTENCIA WHEN 1 THEN M.CUNIDADES WHEN 2 THEN(M.CUNIDADES * (-1)) ELSE 0 END) from admMovimientos m where CIDPRODUCTO = p.CIDPRODUCTO),0) existencia, " +
                    "isnull((select top 1 CCOSTOH from admCostosHistoricos where CIDPRODUCTO = p.CIDPRODUCTO and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @codAlm) order by CFECHACOSTOH desc),0) costo from CSI_Pedidos_ADME d " +
                    "inner join CSI_Movimientos_ADME mo on mo.sqlP = d.idSql " +
                    "inner join admProductos p on p.CIDPRODUCTO = mo.idProducto " +
                    "where d.idSql in (" + listaIds + ")" +
                    "group by p.CIDPRODUCTO, p.CCODIGOPRODUCTO";

                da.SelectCommand.CommandText = sql;
                da.SelectCommand.Parameters.AddWithValue("@codAlm", codAlm ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerMovimiento", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return dt;
        }

        /// <summary>
        /// Gives one row with the current-year period-12 balance of a product code in a warehouse
        /// code. The table is empty when no stock row exists, unlike obtenerMovimiento, which turns
        /// that case into 0.
        /// </summary>
        public DataTable obtenerExistenciaActual(string codProducto, string codAlm)
        {
            DataTable dt = new DataTable();
            try
            {
                sql = @"select (CENTRADASPERIODO12 - CSALIDASPERIODO12) existencia
                    from admExistenciaCosto ex
                    where CIDEJERCICIO = (select CIDEJERCICIO from admEjercicios where CEJERCICIO = year(GETDATE()))
                    and CIDPRODUCTO = (select CIDPRODUCTO from admProductos where CCODIGOPRODUCTO = @codProducto)
                    and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @codAlm)";

                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@codProducto", codProducto ?? "");
                da.SelectCommand.Parameters.AddWithValue("@codAlm", codAlm ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerExistenciaActual", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return dt;
        }

        /// <summary>
        /// Returns the concept's CIDDOCUMENTODE as text. It returns "" both when no concept has
        /// that code and when the query fails.
        /// </summary>
        public string obtenerDocumentoModelo(string codConcepto)
        {
            try
            {
                SqlConnection sqlConn = new SqlConnection(conexionString);
                sql = "select CIDDOCUMENTODE from admConceptos where CCODIGOCONCEPTO = @codConcepto ";
                sqlConn.Open();

                SqlCommand command = new SqlCommand(sql, sqlConn);
                command.Parameters.AddWithValue("@codConcepto", codConcepto ?? "");
                SqlDataReader reader = command.ExecuteReader();

                String valorCadena = reader.Read() ? reader["CIDDOCUMENTODE"].ToString() : "";

                sqlConn.Close();

                Console.WriteLine(sql);
                Console.WriteLine(valorCadena);

                return valorCadena;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerDocumentoModelo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return "";
            }
        }

        /// <summary>
        /// Loads a document header from admDocumentos and then its lines from admMovimientos, both
        /// on one open connection.
        /// </summary>
        public Documento RevisarDocumento(string id)
        {
            sql = "select * from admDocumentos where CIDDOCUMENTO = @id";

            Documento doc = new Documento();

            SqlConnection sqlConn = new SqlConnection(conexionString);

            try
            {
                sqlConn.Open();
                using (SqlCommand command = new SqlCommand(sql, sqlConn))
                {
                    command.Parameters.AddWithValue("@id", id ?? "");
                    SqlDataReader reader = command.ExecuteReader();
                    // If no header row exists, the Documento keeps its default values, and its
                    // lines are still loaded below.
                    if (reader.Read())
                    {
                        doc.IdComercial = Convert.ToInt32(reader["CIDDOCUMENTO"]);
                        doc.DocumentoDe = Convert.ToInt32(reader["CIDDOCUMENTODE"]);
                        doc.IdConcepto = Convert.ToInt32(reader["CIDCONCEPTODOCUMENTO"]);
                        doc.IdClienteProveedor = Convert.ToInt32(reader["CIDCLIENTEPROVEEDOR"]);
                        doc.Neto = Convert.ToDecimal(reader["CNETO"]);
                        doc.Impuesto1 = Convert.ToDecimal(reader["CIMPUESTO1"]);
                        doc.Impuesto2 = Convert.ToDecimal(reader["CIMPUESTO2"]);
                        doc.Total = Convert.ToDecimal(reader["CTOTAL"]);
                        doc.TotalUnidades = Convert.ToDecimal(reader["CTOTALUNIDADES"]);
                    }
                    // The first reader is closed before the second command runs, because a
                    // connection without multiple active result sets allows only one open reader
                    // at a time.
                    reader.Close();
                }
                sql = "select * from admMovimientos where CIDDOCUMENTO = @id";

                using (SqlCommand command = new SqlCommand(sql, sqlConn))
                {
                    command.Parameters.AddWithValue("@id", id ?? "");
                    SqlDataReader reader = command.ExecuteReader();
                    List<Movimiento> movimientos = new List<Movimiento>();
                    while (reader.Read())
                    {
                        Movimiento movimiento = new Movimiento()
                        {
                            IdComercial = Convert.ToInt32(reader["CIDMOVIMIENTO"]),
                            IdDocumento = Convert.ToInt32(reader["CIDDOCUMENTO"]),
                            IdProducto = Convert.ToInt32(reader["CIDPRODUCTO"]),
                            IdAlmacen = Convert.ToInt32(reader["CIDALMACEN"]),
                            Unidades = Convert.ToDecimal(reader["CUNIDADES"]),
                            Precio = Convert.ToDecimal(reader["CPRECIO"]),
                            Neto = Convert.ToDecimal(reader["CNETO"]),
                            Impuesto1 = Convert.ToDecimal(reader["CIMPUESTO1"]),
                            Impuesto2 = Convert.ToDecimal(reader["CIMPUESTO2"]),
                            Total = Convert.ToDecimal(reader["CTOTAL"])
                        };
                        movimientos.Add(movimiento);
                    }
                    doc.movimientos = movimientos;
                    reader.Close();
                }
                sqlConn.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error documento", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                sqlConn.Close();
                // A NULL in any converted column throws inside Convert, which lands here, so a
                // document with such a value comes back as null.
                return null;
            }
            return doc;
        }

        /// <summary>
        /// Stores free text in detalle on one order line. It returns true whenever the statement
        /// runs, even if no line has that idSql, because the affected row count is not checked.
        /// </summary>
        public bool detalleMovimiento(int idMovimientoSQL, string detalle)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlConn = new SqlConnection(conexionString);
            try
            {
                sql = @"update CSI_Movimientos_ADME set
                    detalle = @detalle where idSql = @idSql;";

                sqlConn.Open();
                da.InsertCommand = new SqlCommand(sql, sqlConn);
                da.InsertCommand.Parameters.AddWithValue("@detalle", detalle ?? "");
                da.InsertCommand.Parameters.AddWithValue("@idSql", idMovimientoSQL);
                da.InsertCommand.ExecuteNonQuery();
                sqlConn.Close();
                return true;
            }
            catch (Exception ex)
            {
                sqlConn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error detalleMovimiento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }


        /// <summary>
        /// Same as detalleMovimiento but for the order header. True only means the statement ran
        /// without an exception.
        /// </summary>
        public bool detallePedido(int idPedidoSQL, string detalle)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlConn = new SqlConnection(conexionString);
            try
            {
                sql = @"update CSI_Pedidos_ADME set
                    detalle = @detalle where idSql = @idSql;";

                sqlConn.Open();
                da.InsertCommand = new SqlCommand(sql, sqlConn);
                da.InsertCommand.Parameters.AddWithValue("@detalle", detalle ?? "");
                da.InsertCommand.Parameters.AddWithValue("@idSql", idPedidoSQL);
                da.InsertCommand.ExecuteNonQuery();
                sqlConn.Close();
                return true;
            }
            catch (Exception ex)
            {
                sqlConn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error detallePedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Sets estatus 6 on every order whose comercial equals the given document id, the value
        /// actualizarVenta stores. The id is an int, so the text added to the statement holds only
        /// digits and an optional minus sign.
        /// </summary>
        public bool pedidoConError(int idDocumento)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlConn = new SqlConnection(conexionString);
            try
            {
                sql = "update CSI_Pedidos_ADME set estatus = '6' where comercial = '" + idDocumento.ToString() + "'";

                sqlConn.Open();
                da.InsertCommand = new SqlCommand(sql, sqlConn);
                da.InsertCommand.ExecuteNonQuery();
                sqlConn.Close();
                return true;
            }
            catch (Exception ex)
            {
                sqlConn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error pedidoConError", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Reads only the first row of admParametros. It returns false when the table has no rows
        /// and when the query fails, which callers cannot distinguish from the flag being set. The
        /// finally block closes the connection even after the return inside the reader loop.
        /// </summary>
        internal bool obtenerVenderSinExistencia()
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlConn = new SqlConnection(conexionString);
            try
            {
                string consulta = "select CBANOBLIGATORIOEXISTENCIA from admParametros";
                bool estatus = false;
                using (SqlCommand command = new SqlCommand(consulta, sqlConn))
                {
                    command.CommandTimeout = 0;
                    sqlConn.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            estatus = Convert.ToInt32(reader["CBANOBLIGATORIOEXISTENCIA"]) == 0; // Si es igual a 0entonces esta false para existencia
                            return estatus;
                        }
                    }
                }
                return estatus;
            }
            catch (Exception ex)
            {
                json.guardarError(sql);
                json.guardarError(ex.ToString());
                MessageBox.Show("Error: " + ex.Message, "Error obtenerVenderSinExistencia", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            finally
            {
                sqlConn.Close();
            }
        }

        public string getAlmacenConcepto(string codConcepto)
        {
            string almacenCod = "";
            // The warehouse is the one stored in the concept's CIDALMASUM column.
            sql = "select a.CCODIGOALMACEN from admConceptos c inner join admAlmacenes a on a.CIDALMACEN = c.CIDALMASUM where CCODIGOCONCEPTO = @codConcepto";
            Console.WriteLine("Consulta almacen: " + sql);

            SqlConnection sqlConn = new SqlConnection(conexionString);
            SqlCommand command = new SqlCommand(sql, sqlConn);
            command.Parameters.AddWithValue("@codConcepto", codConcepto.Trim());

            try
            {
                sqlConn.Open();
                // When no concept matches, ExecuteScalar returns null, so the method returns null
                // rather than "".
                almacenCod = (string)command.ExecuteScalar();
                return almacenCod;
            }
            catch (Exception ex)
            {
                json.guardarError(ex.ToString());
                json.guardarError(sql);
                MessageBox.Show("Error: " + ex.Message, "Error getAlmacenConcepto", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return almacenCod;
            }
            finally
            {
                sqlConn.Close();
            }
            
        }

        /// <summary>
        /// Looks up the factor between unit idUnidad and the product's base unit, for example 12
        /// when the conversion row says 12. It stays 1 when no conversion row exists or the query
        /// fails. If several rows match, the last one read wins.
        /// </summary>
        internal decimal GetFactorConversion(object codProducto, string idUnidad)
        {
            decimal factor = 1m;
            sql = @"select CFACTORCONVERSION from admConversionesUnidad cv
					where cv.CIDUNIDAD1 = @idUnidad and 
					CIDUNIDAD2 = (select CIDUNIDADBASE from admProductos where CCODIGOPRODUCTO = @codProducto)";

            SqlConnection sqlConn = new SqlConnection(conexionString);
            try
            {
                SqlCommand command = new SqlCommand(sql, sqlConn);
                command.Parameters.AddWithValue("@idUnidad", idUnidad ?? "");
                command.Parameters.AddWithValue("@codProducto", Convert.ToString(codProducto));
                command.CommandTimeout = 0;
                sqlConn.Open();
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    factor = Convert.ToDecimal(reader["CFACTORCONVERSION"].ToString());
                }
            }
            catch (Exception ex)
            {
                json.guardarError(ex.ToString());
                json.guardarError(sql);
                MessageBox.Show("Error: " + ex.Message, "Error GetFactorConversion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return factor;
            }
            finally
            {
                sqlConn.Close();
            }
            return factor;
        }
    }
}
