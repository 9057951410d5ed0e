/*
 * Reads one order from CSI_Pedidos_ADME with its movement lines, checks whether the linked sales
 * document in admDocumentos exists and is not cancelled, and can reset an order's status fields.
 * The constructor builds a SQL Server connection string once, and every method opens its own
 * adapter or connection with it while overwriting the shared sql field. All methods run
 * synchronously and return an already completed Task. On a database error they show a MessageBox
 * and return an empty table, false, or true for existeDocumento.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Admin_pedidos.Properties;

namespace Admin_pedidos.modelo
{
    class historicoDetalleModelo
    {
        string conexionString = "";
        /// <summary>
        /// Holds the text of the most recent query; each method overwrites it before use, so
        /// nothing carries over between calls.
        /// </summary>
        string sql = "";
        private Admin_pedidos.Properties.configuracion json = new Admin_pedidos.Properties.configuracion();
        

        /// <summary>
        /// Joins server and instance as server\instance and uses SQL Server authentication with
        /// Integrated Security off, so servidor "host" and instancia "inst" give "Server
        /// =host\inst". The settings are read only here, so later changes need a new instance.
        /// </summary>
        public historicoDetalleModelo()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresaBD = Settings.Default.empresaBd;
            string usuarioSql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + empresaBD + "; Uid=" + usuarioSql + "; Pwd=" + contrasenaSql + "; Integrated Security=false";
        }


        //Cargar Productos
        public Task<DataTable> cargarMovimientos(string idSql)
        {
            DataTable dt = new DataTable();
            try
            {
                // Builds one row per movement of the order whose idSql matches. Impuesto is the
                // line total minus price times quantity: precio 10, cantidad 3 and total 34.8 give
                // 4.8. Costo is the newest CCOSTOH by CFECHACOSTOH for the product in the
                // warehouse with the configured code, or 0 when there is none. The GROUP BY has no
                // aggregates and lists every plain column, so it only merges rows that are
                // identical in all of them.
                sql = $" select  m.idSql, p.CIDPRODUCTO, p.CCODIGOPRODUCTO as 'Código',\n" +
                    $"                    p.CNOMBREPRODUCTO  as 'Producto', a.CNOMBREAGENTE as 'Agente',\n" +
					$"					m.cantidad as 'Cantidad',\n" +
                    $"                    u.CABREVIATURA as 'Unidad',m.precio precio1, m.precioNeto Precio,\n" +
                    $"                    ( m.total - (m.precio * m.cantidad)) as 'Impuesto', \n" +
                    $"                    m.total as 'Total', m.clista, m.idUnidad,\n" +
                    $"                    isnull((select top 1 CCOSTOH from admCostosHistoricos \n" +
                    $"                    where CIDPRODUCTO = p.CIDPRODUCTO and CIDALMACEN = (select CIDALMACEN \n" +
                    $"                    from admAlmacenes where CCODIGOALMACEN = @codigoAlmacen) order by CFECHACOSTOH desc),0) Costo, \n" +
                    $"                    isnull(m.detalle, '') Detalle \n" +
                    $"                    from CSI_Movimientos_ADME as m \n" +
                    $"                    inner join admProductos as p on p.CIDPRODUCTO = m.idProducto \n" +
                    $"                    inner join CSI_Pedidos_ADME as d on d.idSql = m.sqlP \n" +
                    $"                    inner join admUnidadesMedidaPeso as u on u.CIDUNIDAD = m.idUnidad \n" +
					$"					inner join admAgentes as a on a.CIDAGENTE = d.idAgente\n" +
                    $"                    where d.idSql = @idSql \n" +
                    $"                    group by m.idSql, p.CIDPRODUCTO, p.CCODIGOPRODUCTO, p.CNOMBREPRODUCTO, a.CNOMBREAGENTE, m.cantidad, \n" +
                    $"                    u.CABREVIATURA, m.precio, m.total, m.clista, m.precioNeto, m.idUnidad, m.detalle";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                // A null warehouse code is sent as an empty string; if no warehouse has that code,
                // the subquery finds no cost and Costo becomes 0.
                da.SelectCommand.Parameters.AddWithValue("@codigoAlmacen", Settings.Default.codigoAlmacen ?? "");
                da.SelectCommand.Parameters.AddWithValue("@idSql", idSql ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Error cargarMovimientos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return Task.FromResult(dt);
        }

        public Task<DataTable> cargarPedido(string idSql)
        {
            DataTable dt = new DataTable();
            try
            {
                // Returns the order header joined to its client and agent, with defaults for
                // missing values: total 0, serieFolio '-- --', comercial '0' and Detalle ''. The
                // inner joins drop an order whose client or agent row is missing, so the table can
                // be empty.
                sql = $"select idSql, p.fecha, p.serie, p.folio, c.CCODIGOCLIENTE, c.CRAZONSOCIAL, a.CCODIGOAGENTE, \n" +
                    $"                    isnull(p.total,0) total, p.estatus, c.clistapreciocliente, \n" +
                    $"                    isnull(p.serieFolio, '-- --') serieFolio, isnull(p.comercial,'0') comercial,\n" +
                    $"                    isnull(p.detalle,'') Detalle \n" +
                    $"                    from CSI_Pedidos_ADME as p \n" +
                    $"                    inner join admClientes as c on c.CIDCLIENTEPROVEEDOR = p.idCliente  \n" +
                    $"                    inner join admAgentes as a on a.CIDAGENTE = p.idAgente \n" +
                    $"                    where p.idSql = @idSql";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@idSql", idSql ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Error cargarPedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return Task.FromResult(dt);
        }

        //Función para restablecer el pedido a surtiendo y poder cancelarlo desde el sistema comercial.
        public Task<bool> restablecerPedido(string idsqlP)
        {
            // The adapter only holds the command; both statements run in a single ExecuteNonQuery
            // batch.
            SqlDataAdapter ada = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(conexionString);
            try
            {
                // Both statements share @idSql. The first resets estatus, comercial, serieFolio
                // and documentoDE on the order; the second relabels every movement whose sqlP
                // points to it.
                sql = $"update CSI_Pedidos_ADME set estatus = '2', comercial = '0', serieFolio = '', documentoDE = '0' where idSql = @idSql;\n" +
                    $"                    update CSI_Movimientos_ADME set detalle = 'Surtiendo' where sqlP = @idSql;";
                conexion.Open();
                ada.InsertCommand = new SqlCommand(sql, conexion);
                ada.InsertCommand.Parameters.AddWithValue("@idSql", idsqlP ?? "");
                ada.InsertCommand.ExecuteNonQuery();
                conexion.Close();
                // Returns true whether or not any row matched, because the count from
                // ExecuteNonQuery is not checked.
                return Task.FromResult(true);
            }
            catch (Exception ex)
            {
                // Closing here releases a connection that opened before the failure; closing one
                // that never opened does nothing.
                conexion.Close();
                MessageBox.Show("Error: " + ex.Message, "Error restablecerPedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return Task.FromResult(false);
            }
        }

        //Consultar si existe el documento de venta relacionado al pedido. 
        public Task<bool> existeDocumento(string idComercial, string serieFolioComercial)
        {
            // serieFolioComercial must not be null, because Trim runs before the try. Splitting on
            // single spaces turns "A 123" into serie "A" and folio "123", while a lone "123"
            // leaves serie empty. The '-- --' default from cargarPedido yields "--" and "--".
            String[] array = serieFolioComercial.Trim().Split(' ');
            string serie = "";
            string folio;

            if (array.Length > 1)
            {
                serie = array[0];
                folio = array[1];
            }
            else
            {
                folio = array[0];
            }
         
            // Yields 1 only when a document with that id, series and folio exists with CCANCELADO
            // '0'; otherwise it yields 0.
            sql = $@"if exists(select * from admDocumentos doc
                where doc.CIDDOCUMENTO = @idComercial 
                and doc.CSERIEDOCUMENTO = @serie
                and doc.CFOLIO = @folio
                and doc.CCANCELADO = '0')
	                select 1 as 'ExisteDocumento'
                else
	                select 0 as 'ExisteDocumento';";
            SqlConnection conexion = new SqlConnection(conexionString);
            SqlCommand comando = new SqlCommand(sql, conexion);
            comando.Parameters.AddWithValue("@idComercial", idComercial ?? "");
            comando.Parameters.AddWithValue("@serie", serie);
            comando.Parameters.AddWithValue("@folio", folio);
            try
            {
                conexion.Open();
                // ExecuteScalar returns the query's 1 or 0, which Convert.ToBoolean turns into
                // true or false.
                bool arrived = Convert.ToBoolean(comando.ExecuteScalar());
                conexion.Close();
                return Task.FromResult(arrived);
            }
            catch (Exception ex)
            {
                conexion.Close();
                MessageBox.Show("Error: " + ex.Message, "Error existeDocumento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return Task.FromResult(true);
            }
        }
    }
}
