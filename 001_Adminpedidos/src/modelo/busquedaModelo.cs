/*
 * Searches the company database for clients, products, agents and suppliers by partial text,
 * returning each result as a DataTable with a code column and a name column. The constructor
 * builds one connection string from the configuracion object and the company database setting.
 * Each search method then fills a new SqlDataAdapter with its own query, binding the text as
 * @busqueda. On any exception a message box is shown and the table is returned anyway, so an empty
 * result can mean either no matches or a failure.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

namespace Admin_pedidos.modelo
{
    class busquedaModelo
    {
        /// <summary>
        /// Built once in the constructor and shared by every query here; server and instance are
        /// joined with a backslash, so server "srv" and instance "inst" give "Server =srv\inst".
        /// </summary>
        string conexionString = "";
        /// <summary>
        /// Holds the text of the query being run; each method overwrites it before creating its
        /// adapter.
        /// </summary>
        string sql = "";
        Properties.configuracion json = new Properties.configuracion();
        public busquedaModelo()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string bd = Properties.Settings.Default.empresaBd;
            string usuariosql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + bd + "; " + "Uid=" + usuariosql + "; Pwd=" + contrasenaSql + "; Integrated Security=false";
        }

        /// <summary>
        /// Matches the text anywhere in the code or the business name, skips CTIPOCLIENTE 3 (the
        /// rows obtenerProveedor returns), the '(Ninguno)' code and rows whose CESTATUS is not 1,
        /// and sorts by code.
        /// </summary>
        public DataTable obtenerClientes(string busqueda)
        {
            DataTable clientes = new DataTable();
            try
            {
                this.sql = "select CCODIGOCLIENTE as Código, CRAZONSOCIAL as Cliente " +
                    "from admClientes where CTIPOCLIENTE != 3 " +
                    "and(CCODIGOCLIENTE like '%' + @busqueda + '%' or CRAZONSOCIAL like '%' + @busqueda + '%') " +
                    "and CCODIGOCLIENTE != '(Ninguno)' and CESTATUS = 1 ORDER BY CCODIGOCLIENTE ASC ";
                SqlDataAdapter da = new SqlDataAdapter(this.sql, this.conexionString);
                // A null search becomes '' so the parameter always has a value; the pattern is
                // then '%%', which matches every row the other conditions allow.
                da.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                da.Fill(clientes);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerClientes", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return clientes;
        }

        /// <summary>
        /// The inner join keeps only products whose sale unit exists in admUnidadesMedidaPeso, and
        /// only CTIPOPRODUCTO 1 with CSTATUSPRODUCTO 1; the text is matched against code or name
        /// and results are sorted by code.
        /// </summary>
        public DataTable obtenerProducto(string busqueda)
        {
            DataTable productos = new DataTable();
            try
            {
                this.sql = "select p.CCODIGOPRODUCTO as Código, CNOMBREPRODUCTO as Productos "+
                    " from admProductos as p inner join admUnidadesMedidaPeso as u on p.CIDUNIDADVENTA = u.CIDUNIDAD where p.CTIPOPRODUCTO = 1 and CSTATUSPRODUCTO = 1 and(p.CCODIGOPRODUCTO like '%' + @busqueda + '%' or CNOMBREPRODUCTO like '%' + @busqueda + '%') ORDER BY p.CCODIGOPRODUCTO ASC";
                SqlDataAdapter da = new SqlDataAdapter(this.sql, this.conexionString);
                da.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                da.Fill(productos);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerProducto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return productos;
        }

        /// <summary>
        /// Leaves out agent id 0 and agent types 4 and 5, matches the text against agent code or
        /// name, and orders by code.
        /// </summary>
        public DataTable obtenerAgente(string busqueda)
        {
            DataTable agentes = new DataTable();
            try
            {
                this.sql = "select CCODIGOAGENTE 'Código', CNOMBREAGENTE Agente from admAgentes " +
                    "where CIDAGENTE<> 0 and CTIPOAGENTE <> 4 and CTIPOAGENTE <> 5 and(CCODIGOAGENTE like '%' + @busqueda + '%' or CNOMBREAGENTE like '%' + @busqueda + '%') order by CCODIGOAGENTE";
                SqlDataAdapter da = new SqlDataAdapter(this.sql, this.conexionString);
                da.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                da.Fill(agentes);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerProducto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return agentes;
        }

        /// <summary>
        /// Counterpart of obtenerClientes: only CTIPOCLIENTE 3 with CESTATUS 1, with the same
        /// code-or-name match and ordered by code.
        /// </summary>
        public DataTable obtenerProveedor(string busqueda)
        {
            DataTable proveedores = new DataTable();
            try
            {
                this.sql = "select CCODIGOCLIENTE as 'Código', CRAZONSOCIAL as 'Proveedor' from admClientes " +
                    "where CTIPOCLIENTE = 3and CESTATUS = 1 and(CCODIGOCLIENTE like '%' + @busqueda + '%' or CRAZONSOCIAL like '%' + @busqueda + '%')  order by CCODIGOCLIENTE asc";
                SqlDataAdapter da = new SqlDataAdapter(this.sql, this.conexionString);
                da.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                da.Fill(proveedores);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerProducto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return proveedores;
        }
    }
}
