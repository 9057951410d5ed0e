/*
 * Lists orders from CSI_Pedidos_ADME with their client over a date range, restricted to
 * documentoDE 3, showing total and pending amount. The connection string is built in the
 * constructor and the sql field is shared. On error it shows a MessageBox and returns an empty
 * table.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Admin_pedidos.Properties;

namespace Admin_pedidos.modelo
{
    class modeloReporteRemision
    {
        string conexionString = "";
        string sql = "";
        private Admin_pedidos.Properties.configuracion json = new Admin_pedidos.Properties.configuracion();


        public modeloReporteRemision()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresaBD = Settings.Default.empresaBd;
            string usuarioSql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + empresaBD + "; Uid=" + usuarioSql + "; Pwd=" + contrasenaSql + "; Integrated Security=false";

        }

        public DataTable getallremisiones(DateTime inicio, DateTime fin)
        {
            DataTable dt = new DataTable();

            try
            {
                // Both ends of the range are inclusive and compared as dates. The DateTime values
                // enter the SQL as dd/MM/yyyy text, which CONVERT style 103 reads back as day,
                // month and year.
                sql = $@"SELECT pe.fecha,pe.folio,pe.serieFolio,c.CCODIGOCLIENTE,c.CRAZONSOCIAL,pe.total,pe.cpendiete
    from CSI_Pedidos_ADME pe 
  INNER JOIN admClientes c ON c.CIDCLIENTEPROVEEDOR = pe.idCliente
WHERE pe.fecha>=CONVERT(date, '" + inicio.ToString("dd/MM/yyyy") + "', 103) AND pe.fecha<=CONVERT(date, '" + fin.ToString("dd/MM/yyyy") + "', 103)  AND pe.documentoDE = 3";


                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtener", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return dt;
        }
    }
}
