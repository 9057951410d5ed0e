/*
 * Loads the order history list: orders whose date falls between two limits and that have movements
 * in the configured warehouse, narrowed by an optional status clause and a search text. Each order
 * is returned once, with its numeric status shown as a label.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

namespace Admin_pedidos.modelo
{
    class historicoModelo
    {
        string conexionString = "";
        string sql = "";
        Properties.configuracion json = new Properties.configuracion();
        public historicoModelo()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string bd = Properties.Settings.Default.empresaBd;
            string usuariosql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + bd + "; " + "Uid=" + usuariosql + "; Pwd=" + contrasenaSql + "; Integrated Security=false";
        }

        /// <summary>
        /// inicio and fin are parsed by the server with style 103, dd/mm/yyyy. estatus is inserted
        /// into the WHERE as raw SQL text, so it must be empty or begin with "and".
        /// </summary>
        internal DataTable cargarDatos(string busqueda, string inicio, string fin, string estatus)
        {
            // An empty warehouse setting falls back to warehouse code "1".
            string almacenG = Admin_pedidos.Properties.Settings.Default.codigoAlmacen == "" ? "1" : Admin_pedidos.Properties.Settings.Default.codigoAlmacen;
            DataTable pedidos = new DataTable();
            try
            {
                // Filtering on m.almacen in the WHERE drops orders that have no movement in that
                // warehouse, and distinct turns the one-row-per-movement join back into one row
                // per order; a status number outside 1 to 6 gives a NULL Estatus.
                this.sql = "select distinct ped.idSql, ped.idPedido, ped.serie as 'Serie', ped.folio Folio, ped.fecha Fecha, ped.idAgente, age.CNOMBREAGENTE Agente," +
                    " cli.CRAZONSOCIAL Cliente, ped.total Total, ISNULL(ped.serieFolio,'') 'Serie y Folio', (case ped.estatus" +
                    " when 1 then 'Pendiente' when 2 then 'Surtiendo' when 3 then 'Crédito' when 4 then 'Finalizado' when 5 then 'Cancelado'" +
                    " when 6 then 'Enviado con error' end) Estatus " +
                    " from CSI_Pedidos_ADME ped" +
                    " inner join admClientes cli on cli.CIDCLIENTEPROVEEDOR = ped.idCliente" +
                    " inner join admAgentes age on age.CIDAGENTE = ped.idAgente" +
                    " left join CSI_Movimientos_ADME m on m.idPedido = ped.idPedido" +
                    " where ped.fecha >= convert(datetime, @inicio, 103)" +
                    " and ped.fecha <= convert(datetime, @fin, 103)" +
                    " and m.almacen = @almacen" +
                    " " + estatus + "" +
                    " and(cli.CRAZONSOCIAL like '%' + @busqueda + '%' or cli.CCODIGOCLIENTE like '%' + @busqueda + '%'" +
                    " or ped.folio like '%' + @busqueda + '%' or ped.serie like '%' + @busqueda + '%' or ped.total like '%' + @busqueda + '%')";
                SqlDataAdapter da = new SqlDataAdapter(this.sql, this.conexionString);
                da.SelectCommand.Parameters.AddWithValue("@inicio", inicio ?? "");
                da.SelectCommand.Parameters.AddWithValue("@fin", fin ?? "");
                da.SelectCommand.Parameters.AddWithValue("@almacen", almacenG ?? "");
                // The search text is matched against client name and code, folio, series and
                // total, so a numeric search such as "150" also finds totals containing those
                // digits.
                da.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                da.Fill(pedidos);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error cargarDatos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return pedidos;
        }
    }
}
