/*
 * Reads and writes per-product minimum and maximum quantity ranges for ten price lists, stored in
 * CSI_rangoPrecio_ADME and keyed by product id and list number. It also reads the product, unit,
 * list-name and warehouse data those ranges relate to. The constructor builds one connection
 * string, and every method then creates its own adapter or connection from it, so calls need no
 * particular order after construction. No method throws to its caller: each catches any exception,
 * shows it in a message box, and then returns its table, which may be empty, or simply returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Admin_pedidos.modelo
{
    class preciosRangoModelo
    {
        /// <summary>
        /// Set once by the constructor and used by every query; empty until the constructor runs.
        /// </summary>
        string conexionString = "";
        /// <summary>
        /// Overwritten at the start of each method, so it only ever holds the text of the most
        /// recent statement.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Supplies server, instance, SQL user and password; the database name comes from
        /// application settings instead.
        /// </summary>
        Properties.configuracion json = new Properties.configuracion();

        public preciosRangoModelo()
        {
            string servidore = json.servidor;
            string instancia = json.instancia;
            string empresaBd = Properties.Settings.Default.empresaBd;
            string usuariose = json.usuarioSql;
            string passe = json.contrasenaSql;
            // The server part is always written as servidor\instancia, e.g. servidor "SRV" and
            // instancia "SQL2" give "Server =SRV\SQL2"; SQL Server authentication is used, not
            // Windows login.
            conexionString =
                                    "Server =" +
                                    servidore + "\\" + instancia +
                                    "; Initial Catalog=" +
                                    empresaBd +
                                    "; Uid="
                                    + usuariose +
                                    "; Pwd="
                                    + passe +
                                    "; Integrated Security=false";
        }

        /// <summary>
        /// The ten list-name columns come back in list order, so column index 0 to 9 corresponds to
        /// list 1 to 10; on failure the table has no columns.
        /// </summary>
        public DataTable nombreLista()
        {
            DataTable table = new DataTable();
            try
            {
                sql = "select CNOMBRELISTA1, CNOMBRELISTA2, CNOMBRELISTA3, CNOMBRELISTA4, CNOMBRELISTA5,  CNOMBRELISTA6, CNOMBRELISTA7, CNOMBRELISTA8, CNOMBRELISTA9,CNOMBRELISTA10 from admparametros";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.Fill(table);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error nombreLista", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return table;
        }

        /// <summary>
        /// A product matches when its code starts with the text or its name contains it anywhere;
        /// e.g. "AB" matches code "AB12" and name "TABLA". Only CTIPOPRODUCTO 1 or 2 qualify, and
        /// the inner join drops products whose sale unit has no row in admUnidadesMedidaPeso.
        /// </summary>
        public DataTable obtenerProducto(string busqueda)
        {
            DataTable table = new DataTable();
            try
            {
                sql = "select p.CIDPRODUCTO, p.CCODIGOPRODUCTO as Código, CNOMBREPRODUCTO as Productos, u.CNOMBREUNIDAD, CIMPUESTO1  from admProductos as p inner join admUnidadesMedidaPeso as u on p.CIDUNIDADVENTA = u.CIDUNIDAD where (p.CTIPOPRODUCTO = 1 or p.CTIPOPRODUCTO = 2) and(p.CCODIGOPRODUCTO like @busqueda + '%' or CNOMBREPRODUCTO like '%' + @busqueda + '%')";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                // A null search becomes "", so the patterns reduce to '%' and every product of
                // those types with a non-null code or name is returned.
                adapter.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                adapter.Fill(table);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerProducto", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return table;
        }

        /// <summary>
        /// Lists without a range row simply have no row here, whereas productoRangosExcel reports 0
        /// for them; rows come sorted by list number.
        /// </summary>
        public DataTable obtenerRango(string id)
        {
            DataTable table = new DataTable();
            try
            {
                sql = "select lista, minimo, maximo from CSI_rangoPrecio_ADME  where id_pro = @id order by lista";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.SelectCommand.Parameters.AddWithValue("@id", id ?? "");
                adapter.Fill(table);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerPrecios", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return table;
        }

        /// <summary>
        /// Upsert by internal product id: the existence check and the update or insert run as one
        /// batch on one connection, so a pair of id and list gets its row created the first time
        /// and overwritten afterwards.
        /// </summary>
        public void actualizarRango(string min, string max, string id, string lista)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(conexionString);
            try
            {
                sql = @"
                    if exists(select * from CSI_rangoPrecio_ADME where id_pro = @id and lista = @lista)
                    begin
	                    UPDATE CSI_rangoPrecio_ADME SET minimo = @min , maximo = @max WHERE id_pro = @id and lista = @lista
                    end
                    else
                    begin
	                    INSERT INTO CSI_rangoPrecio_ADME (id_pro, lista, minimo, maximo) VALUES (@id, @lista, @min, @max);
                    end";
                // The connection is opened by hand because ExecuteNonQuery needs an open
                // connection; the adapter only serves as a holder for the command, which is why
                // InsertCommand carries an update too.
                cnn.Open();
                adapter.InsertCommand = new SqlCommand(sql, cnn);
                adapter.InsertCommand.Parameters.AddWithValue("@id", id ?? "");
                adapter.InsertCommand.Parameters.AddWithValue("@lista", lista ?? "");
                // Loaded values come back formatted "N3" (e.g. 1,000.000); the group separator is
                // dropped so SQL Server can convert them to decimal.
                adapter.InsertCommand.Parameters.AddWithValue("@min", (min ?? "").Replace(",", ""));
                adapter.InsertCommand.Parameters.AddWithValue("@max", (max ?? "").Replace(",", ""));
                adapter.InsertCommand.ExecuteNonQuery();
                cnn.Close();
            }
            catch (Exception ex)
            {
                // Close is repeated here so the connection is released when Open or the command
                // throws; closing an already-closed or never-opened SqlConnection does not raise
                // an error.
                cnn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error actualizarRango", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns up to two rows in column CCODIGOPRODUCTO: first the lowest code among products
        /// whose CIDPRODUCTO is not 0, then the highest code over all products. UNION ALL keeps
        /// both even when equal, so a catalogue with a single product yields its code twice; an
        /// empty catalogue yields no rows.
        /// </summary>
        public DataTable getfirstandlastproduct()
        {
            DataTable table = new DataTable();
            try
            {
                sql = "  select * from(" +
                    "  SELECT TOP(1) p.CCODIGOPRODUCTO FROM admProductos p WHERE p.CIDPRODUCTO != 0 ORDER BY p.CCODIGOPRODUCTO ASC " +
                    "  UNION ALL " +
                    " SELECT TOP(1) p.CCODIGOPRODUCTO FROM admProductos p ORDER BY p.CCODIGOPRODUCTO DESC " +
                    "  ) as z";

                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.Fill(table);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtener", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return table;
        }

        /// <summary>
        /// Removes the range for one product and list; if none exists, zero rows are affected and
        /// no message appears.
        /// </summary>
        public void eliminarRango(string id, string lista)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(conexionString);
            try
            {
                sql = @"delete from CSI_rangoPrecio_ADME 
                        where id_pro = @id and lista = @lista";
                cnn.Open();
                adapter.InsertCommand = new SqlCommand(sql, cnn);
                adapter.InsertCommand.Parameters.AddWithValue("@id", id ?? "");
                adapter.InsertCommand.Parameters.AddWithValue("@lista", lista ?? "");
                adapter.InsertCommand.ExecuteNonQuery();
                cnn.Close();
            }
            catch (Exception ex)
            {
                cnn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error eliminarRango", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// A plain insert with no existence check, and min and max are passed exactly as given,
        /// without removing group separators the way actualizarRango does.
        /// </summary>
        public void guardarRango(string min, string max, string id, string lista)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(conexionString);
            try
            {
                sql = @"INSERT INTO CSI_rangoPrecio_ADME (id_pro, lista, minimo, maximo) VALUES (@id, @lista, @min, @max)";
                cnn.Open();
                adapter.InsertCommand = new SqlCommand(sql, cnn);
                adapter.InsertCommand.Parameters.AddWithValue("@id", id ?? "");
                adapter.InsertCommand.Parameters.AddWithValue("@lista", lista ?? "");
                adapter.InsertCommand.Parameters.AddWithValue("@min", min ?? "");
                adapter.InsertCommand.Parameters.AddWithValue("@max", max ?? "");
                adapter.InsertCommand.ExecuteNonQuery();
                cnn.Close();
            }
            catch (Exception ex)
            {
                cnn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error actualizarRango", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Produces one row per product with CSTATUSPRODUCTO 1 and code other than '(Ninguno)',
        /// holding for each list n the price ln and the range minn and maxn. Missing ranges come
        /// back as 0; e.g. a product with a range only on list 2 gets min1 = 0 and max1 = 0 but its
        /// stored min2 and max2.
        /// </summary>
        public DataTable productoRangosExcel(string filtros)
        {
            DataTable table = new DataTable();
            try
            {
                // filtros is inserted as raw SQL text between the fixed conditions and the ORDER
                // BY, so a non-empty value has to begin with a connector such as " and
                // p.CCODIGOPRODUCTO >= 'A'"; an empty string adds no condition.
                sql = $@"select 
                    p.CIDPRODUCTO, 
                    p.CCODIGOPRODUCTO, 
                    p.CNOMBREPRODUCTO, 
                    p.CPRECIO1 as 'l1', isnull((select r.minimo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 1),'0') 'min1', isnull((select r.maximo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 1),'0') 'max1',
                    p.CPRECIO2 as 'l2', isnull((select r.minimo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 2),'0') 'min2', isnull((select r.maximo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 2),'0') 'max2',
                    p.CPRECIO3 as 'l3', isnull((select r.minimo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 3),'0') 'min3', isnull((select r.maximo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 3),'0') 'max3',
                    p.CPRECIO4 as 'l4', isnull((select r.minimo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 4),'0') 'min4', isnull((select r.maximo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 4),'0') 'max4',
                    p.CPRECIO5 as 'l5', isnull((select r.minimo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 5),'0') 'min5', isnull((select r.maximo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 5),'0') 'max5',
                    p.CPRECIO6 as 'l6', isnull((select r.minimo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 6),'0') 'min6', isnull((select r.maximo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 6),'0') 'max6',
                    p.CPRECIO7 as 'l7', isnull((select r.minimo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 7),'0') 'min7', isnull((select r.maximo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 7),'0') 'max7',
                    p.CPRECIO8 as 'l8', isnull((select r.minimo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 8),'0') 'min8', isnull((select r.maximo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 8),'0') 'max8',
                    p.CPRECIO9 as 'l9', isnull((select r.minimo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 9),'0') 'min9', isnull((select r.maximo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 9),'0') 'max9',
                    p.CPRECIO10 as 'l10', isnull((select r.minimo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 10),'0') 'min10', isnull((select r.maximo from CSI_rangoPrecio_ADME as r where r.id_pro = p.CIDPRODUCTO and r.lista = 10),'0') 'max10'
                    from admProductos as p 
                    where p.CCODIGOPRODUCTO != '(Ninguno)' and p.CSTATUSPRODUCTO = 1 " + filtros + " order by p.CCODIGOPRODUCTO ";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.Fill(table);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error productoRangosExcel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return table;
        }

        /// <summary>
        /// Same pattern as getfirstandlastproduct but for warehouse codes: lowest code among
        /// warehouses whose CIDALMACEN is not 0, then highest code over all warehouses.
        /// </summary>
        public DataTable getfirstandlaststock()
        {
            DataTable table = new DataTable();
            try
            {
                sql = @"select * from( 
                            SELECT TOP(1) a.CCODIGOALMACEN FROM admAlmacenes a WHERE a.CIDALMACEN != 0 ORDER BY a.CCODIGOALMACEN ASC 
                            UNION ALL 
                            SELECT TOP(1) a.CCODIGOALMACEN FROM admAlmacenes a ORDER BY a.CCODIGOALMACEN DESC ) as z ";

                SqlDataAdapter adapter = new SqlDataAdapter(sql, conexionString);
                adapter.Fill(table);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtener", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return table;
        }

        public void guardarActualizarRango(string cod, string lista, string min, string max)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(conexionString);
            try
            {
                // If the code matches no product, the subquery yields NULL, the IF finds no row
                // because id_pro = NULL is never true, and the insert is attempted with a null
                // id_pro.
                sql = @" IF exists(select * from CSI_rangoPrecio_ADME where id_pro = (select CIDPRODUCTO from admProductos where CCODIGOPRODUCTO = @cod) and lista = @lista) begin    UPDATE CSI_rangoPrecio_ADME    SET minimo = @min      ,maximo = @max       WHERE id_pro = (select CIDPRODUCTO from admProductos where CCODIGOPRODUCTO = @cod) and lista = @lista end else begin     INSERT INTO CSI_rangoPrecio_ADME     (id_pro, lista, minimo, maximo)      VALUES     ((select CIDPRODUCTO from admProductos where CCODIGOPRODUCTO = @cod),@lista,@min,@max) end ";
                cnn.Open();
                adapter.InsertCommand = new SqlCommand(sql, cnn);
                adapter.InsertCommand.Parameters.AddWithValue("@cod", cod ?? "");
                adapter.InsertCommand.Parameters.AddWithValue("@lista", lista ?? "");
                adapter.InsertCommand.Parameters.AddWithValue("@min", min ?? "");
                adapter.InsertCommand.Parameters.AddWithValue("@max", max ?? "");
                adapter.InsertCommand.ExecuteNonQuery();
                cnn.Close();
            }
            catch (Exception ex)
            {
                cnn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error actualizarRango", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

    }
}
