/*
 * Supplies report data per client: dated charges and payments over a range, balances before a
 * date, the lowest and highest client codes, and a client search. Each method fills a new
 * DataTable through its own SqlDataAdapter, using the constructor's connection string and
 * rewriting the shared sql field. On error it shows a MessageBox and returns the empty table.
 * Dates go into the SQL as day/month/year text read back with CONVERT style 103, while client
 * codes and search text go in as parameters.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Admin_pedidos.Properties;

namespace Admin_pedidos.modelo
{
    class modeloReporteEstado
    {
        string conexionString = "";
        string sql = "";
        private Admin_pedidos.Properties.configuracion json = new Admin_pedidos.Properties.configuracion();


        public modeloReporteEstado()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresaBD = Settings.Default.empresaBd;
            string usuarioSql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + empresaBD + "; Uid=" + usuarioSql + "; Pwd=" + contrasenaSql + "; Integrated Security=false";

        }

        /// <summary>
        /// consulta is spliced verbatim after the WHERE of all three branches, so it must be empty
        /// or a fragment valid in each, such as an AND test on cl, the only alias all three share.
        /// </summary>
        public DataTable getalllabonos(DateTime inicio,DateTime fin,string clienteinicial,string clientefinal, string consulta)
        {
            DataTable dt = new DataTable();

            try
            {
                // UNION ALL stacks three sources, each limited to the inclusive date range and the
                // inclusive client code range. First come orders with estatus 3, contado 0 and
                // comercial null or 0, giving their total with CNATURALEZA '0'. Next come payments
                // from CSI_Abonos_ADME on orders with contado 0 and comercial null or 0 of any
                // status, giving the amount with '1'. Last come uncancelled admDocumentos rows of
                // the listed CIDDOCUMENTODE values with a positive total, where 9 counts only if
                // CTOTAL differs from CPENDIENTE.
                sql = $@"SELECT z.fecha,z.serie,z.folio,z.CCODIGOCLIENTE,z.CRAZONSOCIAL,z.total,z.CNATURALEZA FROM (
    SELECT pe.fecha,'LC' as serie,pe.folio,cl.CCODIGOCLIENTE,cl.CRAZONSOCIAL,pe.total,'0' as  CNATURALEZA
  FROM CSI_Pedidos_ADME pe 
  INNER JOIN admClientes cl ON cl.CIDCLIENTEPROVEEDOR=pe.idCliente 
  WHERE (pe.fecha>=CONVERT(date, '" + inicio.ToString("dd/MM/yyyy") + "', 103) AND pe.fecha<=CONVERT(date, '" + fin.ToString("dd/MM/yyyy") + "', 103) AND cl.CCODIGOCLIENTE>=@clienteinicial and cl.CCODIGOCLIENTE<=@clientefinal and ISNULL(pe.comercial,0) = 0 AND pe.contado=0 and pe.estatus = 3) "+consulta+
  @" UNION ALL 
  SELECT pe.fecha,'LC' as serie,pe.folio,cl.CCODIGOCLIENTE,cl.CRAZONSOCIAL,ab.cantidad as total,'1' as CNATURALEZA
  FROM CSI_Pedidos_ADME pe 
  INNER JOIN CSI_Abonos_ADME ab ON ab.idPedido = pe.idSql 
  INNER JOIN admClientes cl ON cl.CIDCLIENTEPROVEEDOR=pe.idCliente 
  WHERE (pe.fecha>=CONVERT(date, '" + inicio.ToString("dd/MM/yyyy")+"', 103) AND pe.fecha<=CONVERT(date, '" + fin.ToString("dd/MM/yyyy") + "', 103) AND cl.CCODIGOCLIENTE>=@clienteinicial and cl.CCODIGOCLIENTE<=@clientefinal and ISNULL(pe.comercial,0) = 0 AND pe.contado=0) " + consulta +
  @" UNION ALL 
  select d.CFECHA as fecha,d.CSERIEDOCUMENTO as serie,d.CFOLIO as folio,cl.CCODIGOCLIENTE,cl.CRAZONSOCIAL,d.CTOTAL as total, d.CNATURALEZA  
  from admDocumentos d 
	INNER JOIN admConceptos c ON c.CIDCONCEPTODOCUMENTO=d.CIDCONCEPTODOCUMENTO 
  INNER JOIN admClientes cl ON cl.CIDCLIENTEPROVEEDOR=d.CIDCLIENTEPROVEEDOR 
  WHERE ((d.CIDDOCUMENTODE in(4,7,9,12,13,5)) and d.CFECHA>=CONVERT(date, '" + inicio.ToString("dd/MM/yyyy") + "', 103) AND d.CFECHA<=CONVERT(date, '"+fin.ToString("dd/MM/yyyy")+"', 103)  AND cl.CCODIGOCLIENTE>=@clienteinicial and cl.CCODIGOCLIENTE<=@clientefinal AND  d.CNATURALEZA in(0,1)  "+
            "AND d.CCANCELADO=0 AND d.CTOTAL>0 AND ((d.CIDDOCUMENTODE!='9') OR (d.CIDDOCUMENTODE='9' AND d.CTOTAL!=CPENDIENTE))) "+consulta+
  @"  ) as z
     ORDER BY z.CCODIGOCLIENTE ASC,z.fecha DESC";


                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                // Null codes become empty strings, and the range compares text, so "A10" falls
                // before "A9".
                da.SelectCommand.Parameters.AddWithValue("@clienteinicial", clienteinicial ?? "");
                da.SelectCommand.Parameters.AddWithValue("@clientefinal", clientefinal ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtener", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return dt;
        }

        public DataTable getsaldosinicialescliente(string clienteinicial, string clientefinal,DateTime fechai)
        {
            DataTable dt = new DataTable();

            try
            { 
 
                   
                // Covers each client with orders dated strictly before fechai. inicial works out
                // to sum(cpendiete): totals of 500 with 200 pending give 500 - (500 - 200) = 200.
                // Clients with no earlier orders get no row.
                sql = $@"select p.idCliente,c.CCODIGOCLIENTE,(sum(p.total)- (sum(p.total)-sum(p.cpendiete))) as inicial 
    from CSI_Pedidos_ADME p 
    INNER JOIN admClientes c ON c.CIDCLIENTEPROVEEDOR=p.idCliente 
    WHERE c.CCODIGOCLIENTE>=@clienteinicial and c.CCODIGOCLIENTE<=@clientefinal  and p.fecha<CONVERT(date, '" + fechai.ToString("dd/MM/yyyy") + @"', 103) 
    group by p.idCliente,c.CCODIGOCLIENTE 
    ORDER BY c.CCODIGOCLIENTE ASC
";


                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@clienteinicial", clienteinicial ?? "");
                da.SelectCommand.Parameters.AddWithValue("@clientefinal", clientefinal ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtener", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return dt;
        }

        public DataTable getfirstandlastclient()
        {
            DataTable dt = new DataTable();

            try
            {
                // Gives one row with the lowest code among clients whose CIDCLIENTEPROVEEDOR is
                // not 0, and one with the highest code among all clients.
                sql = @"  select * from(
  select TOP(1) c.CCODIGOCLIENTE FROM admClientes c WHERE c.CIDCLIENTEPROVEEDOR != 0 ORDER BY c.CCODIGOCLIENTE ASC
  UNION ALL
  select TOP(1) c.CCODIGOCLIENTE FROM admClientes c ORDER BY c.CCODIGOCLIENTE DESC
  ) as z";


                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtener", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return dt;
        }

        public DataTable obtenerCliente(string busqueda)
        {
            DataTable dt = new DataTable();

            try
            {
                // Matches the text anywhere in the code or the business name. An empty string
                // matches every row with non-null values, and % or _ in the input act as LIKE
                // wildcards.
                sql = @"select c.CIDCLIENTEPROVEEDOR,c.CCODIGOCLIENTE as Código, c.CRAZONSOCIAL 
    from admClientes as c where (c.CCODIGOCLIENTE like '%' + @busqueda + '%' or c.CRAZONSOCIAL like '%' + @busqueda + '%')
";


                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerProducto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return dt;
        }
    }
}
