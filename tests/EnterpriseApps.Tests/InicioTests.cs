/*
 * Exercises the desktop program's start-up against the adINICIO company: choosing a company by
 * calling principalControlador's steps in order, loading settings for a user with no cash-register
 * row, and logging in. The tests share Settings.Default and the company's rows, so each one writes
 * the settings and rows it reads before it acts, then checks what the controllers left in the
 * settings, the databases and the web API.
 */
using Admin_pedidos.Properties;
using Admin_pedidos.controlador;
using Microsoft.Win32;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EnterpriseApps.Tests
{
    public class InicioTests
    {
        /// <summary>
        /// Entorno.Preparar takes the key as the name without its first two letters, so this
        /// company's key is "INICIO" and its RFC "EPR010101INI".
        /// </summary>
        const string Empresa = "adINICIO";

        static principalControlador Controlador() =>
            new principalControlador(Enumerable.Range(0, 6).Select(i => (object)new ToolStripMenuItem()).ToArray());

        /// <summary>This Windows user's cash-register row (none when remision is null).</summary>
        static void ConfigurarCaja(string remision, string agente)
        {
            using (var con = new SqlConnection(Entorno.Conexion(Empresa)))
            {
                con.Open();
                // Delete and insert run as one batch, so each call replaces the user's row; with
                // remision null only the delete runs and the user is left with none.
                var cmd = new SqlCommand("delete from CSI_Configuraciones_ADME where Usuario = @u;" + (remision == null ? "" :
                    "insert into CSI_Configuraciones_ADME (Usuario, Impresora, Agente, Remision, Cliente, Almacen, SerieAgente) " +
                    "values (@u, 'PDF', @agente, @remision, 'PUBLICO', '1', 'A')"), con);
                cmd.Parameters.AddWithValue("@u", Environment.UserName);
                // A parameter holding null counts as not supplied when the command runs, so null
                // agent and remision are sent as empty strings; the delete-only batch just leaves
                // both unused.
                cmd.Parameters.AddWithValue("@agente", agente ?? "");
                cmd.Parameters.AddWithValue("@remision", remision ?? "");
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Choosing a company, as frmPrincipal runs it: tables, settings, service database, web registration.</summary>
        [Fact]
        public void ElegirEmpresaLaPreparaYLaRegistraEnLaWeb()
        {
            Entorno.Preparar(Empresa);
            // Seeds what the steps below read: CPRECIOSCONIVA 0, concept REM901 with default
            // series RX, and agent AG901 with id 901, which come back as serieRemision RX,
            // idAgente "901" and codAgente AG901. Each insert follows its own delete, so reruns
            // don't collide.
            Entorno.Ejecutar("delete from admParametros; insert into admParametros (CIDEMPRESA, CPRECIOSCONIVA) values (2, 0);" +
                "delete from admConceptos where CIDCONCEPTODOCUMENTO = 901; insert into admConceptos (CIDCONCEPTODOCUMENTO, CCODIGOCONCEPTO, CNOMBRECONCEPTO, CIDDOCUMENTODE, CSERIEPOROMISION) values (901, 'REM901', 'Remisión', 3, 'RX');" +
                "delete from admAgentes where CIDAGENTE = 901; insert into admAgentes (CIDAGENTE, CCODIGOAGENTE, CNOMBREAGENTE) values (901, 'AG901', 'Agente');");
            var controlador = Controlador();
            controlador.cargarTablas();
            ConfigurarCaja("REM901", "AG901");
            Entorno.Ejecutar("delete from CSI_Parametros_ADME; insert into CSI_Parametros_ADME (nombreEmpresa, rfcEmpresa, claveEmpresa) values ('', '', '" + Entorno.Clave + "')");

            // Set to 1 so that finding 0 afterwards shows a later step took it from CPRECIOSCONIVA
            // instead of keeping the old value.
            Settings.Default.precioIva = 1;
            controlador.cargarSettings();
            controlador.preciosMargen();
            controlador.CreateServiceDataBase();
            controlador.parametros();
            var clave = new Label();
            IntPtr ventana = clave.Handle; // Invoke needs the label's window
            controlador.ValidarCrearTablas(clave);
            // Pumps the message queue with DoEvents so work invoked onto this thread can run;
            // stops when the label shows the key or after 60 seconds, and in that case the label
            // assertion fails.
            for (var reloj = Stopwatch.StartNew(); clave.Text != Entorno.Clave && reloj.Elapsed.TotalSeconds < 60;)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // About another half second of pumping lets work invoked after the label update finish
            // before the database and web checks.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(50); }

            Assert.Equal(Entorno.Clave, clave.Text);
            Assert.Contains("documentoDE", Entorno.Consultar("select * from CSI_Pedidos_ADME").Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "RX", "901", "AG901" }, new[] { Settings.Default.serieRemision, Settings.Default.idAgente, Settings.Default.codAgente });
            Assert.Equal(0, Settings.Default.precioIva);
            Assert.Equal("False", new configuracion().preciosMargen);
            Assert.True(Entorno.Consultar("select * from CSI_Empresas_RPP", "CSI_Servicio").Columns.Contains("claveEmpresa"));
            var fila = Entorno.Consultar("select nombreEmpresa, rfcEmpresa from CSI_Parametros_ADME").Rows[0];
            Assert.Equal(new object[] { Settings.Default.empresaActiva, Settings.Default.rfcEmpresa }, fila.ItemArray);
            var web = new WebClient { Encoding = System.Text.Encoding.UTF8 };
            string empresa = web.DownloadString("http://127.0.0.1:18080/api/empresas/" + Entorno.Clave);
            Assert.Contains(Settings.Default.rfcEmpresa, empresa);
            Assert.Equal("[]", web.DownloadString("http://127.0.0.1:18080/api/pedidos/pedidos_" + Entorno.Clave));
            Assert.Equal("[]", web.DownloadString("http://127.0.0.1:18080/api/series/series_" + Entorno.Clave));
        }

        /// <summary>A company with no cash-register row for this user keeps nothing of the previous company.</summary>
        [Fact]
        public void EmpresaSinConfiguracionNoHeredaLaAnterior()
        {
            Entorno.Preparar(Empresa);
            var controlador = Controlador();
            controlador.cargarTablas();
            // No row for this user, while the settings below still hold another company's agent
            // and series.
            ConfigurarCaja(null, null);
            Settings.Default.codAgente = "DE-OTRA";
            Settings.Default.serieRemision = "OT";

            controlador.cargarSettings();

            // The concatenation is "" only when cargarSettings emptied both values.
            Assert.Equal("", Settings.Default.codAgente + Settings.Default.serieRemision);
        }

        /// <summary>Login reads the SDK folder from the accounting system's registry key and keeps the user.</summary>
        [Fact]
        public void ElLoginGuardaElUsuarioDelSdk()
        {
            // CreateSubKey opens or creates the key under HKEY_LOCAL_MACHINE, which needs write
            // access there; DIRECTORIODATOS is what validarLogin must copy into RutaDatos.
            using (var llave = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Computación en Acción, SA CV\CONTPAQ I COMERCIAL"))
            {
                llave.SetValue("DirectorioBase", AppDomain.CurrentDomain.BaseDirectory);
                llave.SetValue("DIRECTORIODATOS", @"C:\Compac\Empresas");
            }
            // Emptied, so the assertion below shows validarLogin stored the user.
            Settings.Default.usuarioSDK = "";
            // The first box's text must end up as usuarioSDK and the second's as passSDK.
            var login = new loginControlador(new object[] { new TextBox { Text = "SUPERVISOR" }, new TextBox { Text = "clave" } });

            Assert.True(login.validarLogin());
            Settings.Default.Reload();
            Assert.Equal(new[] { "SUPERVISOR", "clave", @"C:\Compac\Empresas" },
                new[] { Settings.Default.usuarioSDK, Settings.Default.passSDK, Settings.Default.RutaDatos });
            // The password stays in memory: settings read afresh from the saved file don't hold it.
            Assert.Equal("", new Settings().passSDK);
        }
    }
}
