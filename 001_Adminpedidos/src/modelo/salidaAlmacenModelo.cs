/*
 * Lists order lines that are not yet invoiced within a date range, for a warehouse exit. It can
 * also mark a single line as invoiced or change the unit of an admMovimientos row. Each method
 * opens its own connection from the string built in the constructor, and errors are shown in a
 * message box instead of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Admin_pedidos.modelo
{
    class salidaAlmacenModelo
    {
        private string conexionString = "";
        private string sql = "";
        private Properties.configuracion json = new Properties.configuracion();

        public salidaAlmacenModelo()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresa = Properties.Settings.Default.empresaBd;
            string us = json.usuarioSql;
            string pas = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + empresa + "; Uid=" + us + "; Pwd=" + pas + "; Integrated Security=false";
        }

        public DataTable obtenerFacturas(string inicio, string fin)
        {
            DataTable dt = new DataTable();
            try
            {
                // Dates are parsed with style 103, so @inicio and @fin must be day/month/year
                // text. Only orders with estatus 3 or 4 whose total differs from montoFactura are
                // included. Cost is the latest historical cost for warehouse id 0, or 0 when there
                // is none. Rows are sorted by product name and then by folio.
                sql = "select m.idSql, d.folio Folio, p.CCODIGOPRODUCTO, p.CNOMBREPRODUCTO Producto, sum(m.cantidad) cantidad, u.CABREVIATURA UM, " +
                    " isnull(( select top 1 ccostoh from admCostosHistoricos where CIDPRODUCTO = p.CIDPRODUCTO and CIDALMACEN = 0 order by CFECHACOSTOH desc ),0) costo," +
                    " m.idUnidad " +
                    " from CSI_Movimientos_ADME m" +
                    " inner join CSI_Pedidos_ADME as d" +
                    " on d.idSql = m.sqlP" +
                    " inner join admProductos as p" +
                    " on p.CIDPRODUCTO = m.idProducto" +
                    " inner join admUnidadesMedidaPeso as u on u.CIDUNIDAD = p.CIDUNIDADBASE" +
                    " where m.facturado = 0 and d.estatus in (3, 4) and d.total <> d.montoFactura " +
                    " and d.fecha >= CONVERT(datetime,@inicio,103) and d.fecha <= CONVERT(datetime,@fin,103)" +
                    " group by m.idSql, d.folio, p.CCODIGOPRODUCTO, p.CNOMBREPRODUCTO, u.CABREVIATURA, p.CIDPRODUCTO, m.idUnidad order by p.CNOMBREPRODUCTO, d.folio ";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@inicio", inicio ?? "");
                da.SelectCommand.Parameters.AddWithValue("@fin", fin ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerFacturas", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return dt;
        }

        /// <summary>
        /// Setting facturado = 1 removes the line from this class's obtenerFacturas and from every
        /// remisionModelo query that filters on facturado = 0.
        /// </summary>
        public void actualizarVenta(string id)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlConn = new SqlConnection(conexionString);

            try
            {
                sql = "update CSI_Movimientos_ADME set facturado = 1 where idSql = @id";


                sqlConn.Open();
                da.InsertCommand = new SqlCommand(sql, sqlConn);
                da.InsertCommand.Parameters.AddWithValue("@id", id ?? "");
                da.InsertCommand.ExecuteNonQuery();
                sqlConn.Close();
            }
            catch (Exception ex)
            {
                sqlConn.Close();

                MessageBox.Show("Error: " + ex.Message, "Error actualizarVenta", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Identical to remisionModelo.actualizarUnidadMedida. A failure is only shown in a message
        /// box, and nothing is returned to the caller.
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
    }
}
