using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Admin_pedidos.Properties;

namespace Admin_pedidos.modelo
{
    /// <summary>
    /// Payments (abonos) of a credit order and the data of its invoice. The order is always named
    /// by its idSql, which is also what CSI_Abonos_ADME.idPedido holds. Each method opens its own
    /// connection; on failure it shows a message box and returns an empty or default value.
    /// </summary>
    class abonosModelo
    {
        string conexionString = "";
        string sql = "";
        configuracion json = new configuracion();

        public abonosModelo()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string bd = Settings.Default.empresaBd;
            string usuario = json.usuarioSql;
            string password = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + bd + "; Uid=" + usuario + "; Pwd=" + password + "; Integrated Security=false";
        }

        /// <summary>
        /// Payments of the order, oldest first. The column order is fixed (the controller formats
        /// column 3 as the amount): Fecha, Cobró, Forma de pago, Cantidad.
        /// </summary>
        internal DataTable cargarDatos(string id)
        {
            DataTable abonos = new DataTable();
            try
            {
                sql = "select fecha Fecha, agenteCobro 'Cobró', formaPago 'Forma de pago', cantidad Cantidad " +
                    "from CSI_Abonos_ADME where idPedido = @id order by idAbono";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@id", id ?? "");
                da.Fill(abonos);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error cargarDatos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return abonos;
        }

        /// <summary>
        /// Stores one payment. The positions in datos are fixed: 0 date (dd/MM/yyyy), 1 order
        /// idSql, 2 user who took it, 3 payment method, 4 amount. The agent is the order's own.
        /// </summary>
        internal bool nuevoAbono(object[] datos)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(conexionString);
            try
            {
                sql = @"insert into CSI_Abonos_ADME (fecha, idPedido, idAgente, agenteCobro, formaPago, cantidad)
                    select convert(date, @fecha, 103), idSql, idAgente, @agenteCobro, @formaPago, @cantidad
                    from CSI_Pedidos_ADME where idSql = @idPedido";
                conexion.Open();
                da.InsertCommand = new SqlCommand(sql, conexion);
                da.InsertCommand.Parameters.AddWithValue("@fecha", Convert.ToString(datos[0]));
                da.InsertCommand.Parameters.AddWithValue("@idPedido", Convert.ToString(datos[1]));
                da.InsertCommand.Parameters.AddWithValue("@agenteCobro", Convert.ToString(datos[2]));
                da.InsertCommand.Parameters.AddWithValue("@formaPago", Convert.ToString(datos[3]));
                da.InsertCommand.Parameters.AddWithValue("@cantidad", Convert.ToDouble(datos[4]));
                int filas = da.InsertCommand.ExecuteNonQuery();
                conexion.Close();
                return filas > 0;
            }
            catch (Exception ex)
            {
                conexion.Close();
                MessageBox.Show("Error: " + ex.Message, "Error nuevoAbono", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        /// <summary>
        /// Sets the order's pending balance (cpendiete).
        /// </summary>
        internal void actualizarSaldo(string nuevoPendiente, string id)
        {
            ejecutar("update CSI_Pedidos_ADME set cpendiete = @pendiente where idSql = @id", "Error actualizarSaldo",
                "@pendiente", Convert.ToDouble(nuevoPendiente), "@id", id ?? "");
        }

        /// <summary>
        /// The lines of the order not invoiced yet, for the invoice and for the stock entry:
        /// product code and name, quantity, unit price, unit and the last cost in the configured
        /// warehouse (0 when there is none).
        /// </summary>
        internal DataTable datosFactura(string id)
        {
            DataTable lineas = new DataTable();
            try
            {
                sql = @"select p.CCODIGOPRODUCTO, m.cantidad, m.precio, m.idUnidad,
                    isnull((select top 1 CCOSTOH from admCostosHistoricos where CIDPRODUCTO = p.CIDPRODUCTO
                    and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @almacen)
                    order by CFECHACOSTOH desc),0) costo, p.CNOMBREPRODUCTO Producto
                    from CSI_Movimientos_ADME m inner join admProductos p on p.CIDPRODUCTO = m.idProducto
                    where m.sqlP = @id and isnull(m.facturado,0) = 0";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@almacen", Settings.Default.codigoAlmacen ?? "");
                da.SelectCommand.Parameters.AddWithValue("@id", id ?? "");
                da.Fill(lineas);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error datosFactura", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return lineas;
        }

        /// <summary>
        /// Sets the unit of a movement the SDK just created in the accounting tables.
        /// </summary>
        internal void actualizarUnidadMedida(string idm, string idu)
        {
            ejecutar("update admMovimientos set CIDUNIDAD = @idu where CIDMOVIMIENTO = @idm", "Error actualizarUnidadMedid",
                "@idu", idu ?? "", "@idm", idm ?? "");
        }

        /// <summary>
        /// Links the order to its invoice (comercial, serieFolio) and records the invoiced amount.
        /// </summary>
        internal void ventafacturada(string id, string idComercial, string serieFolio, string total)
        {
            ejecutar("update CSI_Pedidos_ADME set comercial = @idComercial, serieFolio = @serieFolio, montoFactura = @total where idSql = @id",
                "Error ventafacturada", "@idComercial", idComercial ?? "", "@serieFolio", serieFolio ?? "",
                "@total", Convert.ToDouble(total), "@id", id ?? "");
        }

        /// <summary>
        /// Marks every line of the order as invoiced.
        /// </summary>
        internal void movimientoFactura(string id)
        {
            ejecutar("update CSI_Movimientos_ADME set facturado = 1 where sqlP = @id", "Error movimientoFactura", "@id", id ?? "");
        }

        /// <summary>
        /// The order's warehouse-exit flag (0 when unset; 1 means the goods already left) and its document in the
        /// accounting system (comercial, 0 when none).
        /// </summary>
        internal DataTable salidaAlmacen(string id)
        {
            DataTable salida = new DataTable();
            try
            {
                sql = "select isnull(salidaAlmacen,0) salidaAlmacen, isnull(comercial,0) comercial from CSI_Pedidos_ADME where idSql = @id";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@id", id ?? "");
                da.Fill(salida);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error salidaAlmacen", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return salida;
        }

        /// <summary>
        /// Runs one statement with its parameters given as name, value pairs.
        /// </summary>
        private void ejecutar(string consulta, string titulo, params object[] parametros)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(conexionString);
            try
            {
                sql = consulta;
                conexion.Open();
                da.InsertCommand = new SqlCommand(sql, conexion);
                for (int i = 0; i < parametros.Length; i += 2)
                {
                    da.InsertCommand.Parameters.AddWithValue((string)parametros[i], parametros[i + 1]);
                }
                da.InsertCommand.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception ex)
            {
                conexion.Close();
                MessageBox.Show("Error: " + ex.Message, titulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
