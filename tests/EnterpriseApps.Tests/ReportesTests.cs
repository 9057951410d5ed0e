/*
 * Tests the order history screen, the release of an order from its accounting document, the sales,
 * remission and account-statement report models, and the order note PDF, all on the company
 * adREPORTES. The constructor runs before each test and re-points the settings at that company. On
 * the first run only, it also creates the app's tables and seeds clients, products, documents, six
 * RP orders with their lines and one payment. Contestador closes the message boxes that the code
 * under test shows and keeps their captions, which several tests assert. Esperar pumps window
 * messages until a task of the screens completes.
 */
using Admin_pedidos.controlador;
using Admin_pedidos.modelo;
using Admin_pedidos.Properties;
using Admin_pedidos.vistas;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace EnterpriseApps.Tests
{
    /// <summary>History, its release from the accounting system, the three report models and the order note PDF,
    /// over orders of March-May 2031 in the area's company adREPORTES, its tables made by the main window's set-up.</summary>
    public class ReportesTests
    {
        /// <summary>
        /// Static, so the seed runs once per test process even though xUnit makes a new instance
        /// for each test.
        /// </summary>
        static bool sembrado;

        public ReportesTests()
        {
            // Done on every test because other test classes switch the saved company; warehouse
            // REP matches the seeded lines.
            Entorno.Preparar("adREPORTES");
            Settings.Default.codigoAlmacen = "REP";
            Settings.Default.Save();
            if (sembrado) return;
            sembrado = true;
            // Runs under Contestador so any message box the set-up shows is closed instead of
            // waiting for a click.
            using (new Contestador()) new principalControlador().cargarTablas();
            // Orders RP 1-6 carry statuses 4, 3, 1, 4, 4 and 2. Folios 1, 4 and 5 point to
            // accounting documents 8201, 8202 and 8102, and only 8102 exists in admDocumentos.
            // Folio 3 is cash and its line is invoiced. Folio 2 is credit for 500 with a 200
            // payment, leaving 300 pending.
            Entorno.Ejecutar(@"
INSERT INTO admClientes (CIDCLIENTEPROVEEDOR, CCODIGOCLIENTE, CRAZONSOCIAL, CRFC) VALUES (8101, 'REP-C1', 'Cliente Uno', 'CUN010101AA1'), (8102, 'REP-C2', 'Cliente Dos', 'CDO010101AA2');
INSERT INTO admAgentes (CIDAGENTE, CCODIGOAGENTE, CNOMBREAGENTE) VALUES (8101, 'REP-A1', 'Agente de pruebas Uno');
INSERT INTO admProductos (CIDPRODUCTO, CCODIGOPRODUCTO, CNOMBREPRODUCTO) VALUES (8101, 'REP-P1', 'Tornillo largo'), (8102, 'REP-P2', 'Tuerca fina');
INSERT INTO admUnidadesMedidaPeso (CIDUNIDAD, CNOMBREUNIDAD, CABREVIATURA) VALUES (8101, 'Pieza', 'PZA');
INSERT INTO admConceptos (CIDCONCEPTODOCUMENTO, CCODIGOCONCEPTO, CNOMBRECONCEPTO, CIDDOCUMENTODE) VALUES (8101, 'REP-F', 'Factura', 4);
INSERT INTO admDocumentos (CIDDOCUMENTO, CIDDOCUMENTODE, CIDCONCEPTODOCUMENTO, CIDCLIENTEPROVEEDOR, CSERIEDOCUMENTO, CFOLIO, CFECHA, CTOTAL, CPENDIENTE)
    VALUES (8101, 4, 8101, 8101, 'F', 7, '20310310', 300, 300), (8102, 4, 8101, 8102, 'R', 16, '20310301', 80, 80);
INSERT INTO CSI_Pedidos_ADME (idPedido, idAgente, idCliente, serie, folio, fecha, total, contado, referencia, facturado, estatus, cpendiete, comercial, serieFolio, documentoDE, detalle) VALUES
    (8101, 8101, 8101, 'RP', 1, '20310305', 1160, 0, 'Entregar temprano', 0, 4, 0, 8201, 'R 15', 3, ''),
    (8102, 8101, 8102, 'RP', 2, '20310320', 500, 0, '', 0, 3, 300, NULL, NULL, 0, ''),
    (8103, 8101, 8102, 'RP', 3, '20310325', 200, 1, '', 1, 1, 0, NULL, NULL, NULL, ''),
    (8104, 8101, 8101, 'RP', 4, '20310501', 80, 0, '', 0, 4, 0, 8202, 'R 99', 3, ''),
    (8105, 8101, 8102, 'RP', 5, '20310502', 80, 0, '', 0, 4, 0, 8102, 'R 16', 3, ''),
    (8106, 8101, 8101, 'RP', 6, '20310601', 80, 0, '', 0, 2, 0, NULL, NULL, 0, 'El documento no coincide con el pedido');
INSERT INTO CSI_Movimientos_ADME (idMovimiento, idPedido, idAgente, serie, folio, idProducto, precio, cantidad, idUnidad, total, clista, facturado, precioNeto, almacen, sqlP, detalle)
    SELECT v.idMovimiento, p.idPedido, 8101, 'RP', p.folio, v.idProducto, v.precio, v.cantidad, 8101, v.total, 1, v.facturado, v.neto, 'REP', p.idSql, v.detalle
    FROM (SELECT 1 AS folio, 1 AS idMovimiento, 8101 AS idProducto, 100 AS precio, 2 AS cantidad, 232 AS total, 0 AS facturado, 200 AS neto, 'Finalizado' AS detalle
          UNION ALL SELECT 1, 2, 8102, 200, 4, 928, 0, 800, 'Finalizado'
          UNION ALL SELECT 2, 1, 8101, 100, 5, 500, 0, 500, 'Surtiendo'
          UNION ALL SELECT 3, 1, 8102, 200, 1, 200, 1, 200, 'Pendiente por surtir'
          UNION ALL SELECT 4, 1, 8101, 80, 1, 80, 0, 80, 'Finalizado'
          UNION ALL SELECT 5, 1, 8101, 80, 1, 80, 0, 80, 'Finalizado') v
    INNER JOIN CSI_Pedidos_ADME p ON p.serie = 'RP' AND p.folio = v.folio;
INSERT INTO CSI_Abonos_ADME (fecha, idPedido, idAgente, agenteCobro, formaPago, cantidad)
    SELECT '20310322', idSql, 8101, 'REP-A1', 'Efectivo', 200 FROM CSI_Pedidos_ADME WHERE serie = 'RP' AND folio = 2;");
        }

        /// <summary>
        /// Generated key of an RP order, as text, for the controllers and the queries below.
        /// </summary>
        static string IdSql(int folio) =>
            Entorno.Consultar("SELECT idSql FROM CSI_Pedidos_ADME WHERE serie = 'RP' AND folio = " + folio).Rows[0][0].ToString();

        /// <summary>While it lives, closes every message box the code shows on this thread (a model's error, a
        /// notice), keeping their captions, so a failing job fails its test instead of waiting for a click.</summary>
        sealed class Contestador : IDisposable
        {
            /// <summary>
            /// Caption of each box closed, in order.
            /// </summary>
            public readonly List<string> Titulos = new List<string>();
            /// <summary>
            /// A Windows Forms timer: it ticks only while this thread pumps messages, as a modal
            /// box's loop does.
            /// </summary>
            readonly Timer reloj = new Timer { Interval = 100 };

            public Contestador()
            {
                reloj.Tick += (s, e) =>
                {
                    // Copied with ToList since closing changes OpenForms; several boxes can be
                    // closed in one tick.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        Titulos.Add(f.Text);
                        f.Close();
                    }
                };
                reloj.Start();
            }

            /// <summary>
            /// Disposing the timer stops it, so boxes shown after this point stay open.
            /// </summary>
            public void Dispose() => reloj.Dispose();
        }

        /// <summary>Waits for a task of the screens' code, running the window messages meanwhile as the program's
        /// message loop would (its awaits resume through them).</summary>
        static void Esperar(Task tarea)
        {
            while (!tarea.IsCompleted) Application.DoEvents();
            // GetResult rethrows the task's own exception rather than an AggregateException.
            tarea.GetAwaiter().GetResult();
        }

        static T Buscar<T>(Form f, string nombre) where T : Control => (T)f.Controls.Find(nombre, true)[0];

        static string[] Folios(DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Serie"].Value.ToString() == "RP")
                .Select(r => r.Cells["Folio"].Value.ToString()).OrderBy(x => x).ToArray();

        [Fact]
        public void HistoricoListaLosPedidosDeCadaFiltro()
        {
            using (var mensajes = new Contestador())
            using (var frm = new frmHistorico())
            {
                frm.Show();
                var inicio = Buscar<DateTimePicker>(frm, "dtpInicio");
                var fin = Buscar<DateTimePicker>(frm, "dtpFin");
                var grid = Buscar<DataGridView>(frm, "dgvPedidos");
                inicio.Value = new DateTime(2031, 3, 1);
                fin.Value = new DateTime(2031, 3, 31);
                // The grid refreshes as each filter changes, with no button click; the first range
                // holds folios 1, 2 and 3.
                Assert.Equal(new[] { "1", "2", "3" }, Folios(grid));
                Buscar<ComboBox>(frm, "cmbEstatus").SelectedIndex = 3;   // Finalizado
                // Only folio 1 has estatus 4 within that range.
                Assert.Equal(new[] { "1" }, Folios(grid));
                Buscar<ComboBox>(frm, "cmbEstatus").SelectedIndex = 0;
                Buscar<TextBox>(frm, "tbBusqueda").Text = "Cliente Dos";
                // Folios 2 and 3 belong to client 8102, Cliente Dos.
                Assert.Equal(new[] { "2", "3" }, Folios(grid));
                fin.Value = new DateTime(2031, 5, 31);
                // The longer range adds folio 5, which is also Cliente Dos; folio 6 belongs to
                // Cliente Uno.
                Assert.Equal(new[] { "2", "3", "5" }, Folios(grid));
                Assert.Equal("Crédito", grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Folio"].Value.ToString() == "2").Cells["Estatus"].Value);
                Assert.Empty(mensajes.Titulos);
            }
        }

        /// <summary>The twelve values frmHistoricoDetalle hands its controller, on a form so the grid binds.</summary>
        static historicoDetalleControlador Detalle(string idSql, Form frm)
        {
            // Ten controls placed on the form so their handles exist and the grid can bind;
            // AllowUserToAddRows false keeps a blank new row out of the grid.
            var c = new Control[] { new Label(), new Label(), new Label(), new Label(), new Label(), new Label(), new DataGridView { AllowUserToAddRows = false }, new TextBox(), new Label(), new Label() };
            frm.Controls.AddRange(c);
            frm.Show();
            // The twelve values in the screen's order: idSql, the first nine controls, a false
            // flag, then the last label.
            return new historicoDetalleControlador(new object[] { idSql, c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7], c[8], false, c[9] });
        }

        [Fact]
        public void LiberarUnPedidoCuyoDocumentoYaNoExisteLoRestablece()
        {
            // Folio 4 points to document 8202, which is not in admDocumentos, so the release
            // succeeds.
            string idSql = IdSql(4);
            using (var mensajes = new Contestador())
            using (var frm = new Form())
            {
                var controlador = Detalle(idSql, frm);
                Esperar(controlador.cargarDatos());
                Assert.True(controlador.liberarDocumento().Result);
                Assert.Empty(mensajes.Titulos);
            }
            var pedido = Entorno.Consultar("SELECT estatus, comercial, serieFolio, documentoDE FROM CSI_Pedidos_ADME WHERE idSql = " + idSql).Rows[0];
            // Status goes back to 2 and the document link is cleared: comercial 0, serieFolio
            // empty and documentoDE 0.
            Assert.Equal("2|0||0", string.Join("|", pedido.ItemArray));
            // Its line returns from Finalizado to Surtiendo.
            Assert.Equal("Surtiendo", Entorno.Consultar("SELECT detalle FROM CSI_Movimientos_ADME WHERE sqlP = " + idSql).Rows[0][0]);
        }

        [Fact]
        public void NoLiberaUnPedidoCuyoDocumentoSigueVigente()
        {
            // Folio 5 points to 8102, a document still in admDocumentos, so the release is refused
            // with one 'Liberar pedido' box and status 4 is kept.
            string idSql = IdSql(5);
            using (var mensajes = new Contestador())
            using (var frm = new Form())
            {
                var controlador = Detalle(idSql, frm);
                Esperar(controlador.cargarDatos());
                Assert.False(controlador.liberarDocumento().Result);
                Assert.Equal(new[] { "Liberar pedido" }, mensajes.Titulos);
            }
            Assert.Equal("4", Entorno.Consultar("SELECT estatus FROM CSI_Pedidos_ADME WHERE idSql = " + idSql).Rows[0][0].ToString());
        }

        [Fact]
        public void ElDetalleDeUnPedidoCuyoDocumentoTuvoErrorLoMuestra()
        {
            using (new Contestador())
            using (var frm = new frmHistoricoDetalle { idSQL = IdSql(6) })
            {
                frm.Show();
                // Waits up to 30 seconds for pnlLiberar to be hidden.
                for (var limite = DateTime.Now.AddSeconds(30); Buscar<Panel>(frm, "pnlLiberar").Visible && DateTime.Now < limite; ) Application.DoEvents();   // Load's last step
                Assert.True(Buscar<Panel>(frm, "pnlErrorDocumento").Visible);
            }
        }

        [Fact]
        public void ReporteDeVentasTomaLasRemisionesYLasLineasFacturadas()
        {
            DataTable filas;
            // Uses the first range and product codes REP-P1 to REP-P2. Folio 1 is taken as sent
            // (document 8201, documentoDE 3) and folio 3 through its invoiced line; folio 2 has
            // neither and is left out.
            using (new Contestador()) filas = new modeloReportesVentas().getReporteDetallado(1, new DateTime(2031, 3, 1), new DateTime(2031, 3, 31), "REP-P1", "REP-P2", "");
            Assert.Equal(new[] { "1 REP-P1 232", "1 REP-P2 928", "3 REP-P2 200" },
                filas.Rows.Cast<DataRow>().Select(r => r["folio"] + " " + r["CCODIGOPRODUCTO"] + " " + r["total"]).OrderBy(x => x).ToArray());
            // The summary by product adds up the units of its lines at one price (REP-P2: 4 + 1).
            using (new Contestador()) filas = new modeloReportesVentas().getReporteResumido(1, new DateTime(2031, 3, 1), new DateTime(2031, 3, 31), "REP-P1", "REP-P2", "");
            // REP-P2 totals 928 + 200 = 1128.
            Assert.Equal(new[] { "REP-P1 2 232", "REP-P2 5 1128" },
                filas.Rows.Cast<DataRow>().Select(r => r["CCODIGOPRODUCTO"] + " " + Convert.ToDouble(r["cantidad"]) + " " + r["total"]).ToArray());
        }

        [Fact]
        public void ReporteDeRemisionesTomaLosPedidosEnviadosComoRemision()
        {
            DataTable filas;
            // Folio 1 is the only order with documentoDE 3 in the range; folios 4 and 5 fall
            // outside it.
            using (new Contestador()) filas = new modeloReporteRemision().getallremisiones(new DateTime(2031, 3, 1), new DateTime(2031, 3, 31));
            Assert.Equal(new[] { "1 R 15 REP-C1 1160" }, filas.Rows.Cast<DataRow>().Select(r => r["folio"] + " " + r["serieFolio"] + " " + r["CCODIGOCLIENTE"] + " " + r["total"]).ToArray());
        }

        [Fact]
        public void EstadoDeCuentaTomaCargosAbonosYDocumentos()
        {
            DataTable filas;
            // F 7 and R 16 come from admDocumentos. LC 2 is folio 2, as a 500 charge and its 200
            // payment, and the payment carries CNATURALEZA 1.
            using (new Contestador()) filas = new modeloReporteEstado().getalllabonos(new DateTime(2031, 3, 1), new DateTime(2031, 3, 31), "REP-C1", "REP-C2", "");
            Assert.Equal(new[] { "REP-C1 F 7 300 0", "REP-C2 LC 2 200 1", "REP-C2 LC 2 500 0", "REP-C2 R 16 80 0" },
                filas.Rows.Cast<DataRow>().Select(r => r["CCODIGOCLIENTE"] + " " + r["serie"] + " " + r["folio"] + " " + r["total"] + " " + r["CNATURALEZA"]).OrderBy(x => x).ToArray());
            // Opening balances before April of the same code range: REP-C2's unpaid credit order.
            using (new Contestador()) filas = new modeloReporteEstado().getsaldosinicialescliente("REP-C1", "REP-C2", new DateTime(2031, 4, 1));
            // REP-C2's opening 300 is the 500 charge less the 200 payment; REP-C1 still gets a
            // row, with 0.
            Assert.Equal(new[] { "REP-C1 0", "REP-C2 300" },
                filas.Rows.Cast<DataRow>().Select(r => r["CCODIGOCLIENTE"] + " " + Convert.ToDouble(r["inicial"])).ToArray());
        }

        [Fact]
        public void NotaDePedidoEnPdfConLogoLineasYTotalEnLetra()
        {
            // Each insert is skipped when a row already exists, so the test then expects whichever
            // CNOMBREEMPRESA and CNOMBRECORTO are stored to appear in the PDF.
            Entorno.Ejecutar(@"
IF NOT EXISTS (SELECT * FROM admParametros) INSERT INTO admParametros (CIDEMPRESA, CNOMBREEMPRESA, CNOMBRECORTO, CRFCEMPRESA) VALUES (1, 'Empresa de pruebas SA', 'PRUEBAS', 'EPR010101AAA');
IF NOT EXISTS (SELECT * FROM admDomicilios WHERE CTIPOCATALOGO = 4) INSERT INTO admDomicilios (CIDCATALOGO, CTIPOCATALOGO, CNOMBRECALLE, CNUMEROEXTERIOR, CCODIGOPOSTAL, CCOLONIA, CCIUDAD, CESTADO, CTELEFONO1, CEMAIL)
    VALUES (1, 4, 'Av. Central', '10', '01000', 'Centro', 'Puebla', 'Puebla', '2221234567', 'ventas@pruebas.mx');
IF NOT EXISTS (SELECT * FROM CSI_Parametros_ADME) INSERT INTO CSI_Parametros_ADME (claveEmpresa) VALUES ('PRUEBAS01');");
            string logo = Path.Combine(Path.GetTempPath(), "logo-nota.png");
            // A blank 40 by 20 PNG is enough to place a logo.
            using (var imagen = new Bitmap(40, 20)) imagen.Save(logo, ImageFormat.Png);
            new configuracion().logoPrincipal = logo;
            string archivo = Path.Combine(Path.GetTempPath(), "nota-pedido.pdf");
            // File.Delete does not throw when the file is missing, so a first run works.
            File.Delete(archivo);

            using (var mensajes = new Contestador())
            using (var frm = new Form())
            {
                // The 21 controls of the order screen, in the order pedidoDetalleControlador reads them.
                var c = new List<Control>();
                for (int i = 0; i < 11; i++) c.Add(new Label());
                c.Add(new DataGridView { AllowUserToAddRows = false });
                for (int i = 0; i < 5; i++) c.Add(new TextBox());
                // Indexes 0-10 are labels, 11 is the grid, 12-16 are text boxes, 17 is a label,
                // 18-19 are text boxes and 20 is a label.
                c.Add(new Label()); c.Add(new TextBox()); c.Add(new TextBox()); c.Add(new Label());
                frm.Controls.AddRange(c.ToArray());
                frm.Show();
                // The fifth text box carries the order's idSql and is set before the controller is
                // built from the controls.
                c[16].Text = IdSql(1);
                var controlador = new pedidoDetalleControlador(c.Cast<object>().ToArray());
                controlador.cargarDatos();
                // cargarProducto runs asynchronously; Esperar pumps messages until it finishes.
                Esperar(controlador.cargarProducto());
                // Printed twice: the second print rewrites the same file.
                controlador.imprimirPDF(archivo, controlador.parametros());
                controlador.imprimirPDF(archivo, controlador.parametros());
                // Each print shows an 'Impresión' box, which Contestador closes.
                Assert.Equal(new[] { "Impresión", "Impresión" }, mensajes.Titulos);
            }

            var lector = new PdfReader(archivo);
            // Builds the text of every page: each content stream is decoded as Windows-1252, and
            // each parenthesized PDF string, escapes included, is collected with a trailing space.
            string texto = string.Concat(Enumerable.Range(1, lector.NumberOfPages).Select(p =>
                string.Concat(Regex.Matches(Encoding.GetEncoding(1252).GetString(lector.GetPageContent(p)), @"\(((?:\\.|[^\\)])*)\)").Cast<Match>()
                    .Select(m => Regex.Unescape(m.Groups[1].Value) + " "))));
            var empresa = Entorno.Consultar("SELECT CNOMBREEMPRESA, CNOMBRECORTO FROM admParametros").Rows[0];
            // With no contact, RFC, regime or representative the logo spans the four header rows (the agent's on two lines) beside both names.
            Assert.Contains(" Do", Encoding.GetEncoding(1252).GetString(lector.GetPageContent(1)));
            // Expects both company names, the client, both products, and 1160 (folio 1's total)
            // written in words.
            foreach (string esperado in new[] { empresa[0].ToString(), empresa[1].ToString(), "Cliente Uno", "Tornillo largo", "Tuerca fina", "mil ciento sesenta pesos 00/100 M.N" })
                Assert.Contains(esperado, texto);
        }
    }
}
