using Admin_pedidos.Properties;
using System;
using System.Data;
using System.IO;
using System.Data.SqlClient;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The test machine as the programs see it: tests/ejecutar.sh starts the SQL Server stand-in (instance
    /// 127.0.0.1\PRUEBAS, with the company database adPRUEBAS made by its --empresa mode), MariaDB with the web API
    /// stand-in on 127.0.0.1:18080 and the SMTP stand-in; Preparar() writes the connection file and the settings
    /// that the configuration and company screens would write.
    /// </summary>
    static class Entorno
    {
        public const string Empresa = "adPRUEBAS";
        public const string Clave = "PRUEBAS01";
        static bool listo;

        public static string Conexion(string baseDatos) =>
            "Server =127.0.0.1\\PRUEBAS; Initial Catalog=" + baseDatos + "; Uid=sa; Pwd=sa; Integrated Security=false";

        public static void Preparar()
        {
            if (listo) return;
            listo = true;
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
            s.empresaBd = Empresa;
            s.empresaRuta = @"C:\Compac\Empresas\" + Empresa;
            s.empresaActiva = "Empresa de pruebas";
            s.rfcEmpresa = "EPR010101AAA";
            s.claveEmpresa = Clave;
            s.usuarioSDK = "SUPERVISOR";
            s.Save();
        }

        static bool tablasCsi;

        /// <summary>The company's own CSI_* tables, created as the main window's set-up creates them: the DDL text of
        /// principalControlador.cargarTablas, read from its source file while that class does not compile yet.</summary>
        public static void TablasCSI()
        {
            if (tablasCsi) return;
            tablasCsi = true;
            string fuente = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../001_Adminpedidos/src/controlador/principalControlador.cs"));
            int inicio = fuente.IndexOf("IF NOT EXISTS (select * from sysobjects where name='CSI_Pedidos_ADME'");
            Ejecutar(fuente.Substring(inicio, fuente.IndexOf("\";", inicio) - inicio));
        }

        public static int Ejecutar(string sql, string baseDatos = Empresa)
        {
            using (var con = new SqlConnection(Conexion(baseDatos)))
            {
                con.Open();
                return new SqlCommand(sql, con).ExecuteNonQuery();
            }
        }

        public static DataTable Consultar(string sql, string baseDatos = Empresa)
        {
            var tabla = new DataTable();
            new SqlDataAdapter(sql, Conexion(baseDatos)).Fill(tabla);
            return tabla;
        }
    }
}
