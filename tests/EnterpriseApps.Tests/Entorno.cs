using Admin_pedidos.Properties;
using System.Data;
using System.Data.SqlClient;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The test machine as the programs see it: tests/ejecutar.sh starts the SQL Server stand-in (instance
    /// 127.0.0.1\PRUEBAS, with blank company databases made by its --empresa mode: adPRUEBAS, and one per test area
    /// so that areas don't share rows), MariaDB with the web API stand-in on 127.0.0.1:18080 and the SMTP stand-in;
    /// Preparar(company) writes the connection file and the settings that the configuration and company screens
    /// would write. A company's key is its name without "ad" (web tables end in _key).
    /// </summary>
    static class Entorno
    {
        public const string Empresa = "adPRUEBAS";
        public static string Clave => Settings.Default.claveEmpresa;

        public static string Conexion(string baseDatos) =>
            "Server =127.0.0.1\\PRUEBAS; Initial Catalog=" + baseDatos + "; Uid=sa; Pwd=sa; Integrated Security=false";

        public static void Preparar(string empresa = Empresa)
        {
            var json = new configuracion();
            json.cargar();
            json.servidor = "127.0.0.1";
            json.instancia = "PRUEBAS";
            json.baseDeDatos = "CompacWAdmin";
            json.usuarioSql = "sa";
            json.contrasenaSql = "sa";
            json.conexionSql = Conexion("CompacWAdmin");
            json.conexionCorrecta = "true";
            var s = Settings.Default;
            s.empresaBd = empresa;
            s.empresaRuta = @"C:\Compac\Empresas\" + empresa;
            s.empresaActiva = "Empresa " + empresa;
            s.rfcEmpresa = "EPR010101" + empresa.Substring(2, 3);
            s.claveEmpresa = empresa.Substring(2);
            s.usuarioSDK = "SUPERVISOR";
            s.Save();
        }

        public static int Ejecutar(string sql, string baseDatos = null)
        {
            using (var con = new SqlConnection(Conexion(baseDatos ?? Settings.Default.empresaBd)))
            {
                con.Open();
                return new SqlCommand(sql, con).ExecuteNonQuery();
            }
        }

        public static DataTable Consultar(string sql, string baseDatos = null)
        {
            var tabla = new DataTable();
            new SqlDataAdapter(sql, Conexion(baseDatos ?? Settings.Default.empresaBd)).Fill(tabla);
            return tabla;
        }
    }
}
