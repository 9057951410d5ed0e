/*
 * xUnit tests that drive the stock service's WinForms screens against a seeded company database,
 * the `CSI_Servicio` database and a local HTTP endpoint that runs SQL on the web side. `Sembrar`
 * resets the company and its service registration before the screen tests that need them.
 * `Esperar` runs screen actions on the test thread, answers their message boxes and returns the
 * dialog titles for assertions. `Web` reads the web side's state back as a JSON array of rows.
 */
extern alias servicio;
using Admin_pedidos.controlador;
using Admin_pedidos.Properties;
using Admin_pedidos.vistas.ClaveConfig;
using Admin_pedidos.vistas.ManejadorServicio;
using Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas;
using Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas.Modelo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using ServiceModel = servicio::ServicioRuta_Pedidos.Model.ServiceModel;
using Existences = servicio::ServicioRuta_Pedidos.Util.Existences;

namespace EnterpriseApps.Tests
{
    /// <summary>The stock service's manager: the companies-for-service screen and frmServicio.</summary>
    public class ServicioTests
    {
        /// <summary>
        /// Used as the company database name, as the suffix matched against `CRUTADATOS`, and as
        /// `baseDatosEmpresa` in the service registry.
        /// </summary>
        const string Bd = "adSERVICIO";

        // The company as the desktop leaves it once opened: the service database, the company's RFC and some stock.
        static void Sembrar()
        {
            Entorno.Preparar(Bd);
            new principalControlador().CreateServiceDataBase();
            // Dropping `CSI_Parametros_ADME` leaves the company with no stored key. The one
            // movement of 4 units, with both affect flags set, is the stock later expected on the
            // web side.
            Entorno.Ejecutar(@"
                IF EXISTS (SELECT * FROM sysobjects WHERE name = 'CSI_Parametros_ADME' AND xtype = 'U') DROP TABLE CSI_Parametros_ADME
                DELETE FROM admParametros; DELETE FROM admAlmacenes; DELETE FROM admProductos; DELETE FROM admMovimientos;
                INSERT INTO admParametros (CIDEMPRESA, CRFCEMPRESA) VALUES (1, 'SER010101AAA');
                INSERT INTO admAlmacenes (CIDALMACEN, CCODIGOALMACEN, CNOMBREALMACEN) VALUES (1, '1', 'Matriz');
                INSERT INTO admProductos (CIDPRODUCTO, CCODIGOPRODUCTO, CNOMBREPRODUCTO) VALUES (1, 'S01', 'Harina');
                INSERT INTO admMovimientos (CIDMOVIMIENTO, CIDPRODUCTO, CIDALMACEN, CUNIDADES, CAFECTAEXISTENCIA, CAFECTADOINVENTARIO, CFECHA)
                VALUES (1, 1, 1, 4, 1, 1, '20260101')");
            // The second argument points the statement at `CSI_Servicio`, so this database starts
            // out unregistered with the service.
            Entorno.Ejecutar($"DELETE FROM CSI_Empresas_RPP WHERE baseDatosEmpresa = '{Bd}'", "CSI_Servicio");
        }

        [Fact]
        public void AgregarUnaEmpresaSinClaveLaRegistraYElServicioEnviaSuExistenciaQuitarlaLaBorra()
        {
            Sembrar();
            var pantalla = new frmConfEmpresas();
            pantalla.Show();
            var combo = (ComboBox)pantalla.Controls.Find("cmbEmpresas", true)[0];
            // `FindIndex` gives -1 when no item has this database, which would leave the combo
            // with nothing selected.
            combo.SelectedIndex = combo.Items.Cast<CompanyCmbItem>().ToList().FindIndex(i => i.BaseDeDatos == Bd);

            // The expected titles come in this order: the company had no key, then registration
            // finished.
            var dialogos = Esperar(pantalla.controlador.SelectCompany);

            Assert.Equal(new[] { "Empresa sin clave", "Registro completo" }, dialogos);
            string clave = (string)Entorno.Consultar($"SELECT claveEmpresa FROM CSI_Empresas_RPP WHERE baseDatosEmpresa = '{Bd}'", "CSI_Servicio").Rows[0][0];
            Assert.Matches("^[A-Z0-9]{10}$", clave);
            // The key must match in both the service registry and the company's own parameters
            // table, which `Sembrar` had dropped.
            Assert.Equal(clave, Entorno.Consultar("SELECT claveEmpresa FROM CSI_Parametros_ADME").Rows[0][0]);
            Assert.Equal(0, Entorno.Consultar("SELECT * FROM CSI_ExistenciaEspejo_ADME").Rows.Count);
            Assert.Equal("SER010101AAA", (string)Web($"select rfc from empresas where clave_empresa = '{clave}'").Single()["rfc"]);
            // Counts web-side tables whose names end in underscore plus key, such as
            // `existenciaProductos_{key}`. Twelve are expected after registration.
            Assert.Equal(12, (int)Web($"select count(*) n from information_schema.tables where table_name like '%\\_{clave}'").Single()["n"]);
            var rejilla = (DataGridView)pantalla.Controls.Find("dgvEmpresas", true)[0];
            // `Single` with a predicate fails if the key shows zero times or more than once in the
            // grid.
            Assert.Equal(clave, rejilla.Rows.Cast<DataGridViewRow>().Select(r => ((CompanyDisplay)r.DataBoundItem).companyKey).Single(c => c == clave));

            // The service's tick for that company.
            var empresa = new ServiceModel().GetCompanies().Single(c => c.CompanyDB == Bd);
            // Calls the send directly on the company as `ServiceModel` reads it back, instead of
            // waiting for the service's own timer.
            new Existences().SendExistences(empresa);
            // The 4 is the `CUNIDADES` of the single seeded movement.
            Assert.Equal(4m, (decimal)Web($"select existencia from existenciaProductos_{clave} where idProducto = 1 and almacen = '1'").Single()["existencia"]);

            // `RemoveCompanies` acts on the grid selection, so the selection is cleared first and
            // only this company's row is selected.
            rejilla.ClearSelection();
            rejilla.Rows.Cast<DataGridViewRow>().Single(r => ((CompanyDisplay)r.DataBoundItem).Database == Bd).Selected = true;
            Esperar(pantalla.controlador.RemoveCompanies);

            Assert.Equal(0, Entorno.Consultar($"SELECT * FROM CSI_Empresas_RPP WHERE baseDatosEmpresa = '{Bd}'", "CSI_Servicio").Rows.Count);
            Assert.DoesNotContain(rejilla.Rows.Cast<DataGridViewRow>(), r => ((CompanyDisplay)r.DataBoundItem).Database == Bd);
            pantalla.Close();
        }

        [Fact]
        public void ElServicioGuardaYMuestraSusRutasCredencialesYEmpresas()
        {
            Sembrar();
            // Registers the company directly, taking its id and name from
            // `CompacWAdmin.dbo.Empresas` rows whose data path ends in the database name.
            Entorno.Ejecutar($@"INSERT INTO CSI_Empresas_RPP (idEmpresa, empresa, baseDatosEmpresa) SELECT CIDEMPRESA, CNOMBREEMPRESA, '{Bd}' FROM CompacWAdmin.dbo.Empresas WHERE CRUTADATOS LIKE '%{Bd}'", "CSI_Servicio");
            // `Save` stores this setting as `contraseniaSDK`.
            Settings.Default.passSDK = "secreto";
            var servicio = new frmServicio();
            Texto(servicio, "txtNombreServicio").Text = "RutaService";
            Texto(servicio, "txtRutaServicio").Text = @"C:\RutaService\ServicioRuta_Pedidos.exe";
            Texto(servicio, "txtRutaNET").Text = @"C:\Windows\Microsoft.NET\Framework\v4.0.30319";

            Esperar(servicio.controlador.Save);

            Assert.Equal("Configuración guardada.", servicio.Controls.Find("lblEstatus", true)[0].Text);
            var sdk = Entorno.Consultar("SELECT usuarioSDK, contraseniaSDK FROM CSI_RutaMasPedidos", "CSI_Servicio").Rows[0];
            // The user comes out as `SUPERVISOR` even though the test never sets it.
            Assert.Equal(new object[] { "SUPERVISOR", "secreto" }, sdk.ItemArray);
            // A fresh form's `LoadValues` must read back exactly what `Save` wrote.
            var otra = new frmServicio();
            Esperar(otra.controlador.LoadValues);
            Assert.Equal("RutaService", Texto(otra, "txtNombreServicio").Text);
            Assert.Equal(@"C:\RutaService\ServicioRuta_Pedidos.exe", Texto(otra, "txtRutaServicio").Text);
            Assert.Equal(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319", Texto(otra, "txtRutaNET").Text);
            Assert.Contains("Empresa " + Bd, ((ListBox)otra.Controls.Find("lstEmpresas", true)[0]).Items.Cast<object>());
        }

        [Fact]
        public void LaClaveEscritaQueNoEsDeLaEmpresaSeCambiaPorUnaGenerada()
        {
            // This test skips `Sembrar`, since the key window only gets an RFC and a flag.
            Entorno.Preparar(Bd);
            var ventana = new frmNuevaClave("SER010101AAA", true);
            ventana.Show();
            Texto(ventana, "txtClave").Text = "OTRA000001";

            // `PerformClick` runs synchronously. Any message box it opens is answered by
            // `Esperar`'s timer inside that box's own modal loop.
            var dialogos = Esperar(() => { ((Button)ventana.Controls.Find("btnAceptar", true)[0]).PerformClick(); return Task.CompletedTask; });

            Assert.Equal(new[] { "Clave de otra empresa" }, dialogos);
            Assert.Equal(DialogResult.OK, ventana.DialogResult);
            Assert.Matches("^[A-Z0-9]{10}$", ventana.CompanyKey);
            Assert.NotEqual("OTRA000001", ventana.CompanyKey);
        }

        static TextBox Texto(Form f, string nombre) => (TextBox)f.Controls.Find(nombre, true)[0];

        // Runs a screen's task as the UI thread would, answering Yes to each message box; returns their titles.
        static List<string> Esperar(Func<Task> accion)
        {
            // With this context installed, continuations of `await` in the screen code come back
            // to this thread, where the loop below pumps them.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var titulos = new List<string>();
            // A WinForms timer ticks on this thread, including inside a message box's modal loop,
            // so it can close boxes that block the action.
            var respuesta = new System.Windows.Forms.Timer { Interval = 100 };
            respuesta.Tick += (s, e) =>
            {
                // The filter on `DialogResult.None` records each box only once. `ToList` takes a
                // copy because closing a box changes `OpenForms`.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None).ToList())
                {
                    titulos.Add(f.Text);
                    f.DialogResult = DialogResult.Yes;
                }
            };
            respuesta.Start();
            var tarea = accion();
            // There is no timeout, so this hangs if the task never finishes. Messages are pumped
            // every 20 ms.
            while (!tarea.IsCompleted) { Application.DoEvents(); Thread.Sleep(20); }
            respuesta.Dispose();
            // Rethrows a failed task's exception unwrapped, after the timer has been disposed.
            tarea.GetAwaiter().GetResult();
            return titulos;
        }

        static readonly HttpClient http = new HttpClient();

        /// <summary>
        /// Sends the query as an escaped path segment and blocks on `.Result`. The reply must be a
        /// JSON array of row objects keyed by column name.
        /// </summary>
        static JArray Web(string consulta) =>
            JArray.Parse(http.GetStringAsync("http://127.0.0.1:18080/api/validar-empresa/" + Uri.EscapeDataString(consulta)).Result);
    }
}
