/*
 * Reads and updates a service name, installer path and .NET path held on a configuration object,
 * and upserts company and SDK settings into a one-row table of the CSI_Servicio database. The
 * constructor builds the SQL Server connection string from the configuration plus the company
 * database in the application settings. Save sets the three paths on the configuration object,
 * then calls SaveParameters with the current application settings. Any database failure is logged
 * through guardarError and shown in a message box, and the call returns false.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Admin_pedidos.modelo
{
    class ServicioModelo
    {
        Properties.configuracion json;
        string conexionString = "", sql = "";

        internal ServicioModelo()
        {
            json = new Properties.configuracion();
            string serverConfig = json.servidor, instance = json.instancia, initialCatalog = Properties.Settings.Default.empresaBd, user = json.usuarioSql, passw = json.contrasenaSql;
			// Uses the server\instance form, so servidor "SRV" and instancia "SQLEXPRESS" give
			// "Server =SRV\SQLEXPRESS"; with Integrated Security false, the Uid and Pwd values are
			// used to log in.
			conexionString = "Server =" + serverConfig + "\\" + instance + "; Initial Catalog=" + initialCatalog + "; Uid=" + user + "; Pwd=" + passw + "; Integrated Security=false";
        }

        internal string GetNombreServicio()
        {
            return json.nombreServicio;
        }

        internal string GetRutaNET()
        {
            return json.rutaNET;
        }

        internal string GetRutaServicio()
        {
            return json.rutaServicio;
        }

        internal bool Save(string nombreServicio, string rutaInstalador, string rutaNET)
        {
            // These three values are only assigned on the configuration object here; the database
            // row is filled from the application settings.
            json.nombreServicio = nombreServicio;
            json.rutaServicio = rutaInstalador;
            json.rutaNET = rutaNET;
            return SaveParameters(Properties.Settings.Default.usuarioSDK, json.cs_cifrar(Properties.Settings.Default.passSDK), Properties.Settings.Default.empresaRuta, Properties.Settings.Default.empresaBd,
                                  Properties.Settings.Default.empresaActiva, Properties.Settings.Default.claveEmpresa);
        }

        private bool SaveParameters(string userSDK, string passSDK, string route, string dataBase, string companyName, string keyCodeCompany)
        {
            SqlDataAdapter Save = new SqlDataAdapter();
            SqlConnection conexion = new SqlConnection(conexionString);
            try
            {
                // If the table is empty, one row is inserted by column order; otherwise the update
                // has no WHERE clause, so it rewrites every row.
                sql = @"
                if not exists(select * from [CSI_Servicio].[dbo].[CSI_RutaMasPedidos])
                    insert into [CSI_Servicio].[dbo].[CSI_RutaMasPedidos] values (@userSDK,@passSDK,@route,@dataBase,@companyName,@keyCodeCompany);
                else
                    update [CSI_Servicio].[dbo].[CSI_RutaMasPedidos] set usuarioSDK = @userSDK, contraseniaSDK = @passSDK, rutaEmpresa = @route,
                    baseDatosEmpresa = @dataBase, nombreEmpresa = @companyName, claveEmpresa = @keyCodeCompany;";
                conexion.Open();
                Save.InsertCommand = new SqlCommand(sql, conexion);
                // The null-coalescing operator turns a missing setting into an empty string, so
                // every parameter gets a value.
                Save.InsertCommand.Parameters.AddWithValue("@userSDK", userSDK ?? "");
                Save.InsertCommand.Parameters.AddWithValue("@passSDK", passSDK ?? "");
                Save.InsertCommand.Parameters.AddWithValue("@route", route ?? "");
                Save.InsertCommand.Parameters.AddWithValue("@dataBase", dataBase ?? "");
                Save.InsertCommand.Parameters.AddWithValue("@companyName", companyName ?? "");
                Save.InsertCommand.Parameters.AddWithValue("@keyCodeCompany", keyCodeCompany ?? "");
                Save.InsertCommand.ExecuteNonQuery();
                conexion.Close();
                return true;
            }
            catch (Exception ex)
            {
                conexion.Close();
                // The SQL text is logged before the exception details.
                json.guardarError(sql);
                json.guardarError(ex.ToString());
                MessageBox.Show("Error: " + ex.Message, "Error SaveParameters", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }
    }
}
