/*
 * Reads order movement lines from CSI_Movimientos_ADME. obtenerProductosDePedidos takes a list of
 * order ids written as SQL list text, turns each item into its own parameter through valorLista,
 * and returns the product id of each line. movimientosPedidos returns one order's lines with
 * product code, name, quantity and the current-year stock in the configured warehouse. On any
 * exception the query and error are logged with guardarError, a message is shown and an empty
 * table is returned.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Admin_pedidos.modelo
{
    class documentoSinExistenciaModelo
    {
        Properties.configuracion json;
        string conexionString;
        string sql;

        public documentoSinExistenciaModelo()
        {
            json = new Properties.configuracion();
            string servidor = json.servidor;
            string instancia = json.instancia;
            string bd = Properties.Settings.Default.empresaBd;
            string usuariosql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + " ; Initial Catalog=" + bd + "; " + "Uid=" + usuariosql + "; Pwd=" + contrasenaSql + "; Integrated Security=false";
        }
        //obtiene los productos de los pedidos
        internal DataTable obtenerProductosDePedidos(string idsPedidos)
        {
            DataTable productos = new DataTable();
            try
            {
                // Parses text such as "('A1','B''2')": the parentheses are stripped, the rest is
                // split on commas, and each piece becomes a parameter, giving @id0 = A1 and @id1 =
                // B'2. Null or empty input yields one id, '', and the query becomes IN (@id0).
                string lista = (idsPedidos ?? "").Trim();
                if (lista.StartsWith("(") && lista.EndsWith(")"))
                    lista = lista.Substring(1, lista.Length - 2);
                string[] ids = lista.Split(',');
                string[] nombres = new string[ids.Length];
                for (int i = 0; i < ids.Length; i++)
                    nombres[i] = "@id" + i;
                sql = "select sqlP,idProducto from CSI_Movimientos_ADME where sqlP in (" + string.Join(",", nombres) + ")";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                for (int i = 0; i < ids.Length; i++)
                    da.SelectCommand.Parameters.AddWithValue(nombres[i], valorLista(ids[i]));
                da.Fill(productos);
            }
            catch (Exception ex)
            {
                this.json.guardarError(sql);
                this.json.guardarError(ex.ToString());
                MessageBox.Show("Error:" + ex.Message, "Error obtenerProductosDeNotas", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return productos;
        }

        /// <summary>
        /// Trims the value, removes one pair of surrounding single quotes and turns doubled quotes
        /// back into single ones; "'O''Neil'" becomes O'Neil, while an unquoted value is only
        /// trimmed.
        /// </summary>
        private static string valorLista(string valor)
        {
            string v = valor.Trim();
            if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'"))
                v = v.Substring(1, v.Length - 2).Replace("''", "'");
            return v;
        }

        //obtiene los movimientos del pedido seleccionados
        internal DataTable movimientosPedidos(string idPedidos)
        {
            DataTable productosRemi = new DataTable();
            // An empty warehouse setting falls back to warehouse code "1".
            string almacenG = Admin_pedidos.Properties.Settings.Default.codigoAlmacen == "" ? "1" : Admin_pedidos.Properties.Settings.Default.codigoAlmacen;
            try
            {
                // Stock is period-12 entries minus exits for the current year's exercise, rounded
                // to 3 decimals, so 10.5 in and 3.25 out give 7.25; the left join and ISNULL give
                // 0 when there is no stock row, while the inner joins drop lines whose agent or
                // product is missing.
                sql = @"select pro.CCODIGOPRODUCTO, pro.CNOMBREPRODUCTO, mov.cantidad,
                    ROUND( ISNULL((e.CENTRADASPERIODO12 - e.CSALIDASPERIODO12), 0), 3) existencia
                    from CSI_Movimientos_ADME mov 
                    inner join admAgentes age on age.CIDAGENTE = mov.idAgente
                    inner join admProductos pro on pro.CIDPRODUCTO = mov.idProducto
					left join admExistenciaCosto e on e.CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @almacen) 
					and e.CIDPRODUCTO = mov.idProducto and CIDEJERCICIO = (select CIDEJERCICIO from admEjercicios where CEJERCICIO = year(GETDATE()))				
                    where mov.sqlP = @idPedidos";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@almacen", almacenG ?? "");
                da.SelectCommand.Parameters.AddWithValue("@idPedidos", idPedidos ?? "");
                da.Fill(productosRemi);
            }
            catch (Exception ex)
            {
                this.json.guardarError(sql);
                this.json.guardarError(ex.ToString());
                MessageBox.Show("Error:" + ex.Message, "Error productosRemi", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return productosRemi;
        }
    }
}
