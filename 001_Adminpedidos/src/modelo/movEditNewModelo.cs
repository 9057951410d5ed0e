/*
 * Reads and writes the data needed to edit an existing order line in CSI_Movimientos_ADME or to
 * add a new one. The lookups return active products, a stored line, the units a base unit converts
 * to, warehouses, a product's ten prices, a conversion factor, the price list for a quantity, and
 * the latest cost and margin. actualizarMov and nuevoProducto write a line from positional object
 * arrays. Each call opens its own adapter or connection from the connection string built in the
 * constructor, and every failure becomes a message box plus an empty table or false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Admin_pedidos.modelo
{
    class movEditNewModelo
    {
        /// <summary>
        /// sql is overwritten by every call, including the two write methods.
        /// </summary>
        private string conexionString = "", sql = "";

        Admin_pedidos.Properties.configuracion json = new Admin_pedidos.Properties.configuracion();
        public movEditNewModelo()
        {
            string conexionValues = json.servidor, instanceValue = json.instancia, bdvalues = Admin_pedidos.Properties.Settings.Default.empresaBd, uservalues = json.usuarioSql, passvalues = json.contrasenaSql;
            // Uses the same layout as the reports model: host\instance, the database from the
            // empresaBd setting, and a SQL login.
            conexionString = "Server =" + conexionValues + "\\" + instanceValue + "; Initial Catalog=" + bdvalues + "; Uid=" + uservalues + "; Pwd=" + passvalues + "; Integrated Security=false";
        }

        /// <summary>
        /// Searches only products with CTIPOPRODUCTO 1 and CSTATUSPRODUCTO 1, with no ordering. It
        /// also returns the base unit and both tax columns.
        /// </summary>
        public DataTable obtenerProducto(string busqueda)
        {
            DataTable DATA = new DataTable();

            try
            {
                sql = "select CIDPRODUCTO, p.CCODIGOPRODUCTO as Código, CNOMBREPRODUCTO as Producto, p.CIDUNIDADBASE, CIMPUESTO1, CIMPUESTO2  from admProductos as p where p.CTIPOPRODUCTO = 1 and CSTATUSPRODUCTO = 1 and(p.CCODIGOPRODUCTO like '%' + @busqueda + '%' or CNOMBREPRODUCTO like '%' + @busqueda + '%')";
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerProducto", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }
        /// <summary>
        /// busqueda is the line's idSql. The inner join to admUnidadesMedidaPeso means a line whose
        /// idUnidad has no unit row returns nothing. m.idUnidad is selected twice, and Fill names
        /// the second copy idUnidad1.
        /// </summary>
        public DataTable obtenerMovimiento(string busqueda) {
            DataTable DATA = new DataTable();

            try
            {
                sql = "select p.CIDPRODUCTO, p.CCODIGOPRODUCTO, m.idUnidad, m.precio, m.idUnidad, m.cantidad  from CSI_Movimientos_ADME as m inner join admProductos as p on p.CIDPRODUCTO = m.idProducto inner join admUnidadesMedidaPeso as u on u.CIDUNIDAD = m.idUnidad where m.idSql = @busqueda";
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerMovimiento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }
        /// <summary>
        /// busqueda is a unit id. The result holds that unit plus every unit listed as CIDUNIDAD2
        /// in a conversion whose CIDUNIDAD1 is busqueda. UNION drops duplicates, and rows are
        /// sorted by name.
        /// </summary>
        public DataTable obtenerUnidades(string busqueda)
        {
            DataTable DATA = new DataTable();

            try
            {
                sql = "select u.CIDUNIDAD, u.CNOMBREUNIDAD from admUnidadesMedidaPeso as u where u.CIDUNIDAD = @busqueda union select u.CIDUNIDAD, u.CNOMBREUNIDAD from admUnidadesMedidaPeso as u inner join admConversionesUnidad c on c.CIDUNIDAD2 = u.CIDUNIDAD where c.CIDUNIDAD1 = @busqueda order by u.CNOMBREUNIDAD ";
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerUnidades", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }

        public DataTable obtenerAlmacenes()
        {
            DataTable DATA = new DataTable();

            try
            {
                // Leaves out warehouses with id 0 or below and the one coded '999'.
                sql = "select CCODIGOALMACEN, CNOMBREALMACEN from admAlmacenes where CIDALMACEN > 0 and CCODIGOALMACEN <> '999'";
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerAlmacenes", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }
        /// <summary>
        /// Returns one row with CPRECIO1 to CPRECIO10 for the product id, or no rows when the id
        /// does not exist.
        /// </summary>
        public DataTable obtenerPrecios(string busqueda) {
            DataTable DATA = new DataTable();

            try
            {
                sql = "select CPRECIO1, CPRECIO2, CPRECIO3, CPRECIO4, CPRECIO5, CPRECIO6, CPRECIO7, CPRECIO8, CPRECIO9, CPRECIO10 from admProductos where CIDPRODUCTO = @busqueda";
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerPrecios", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }
        /// <summary>
        /// id1 is matched against CIDUNIDAD2 and id2 against CIDUNIDAD1. For a unit listed by
        /// obtenerUnidades, pass that unit as id1 and the base unit as id2. No matching conversion
        /// returns no rows.
        /// </summary>
        public DataTable factorConversion(string id1, string id2)
        {
            DataTable DATA = new DataTable();
            try
            {
                sql = "select CFACTORCONVERSION from admConversionesUnidad where CIDUNIDAD2 = @id1 and CIDUNIDAD1 = @id2";
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.SelectCommand.Parameters.AddWithValue("@id1", id1 ?? "");
                DB.SelectCommand.Parameters.AddWithValue("@id2", id2 ?? "");
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error factorConversion", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }
        /// <summary>
        /// datos is positional: 0 cantidad, 1 idUnidad, 2 precio, 3 total, 4 clista, 5 precioNeto,
        /// 6 the idSql of the row to change, 7 almacen. Every value is sent as a string, and the
        /// server converts it to the column type.
        /// </summary>
        internal bool actualizarMov(Object[] datos)
        {
            SqlDataAdapter creatdataadapter = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(conexionString);
            try
            {
                sql = "update CSI_Movimientos_ADME set cantidad = @cantidad, idUnidad = @idUnidad, precio = @precio, total = @total, clista = @clista, precioNeto = @precioNeto, almacen = @almacen where idSql = @idSql";
                cnn.Open();
                // The UPDATE only sits in InsertCommand as a holder. It runs directly through
                // ExecuteNonQuery on the open connection, and the adapter never fills or updates
                // anything.
                creatdataadapter.InsertCommand = new SqlCommand(sql, cnn);
                creatdataadapter.InsertCommand.Parameters.AddWithValue("@cantidad", datos[0]?.ToString() ?? "");
                creatdataadapter.InsertCommand.Parameters.AddWithValue("@idUnidad", datos[1]?.ToString() ?? "");
                creatdataadapter.InsertCommand.Parameters.AddWithValue("@precio", datos[2]?.ToString() ?? "");
                creatdataadapter.InsertCommand.Parameters.AddWithValue("@total", datos[3]?.ToString() ?? "");
                creatdataadapter.InsertCommand.Parameters.AddWithValue("@clista", datos[4]?.ToString() ?? "");
                creatdataadapter.InsertCommand.Parameters.AddWithValue("@precioNeto", datos[5]?.ToString() ?? "");
                creatdataadapter.InsertCommand.Parameters.AddWithValue("@idSql", datos[6]?.ToString() ?? "");
                creatdataadapter.InsertCommand.Parameters.AddWithValue("@almacen", datos[7]?.ToString() ?? "");
                // Returns true even when no row has that idSql, because the affected-row count is
                // not checked.
                creatdataadapter.InsertCommand.ExecuteNonQuery();
                cnn.Close();
            }
            catch (Exception ex)
            {
                // Closing here releases the connection on the failure path. An index error from a
                // short datos array also lands in this catch.
                cnn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error actualizarMov", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// datos is positional: 0 idPedido, 1 idAgente, 2 idProducto, 3 precio, 4 cantidad, 5
        /// idUnidad, 6 total, 7 clista, 8 precioNeto, 9 sqlP, 10 almacen, 11 serie, 12 folio.
        /// promocion and facturado are always written as '0'.
        /// </summary>
        internal bool nuevoProducto(Object[] datos)
        {
            SqlDataAdapter creatdataadapter = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(conexionString);
            try
            {
                // idMovimiento is the current highest idMovimiento plus one, read inside the
                // INSERT. When the table is empty, the subquery yields NULL.
                sql = "INSERT INTO CSI_Movimientos_ADME (idMovimiento, idPedido, idAgente, serie, folio , idProducto, precio, cantidad , idUnidad, total , promocion, clista , facturado, precioNeto, sqlP, almacen) VALUES ((select top 1 idMovimiento + 1 from CSI_Movimientos_ADME order by idMovimiento desc) ,@d0,@d1,@d11,@d12,@d2,@d3 ,@d4,@d5,@d6,'0' ,@d7,'0', @d8, @d9, @d10)";
                cnn.Open();
                creatdataadapter.InsertCommand = new SqlCommand(sql, cnn);
                // Binds @d0 to @d12 by position, so datos needs at least 13 elements. A shorter
                // array throws inside the try, and the method returns false.
                for (int n = 0; n <= 12; n++)
                {
                    creatdataadapter.InsertCommand.Parameters.AddWithValue("@d" + n, datos[n]?.ToString() ?? "");
                }
                creatdataadapter.InsertCommand.ExecuteNonQuery();
                cnn.Close();
            }
            catch (Exception ex)
            {
                cnn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error nuevoProducto", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns at most one row holding the price list for product id at quantity cant, read
        /// from CSI_rangoPrecio_ADME.
        /// </summary>
        public DataTable listaPrecioPro(string id, string cant)
        {
            DataTable DATA = new DataTable();
            try
            {
                // Checks only that cant parses as a decimal in the current culture. If it does
                // not, an empty table is returned with no query and no message.
                Convert.ToDecimal(cant);
            }
            catch (Exception)
            {
                return DATA;
            }
            
            try
            {
               
                // With AND binding tighter than OR, both branches require id_pro = @id and minimo
                // <= @cant, so the highest list whose minimum is reached wins. For example, with
                // list 1 at min 1/max 9 and list 2 at min 10/max 49, cant 5 gives 1, while both 12
                // and 100 give 2.
                sql = "select  top 1 lista from CSI_rangoPrecio_ADME where id_pro = @id and (maximo >= @cant AND minimo <= @cant )   or ( minimo <= @cant and  id_pro = @id )  order by lista desc ";
                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.SelectCommand.Parameters.AddWithValue("@id", id ?? "");
                DB.SelectCommand.Parameters.AddWithValue("@cant", cant ?? "");
                DB.Fill(DATA);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error listaPrecioPro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return DATA;
        }

        /// <summary>
        /// Returns the most recent historic cost and the product's profit margin for a product
        /// code, in the warehouse named by the codigoAlmacen setting.
        /// </summary>
        public System.Threading.Tasks.Task<DataTable> obtenerCostoMargen(string codigoProducto)
        {
            DataTable tabla = new DataTable();

            try
            {
                // Picks the newest CFECHACOSTOH row. If no warehouse has the configured code,
                // CIDALMACEN is compared with NULL and no row is returned.
                sql = @"select top 1 cost.CCOSTOH, prod.CMARGENUTILIDAD from admCostosHistoricos cost
                    inner join admProductos prod on prod.CIDPRODUCTO = cost.CIDPRODUCTO
                    where CCODIGOPRODUCTO = @codigoProducto
                    and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @codigoAlmacen)
                    order by CFECHACOSTOH desc";

                SqlDataAdapter DB = new SqlDataAdapter(sql, conexionString);
                DB.SelectCommand.Parameters.AddWithValue("@codigoProducto", codigoProducto ?? "");
                DB.SelectCommand.Parameters.AddWithValue("@codigoAlmacen", Properties.Settings.Default.codigoAlmacen);
                DB.Fill(tabla);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerCostoMargen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Task.FromResult wraps a table that has already been filled on the caller's thread.
            // Awaiting it never yields, and the query blocks just like the other methods.
            return System.Threading.Tasks.Task.FromResult(tabla);
        }
    }
}
