/*
 * Drives the order screens end to end. Each test seeds orders with DatosPedidos' statically
 * imported helpers, opens a form through a Pantalla, fills its controls, clicks a button by name
 * and waits on a condition. It then checks the company tables, the admDocumentos rows and the web
 * API. Preparar runs before every test, and most tests use a series of their own so their orders
 * stay apart. Most totals asserted follow 116 per unit: 2 units give 232, and 1 + 3 units give
 * 464.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Admin_pedidos.vistas;
using Newtonsoft.Json.Linq;
using Xunit;
using static EnterpriseApps.Tests.DatosPedidos;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The order jobs, driven through the order screens (their controls, buttons and controllers)
    /// against the SQL Server, web API and SDK stand-ins.
    /// </summary>
    public class PedidosTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Preparar runs before every one.
        /// </summary>
        public PedidosTests() => Preparar();

        /// <summary>
        /// Opens an order's detail screen with agent 701 and holds the test until lblCantidad has
        /// text, so nothing touches the screen before it has filled in.
        /// </summary>
        static frmPedidoDetalle Detalle(Pantalla p, int idSql)
        {
            var detalle = p.Mostrar(new frmPedidoDetalle { idSql = idSql.ToString(), idPedido = "0", idAgente = "701" });
            p.Esperar(() => Pantalla.Control<Label>(detalle, "lblCantidad").Text != "");
            return detalle;
        }

        [Fact]
        public void DescargaLosPedidosDeLaApiConSusMovimientos()
        {
            // Web orders 901 and 902 in series WA: folio 1 with one line of 2 units, folio 2 with
            // lines of 1 and 3. That makes three lines in all, all pending in warehouse PED, and
            // 902 totals (1 + 3) × 116 = 464.
            PedidoWeb(901, "WA", 1, 2);
            PedidoWeb(902, "WA", 2, 1, 3);
            using (var p = new Pantalla())
            {
                var lista = p.Mostrar(new frmPedido());
                p.Clic(lista, "btnDescargar");
                // The button becoming enabled again is how the test knows the download has ended.
                p.Esperar(() => Pantalla.Control<Button>(lista, "btnDescargar").Enabled);
                var grid = Pantalla.Control<DataGridView>(lista, "dgvPedidos");
                Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => r.Cells["Serie"].Value.ToString() == "WA"));
            }
            var pedidos = Entorno.Consultar("select idSql, folio, total, estatus from CSI_Pedidos_ADME where serie = 'WA' order by folio");
            Assert.Equal(new[] { "1", "2" }, pedidos.Rows.Cast<System.Data.DataRow>().Select(r => r["folio"].ToString()));
            Assert.Equal(464.0, Convert.ToDouble(pedidos.Rows[1]["total"]));
            Assert.Equal(3, Convert.ToInt32(Valor("select count(*) from CSI_Movimientos_ADME where sqlP in (select idSql from CSI_Pedidos_ADME where serie = 'WA') and detalle = 'Pendiente por surtir' and almacen = 'PED'")));
            // Once downloaded, the WA orders no longer appear in the API list ending in /0.
            Assert.DoesNotContain(ApiGet("pedidos/pedidos_" + Clave + "/0"), o => (string)o["serie"] == "WA");
        }

        [Fact]
        public void UnFolioYaUsadoSeDescargaConElSiguienteYLaApiSeRefolia()
        {
            // Folio 5 of series WB already exists locally, so web order 903 with the same folio is
            // stored as folio 6, and the API's copy is renumbered to 6 as well.
            PedidoLocal("WB", 5, 1, 1, "PED", 1);
            PedidoWeb(903, "WB", 5, 2);
            using (var p = new Pantalla())
            {
                var lista = p.Mostrar(new frmPedido());
                p.Clic(lista, "btnDescargar");
                p.Esperar(() => Pantalla.Control<Button>(lista, "btnDescargar").Enabled);
            }
            Assert.Equal(903, Convert.ToInt32(Valor("select idPedido from CSI_Pedidos_ADME where serie = 'WB' and folio = 6")));
            Assert.Contains(ApiGet("pedidos/pedidos_" + Clave), o => (string)o["serie"] == "WB" && (int)o["folio"] == 6);
        }

        [Fact]
        public void ElEstatusCambiaEnElPedidoYSusLineas()
        {
            // Series EA, folio 1, status 1, lines of 1 and 2 units in PED; picking index 1 in the
            // status box sets status 2, and both lines turn to 'Surtiendo'.
            int id = PedidoLocal("EA", 1, 1, 1, "PED", 1, 2);
            using (var p = new Pantalla())
            {
                var detalle = Detalle(p, id);
                Pantalla.Control<ComboBox>(detalle, "cmbEstatus").SelectedIndex = 1;
                p.Clic(detalle, "btnEstatus");
                p.Esperar(() => p.Mensajes.Contains("Estatus actualizado"));
            }
            Assert.Equal(2, Convert.ToInt32(Valor($"select estatus from CSI_Pedidos_ADME where idSql = {id}")));
            Assert.Equal(2, Convert.ToInt32(Valor($"select count(*) from CSI_Movimientos_ADME where sqlP = {id} and detalle = 'Surtiendo'")));
        }

        [Fact]
        public void AlEditarUnaLineaElTotalDelPedidoLaSigue()
        {
            int id = PedidoLocal("EB", 1, 1, 1, "PED", 1, 2);
            // The order's lowest-id line: raised from 1 to 3 units, it totals 3 × 116 = 348, and
            // the order becomes (3 + 2) × 116 = 580.
            int linea = Convert.ToInt32(Valor($"select top 1 idSql from CSI_Movimientos_ADME where sqlP = {id} order by idSql"));
            using (var p = new Pantalla())
            {
                var detalle = Detalle(p, id);
                // As the detail screen opens the line editor for the selected line.
                var editor = p.Mostrar(new frmMovEditNew(detalle)
                {
                    idPedido = "1", idAgente = "701", sqlP = id.ToString(), idMov = linea.ToString(), listaC = "1", nuevo = false,
                    dgvMov = Pantalla.Control<DataGridView>(detalle, "dgvMovimientos"), serie = "EB", folio = 1
                });
                Pantalla.Control<TextBox>(editor, "tbCantidad").Text = "3";
                p.Clic(editor, "btnGuardar");
                // Both sides are formatted as currency in the current culture, so the wait matches
                // whatever culture runs the tests.
                p.Esperar(() => Pantalla.Control<Label>(detalle, "lblTotal").Text == (5 * 116.0).ToString("C"));
            }
            Assert.Equal(348.0, Convert.ToDouble(Valor($"select total from CSI_Movimientos_ADME where idSql = {linea}")));
            Assert.Equal(580.0, Convert.ToDouble(Valor($"select total from CSI_Pedidos_ADME where idSql = {id}")));
        }

        [Fact]
        public void EnviarAComercialCreaElDocumentoYFinalizaElPedido()
        {
            int id = PedidoLocal("EC", 1, 2, 1, "PED", 1, 2);
            int documentos;
            using (var p = new Pantalla())
            {
                var detalle = Detalle(p, id);
                p.Clic(detalle, "btnEnviar");
                p.Esperar(() => p.Mensajes.Any(m => m.EndsWith("realizado con éxito")));
                documentos = Convert.ToInt32(Valor("select count(*) from admDocumentos"));
                // A second click after the document exists must not add another one, as the count
                // compared after the screen closes shows.
                p.Clic(detalle, "btnEnviar");
            }
            Assert.Equal(documentos, Convert.ToInt32(Valor("select count(*) from admDocumentos")));
            var pedido = Entorno.Consultar($"select estatus, comercial, documentoDE, serieFolio from CSI_Pedidos_ADME where idSql = {id}").Rows[0];
            // Status 4 and document type 3 mark the order as sent; serieFolio is 'RP' plus the new
            // document's folio, and the document totals (1 + 2) × 116 = 348 over two movements.
            Assert.Equal(4, Convert.ToInt32(pedido["estatus"]));
            Assert.Equal(3, Convert.ToInt32(pedido["documentoDE"]));
            var documento = Entorno.Consultar($"select CTOTAL, CSERIEDOCUMENTO, CFOLIO from admDocumentos where CIDDOCUMENTO = {pedido["comercial"]}").Rows[0];
            Assert.Equal(348.0, Convert.ToDouble(documento["CTOTAL"]));
            Assert.Equal("RP " + documento["CFOLIO"], pedido["serieFolio"]);
            Assert.Equal(2, Convert.ToInt32(Valor($"select count(*) from admMovimientos where CIDDOCUMENTO = {pedido["comercial"]}")));
            Assert.Equal(2, Convert.ToInt32(Valor($"select count(*) from CSI_Movimientos_ADME where sqlP = {id} and detalle = 'Finalizado'")));
        }

        [Fact]
        public void SinExistenciaElDetalleMuestraLaDeCadaLineaYMarcaSoloLaQueFalta()
        {
            int id = PedidoLocal("ED", 1, 2, 1, "PED", 8, 1);
            int documentos = Convert.ToInt32(Valor("select count(*) from admDocumentos"));
            // The 1-unit line moves to product 702 and stock becomes compulsory. Warehouse 701
            // gets period-12 entries of 5 for product 701 and 496 for 702, so the 8 units asked of
            // PPED1 exceed its 5, while PPED2's 1 unit is covered. An exercise row for the current
            // year is added only when none exists.
            Entorno.Ejecutar($@"UPDATE CSI_Movimientos_ADME SET idProducto = 702 WHERE sqlP = {id} AND cantidad = 1
              UPDATE admParametros SET CBANOBLIGATORIOEXISTENCIA = 1
              IF NOT EXISTS (SELECT * FROM admEjercicios) INSERT INTO admEjercicios (CIDEJERCICIO, CEJERCICIO) VALUES (701, YEAR(GETDATE()))
              DELETE FROM admExistenciaCosto WHERE CIDALMACEN = 701
              INSERT INTO admExistenciaCosto (CIDEJERCICIO, CIDPRODUCTO, CIDALMACEN, CTIPOEXISTENCIA, CENTRADASPERIODO12) VALUES (701, 701, 701, 1, 5), (701, 702, 701, 1, 496)");
            System.Data.DataTable existencias = null;
            // A Windows Forms timer ticks on the UI thread whenever messages are pumped, so it can
            // reach the stock dialog while the click is still being handled, copy its grid's table
            // and close it.
            var dialogo = new Timer { Interval = 50 };
            dialogo.Tick += (s, e) =>
            {
                var forma = Application.OpenForms.OfType<frmProductoExistencia>().FirstOrDefault();
                if (forma == null) return;
                existencias = (System.Data.DataTable)Pantalla.Control<DataGridView>(forma, "dgvProductos").DataSource;
                forma.Close();
            };
            try
            {
                using (var p = new Pantalla())
                {
                    var detalle = Detalle(p, id);
                    dialogo.Start();
                    p.Clic(detalle, "btnEnviar");
                    p.Esperar(() => existencias != null);
                    Assert.Contains("No se pudo mandar a comercial por falta de existencia en los siguientes productos.", p.Mensajes);
                }
            }
            finally
            {
                dialogo.Stop();
                // Compulsory stock is switched off again even when the test fails, because the
                // other tests work on the same company parameters.
                Entorno.Ejecutar("UPDATE admParametros SET CBANOBLIGATORIOEXISTENCIA = 0");
            }
            // Rows sorted by code and printed in invariant culture with no decimals: PPED1 asks 8
            // against 5 and is short, while PPED2 asks 1 against 496.
            Assert.Equal(new[] { "PPED1 8 5 False", "PPED2 1 496 True" }, existencias.Rows.Cast<System.Data.DataRow>().OrderBy(r => r["CCODIGOPRODUCTO"])
                .Select(r => FormattableString.Invariant($"{r["CCODIGOPRODUCTO"]} {Convert.ToDecimal(r["cantidad"]):0} {Convert.ToDecimal(r["existencia"]):0} {r["existenciaSuficiente"]}")));
            // The shortage stops the send before any document is written.
            Assert.Equal(documentos, Convert.ToInt32(Valor("select count(*) from admDocumentos")));
        }

        [Fact]
        public void FacturarMontoCreaLaFacturaConElConceptoDeFabrica()
        {
            int id = PedidoLocal("EG", 1, 4, 1, "PED", 1, 2);
            int documentos;
            using (var p = new Pantalla())
            {
                var detalle = Detalle(p, id);
                Pantalla.Control<TextBox>(detalle, "tbMontoFactura").Text = "400";
                p.Clic(detalle, "btnFacturar");
                p.Esperar(() => p.Mensajes.Any(m => m.StartsWith("Se generó correctamente")));
                documentos = Convert.ToInt32(Valor("select count(*) from admDocumentos"));
                // Clicked again once the invoice exists; the document count must not change.
                p.Clic(detalle, "btnFacturar");
            }
            Assert.Equal(documentos, Convert.ToInt32(Valor("select count(*) from admDocumentos")));
            var pedido = Entorno.Consultar($"select comercial, serieFolio from CSI_Pedidos_ADME where idSql = {id}").Rows[0];
            var documento = Entorno.Consultar("select c.CCODIGOCONCEPTO, d.CSERIEDOCUMENTO, d.CFOLIO, d.CTOTAL from admDocumentos d inner join admConceptos c " +
                $"on c.CIDCONCEPTODOCUMENTO = d.CIDCONCEPTODOCUMENTO where d.CIDDOCUMENTO = {pedido["comercial"]}").Rows[0];
            // The invoice uses concept code 4 and series F, and serieFolio becomes 'F' plus its
            // folio.
            Assert.Equal("4|F|348", documento["CCODIGOCONCEPTO"] + "|" + documento["CSERIEDOCUMENTO"] + "|" + Convert.ToDouble(documento["CTOTAL"]));
            Assert.Equal("F " + documento["CFOLIO"], pedido["serieFolio"]);
        }

        [Fact]
        public void UnPedidoACreditoSeFacturaUnaSolaVezConLaSerieDelConcepto()
        {
            // A credit order of 2 units, so 232 is due; frmAbonos receives that amount along with
            // the customer code.
            int id = PedidoLocal("EH", 1, 4, 0, "PED", 2);
            int documentos;
            using (var p = new Pantalla())
            {
                var abonos = p.Mostrar(new frmAbonos(id.ToString(), "CPED1", "232"));
                p.Clic(abonos, "btnFacturar");
                p.Esperar(() => p.Mensajes.Any(m => m.StartsWith("Se generó correctamente")));
                documentos = Convert.ToInt32(Valor("select count(*) from admDocumentos"));
                p.Clic(abonos, "btnFacturar");
                abonos.Close();
                // A freshly opened payments screen for the invoiced order keeps btnFacturar
                // disabled.
                Assert.False(Pantalla.Control<Button>(p.Mostrar(new frmAbonos(id.ToString(), "CPED1", "232")), "btnFacturar").Enabled);
            }
            Assert.Equal(documentos, Convert.ToInt32(Valor("select count(*) from admDocumentos")));
            var pedido = Entorno.Consultar($"select comercial, serieFolio from CSI_Pedidos_ADME where idSql = {id}").Rows[0];
            var documento = Entorno.Consultar($"select CSERIEDOCUMENTO, CFOLIO, CTOTAL from admDocumentos where CIDDOCUMENTO = {pedido["comercial"]}").Rows[0];
            Assert.Equal("F " + documento["CFOLIO"], pedido["serieFolio"]);
            Assert.Equal(232.0, Convert.ToDouble(documento["CTOTAL"]));
        }

        [Fact]
        public void UnaLineaDeOtroAlmacenNoSeEnviaAComercial()
        {
            // A line in warehouse OTRO rather than the concept's warehouse: the send is refused
            // with a message, the order keeps status 2 and no document is created.
            int id = PedidoLocal("ED", 1, 2, 1, "OTRO", 1);
            int documentos = Convert.ToInt32(Valor("select count(*) from admDocumentos"));
            using (var p = new Pantalla())
            {
                var detalle = Detalle(p, id);
                p.Clic(detalle, "btnEnviar");
                // The button being enabled again marks the end of the refused attempt.
                p.Esperar(() => Pantalla.Control<Button>(detalle, "btnEnviar").Enabled);
                Assert.Contains("EL almacén del movimiento es diferente al configurado en el concepto.", p.Mensajes);
            }
            Assert.Equal(2, Convert.ToInt32(Valor($"select estatus from CSI_Pedidos_ADME where idSql = {id}")));
            Assert.Equal(documentos, Convert.ToInt32(Valor("select count(*) from admDocumentos")));
        }

        [Fact]
        public void UnPedidoDeMostradorSeGuardaYSeEnviaALaApi()
        {
            using (var p = new Pantalla())
            {
                var nuevo = p.Mostrar(new frmNuevoPedido());
                // Waits for the new-order screen to show folio 1; the saved order is later found
                // as series AP, folio 1, with 2 × 116 = 232.
                p.Esperar(() => Pantalla.Control<Label>(nuevo, "lblFolio").Text == "1");
                Pantalla.Control<TextBox>(nuevo, "tbCodCliente").Text = "CPED1";
                Pantalla.Control<TextBox>(nuevo, "tbCodProdcucto").Text = "PPED1";
                Pantalla.Control<TextBox>(nuevo, "tbCantidad").Text = "2";
                Pantalla.Control<TextBox>(nuevo, "tbReferencia").Text = "Mostrador";
                // Saving comes only after the grid holds the one added line.
                p.Clic(nuevo, "btnAgregar");
                p.Esperar(() => Pantalla.Control<DataGridView>(nuevo, "dgvMov").Rows.Count == 1);
                p.Clic(nuevo, "btnGuardar");
                p.Esperar(() => p.Mensajes.Contains("Pedido guardado"));
            }
            var pedido = Entorno.Consultar("select idSql, total, referencia from CSI_Pedidos_ADME where serie = 'AP' and folio = 1").Rows[0];
            Assert.Equal(232.0, Convert.ToDouble(pedido["total"]));
            Assert.Equal(1, Convert.ToInt32(Valor($"select count(*) from CSI_Movimientos_ADME where sqlP = {pedido["idSql"]} and cantidad = 2")));
            // The desk order is posted in the background.
            JToken web = null;
            // Polls the API up to 100 times, 100 ms apart (about 10 s in all), until an AP order
            // appears.
            for (int i = 0; i < 100 && web == null; i++, System.Threading.Thread.Sleep(100))
                web = ApiGet("pedidos/pedidos_" + Clave).FirstOrDefault(o => (string)o["serie"] == "AP");
            Assert.Equal(1, (int)web["folio"]);
            Assert.Equal(232m, (decimal)web["total"]);
            // Exactly one movement line is stored on the API for AP folio 1.
            Assert.Single(ApiGet("movimientos/" + Clave + "/AP/1/701"));
        }

        [Fact]
        public void UnPrecioEscritoConPreciosPorVolumenTomaElDeVolumenSiEsMenor()
        {
            // Product 702 gets 40 as its list-2 price and a list-2 volume range of 5 to 100 units,
            // which the 10 units entered below fall within.
            Entorno.Ejecutar(@"UPDATE admProductos SET CPRECIO2 = 40 WHERE CIDPRODUCTO = 702
                DELETE FROM CSI_rangoPrecio_ADME WHERE id_pro = 702
                INSERT INTO CSI_rangoPrecio_ADME (id_pro, lista, minimo, maximo) VALUES (702, 2, 5, 100)");
            Admin_pedidos.Properties.Settings.Default.Volumen = true;
            using (var p = new Pantalla())
            {
                var nuevo = p.Mostrar(new frmNuevoPedido());
                // OnDoubleClick is protected, so the test calls it through reflection to raise the
                // box's DoubleClick the way a user's double click would.
                var precio = Pantalla.Control<TextBox>(nuevo, "tbPrecio");
                // A double click on the price before a product only warns: choosing one opens the box again.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(precio, new object[] { EventArgs.Empty });
                Assert.Equal(new[] { "No se puede acceder a una lista de precios de un producto inválido." }, p.Mensajes);
                // Cleared so that the later Assert.Empty sees only messages from adding the line.
                p.Mensajes.Clear();
                Pantalla.Control<TextBox>(nuevo, "tbCodCliente").Text = "CPED1";
                Pantalla.Control<TextBox>(nuevo, "tbCodProdcucto").Text = "PPED2";
                Assert.False(precio.ReadOnly);
                Pantalla.Control<TextBox>(nuevo, "tbCantidad").Text = "10";
                precio.Text = "45";   // in no price list
                p.Clic(nuevo, "btnAgregar");
                // Stops on a grid row or on any message, so a refusal ends the wait at once and
                // then fails Assert.Empty.
                p.Esperar(() => Pantalla.Control<DataGridView>(nuevo, "dgvMov").Rows.Count == 1 || p.Mensajes.Any());
                Assert.Empty(p.Mensajes);
                Assert.Equal(464m.ToString("C"), Pantalla.Control<Label>(nuevo, "lblTotal").Text);   // 10 at list 2's 40, plus 16%
            }
        }

        [Fact]
        public void UnPedidoTerminadoSeRemisionaEnLote()
        {
            // A finished order (status 4) with lines of 1, 2 and 5 units. With the 5 marked as
            // invoiced, the remission carries two movements totalling (1 + 2) × 116 = 348.
            int id = PedidoLocal("EE", 1, 4, 1, "PED", 1, 2, 5);
            // The line of 5 was already invoiced from the order's detail.
            Entorno.Ejecutar($"update CSI_Movimientos_ADME set facturado = 1 where sqlP = {id} and cantidad = 5");
            using (var p = new Pantalla())
            {
                var remision = p.Mostrar(new frmRemision());
                var grid = Pantalla.Control<DataGridView>(remision, "dgvRemisiones");
                // Ticks this order's checkbox cell, found by idSql, as a user would before
                // sending.
                grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["idSql"].Value.ToString() == id.ToString()).Cells["cCheck"].Value = true;
                p.Clic(remision, "btnEnviar");
                p.Esperar(() => Pantalla.Control<Button>(remision, "btnEnviar").Enabled);
                Assert.Contains("Documento realizado con éxito", p.Mensajes);
                // A remitted order drops off the screen's list.
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells["idSql"].Value.ToString() == id.ToString());
            }
            var pedido = Entorno.Consultar($"select comercial, documentoDE, estatus, serieFolio from CSI_Pedidos_ADME where idSql = {id}").Rows[0];
            Assert.Equal(3, Convert.ToInt32(pedido["documentoDE"]));
            Assert.Equal("4", pedido["estatus"].ToString());
            var documento = Entorno.Consultar($"select CSERIEDOCUMENTO, CFOLIO, CTOTAL, CIDAGENTE, COBSERVACIONES from admDocumentos where CIDDOCUMENTO = {pedido["comercial"]}").Rows[0];
            Assert.Equal(documento["CSERIEDOCUMENTO"] + " " + documento["CFOLIO"], pedido["serieFolio"].ToString());
            Assert.Equal(348.0, Convert.ToDouble(documento["CTOTAL"]));
            // Agent 701, plus observations built from the order's series and folio.
            Assert.Equal("701|Pedido EE 1", documento["CIDAGENTE"] + "|" + documento["COBSERVACIONES"]);
            Assert.Equal(2, Convert.ToInt32(Valor($"select count(*) from admMovimientos where CIDDOCUMENTO = {pedido["comercial"]}")));
        }

        [Fact]
        public void UnAbonoAUnPedidoACreditoBajaSuSaldo()
        {
            int id = PedidoLocal("EF", 1, 4, 0, "PED", 2);
            using (var p = new Pantalla())
            {
                var abonos = p.Mostrar(new frmAbonos(id.ToString(), "CPED1", "232"));
                Pantalla.Control<TextBox>(abonos, "tbAbono").Text = "100";
                p.Clic(abonos, "btnAbonar");
                p.Esperar(() => p.Mensajes.Contains("Abono registrado"));
                // 232 − 100 leaves 132 pending, shown as currency on screen and stored in
                // cpendiete.
                Assert.Equal(132.0.ToString("C"), Pantalla.Control<Label>(abonos, "lblPendiente").Text);
            }
            var abono = Entorno.Consultar($"select idAgente, agenteCobro, formaPago, cantidad from CSI_Abonos_ADME where idPedido = {id}").Rows[0];
            // The payment row records agent 701, the SDK user SUPERVISOR as collector, and cash as
            // the form of payment.
            Assert.Equal("701|SUPERVISOR|Efectivo|100", string.Join("|", abono.ItemArray));
            Assert.Equal(132.0, Convert.ToDouble(Valor($"select cpendiete from CSI_Pedidos_ADME where idSql = {id}")));
        }
    }
}
