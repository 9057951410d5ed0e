/*
 * Loads classifications and their values from admClasificaciones and admClasificacionesValores for
 * one of two fixed groups of six classification ids, chosen by the tipo argument. Both methods use
 * the connection string built in the constructor and overwrite the shared sql field. On error they
 * show a MessageBox and return an empty table.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Admin_pedidos.Properties;

namespace Admin_pedidos.modelo
{
    class modeloClasificacion
    {
        string conexionString = "";
        string sql = "";
        private Admin_pedidos.Properties.configuracion json = new Admin_pedidos.Properties.configuracion();

       
        public modeloClasificacion()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresaBD = Settings.Default.empresaBd;
            string usuarioSql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + empresaBD + "; Uid=" + usuarioSql + "; Pwd=" + contrasenaSql + "; Integrated Security=false";

        }

        public DataTable obtenerClasificador(string tipo)
        {
            DataTable dt = new DataTable();
            
                try
                {
                    string condicion = "";
                    // Only the exact string "C" selects the first group; any other value,
                    // including null or "c", selects the second. These id lists must match those
                    // in getclasificaciones so that values line up with their classifications.
                    if (tipo == "C")
                    {
                        condicion = "7,8,9,10,11,12" ;
                    }
                    else
                    {
                        condicion = "25,26,27,28,29,30";
                    }                    
                    // The IN list is fixed text from the branch above. Values come back sorted by
                    // their text, and CIDCLASIFICACION tells which classification each one belongs
                    // to.
                    sql = "select CIDVALORCLASIFICACION, CVALORCLASIFICACION,CIDCLASIFICACION  from admClasificacionesValores where CIDCLASIFICACION in(" + condicion + ") order by CVALORCLASIFICACION asc ";
                    SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                    da.Fill(dt);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error:" + ex.Message, "Error obtenerClasificador", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            return dt;
        }

        public DataTable getclasificaciones(string tipo)
        {
            DataTable dt = new DataTable();
            
                try
                {
                    // Uses the same "C" test as obtenerClasificador and returns each
                    // classification's id and name with no ORDER BY.
                    if (tipo == "C")
                    {
                        sql = "  SELECT c.CIDCLASIFICACION,c.CNOMBRECLASIFICACION FROM admClasificaciones c WHERE c.CIDCLASIFICACION in(7,8,9,10,11,12)";
                    }
                    else
                    {
                        sql = "  SELECT c.CIDCLASIFICACION,c.CNOMBRECLASIFICACION FROM admClasificaciones c WHERE c.CIDCLASIFICACION in(25, 26, 27, 28, 29, 30)";
                    }
                    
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
