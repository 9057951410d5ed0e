/*
 * Checks the desktop's catalog sync, cash-register configuration, test mail and volume price
 * ranges by calling its controllers and models directly against adSINCRONIZA and its *_SINCRONIZA
 * web tables. Sembrar resets the company to a known catalog, building the local and web tables
 * only once per process. Sincronizar and Esperar run async work on pool threads and block for the
 * result, while Remoto and RemotoEjecutar read and write the web tables through the API. Avisos
 * closes the message boxes raised off the UI thread and records their text for the assertions.
 */
using Admin_pedidos.controlador;
using Admin_pedidos.modelo;
using Admin_pedidos.Properties;
using Admin_pedidos.util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace EnterpriseApps.Tests
{
    /// <summary>Sync, cash-register configuration, mail test, volume prices and series (company adSINCRONIZA,
    /// web tables *_SINCRONIZA), through the desktop's controllers and models.</summary>
    public class SincronizarTests : IDisposable
    {
        /// <summary>
        /// Its key, the name without "ad", is "SINCRONIZA", which gives the web table names.
        /// </summary>
        const string Bd = "adSINCRONIZA";
        /// <summary>
        /// Static, so the first test in the process that seeds the company builds the CSI_ and web
        /// tables, and later ones only reseed the rows.
        /// </summary>
        static bool tablasCreadas;

        /// <summary>
        /// xUnit creates an instance per test and disposes it afterwards, so boxes are closed only
        /// while a test of this class runs; the watcher thread itself stays alive between tests.
        /// </summary>
        public SincronizarTests() => Avisos.Vigilar();
        public void Dispose() => Avisos.Activo = false;

        // The company as the program leaves it once opened (its CSI tables, its web tables and record) with a small
        // catalog: products 1, 2 (3 inactive), units and a conversion, agents 1, 2 (3 of type 4), customers 1, 2
        // (3 a supplier), warehouses 1, 2 ('999' left out), list names, volume ranges and stock movements.
        // Product 2's name ends in a backslash.
        static void Sembrar()
        {
            Entorno.Preparar(Bd);
            new configuracion().preciosMargen = "False";
            // Warehouse 1 is the one whose stock is sent: every existence row asserted later
            // belongs to warehouse 1.
            Settings.Default.codigoAlmacen = "1";
            var principal = new principalControlador();
            if (!tablasCreadas)
            {
                principal.cargarTablas();
                ((Task)typeof(principalControlador).GetMethod("CrearTablasWebServices", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(principal, null)).Wait();
                tablasCreadas = true;
            }
            // Every row is deleted first so each test starts from the same catalog. The verbatim
            // C# string passes 'Cafe\' to SQL Server unchanged, and T-SQL reads a backslash before
            // a quote as an ordinary character.
            Entorno.Ejecutar(@"
                DELETE FROM CSI_Producto_ADME; DELETE FROM CSI_Unidad_ADME; DELETE FROM CSI_ConversionUnidad_ADME;
                DELETE FROM CSI_Agente_ADME; DELETE FROM CSI_Cliente_ADME; DELETE FROM CSI_Almacen_ADME; DELETE FROM CSI_rangoPrecio_ADME;
                DELETE FROM admProductos; DELETE FROM admUnidadesMedidaPeso; DELETE FROM admConversionesUnidad; DELETE FROM admAgentes;
                DELETE FROM admClientes; DELETE FROM admAlmacenes; DELETE FROM admParametros; DELETE FROM admMovimientos;
                INSERT INTO admParametros (CNOMBRELISTA1, CNOMBRELISTA2) VALUES ('Publico', 'Mayoreo');
                INSERT INTO admProductos (CIDPRODUCTO, CCODIGOPRODUCTO, CNOMBREPRODUCTO, CSTATUSPRODUCTO, CIDUNIDADBASE, CIDUNIDADVENTA, CPRECIO1, CPRECIO2, CIMPUESTO1)
                    VALUES (1, 'P01', 'Azucar', 1, 1, 1, 10.5, 9, 16), (2, 'P02', 'Cafe\', 1, 2, 2, 20, 18, 0), (3, 'P03', 'Baja', 0, 1, 1, 1, 1, 0);
                INSERT INTO admUnidadesMedidaPeso VALUES (1, 'Pieza', 'PZA'), (2, 'Caja', 'CJA');
                INSERT INTO admConversionesUnidad VALUES (1, 2, 1, 12);
                INSERT INTO admAgentes VALUES (1, 'A01', 'Agente Uno', 1), (2, 'A02', 'Agente Dos', 1), (3, 'A03', 'Cobrador', 4);
                INSERT INTO admClientes (CIDCLIENTEPROVEEDOR, CCODIGOCLIENTE, CRAZONSOCIAL, CTIPOCLIENTE, CLISTAPRECIOCLIENTE)
                    VALUES (1, 'C01', 'Cliente Uno', 1, 1), (2, 'C02', 'Cliente Dos', 1, 2), (3, 'PR1', 'Proveedor', 3, 1);
                INSERT INTO admAlmacenes VALUES (1, '1', 'Matriz'), (2, '2', 'Ruta'), (3, '999', 'Transito');
                INSERT INTO CSI_rangoPrecio_ADME (id_pro, lista, minimo, maximo) VALUES (1, 1, 1, 9.999), (1, 2, 10, 1000.5), (2, 1, 1, 5);
                INSERT INTO admMovimientos (CIDMOVIMIENTO, CIDPRODUCTO, CIDALMACEN, CUNIDADES, CAFECTAEXISTENCIA, CAFECTADOINVENTARIO, CFECHA)
                    VALUES (1, 1, 1, 12, 1, 1, '20200101'), (2, 1, 1, 2, 2, 1, '20200102'), (3, 2, 1, 4, 1, 1, '20200101')");
            principal.PostCompany(Settings.Default.empresaActiva, Settings.Default.rfcEmpresa, Entorno.Clave).Wait();
        }

        // The controls as frmSincronizar hands them (its four boxes checked); the controller runs on a pool
        // thread, as under the form's BackgroundWorker.
        static (bool, string) Sincronizar(Func<sincronizarControlador, Task<bool>> trabajo, sincronizarControlador controlador = null)
        {
            // Turned off so the controller's writes to controls from a pool thread are not
            // rejected as cross-thread calls; the switch applies to the whole process.
            Control.CheckForIllegalCrossThreadCalls = false;
            var consola = new TextBox();
            // Seven controls: three checked boxes, a progress bar, the text box whose text is
            // returned as the console, a button and a fourth checked box.
            controlador = controlador ?? new sincronizarControlador(new object[] {
                new CheckBox { Checked = true }, new CheckBox { Checked = true }, new CheckBox { Checked = true },
                new ProgressBar(), consola, new Button(), new CheckBox { Checked = true } });
            return (Task.Run(() => trabajo(controlador)).Result, consola.Text);
        }

        static T Esperar<T>(Func<Task<T>> trabajo) => Task.Run(trabajo).GetAwaiter().GetResult();

        // The web API's tables, read through its own query endpoint (GET_VALIDAR_EMPRESA_CLAVE runs a select as sent).
        static JArray Remoto(string sql) =>
            JArray.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(API.GET_VALIDAR_EMPRESA_CLAVE + sql));

        static void RemotoEjecutar(string sql) =>
            new WebClient().UploadValues(API.POST_STORE_TABLAS, new NameValueCollection { { "insertQuery", sql } });

        static long[] Ids(string tabla, string campo) =>
            Remoto($"select {campo} from {tabla}_SINCRONIZA order by {campo}").Select(x => (long)x[campo]).ToArray();

        /// <summary>
        /// One string per table: fields joined with commas and rows with semicolons, each value in
        /// its default ToString form. Decimals therefore keep their stored scale (20.000), and
        /// DBNull prints as nothing.
        /// </summary>
        static string Filas(DataTable t) => string.Join(";", t.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)));

        // frmPreciosRango's 35 controls: code, grid, id, the 20 range boxes, bar, label and the 10 list labels.
        static object[] ControlesPreciosRango() =>
            new object[] { new TextBox(), new DataGridView() }.Concat(Enumerable.Range(0, 21).Select(i => (object)new TextBox()))
                .Concat(new object[] { new ProgressBar() }).Concat(Enumerable.Range(0, 11).Select(i => (object)new Label())).ToArray();

        [Fact]
        public void SincronizarSubeLosCatalogosYLasExistenciasDeLaEmpresa()
        {
            Sembrar();
            // Product 1 was mirrored before and changed since: the merge keeps its last-update date.
            Entorno.Ejecutar("INSERT INTO CSI_Producto_ADME (idProducto, codigo, nombre, unidadBase, precio1, cestatus, actualizado, ultimaMod) VALUES (1, 'P01', 'Azucar', 1, 1, 1, 1, '2020-05-05 10:00:00')");
            // The mirrored product 1 row above carries a stale price of 1 and its own ultimaMod.
            // After the sync, the web row has price 10.5 from admProductos along with that date,
            // and no mirrored row is left flagged.
            var (ok, consola) = Sincronizar(c => c.sincronizar());

            Assert.True(ok);
            Assert.Contains("Productos: Sincronización completa", consola);
            // Inactive product 3, supplier PR1, agent A03 of type 4 and warehouse '999' are all
            // left out, so each catalog holds only ids 1 and 2.
            Assert.Equal(new[] { 1L, 2L }, Ids("productos", "idProducto"));
            Assert.Equal(new[] { 1L, 2L }, Ids("clientes", "idCliente"));
            Assert.Equal(new[] { 1L, 2L }, Ids("agentes", "idAgente"));
            Assert.Equal(new[] { 1L, 2L }, Ids("almacenes", "idAlmacen"));
            Assert.Equal(new[] { 1L, 2L }, Ids("unidades", "idUnidad"));
            Assert.Equal(12m, (decimal)Remoto("select factorConversion from conversion_unidades_SINCRONIZA where idConversion = 1")[0]["factorConversion"]);
            Assert.Equal(new[] { "Publico", "Mayoreo" }, Remoto("select nombre from listas_precios_SINCRONIZA order by idLista").Take(2).Select(x => (string)x["nombre"]));
            Assert.Equal(3, Remoto("select * from rangoPrecio_SINCRONIZA").Count);
            Assert.Equal(10.5m, (decimal)Remoto("select precio1 from productos_SINCRONIZA where idProducto = 1")[0]["precio1"]);
            // The product's last update travels with it (it used to be sent as null).
            Assert.Equal("2020-05-05 10:00:00", (string)Remoto("select ultActualizacion from productos_SINCRONIZA where idProducto = 1")[0]["ultActualizacion"]);
            Assert.Empty(Entorno.Consultar("SELECT * FROM CSI_Producto_ADME WHERE actualizado = 1").Rows);

            var controlador = new sincronizarControlador(new object[] { new CheckBox(), new CheckBox(), new CheckBox(), new ProgressBar(), new TextBox(), new Button(), new CheckBox() });
            Task.Run(() => controlador.enviarExistencias()).Wait();
            // Product 1's 12 units in, less the 2 of the movement with CAFECTAEXISTENCIA 2, give
            // 10; product 2 keeps its 4.
            Assert.Equal("1,10,1;2,4,1", string.Join(";", Remoto("select idProducto, existencia, almacen from existenciaProductos_SINCRONIZA order by idProducto")
                .Select(x => $"{x["idProducto"]},{(decimal)x["existencia"]:0},{x["almacen"]}")));
            // The trailing backslash of product 2's name reaches the web table intact.
            Assert.Equal("Cafe\\", (string)Remoto("select nombre from existenciaProductos_SINCRONIZA where idProducto = 2")[0]["nombre"]);
        }

        [Fact]
        public void LaSincronizacionForzadaVaciaYVuelveALlenarLosCatalogos()
        {
            Sembrar();
            Assert.True(Sincronizar(c => c.sincronizar()).Item1);
            Entorno.Ejecutar("DELETE FROM admProductos WHERE CIDPRODUCTO = 2; DELETE FROM admClientes WHERE CIDCLIENTEPROVEEDOR = 2");

            Assert.True(Sincronizar(c => c.sincronizacionForzada()).Item1);
            // The forced sync empties and refills the web catalogs, so the ids deleted locally are
            // gone there too, while agents keep both. The local mirror keeps only product 1, no
            // longer flagged.
            Assert.Equal(new[] { 1L }, Ids("productos", "idProducto"));
            Assert.Equal(new[] { 1L }, Ids("clientes", "idCliente"));
            Assert.Equal(new[] { 1L, 2L }, Ids("agentes", "idAgente"));
            Assert.Equal("1", Filas(Entorno.Consultar("SELECT idProducto FROM CSI_Producto_ADME WHERE actualizado = 0")));
        }

        [Fact]
        public void NoSeSincronizaMientrasOtraSincronizacionSigueEnCurso()
        {
            Sembrar();
            // The web agents are emptied first so that any upload would show up there.
            RemotoEjecutar("delete from agentes_SINCRONIZA");
            // While the parameters' sincronizando flag is set, sincronizar returns false and sends
            // nothing; the finally clears it so later tests can sync.
            Entorno.Ejecutar("UPDATE CSI_Parametros_ADME SET sincronizando = 1");
            try
            {
                Assert.False(Sincronizar(c => c.sincronizar()).Item1);
                Assert.Empty(Remoto("select * from agentes_SINCRONIZA"));
            }
            finally
            {
                Entorno.Ejecutar("UPDATE CSI_Parametros_ADME SET sincronizando = 0");
            }
        }

        [Fact]
        public void GuardarLaConfiguracionDeCajaApartaLaSerieYLaGuarda()
        {
            Sembrar();
            Entorno.Ejecutar("DELETE FROM CSI_Configuraciones_ADME");
            RemotoEjecutar("delete from series_SINCRONIZA");
            // The controls as frmConfiguracionCaja hands them, and the settings its Guardar writes first.
            var controlador = new configuracionCajaControlador(new object[] { new ComboBox(), new TextBox(), new TextBox(), new ComboBox(),
                new TextBox(), new ComboBox(), new TextBox(), new ComboBox(), new DataGridView(), new DataGridView(), new DataGridView() });
            var s = Settings.Default;
            // The values the saved row is checked against: printer PDF, agent A01, remission REM,
            // customer C01, warehouse 1, series ZA, 2 copies.
            s.impresora = "PDF"; s.NoCopias = 2; s.codigoAlmacen = "1"; s.codRemision = "REM"; s.codAgente = "A01"; s.SerieAgente = "ZA";
            s.codClientePublico = "C01"; s.codProveedor = ""; s.codConceptoCons = ""; s.CrearConsignas = false;

            // Reserving ZA for A01 writes a series row on the API with codAgente A01 and
            // escritorio 1.
            Assert.True(Esperar(() => controlador.validarSerie(new object[] { "ZA", "A01", "Agente Uno" })));
            Assert.True(Esperar(() => controlador.guardarConfiguraciones(new object[] { false, "", "", "", "", false, "", "", "", "" })));
            var serie = Remoto("select codAgente, escritorio from series_SINCRONIZA where serie = 'ZA'").Single();
            Assert.Equal(("A01", 1L), ((string)serie["codAgente"], (long)serie["escritorio"]));
            Assert.Equal("PDF,A01,REM,C01,1,ZA,2", Filas(Entorno.Consultar(
                "SELECT Impresora, Agente, Remision, Cliente, Almacen, SerieAgente, noCopias FROM CSI_Configuraciones_ADME WHERE Usuario = '" + Environment.UserName + "'")));

            // Another agent cannot take it.
            Assert.False(Esperar(() => controlador.validarSerie(new object[] { "ZA", "A02", "Agente Dos" })));
            // The refusal appears in a message box raised from a pool thread, which Avisos
            // records; its text names the agent already holding the series.
            Assert.Contains(Avisos.Vistos, a => a.Contains("ya está en uso por 'Agente Uno'"));
        }

        [Fact]
        public void LiberarUnaSerieLaQuitaDeLaConfiguracionYDelServicio()
        {
            Sembrar();
            // ZB sits both in a local configuration row for caja1 and reserved on the API for A02
            // with escritorio set, so obtenerSeries reports it as true.
            Entorno.Ejecutar("DELETE FROM CSI_Configuraciones_ADME; INSERT INTO CSI_Configuraciones_ADME (Usuario, SerieAgente) VALUES ('caja1', 'ZB')");
            RemotoEjecutar("delete from series_SINCRONIZA; insert into series_SINCRONIZA values ('ZB', 'A02', 'Agente Dos', 1, 0, now())");
            var modelo = new seriesModelo();
            Assert.Equal(true, Esperar(() => modelo.obtenerSeries()).Select("Serie = 'ZB'")[0]["Escritorio"]);

            Esperar(async () => { await modelo.updateSerie("ZB"); await modelo.liberarSerie("ZB"); return 0; });
            // Filas gives "" whether SerieAgente was emptied or set to null or the row was
            // removed; on the API the series is freed too, with Escritorio false.
            Assert.Equal("", Filas(Entorno.Consultar("SELECT SerieAgente FROM CSI_Configuraciones_ADME WHERE Usuario = 'caja1'")));
            Assert.Equal(false, Esperar(() => modelo.obtenerSeries()).Select("Serie = 'ZB'")[0]["Escritorio"]);
        }

        [Fact]
        public void ElCorreoDePruebaLlegaAlServidorDeCorreo()
        {
            var s = Settings.Default;
            // Mail goes to the SMTP server on localhost:2525, which writes what it receives to
            // files in the folder named by SMTP_RECIBIDOS.
            s.hostSMTP = "localhost"; s.puertoSMTP = "2525"; s.correo = "pruebas@localhost"; s.passCorreo = "pruebas";
            // A fresh Guid in the subject keeps files from earlier runs from matching.
            string asunto = "Prueba " + Guid.NewGuid();

            Assert.True(Esperar(() => new CorreoControlador().enviarCorreo("pruebas@localhost", "", "Mensaje<br>de prueba", asunto, "")));
            Assert.Contains(Directory.GetFiles(Environment.GetEnvironmentVariable("SMTP_RECIBIDOS")), f => File.ReadAllText(f).Contains("Subject: " + asunto));
        }

        [Fact]
        public void LosRangosExportadosAExcelEImportadosQuedanIguales()
        {
            Sembrar();
            const string consulta = "SELECT id_pro, lista, minimo, maximo FROM CSI_rangoPrecio_ADME ORDER BY id_pro, lista";
            string antes = Filas(Entorno.Consultar(consulta));
            string ruta = Path.Combine(Path.GetTempPath(), "rangos-" + Guid.NewGuid() + ".xlsx");
            var exportar = new preciosRangoControlador(new ProgressBar(), new Label(), new TextBox(), new DataGridView(), new TextBox(), new DataGridView());

            // The fragment is appended to the export's product query, narrowing it to P01 and P02,
            // the products that have ranges.
            Assert.True(exportar.productosExcel(ruta, " and p.CCODIGOPRODUCTO between 'P01' and 'P02' ").Result);
            Entorno.Ejecutar("DELETE FROM CSI_rangoPrecio_ADME");
            // The import runs after every range was deleted, so matching rows can only have come
            // from the file.
            Assert.True(new preciosRangoControlador(ControlesPreciosRango()).procesarExcel(ruta).Result);
            Assert.Equal(antes, Filas(Entorno.Consultar(consulta)));
        }

        [Fact]
        public void UnRangoDeMilOMasCargadoEnPantallaSeVuelveAGuardar()
        {
            Sembrar();
            // Indices of the 35 controls: 0 code, 1 grid, 2 product id, 3 to 22 the range boxes in
            // pairs per list, 23 the bar, 24 to 34 the labels. The id box gets 1 and index 5, list
            // 2's minimum, gets 20 below.
            var controles = ControlesPreciosRango();
            ((TextBox)controles[2]).Text = "1";
            var controlador = new preciosRangoControlador(controles);
            Assert.False(controlador.obtenerRangos());   // list 2 loads as 10.000 – 1,000.500

            ((TextBox)controles[5]).Text = "20";
            // The maximum box still holds the text obtenerRangos loaded with a thousands
            // separator, and the stored maximum stays 1000.500, so that text is read back as the
            // same number.
            controlador.actualizarRango();
            Assert.Equal("20.000,1000.500", Filas(Entorno.Consultar("SELECT minimo, maximo FROM CSI_rangoPrecio_ADME WHERE id_pro = 1 AND lista = 2")));
        }
    }

    /// <summary>While a test of this class runs, closes the message boxes the code shows from pool threads
    /// (nobody clicks them under Xvfb) and keeps their caption and text.</summary>
    static class Avisos
    {
        public static readonly List<string> Vistos = new List<string>();
        /// <summary>
        /// Volatile, so the watcher thread sees the test thread's changes rather than a stale
        /// cached value.
        /// </summary>
        public static volatile bool Activo;
        /// <summary>
        /// One watcher per process: calling Vigilar again only sets Activo.
        /// </summary>
        static Thread vigia;

        public static void Vigilar()
        {
            Activo = true;
            if (vigia != null) return;
            // The private message-box form type and its text field are reached by reflection; if
            // either is missing, texto is null and only the caption is recorded.
            var texto = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)?.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            // cerradas.Add returns true only the first time, so each box is recorded and closed
            // once even if it is still open at the next poll; only the watcher thread touches the
            // set.
            var cerradas = new HashSet<Form>();
            vigia = new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(100);
                    if (!Activo) continue;
                    Form[] formas;
                    // Reading OpenForms while another thread opens or closes a form can throw, and
                    // that round is then skipped.
                    try { formas = Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray(); }
                    catch (InvalidOperationException) { continue; }
                    foreach (var f in formas.Where(cerradas.Add))
                        try
                        {
                            lock (Vistos) Vistos.Add(f.Text + ": " + texto?.GetValue(f));
                            // BeginInvoke posts Close to the thread that owns the box instead of
                            // closing it from the watcher; failures such as a box already gone are
                            // swallowed.
                            f.BeginInvoke(new Action(f.Close));
                        }
                        catch (Exception) { }
                }
            }) { IsBackground = true };
            vigia.Start();
        }
    }
}
