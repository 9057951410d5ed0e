/*
 * Runs read-only sales queries against the company database named in application settings and
 * returns each result as a DataTable. The constructor builds one SQL Server connection string from
 * the configuracion object and the empresaBd setting. Every query method then creates its own
 * SqlDataAdapter from that string, so no connection is kept between calls and the methods can be
 * called in any order. The lookup methods return product search results, classifications 25 to 30
 * and their values, and the lowest and highest product codes. The two report methods take a date
 * range, a product-code range and an extra filter fragment, and build one of three detailed or
 * summarised queries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Admin_pedidos.modelo
{
    /// <summary>
    /// No call depends on an earlier one, so one instance can be reused for any number of queries.
    /// </summary>
    class modeloReportesVentas
    {
        /// <summary>
        /// sql is overwritten by every query method and only holds the text of the most recent
        /// query; conexionString is set once, in the constructor.
        /// </summary>
        private string conexionString = "", sql = "";

        /// <summary>
        /// Supplies the server, instance, SQL user and password for the connection string; the
        /// database name comes from Settings instead.
        /// </summary>
        Admin_pedidos.Properties.configuracion json = new Admin_pedidos.Properties.configuracion();

        public modeloReportesVentas()
        {
            string conexionValues = json.servidor, instanceValue = json.instancia, bdvalues = Admin_pedidos.Properties.Settings.Default.empresaBd, uservalues = json.usuarioSql, passvalues = json.contrasenaSql;
            // The server part is always written as host\instance. Integrated Security=false makes
            // SQL Server authenticate with the Uid/Pwd pair rather than the Windows login.
            conexionString = "Server =" + conexionValues + "\\" + instanceValue + "; Initial Catalog=" + bdvalues + "; Uid=" + uservalues + "; Pwd=" + passvalues + "; Integrated Security=false";
        }
        /// <summary>
        /// Matches busqueda anywhere in either the code or the name and orders by code. A null or
        /// empty busqueda becomes '%%' and matches every product whose code or name is not null;
        /// any % or _ in the search text act as LIKE wildcards.
        /// </summary>
        public DataTable obtenerProducto(string busqueda)
        {

            DataTable DATA = new DataTable();

            try
            {
                sql = "select p.CIDPRODUCTO, p.CCODIGOPRODUCTO as Código, CNOMBREPRODUCTO as Productos, CIMPUESTO1  from admProductos as p where (p.CCODIGOPRODUCTO like '%' + @busqueda + '%' or CNOMBREPRODUCTO like '%' + @busqueda + '%') ORDER BY p.CCODIGOPRODUCTO ASC ";
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                // Failures surface only through this message box. The caller still gets a
                // DataTable, so an error looks like an empty result; every method below follows
                // the same pattern.
                MessageBox.Show("Error:" + ex.Message, "Error obtenerProducto", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }
        /// <summary>
        /// Returns every value of classifications 25 to 30, sorted alphabetically by value.
        /// CIDCLASIFICACION tells which of the six classifications each value belongs to.
        /// </summary>
        public DataTable obtenerClasificador() {
            DataTable DATA = new DataTable();
            try
            {
                sql = "select CIDVALORCLASIFICACION, CVALORCLASIFICACION,CIDCLASIFICACION  from admClasificacionesValores where CIDCLASIFICACION in(25,26,27,28,29,30) order by CVALORCLASIFICACION asc ";
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerClasificador", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }

        /// <summary>
        /// Returns id and name for the same six classifications that obtenerClasificador reads
        /// values from, so its rows match those values on CIDCLASIFICACION; there is no ORDER BY.
        /// </summary>
        public DataTable getclasificacionesProducto()
        {
            DataTable DATA = new DataTable();
            try
            {
                sql = "  SELECT c.CIDCLASIFICACION,c.CNOMBRECLASIFICACION FROM admClasificaciones c WHERE c.CIDCLASIFICACION in(25, 26, 27, 28, 29, 30)";
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtener", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }

        /// <summary>
        /// The first SELECT gives the lowest code among products whose CIDPRODUCTO is not 0, and
        /// the second gives the highest code over all products. Because the report methods filter
        /// codes with &gt;= and &lt;=, passing these two values as productoi and productof covers
        /// every product found here. An empty product table returns no rows.
        /// </summary>
        public DataTable getfirstandlastproduct()
        {
            DataTable DATA = new DataTable();
            try
            {
                sql = "  select * from(  SELECT TOP(1) p.CCODIGOPRODUCTO FROM admProductos p WHERE p.CIDPRODUCTO != 0 ORDER BY p.CCODIGOPRODUCTO ASC  UNION ALL  SELECT TOP(1) p.CCODIGOPRODUCTO FROM admProductos p ORDER BY p.CCODIGOPRODUCTO DESC  ) as z";
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error getfirstandlastproduct", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }

        /// <summary>
        /// Returns one row per order line dated from inicio to fin, both days inclusive, with
        /// product code between productoi and productof. It keeps only lines whose order has
        /// documentoDE 3 or whose line is facturado. tipo 1 orders by product; 2 adds client code
        /// and agent and orders by client, then date; any other value orders by agent, then date.
        /// </summary>
        public DataTable getReporteDetallado(int tipo, DateTime inicio, DateTime fin, string productoi, string productof, string consulta) {

            DataTable DATA = new DataTable();
            try
            {
                switch (tipo)
                {
                    case 1:
                        // This case has no join to admAgentes, so it still lists lines of orders
                        // whose idAgente matches no agent; case 2 and the default drop them. Dates
                        // are inlined as dd/MM/yyyy text and read back with CONVERT style 103,
                        // which parses day/month/year. consulta is pasted in after the facturado
                        // condition and before ORDER BY, so it must be empty or a complete
                        // condition starting with AND or OR. An OR there binds looser than every
                        // AND before it and widens the whole filter.
                        sql = "" +
                        "  SELECT pe.fecha,pe.folio,c.CRAZONSOCIAL,p.CCODIGOPRODUCTO,p.CNOMBREPRODUCTO,m.precio,m.cantidad,m.total FROM CSI_Pedidos_ADME pe " +
                        "  INNER JOIN CSI_Movimientos_ADME m ON m.sqlP = pe.idSql " +
                        "  INNER JOIN admClientes c ON c.CIDCLIENTEPROVEEDOR = pe.idCliente " +
                        "  INNER JOIN admProductos p ON p.CIDPRODUCTO = m.idProducto " +
                        "  where (pe.fecha >= CONVERT(date, '" + inicio.ToString("dd/MM/yyyy") + "', 103)" +
                        "  and pe.fecha <= CONVERT(date, '" + fin.ToString("dd/MM/yyyy") + "', 103))" +
                        "  and (p.CCODIGOPRODUCTO>=@productoi and p.CCODIGOPRODUCTO<=@productof) AND (pe.documentoDE=3 OR m.facturado=1)" + consulta + " " +
                        " ORDER BY p.CCODIGOPRODUCTO";
                        break;
                    case 2:
                        sql = "" +
                        "SELECT pe.fecha,c.CCODIGOCLIENTE,c.CRAZONSOCIAL,pe.folio,ag.CNOMBREAGENTE, p.CCODIGOPRODUCTO,p.CNOMBREPRODUCTO,m.precio,m.cantidad,m.total FROM CSI_Pedidos_ADME pe " +
                        "  INNER JOIN CSI_Movimientos_ADME m ON m.sqlP = pe.idSql" +
                        "   INNER JOIN admClientes c ON c.CIDCLIENTEPROVEEDOR = pe.idCliente " +
                        "   INNER JOIN admProductos p ON p.CIDPRODUCTO = m.idProducto " +
                        "   INNER JOIN admAgentes ag ON ag.CIDAGENTE = pe.idAgente " +
                        "   where(pe.fecha >= CONVERT(date, '" + inicio.ToString("dd/MM/yyyy") + "', 103) " +
                        "   and pe.fecha <= CONVERT(date, '" + fin.ToString("dd/MM/yyyy") + "', 103)) " +
                        "   and (p.CCODIGOPRODUCTO>=@productoi and p.CCODIGOPRODUCTO<=@productof) AND (pe.documentoDE=3 OR m.facturado=1)" + consulta + " " +
                        "   ORDER BY c.CCODIGOCLIENTE,pe.fecha";
                        break;
                    default:
                        sql = "" +
                        "SELECT pe.fecha,ag.CCODIGOAGENTE,ag.CNOMBREAGENTE,pe.folio,c.CRAZONSOCIAL, p.CCODIGOPRODUCTO,p.CNOMBREPRODUCTO,m.precio,m.cantidad,m.total FROM CSI_Pedidos_ADME pe " +
                        "  INNER JOIN CSI_Movimientos_ADME m ON m.sqlP = pe.idSql" +
                        "   INNER JOIN admClientes c ON c.CIDCLIENTEPROVEEDOR = pe.idCliente " +
                        "   INNER JOIN admProductos p ON p.CIDPRODUCTO = m.idProducto " +
                        "   INNER JOIN admAgentes ag ON ag.CIDAGENTE = pe.idAgente " +
                        "   where(pe.fecha >= CONVERT(date, '" + inicio.ToString("dd/MM/yyyy") + "', 103) " +
                        "   and pe.fecha <= CONVERT(date, '" + fin.ToString("dd/MM/yyyy") + "', 103)) " +
                        "   and (p.CCODIGOPRODUCTO>=@productoi and p.CCODIGOPRODUCTO<=@productof) AND (pe.documentoDE=3 OR m.facturado=1)" + consulta + " " +
                        "   ORDER BY ag.CCODIGOAGENTE, pe.fecha";

                        break;
                }
                // Both product bounds are bound as strings, so the range is compared as text. For
                // example, with productoi 'A100' and productof 'A200', code 'A1000' is included
                // because it sorts between them. A null bound becomes '', and a productof of ''
                // admits no non-empty code.
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.SelectCommand.Parameters.AddWithValue("@productoi", productoi ?? "");
                DB.SelectCommand.Parameters.AddWithValue("@productof", productof ?? "");
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtener", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }

        /// <summary>
        /// Uses the same filters, the same tipo choice and the same rules for consulta as
        /// getReporteDetallado, but groups the rows and sums m.total.
        /// </summary>
        public DataTable getReporteResumido(int tipo, DateTime inicio, DateTime fin, string productoi, string productof, string consulta)
        {

            DataTable DATA = new DataTable();
            try
            {
                switch (tipo)
                {
                    case 1:
                        // Groups by product and unit price, so one product sold at two prices
                        // yields two rows. For example, 2 units at 10 and 3 units at 12 give one
                        // row with cantidad 2 and another with cantidad 3. Unlike detailed case 1,
                        // this query joins admAgentes, so lines of orders with no matching agent
                        // are left out.
                        sql = "" +
                        "SELECT p.CCODIGOPRODUCTO,p.CNOMBREPRODUCTO,sum(m.cantidad) as cantidad,m.precio,sum(m.total) as total " +
                        "   FROM CSI_Pedidos_ADME pe " +
                        "   INNER JOIN CSI_Movimientos_ADME m ON m.sqlP = pe.idSql " +
                        "   INNER JOIN admClientes c ON c.CIDCLIENTEPROVEEDOR = pe.idCliente " +
                        "   INNER JOIN admProductos p ON p.CIDPRODUCTO = m.idProducto " +
                        "   INNER JOIN admAgentes ag ON ag.CIDAGENTE = pe.idAgente " +
                        " where (pe.fecha >= CONVERT(date, '" + inicio.ToString("dd/MM/yyyy") + "', 103)" +
                        " and pe.fecha <= CONVERT(date, '" + fin.ToString("dd/MM/yyyy") + "', 103))" +
                        " and (p.CCODIGOPRODUCTO>=@productoi and p.CCODIGOPRODUCTO<=@productof) AND (pe.documentoDE=3 OR m.facturado=1)" + consulta + " " +
                        "   GROUP BY p.CCODIGOPRODUCTO,p.CNOMBREPRODUCTO,m.precio" +
                        "   ORDER BY p.CCODIGOPRODUCTO";
                        break;
                    case 2:
                        // Groups by date, client, folio and agent, so each row is one order with
                        // the sum of its line totals, ordered by client code, then date.
                        sql = "" +
                        "SELECT pe.fecha,c.CCODIGOCLIENTE,c.CRAZONSOCIAL,pe.folio,ag.CNOMBREAGENTE,sum(m.total) as total " +
                        "   FROM CSI_Pedidos_ADME pe " +
                        "   INNER JOIN CSI_Movimientos_ADME m ON m.sqlP = pe.idSql " +
                        "   INNER JOIN admClientes c ON c.CIDCLIENTEPROVEEDOR = pe.idCliente " +
                        "   INNER JOIN admProductos p ON p.CIDPRODUCTO = m.idProducto " +
                        "   INNER JOIN admAgentes ag ON ag.CIDAGENTE = pe.idAgente " +
                        "   where(pe.fecha >= CONVERT(date, '" + inicio.ToString("dd/MM/yyyy") + "', 103) " +
                        "   and pe.fecha <= CONVERT(date, '" + fin.ToString("dd/MM/yyyy") + "', 103)) " +
                        "   and (p.CCODIGOPRODUCTO>=@productoi and p.CCODIGOPRODUCTO<=@productof) AND (pe.documentoDE=3 OR m.facturado=1)" + consulta + " " +
                        "   GROUP BY pe.fecha,c.CCODIGOCLIENTE,c.CRAZONSOCIAL,pe.folio,ag.CNOMBREAGENTE " +
                        "   ORDER BY c.CCODIGOCLIENTE, pe.fecha";
                        break;
                    default:
                        // Any tipo other than 1 or 2, including 0 and negatives, lands here. The
                        // result is one row per order with its summed total, ordered by agent
                        // code, then date.
                        sql = "" +
                        "SELECT pe.fecha,ag.CCODIGOAGENTE,ag.CNOMBREAGENTE,pe.folio,c.CRAZONSOCIAL,sum(m.total) as total FROM CSI_Pedidos_ADME pe " +
                        "   INNER JOIN CSI_Movimientos_ADME m ON m.sqlP = pe.idSql " +
                        "   INNER JOIN admClientes c ON c.CIDCLIENTEPROVEEDOR = pe.idCliente " +
                        "   INNER JOIN admProductos p ON p.CIDPRODUCTO = m.idProducto " +
                        "   INNER JOIN admAgentes ag ON ag.CIDAGENTE = pe.idAgente " +
                        "   where(pe.fecha >= CONVERT(date, '" + inicio.ToString("dd/MM/yyyy") + "', 103) " +
                        "   and pe.fecha <= CONVERT(date, '" + fin.ToString("dd/MM/yyyy") + "', 103)) " +
                        "   and (p.CCODIGOPRODUCTO>=@productoi and p.CCODIGOPRODUCTO<=@productof) AND (pe.documentoDE=3 OR m.facturado=1)" + consulta + " " +
                        "   GROUP BY pe.fecha,ag.CCODIGOAGENTE,ag.CNOMBREAGENTE,pe.folio,c.CRAZONSOCIAL " +
                        "   ORDER BY ag.CCODIGOAGENTE, pe.fecha";

                        break;
                }
                // The parameters are added after the switch because every branch uses the same
                // @productoi and @productof names.
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.SelectCommand.Parameters.AddWithValue("@productoi", productoi ?? "");
                DB.SelectCommand.Parameters.AddWithValue("@productof", productof ?? "");
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtener", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }
    }
}
