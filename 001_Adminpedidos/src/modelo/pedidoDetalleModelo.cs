/*
 * Reads and updates sales orders, their lines and related catalog data in a SQL Server company
 * database. The constructor builds one SQL-login connection string. Each method then opens its own
 * connection or lets a SqlDataAdapter open one, runs a single parameterized statement or a short
 * batch, and returns a DataTable, a value or a bool. Order headers live in CSI_Pedidos_ADME and
 * their lines in CSI_Movimientos_ADME, linked by the line's sqlP column. Customers, products,
 * warehouses, costs and documents come from the adm tables. Every method catches its own
 * exceptions, shows them in a MessageBox and returns an empty table, an empty string, a default,
 * false or null, so callers must check the result instead of catching errors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.Properties;

namespace Admin_pedidos.modelo
{
    /// <summary>
    /// Every method reads the shared conexionString. Every method also overwrites the sql field
    /// before running, so the logs written on error show the statement of the call that failed.
    /// </summary>
    class pedidoDetalleModelo
    {
        /// <summary>
        /// Set once in the constructor from the configuration and settings values, and not changed
        /// afterwards.
        /// </summary>
        string conexionString = "";
        /// <summary>
        /// Holds the text of the most recent statement only. Each method reassigns it before use,
        /// and the guardarError calls log whatever it holds at the moment of failure.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Supplies the server, instance and SQL credentials to the constructor. Several methods
        /// also use its guardarError to write the failing statement and the exception text.
        /// </summary>
        configuracion json = new configuracion();

        /// <summary>
        /// The database name comes from Settings.Default.empresaBd rather than from the
        /// configuration object, so the setting must hold the target company database before an
        /// instance is created.
        /// </summary>
        public pedidoDetalleModelo()
        {
            string server = json.servidor;
            string instancia = json.instancia;
            string bd = Settings.Default.empresaBd;
            string usuario = json.usuarioSql;
            string password = json.contrasenaSql;
            // For server "SRV", instancia "SQLEXPRESS" and bd "empresa1" this gives "Server
            // =SRV\SQLEXPRESS; Initial Catalog=empresa1; ...". The backslash joins the host and
            // the named instance, and Integrated Security=false makes the Uid/Pwd pair the login.
            this.conexionString = "Server =" + server + "\\" + instancia + "; Initial Catalog=" + bd + "; Uid=" + usuario + "; Pwd=" + password + "; Integrated Security=false";

        }
        /// <summary>
        /// Returns the header row of one order, joined to its customer and agent. Because both
        /// joins are inner joins, an order whose idCliente or idAgente has no matching catalog row
        /// yields zero rows.
        /// </summary>
        internal DataTable cargarDatos(string idSQL)
        {
            DataTable tabla = new DataTable();
            try
            {

                // The factura and monto columns depend on facturado. With facturado = 1 and
                // montoFactura 500 they are 'Facturar' and 500; with facturado = 0 they are '' and
                // 0, whatever montoFactura holds. A NULL total is reported as 0.
                sql = "select idSql, p.fecha, p.folio, p.serie, c.CCODIGOCLIENTE, c.CRAZONSOCIAL, a.CCODIGOAGENTE,  p.facturado, p.contado, iif(p.facturado = 1, 'Facturar', '') as factura,  iif(p.facturado = 1, p.montoFactura, 0) as monto,  isnull(p.total,0) total, p.estatus, p.idCliente, c.clistapreciocliente from CSI_Pedidos_ADME as p inner join admClientes as c on c.CIDCLIENTEPROVEEDOR = p.idCliente inner join admAgentes as a on a.CIDAGENTE = p.idAgente where p.idSql = @idSQL ";
                SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexionString);
                // A null id is sent as an empty string. The query then matches no order and
                // returns an empty table instead of failing.
                adaptador.SelectCommand.Parameters.AddWithValue("@idSQL", idSQL ?? "");
                // Because the adapter was built from a connection string, Fill opens and closes
                // its own connection.
                adaptador.Fill(tabla);
                return tabla;
            }
            catch (Exception error)
            {

                // After a failure the caller receives the same table object, which may be empty or
                // only partly filled.
                MessageBox.Show("Error:" + error.Message, "Error cargarDatos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return tabla;
            }
        }
        /// <summary>
        /// Returns the lines of one order, with product, agent, unit, warehouse, prices, tax and
        /// the latest stored cost. The column aliases, such as 'Código', 'Cantidad' and 'Total',
        /// are the names callers must use to read the result.
        /// </summary>
        internal DataTable cargarProductos(string idSQL)
        {
            // These two settings are only fallbacks: they are shown as the warehouse code and name
            // of any line whose almacen column is NULL.
            var almacen = Settings.Default.almacen;
            var codigoAlmacen = Settings.Default.codigoAlmacen;
            DataTable tabla = new DataTable();
            try
            {

                // Impuesto is total minus precioNeto, so a line with total 116 and precioNeto 100
                // shows 16. Costo is the newest CCOSTOH for the product in the line's own
                // warehouse, ordered by CFECHACOSTOH, and 0 when none exists. A line with no
                // warehouse code finds no warehouse id and gets cost 0. The GROUP BY lists m.idSql
                // and every selected column, so it only merges rows that are identical in all of
                // them.
                sql = @" select  m.idSql, p.CIDPRODUCTO, p.CCODIGOPRODUCTO as 'Código',
                    p.CNOMBREPRODUCTO  as 'Producto', a.CNOMBREAGENTE as 'Agente',isnull(m.almacen,@codigoAlmacen) as 'Cod. Almacén', isnull(al.CNOMBREALMACEN,@almacen) as 'Almacén',
					m.cantidad as 'Cantidad',
                    u.CABREVIATURA as 'Unidad',m.precio precio1, m.precioNeto Precio,
                    ( m.total - m.precioNeto) as 'Impuesto', 
                    m.total as 'Total', m.clista, m.idUnidad,
                    isnull((select top 1 CCOSTOH from admCostosHistoricos 
                    where CIDPRODUCTO = p.CIDPRODUCTO and CIDALMACEN = (select CIDALMACEN 
                    from admAlmacenes where CCODIGOALMACEN = m.almacen) order by CFECHACOSTOH desc),0) Costo                    
                    from CSI_Movimientos_ADME as m 
                    inner join admProductos as p on p.CIDPRODUCTO = m.idProducto 
                    inner join CSI_Pedidos_ADME as d on d.idSql = m.sqlP 
                    inner join admUnidadesMedidaPeso as u on u.CIDUNIDAD = m.idUnidad 
					inner join admAgentes as a on a.CIDAGENTE = d.idAgente
                    left join admAlmacenes as al on m.almacen = al.CCODIGOALMACEN
                    where d.idSql = @idSQL 
                    group by m.idSql, p.CIDPRODUCTO, p.CCODIGOPRODUCTO, p.CNOMBREPRODUCTO, a.CNOMBREAGENTE, m.cantidad, 
                    u.CABREVIATURA, m.precio, m.total, m.clista, m.precioNeto, m.idUnidad, m.almacen, al.CNOMBREALMACEN";



                SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexionString);
                // The parameters are added by name, so their order here does not have to follow
                // their order in the query text.
                adaptador.SelectCommand.Parameters.AddWithValue("@codigoAlmacen", codigoAlmacen ?? "");
                adaptador.SelectCommand.Parameters.AddWithValue("@almacen", almacen ?? "");
                adaptador.SelectCommand.Parameters.AddWithValue("@idSQL", idSQL ?? "");
                adaptador.Fill(tabla);
                return tabla;
            }
            catch (Exception error)
            {

                MessageBox.Show("Error:" + error.Message, "Error cargarProdutos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return tabla;
            }
        }
        /// <summary>
        /// Sets the status of one order header and writes the same detalle text on every line whose
        /// sqlP equals that order's idSql. Both updates are sent as one batch on one command.
        /// </summary>
        public void actualizarEstatus(string sqlP, string esta, string detalle)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);
            try
            {
                sql = @"update CSI_Pedidos_ADME set estatus = @esta where idSql = @sqlP;
                    update CSI_Movimientos_ADME set detalle = @detalle where sqlP = @sqlP;";

                conexion.Open();
                // The adapter only holds the command here: ExecuteNonQuery runs it directly, and
                // no DataSet update takes place. The same pattern is repeated in the other write
                // methods.
                adaptador.InsertCommand = new SqlCommand(sql, conexion);
                adaptador.InsertCommand.Parameters.AddWithValue("@esta", esta ?? "");
                adaptador.InsertCommand.Parameters.AddWithValue("@sqlP", sqlP ?? "");
                adaptador.InsertCommand.Parameters.AddWithValue("@detalle", detalle ?? "");
                adaptador.InsertCommand.ExecuteNonQuery();
                // On success the connection is closed here; the catch block closes it on failure.
                conexion.Close();
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error actualizarTotalNV", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Deletes one order line by its own idSql. It returns true whenever the statement runs,
        /// even if no row matched, because the affected-row count is not checked.
        /// </summary>
        public bool eliminarMovimiento(string id)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);

            try
            {
                // Only the line row is removed. The header total stored in CSI_Pedidos_ADME keeps
                // its old value until actualizarValor recomputes it.
                sql = " delete from CSI_Movimientos_ADME where idSql = @id ";

                conexion.Open();

                adaptador.InsertCommand = new SqlCommand(sql, conexion);
                adaptador.InsertCommand.Parameters.AddWithValue("@id", id ?? "");
                adaptador.InsertCommand.ExecuteNonQuery();
                conexion.Close();
                return true;
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error eliminarMovimiento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }
        /// <summary>
        /// Recomputes an order header's stored total as the sum of its lines' totals. For lines of
        /// 116 and 58 the header total becomes 174.
        /// </summary>
        public void actualizarValor(string idSql)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);
            try
            {
                // When the order has no lines, SUM returns NULL and the header total is set to
                // NULL; cargarDatos later reports that NULL as 0.
                sql = @"update CSI_Pedidos_ADME  set total = (select sum(total)  from CSI_Movimientos_ADME where sqlP = @idSql)  
                        where idSql = @idSql";

                conexion.Open();
                adaptador.InsertCommand = new SqlCommand(sql, conexion);
                adaptador.InsertCommand.Parameters.AddWithValue("@idSql", idSql ?? "");
                adaptador.InsertCommand.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error actualizarTotalNV", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Returns the company's name, representative, tax id, formatted address, phones, email and
        /// fiscal regime. Each admParametros row is paired with every admDomicilios row whose
        /// CTIPOCATALOGO is 4, so several such addresses give several rows.
        /// </summary>
        internal DataTable parametrosEmpresa()
        {
            DataTable tabla = new DataTable();
            try
            {
                // The address parts are joined with +, so under SQL Server's default NULL handling
                // a single NULL part makes the whole calle or ubicacion NULL. The regime text
                // comes from a left join into the ADD_Catalogos database, so Valor is NULL when no
                // code matches.
                sql = " select CNOMBRECORTO, CNOMBREEMPRESA, CREPRESENTANTELEGAL,  CRFCEMPRESA,  (CNOMBRECALLE + ' ' + CNUMEROEXTERIOR + ' ' + CNUMEROINTERIOR + ' CP.' + CCODIGOPOSTAL) calle, (CCOLONIA + ' ' + CCIUDAD + ' ' + CESTADO) ubicacion, CTELEFONO1, CTELEFONO2, CTELEFONO3, CTELEFONO4, CEMAIL, rf.Valor from admParametros inner join admDomicilios on CTIPOCATALOGO = 4" +
                        "left join [ADD_Catalogos].[dbo].[c_RegimenFiscal] rf on rf.Codigo = CREGIMFISC"
                ;



                SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexionString);
                adaptador.Fill(tabla);
                return tabla;
            }
            catch (Exception error)
            {

                MessageBox.Show("Error:" + error.Message, "Error cargarProdutos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return tabla;
            }
        }
        /// <summary>
        /// Returns a customer's formatted address and contact line. It prefers the address with
        /// CTIPODIRECCION = 1 and falls back to the one with CTIPODIRECCION = 0. If the customer
        /// has only a type 0 address, the IF test fails and the else branch returns that row. If
        /// the customer has neither, the table is empty.
        /// </summary>
        internal DataTable direccionCliente(string id)
        {

            DataTable tabla = new DataTable();
            try
            {
                // Both branches select the same three columns (calle, ubicacion, contacto), so
                // callers can read the result the same way whichever branch ran. contacto is the
                // first phone, then ' Correo: ', then the email.
                sql = @"if exists (select * from admDomicilios where CTIPODIRECCION = 1 and CIDCATALOGO = @id and CTIPOCATALOGO = 1) (select(CNOMBRECALLE + ' ' + CNUMEROEXTERIOR + ' ' + CNUMEROINTERIOR + ' CP.' + CCODIGOPOSTAL) calle, (CCOLONIA + ' ' + CCIUDAD + ' ' + CESTADO) ubicacion, (CTELEFONO1 + '  Correo: ' + CEMAIL) contacto  from admDomicilios  where CIDCATALOGO = @id and CTIPOCATALOGO = 1 and CTIPODIRECCION = 1);else (select(CNOMBRECALLE + ' ' + CNUMEROEXTERIOR + ' ' + CNUMEROINTERIOR + ' CP.' + CCODIGOPOSTAL) calle, (CCOLONIA + ' ' + CCIUDAD + ' ' + CESTADO) ubicacion, (CTELEFONO1 + '  Correo: ' + CEMAIL) contacto from admDomicilios where CIDCATALOGO = @id and CTIPOCATALOGO = 1 and CTIPODIRECCION = 0); ";

                SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexionString);
                adaptador.SelectCommand.Parameters.AddWithValue("@id", id ?? "");
                adaptador.Fill(tabla);
                return tabla;
            }
            catch (Exception error)
            {

                MessageBox.Show("Error:" + error.Message, "Error dirrecionCliente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return tabla;
            }
        }
        /// <summary>
        /// Returns the four phones and the email of every address row of the customer, one row per
        /// address, whatever its CTIPODIRECCION.
        /// </summary>
        internal DataTable contactoCliente(string id)
        {

            DataTable tabla = new DataTable();
            try
            {
                sql = "select CTELEFONO1,CTELEFONO2,CTELEFONO3,CTELEFONO4,CEMAIL from admDomicilios where CTIPOCATALOGO = 1 and CIDCATALOGO = @id";

                SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexionString);
                adaptador.SelectCommand.Parameters.AddWithValue("@id", id ?? "");
                adaptador.Fill(tabla);
                return tabla;
            }
            catch (Exception error)
            {

                MessageBox.Show("Error:" + error.Message, "Error correoCliente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return tabla;
            }
        }
        /// <summary>
        /// Looks the customer up by CCODIGOCLIENTE rather than by numeric id. An unknown code gives
        /// a table with the CRFC column and no rows.
        /// </summary>
        internal DataTable rfcCliente(string codigoCliente)
        {
            DataTable tabla = new DataTable();
            try
            {

                sql = "select CRFC from admClientes where CCODIGOCLIENTE = @codigoCliente";
                SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexionString);
                adaptador.SelectCommand.Parameters.AddWithValue("@codigoCliente", codigoCliente ?? "");
                adaptador.Fill(tabla);
                return tabla;
            }
            catch (Exception error)
            {

                MessageBox.Show("Error:" + error.Message, "Error cargarProdutos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return tabla;
            }
        }
        /// <summary>
        /// Closes an order using positional values. valores[0] is contado, [1] facturado, [2]
        /// montoFactura, [3] estatus, [4] cpendiete and [5] the order idSql. It also resets
        /// salidaAlmacen to 0 and writes detalle on all of the order's lines.
        /// </summary>
        public void terminarPedido(object[] valores, string detalle)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);
            try
            {
                sql = @"UPDATE CSI_Pedidos_ADME 
                    SET contado = @contado, 
                    facturado = @facturado, 
                    montoFactura = @montoFactura, 
                    estatus = @estatus, 
                    cpendiete = @cpendiete, 
                    salidaAlmacen = 0 
                    WHERE idSql = @idSql; 
                    UPDATE CSI_Movimientos_ADME
                    SET detalle = @detalle
                    WHERE sqlP = @idSql;";

                conexion.Open();
                adaptador.InsertCommand = new SqlCommand(sql, conexion);
                // Convert.ToString turns a null element into an empty string, and SQL Server
                // converts the text to each column's type. An array shorter than six elements
                // throws IndexOutOfRangeException, which the catch block shows as a message, and
                // nothing is written.
                adaptador.InsertCommand.Parameters.AddWithValue("@contado", Convert.ToString(valores[0]));
                adaptador.InsertCommand.Parameters.AddWithValue("@facturado", Convert.ToString(valores[1]));
                adaptador.InsertCommand.Parameters.AddWithValue("@montoFactura", Convert.ToString(valores[2]));
                adaptador.InsertCommand.Parameters.AddWithValue("@estatus", Convert.ToString(valores[3]));
                adaptador.InsertCommand.Parameters.AddWithValue("@cpendiete", Convert.ToString(valores[4]));
                adaptador.InsertCommand.Parameters.AddWithValue("@idSql", Convert.ToString(valores[5]));
                adaptador.InsertCommand.Parameters.AddWithValue("@detalle", detalle ?? "");
                adaptador.InsertCommand.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error terminarPedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Stores the related document id and the series-folio text on one order header, matched by
        /// idSql.
        /// </summary>
        public void ventafacturada(string id, string idComercial, string serieFo)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);
            try
            {
                sql = "UPDATE CSI_Pedidos_ADME SET comercial = @idComercial, serieFolio = @serieFo WHERE idSql = @id ";

                conexion.Open();
                adaptador.InsertCommand = new SqlCommand(sql, conexion);
                adaptador.InsertCommand.Parameters.AddWithValue("@idComercial", idComercial ?? "");
                adaptador.InsertCommand.Parameters.AddWithValue("@serieFo", serieFo ?? "");
                adaptador.InsertCommand.Parameters.AddWithValue("@id", id ?? "");
                adaptador.InsertCommand.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error ventafacturada", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Marks order lines as invoiced. id is a comma-separated list of line idSql values, and
        /// each value gets its own parameter.
        /// </summary>
        public void movimientosFactura(string id)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);
            try
            {
                // A null id becomes one empty entry, which matches no line. "'12', '15'" splits
                // into two entries.
                string[] ids = (id ?? "").Split(',');
                List<string> nombres = new List<string>();
                for (int i = 0; i < ids.Length; i++)
                {
                    nombres.Add("@id" + i);
                }
                // For two entries the statement reads "... where idSql in (@id0, @id1)". SQL
                // Server accepts at most 2100 parameters per command, which bounds the list
                // length.
                sql = @"update CSI_Movimientos_ADME set facturado = 1 where idSql in (" + string.Join(", ", nombres) + ")";

                conexion.Open();
                adaptador.InsertCommand = new SqlCommand(sql, conexion);
                for (int i = 0; i < ids.Length; i++)
                {
                    // Each entry has its spaces trimmed and then its single quotes, so " '12'" is
                    // sent as "12".
                    adaptador.InsertCommand.Parameters.AddWithValue(nombres[i], ids[i].Trim().Trim('\''));
                }
                adaptador.InsertCommand.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error ventafacturada", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Changes the unit of a single row in admMovimientos, the document-movement table, not an
        /// order line in CSI_Movimientos_ADME.
        /// </summary>
        public void actualizarUnidadMedida(string idm, string idu)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);
            try
            {
                sql = " update admMovimientos set CIDUNIDAD = @idu where CIDMOVIMIENTO = @idm ";

                conexion.Open();
                adaptador.InsertCommand = new SqlCommand(sql, conexion);
                adaptador.InsertCommand.Parameters.AddWithValue("@idu", idu ?? "");
                adaptador.InsertCommand.Parameters.AddWithValue("@idm", idm ?? "");
                adaptador.InsertCommand.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error actualizarTotalNV", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Finalizes an order once its document exists. It sets status '4' and cpendiete '0',
        /// stores remision, the document id and the series-folio text, and marks every line detalle
        /// as 'Finalizado'.
        /// </summary>
        public void actualizarVenta(string id, string idCome, string seFolio, int documento, string serie, double folio, string remision)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);
            try
            {
                sql = @"update CSI_Pedidos_ADME 
                    set 
                    estatus = '4', cpendiete = '0', 
                    documentoDE = @remision, 
                    comercial = @documento, 
                    serieFolio = @serieFolio 
                    where idSql = @id;
                    update CSI_Movimientos_ADME set detalle = 'Finalizado' where sqlP = @id;";

                conexion.Open();
                adaptador.InsertCommand = new SqlCommand(sql, conexion);
                adaptador.InsertCommand.Parameters.AddWithValue("@remision", remision ?? "");
                // The document number is sent as text, for example 345 becomes "345".
                adaptador.InsertCommand.Parameters.AddWithValue("@documento", documento.ToString());
                // serie "A" and folio 105 give "A 105". Because double.ToString uses the current
                // culture, a fractional folio such as 105.5 may be written with a comma instead of
                // a point.
                adaptador.InsertCommand.Parameters.AddWithValue("@serieFolio", serie + " " + folio.ToString());
                adaptador.InsertCommand.Parameters.AddWithValue("@id", id ?? "");
                adaptador.InsertCommand.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error actualizarVenta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Reads the option flags and the pagaré settings from CSI_Parametros_ADME, one row per
        /// stored parameter row. The table is returned after the catch, so a failure gives an empty
        /// or partly filled table.
        /// </summary>
        public DataTable obtenerParametros()
        {
            DataTable tabla = new DataTable();
            try
            {
                sql = "SELECT claveEmpresa, usaContacto,usaRegimenFiscal,usaRepresentante,usaRFC,usaPagare,ciudadPagare,interesPagare,diasPagare FROM CSI_Parametros_ADME; ";

                SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexionString);
                adaptador.Fill(tabla);
            }
            catch (Exception error)
            {
                MessageBox.Show("Error:" + error.Message, "Error obtenerAgente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return tabla;
        }
        /// <summary>
        /// Returns the current stock of one product in one warehouse for the exercise of the
        /// server's current year. With entries 50 and exits 20 in the period-12 columns, existencia
        /// is 30.
        /// </summary>
        public DataTable obtenerExistenciaActual(string codProducto, string codAlm = "")
        {
            DataTable tabla = new DataTable();
            // Only an omitted or empty code takes the default: the codigoAlmacen setting, or "1"
            // when that setting is empty. A null argument skips this branch and is sent as an
            // empty string.
            if (codAlm == "")
            {
                codAlm = Settings.Default.codigoAlmacen == "" ? "1" : Settings.Default.codigoAlmacen;
            }
            try
            {
                // If the year, product or warehouse lookup finds no row, the comparison is against
                // NULL and the result has no rows. If a lookup finds more than one row, SQL Server
                // raises an error, which is shown as a message.
                sql = @"select (CENTRADASPERIODO12 - CSALIDASPERIODO12) existencia
                    from admExistenciaCosto ex
                    where CIDEJERCICIO = (select CIDEJERCICIO from admEjercicios where CEJERCICIO = year(GETDATE()))
                    and CIDPRODUCTO = (select CIDPRODUCTO from admProductos where CCODIGOPRODUCTO = @codProducto)
                    and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @codAlm)";

                SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexionString);
                adaptador.SelectCommand.Parameters.AddWithValue("@codProducto", codProducto ?? "");
                adaptador.SelectCommand.Parameters.AddWithValue("@codAlm", codAlm ?? "");
                adaptador.Fill(tabla);
            }
            catch (Exception error)
            {
                MessageBox.Show("Error:" + error.Message, "Error obtenerExistenciaActual", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return tabla;
        }
        /// <summary>
        /// Returns one row whose costo column is the newest CCOSTOH for the product in the
        /// warehouse, ordered by CFECHACOSTOH. It is 0 when no historic cost exists, so the row is
        /// present even for unknown codes.
        /// </summary>
        public DataTable obtenerPrecio(string codProducto, string codAlm)
        {
            DataTable tabla = new DataTable();
            try
            {
                sql = "select isnull((select top 1 CCOSTOH from admCostosHistoricos where CIDPRODUCTO = (select CIDPRODUCTO from admProductos where CCODIGOPRODUCTO = @codProducto)and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @codAlm)order by CFECHACOSTOH desc),0) costo";

                SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexionString);
                adaptador.SelectCommand.Parameters.AddWithValue("@codProducto", codProducto ?? "");
                adaptador.SelectCommand.Parameters.AddWithValue("@codAlm", codAlm ?? "");
                adaptador.Fill(tabla);
            }
            catch (Exception error)
            {
                MessageBox.Show("Error:" + error.Message, "Error obtenerExistenciaActual", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return tabla;
        }
        /// <summary>
        /// Returns the referencia column of one order header, or no rows when the id does not
        /// exist.
        /// </summary>
        public DataTable obtenerReferencia(string idPedido)
        {
            DataTable tabla = new DataTable();
            try
            {
                sql = "select referencia from CSI_Pedidos_ADME where idSql = @idPedido";

                SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexionString);
                adaptador.SelectCommand.Parameters.AddWithValue("@idPedido", idPedido ?? "");
                adaptador.Fill(tabla);
            }
            catch (Exception error)
            {
                MessageBox.Show("Error:" + error.Message, "Error obtenerReferencia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return tabla;
        }
        /// <summary>
        /// Returns the CIDDOCUMENTODE of a concept as text. It returns "" both when the code is not
        /// found and when the query fails.
        /// </summary>
        public string obtenerDocumentoModelo(string codConcepto)
        {
            try
            {
                SqlConnection con = new SqlConnection(this.conexionString);
                this.sql = "select CIDDOCUMENTODE from admConceptos where CCODIGOCONCEPTO = @codConcepto ";
                con.Open();
                SqlCommand cmdr = new SqlCommand(this.sql, con);
                cmdr.Parameters.AddWithValue("@codConcepto", codConcepto ?? "");
                SqlDataReader reader = cmdr.ExecuteReader();
                string text = reader.Read() ? reader["CIDDOCUMENTODE"].ToString() : "";
                con.Close();
                return text;
            }
            catch (Exception error)
            {
                MessageBox.Show("Error:" + error.Message, "Error obtenerDocumentoModelo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return "";
            }
        }
        /// <summary>
        /// Loads one document header and all its movements into a Documento, running two queries in
        /// turn on one connection. It returns null on any error, so callers must check for null
        /// before use.
        /// </summary>
        public Documento RevisarDocumento(string id)
        {
            this.sql = "select * from admDocumentos where CIDDOCUMENTO = @id";
            Documento nuevoDocumento = new Documento();
            SqlConnection con = new SqlConnection(this.conexionString);
            try
            {
                con.Open();
                // Each reader is closed before the next command runs, because the connection
                // carries only one open reader at a time unless multiple active result sets are
                // enabled.
                using (SqlCommand cmdr = new SqlCommand(this.sql, con))
                {
                    cmdr.Parameters.AddWithValue("@id", id ?? "");
                    // Only the first header row is read. If no row exists, the Documento keeps its
                    // default field values, and movimientos is still filled from the second query,
                    // usually as an empty list.
                    SqlDataReader reader = cmdr.ExecuteReader(); if (reader.Read())
                    {
                        // A NULL in any of these columns makes Convert throw InvalidCastException,
                        // which sends control to the catch block and the method returns null.
                        nuevoDocumento.IdComercial = Convert.ToInt32(reader["CIDDOCUMENTO"]);
                        nuevoDocumento.DocumentoDe = Convert.ToInt32(reader["CIDDOCUMENTODE"]);
                        nuevoDocumento.IdConcepto = Convert.ToInt32(reader["CIDCONCEPTODOCUMENTO"]);
                        nuevoDocumento.IdClienteProveedor = Convert.ToInt32(reader["CIDCLIENTEPROVEEDOR"]);
                        nuevoDocumento.Neto = Convert.ToDecimal(reader["CNETO"]);
                        nuevoDocumento.Impuesto1 = Convert.ToDecimal(reader["CIMPUESTO1"]);
                        nuevoDocumento.Impuesto2 = Convert.ToDecimal(reader["CIMPUESTO2"]);
                        nuevoDocumento.Total = Convert.ToDecimal(reader["CTOTAL"]);
                        nuevoDocumento.TotalUnidades = Convert.ToDecimal(reader["CTOTALUNIDADES"]);
                    }
                    reader.Close();
                }
                sql = "select * from admMovimientos where CIDDOCUMENTO = @id";
                using (SqlCommand cmdr = new SqlCommand(this.sql, con))
                {
                    cmdr.Parameters.AddWithValue("@id", id ?? "");
                    SqlDataReader reader = cmdr.ExecuteReader();
                    List<Movimiento> listMov = new List<Movimiento>();
                    while (reader.Read())
                    {
                        // One Movimiento is built per admMovimientos row of the document, in the
                        // order the reader returns them.
                        listMov.Add(new Movimiento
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
                        });
                    }
                    nuevoDocumento.movimientos = listMov;

                    reader.Close();
                }
                con.Close();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Error documento", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                con.Close();
                return null;
            }
            return nuevoDocumento;
        }

        /// <summary>
        /// Sets status '6' on every order whose comercial column equals the given document id. It
        /// returns true when the statement runs, even if no order matched.
        /// </summary>
        public bool pedidoConError(int idDocumento)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);
            try
            {
                // The int is formatted into the statement as a quoted string, for example 345
                // gives comercial = '345'.
                sql = "update CSI_Pedidos_ADME set estatus = '6' where comercial = '" + idDocumento + "'";

                conexion.Open();
                adaptador.InsertCommand = new SqlCommand(sql, conexion);
                adaptador.InsertCommand.ExecuteNonQuery();
                conexion.Close();
                return true;
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error pedidoConError", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }
        /// <summary>
        /// Writes detalle on one order header only; the lines are left unchanged.
        /// </summary>
        public bool detallePedido(int idPedidoSQL, string detalle)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);
            try
            {
                sql = @"update CSI_Pedidos_ADME set
                    detalle = @detalle where idSql = @idPedidoSQL;";

                conexion.Open();
                adaptador.InsertCommand = new SqlCommand(sql, conexion);
                adaptador.InsertCommand.Parameters.AddWithValue("@detalle", detalle ?? "");
                adaptador.InsertCommand.Parameters.AddWithValue("@idPedidoSQL", idPedidoSQL);
                adaptador.InsertCommand.ExecuteNonQuery();
                conexion.Close();
                return true;
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error detallePedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }
        /// <summary>
        /// Writes detalle on one order line, matched by the line's own idSql.
        /// </summary>
        public bool detalleMovimiento(int idMovimientoSQL, string detalle)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);
            try
            {
                sql = @"update CSI_Movimientos_ADME set
                    detalle = @detalle where idSql = @idMovimientoSQL;";

                conexion.Open();
                adaptador.InsertCommand = new SqlCommand(sql, conexion);
                adaptador.InsertCommand.Parameters.AddWithValue("@detalle", detalle ?? "");
                adaptador.InsertCommand.Parameters.AddWithValue("@idMovimientoSQL", idMovimientoSQL);
                adaptador.InsertCommand.ExecuteNonQuery();
                conexion.Close();
                return true;
            }
            catch (Exception error)
            {
                conexion.Close();
                MessageBox.Show("Error: " + error.Message, "Error detalleMovimiento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        /// <summary>
        /// Returns true when the first admParametros row has CBANOBLIGATORIOEXISTENCIA = 0, which
        /// the caller uses to allow sales without stock. It returns false when the value is
        /// nonzero, when there is no row, or on error.
        /// </summary>
        internal bool obtenerVenderSinExistencia()
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);

            try
            {
                sql = "select CBANOBLIGATORIOEXISTENCIA from admParametros";
                Boolean condicion = false;
                using (SqlCommand cmdr = new SqlCommand(sql, conexion))
                {
                    // A CommandTimeout of 0 makes the command wait with no time limit.
                    cmdr.CommandTimeout = 0;
                    conexion.Open();
                    using (SqlDataReader reader = cmdr.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // A NULL value makes Convert.ToInt32 throw, so the method falls into
                            // the catch block and returns false.
                            condicion = Convert.ToInt32(reader["CBANOBLIGATORIOEXISTENCIA"]) == 0;
                        }
                    }
                }
                return condicion;

            }
            catch (Exception error)
            {
                // The statement text and the full exception are logged before the message box is
                // shown. The finally block closes the connection on every path, including both
                // returns.
                json.guardarError(sql);
                json.guardarError(error.ToString());
                MessageBox.Show("Error: " + error.Message, "Error obtenerVenderSinExistencia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            finally
            {
                conexion.Close();
            }


        }

        /// <summary>
        /// Returns the name of the product with the given code, or "" when no product matches or
        /// the query fails.
        /// </summary>
        internal string obtenerProducto(string codProducto)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(this.conexionString);

            string producto = "";
            try
            {
                sql = "select CNOMBREPRODUCTO from admProductos where CCODIGOPRODUCTO = @codProducto";
                using (SqlCommand cmdr = new SqlCommand(sql, conexion))
                {
                    cmdr.CommandTimeout = 0;
                    cmdr.Parameters.AddWithValue("@codProducto", codProducto ?? "");
                    conexion.Open();
                    using (SqlDataReader reader = cmdr.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            producto = reader["CNOMBREPRODUCTO"].ToString();
                        }
                    }
                }
                return producto;

            }
            catch (Exception error)
            {
                json.guardarError(sql);
                json.guardarError(error.ToString());
                MessageBox.Show("Error: " + error.Message, "Error obtenerProducto", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return producto;
            }
            finally
            {
                conexion.Close();
            }


        }

        /// <summary>
        /// Returns the code of the warehouse stored in the concept's CIDALMASUM. When no concept
        /// matches, ExecuteScalar returns null and the method returns null, not an empty string.
        /// </summary>
        public String getAlmacenConcepto(string codConcepto)
        {
            string AlmacenMov = "";
            sql = "select a.CCODIGOALMACEN from admConceptos c inner join admAlmacenes a on a.CIDALMACEN = c.CIDALMASUM where CCODIGOCONCEPTO = @codConcepto";
            SqlConnection con = new SqlConnection(this.conexionString);
            SqlCommand GetdataCmd = new SqlCommand(sql, con);
            GetdataCmd.Parameters.AddWithValue("@codConcepto", codConcepto ?? "");

            try
            {
                con.Open();
                // A NULL warehouse code comes back as DBNull, and the String cast throws
                // InvalidCastException. The catch block then logs the error and returns "".
                AlmacenMov = (String)GetdataCmd.ExecuteScalar();
                return AlmacenMov;
            }
            catch (Exception error)
            {
                json.guardarError(error.ToString());
                json.guardarError(sql);
                MessageBox.Show("Error: " + error.Message, "Error getAlmacenConcepto", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return AlmacenMov;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Returns the factor that converts idUnidad into the product's base unit. If a box unit
        /// converts to its base unit with factor 12, the result is 12.
        /// </summary>
        public decimal GetFactorConversion(string codProd, string idUnidad)
        {
            // It starts at 1, so a unit with no stored conversion, including the base unit itself,
            // is treated as 1:1.
            decimal FactorConversion = 1;
            this.sql = @"select CFACTORCONVERSION from admConversionesUnidad cv
					where cv.CIDUNIDAD1 = @idUnidad and 
					CIDUNIDAD2 = (select CIDUNIDADBASE from admProductos where CCODIGOPRODUCTO = @codProd)";
            SqlConnection con = new SqlConnection(this.conexionString);

            try
            {
                SqlCommand GetdataCmd = new SqlCommand(this.sql, con);
                GetdataCmd.CommandTimeout = 0;
                GetdataCmd.Parameters.AddWithValue("@idUnidad", idUnidad ?? "");
                GetdataCmd.Parameters.AddWithValue("@codProd", codProd ?? "");
                con.Open();
                SqlDataReader dr = GetdataCmd.ExecuteReader();
                // If several rows match, the last one read wins.
                while (dr.Read())
                {
                    // A NULL factor turns into "" here, and Convert.ToDecimal then throws
                    // FormatException. The catch block returns the factor held before that row,
                    // which is 1 when it was the only row.
                    FactorConversion = Convert.ToDecimal(dr["CFACTORCONVERSION"].ToString());
                }

            }
            catch (Exception error)
            {
                json.guardarError(error.ToString());
                json.guardarError(this.sql);
                MessageBox.Show("Error: " + error.Message, "Error GetFactorConversion", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return FactorConversion;
            }
            finally
            {
                // The connection is closed here on every path, and closing it also ends the
                // reader, which is never closed on its own.
                con.Close();
            }
            return FactorConversion;
        }
    }
}
