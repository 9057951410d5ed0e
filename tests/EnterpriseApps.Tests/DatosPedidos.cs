/*
 * Seeds the order screens' company and drives its Windows Forms screens in tests. Preparar resets
 * the saved settings to adPEDIDOS on every call but creates tables and reference rows only once
 * per process. PedidoWeb then writes an order to the web API's tables through Api, and PedidoLocal
 * writes one to the company database. Pantalla sets the culture, answers message boxes on a timer
 * and, in Esperar, pumps messages until a condition holds, undoing its changes in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Admin_pedidos.Properties;
using Admin_pedidos.controlador;
using Newtonsoft.Json.Linq;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// Test data of the order screens, in the company adPEDIDOS: the app's tables (the desktop's own
    /// DDL), a few accounting rows (ids 701-702), the web API's order tables (the DDL the desktop
    /// posts), and the settings the configuration screens would leave.
    /// </summary>
    static class DatosPedidos
    {
        public const string Clave = "PEDIDOS";
        /// <summary>
        /// Static, so once the first call has seeded, later calls in the same process only rewrite
        /// settings.
        /// </summary>
        static bool listo;

        public static void Preparar()
        {
            Entorno.Preparar("ad" + Clave);
            new configuracion().preciosMargen = "false";
            var s = Settings.Default;
            // These codes match the rows seeded below: concept REMPED with series RP, warehouse
            // PED and agent 701.
            s.codRemision = "REMPED"; s.serieRemision = "RP"; s.codigoAlmacen = "PED"; s.almacen = "Almacén pedidos";
            s.idAgente = "701"; s.SerieAgente = "AP"; s.clientOrder = true; s.ConfiguracionCompleta = true;
            // The invoice concept and series as the app ships them.
            s.ConceptoFactura = (string)s.Properties["ConceptoFactura"].DefaultValue; s.serieFactura = (string)s.Properties["serieFactura"].DefaultValue;
            // Reset on every call so that flags saved by an earlier test don't carry over.
            s.envioAutomatico = false; s.CrearConsignas = false; s.precioIva = 0; s.Volumen = false; s.soloExistencia = false;
            s.Save();
            // Settings were saved above, so they are reset even when the seeding is skipped.
            if (listo) return;
            listo = true;
            // Creates the app's CSI_ tables, which the inserts below need.
            new principalControlador().cargarTablas();
            // Only the parameters row is guarded here; the other inserts rely on the listo flag.
            // Product 701's price of 100 and tax of 16, and client 701's list 1, are the values
            // the order helpers write.
            Entorno.Ejecutar(@"IF NOT EXISTS (SELECT * FROM CSI_Parametros_ADME) INSERT INTO CSI_Parametros_ADME (claveEmpresa) VALUES ('PEDIDOS')
              INSERT INTO admParametros (CNOMBREEMPRESA, CBANOBLIGATORIOEXISTENCIA, CPRECIOSCONIVA) VALUES ('Empresa de pedidos', 0, 0)
              INSERT INTO admClientes (CIDCLIENTEPROVEEDOR, CCODIGOCLIENTE, CRAZONSOCIAL, CLISTAPRECIOCLIENTE) VALUES (701, 'CPED1', 'Cliente de pedidos', 1)
              INSERT INTO admAgentes (CIDAGENTE, CCODIGOAGENTE, CNOMBREAGENTE) VALUES (701, 'APED', 'Agente de pedidos')
              INSERT INTO admUnidadesMedidaPeso (CIDUNIDAD, CNOMBREUNIDAD, CABREVIATURA) VALUES (701, 'Pieza', 'PZA')
              INSERT INTO admAlmacenes (CIDALMACEN, CCODIGOALMACEN, CNOMBREALMACEN) VALUES (701, 'PED', 'Almacén pedidos'), (702, 'OTRO', 'Otro almacén')
              INSERT INTO admProductos (CIDPRODUCTO, CCODIGOPRODUCTO, CNOMBREPRODUCTO, CIDUNIDADBASE, CIDUNIDADVENTA, CPRECIO1, CIMPUESTO1)
                VALUES (701, 'PPED1', 'Producto uno', 701, 701, 100, 16), (702, 'PPED2', 'Producto dos', 701, 701, 50, 16)
              INSERT INTO admConceptos (CIDCONCEPTODOCUMENTO, CCODIGOCONCEPTO, CNOMBRECONCEPTO, CIDDOCUMENTODE, CSERIEPOROMISION, CIDALMASUM)
                VALUES (701, 'REMPED', 'Remisión pedidos', 3, 'RP', 701), (702, '4', 'Factura pedidos', 4, 'F', 701)");
            // IF NOT EXISTS keeps the web table and its rows across runs; the suffix is the
            // company key.
            Api("tablas", @"CREATE TABLE IF NOT EXISTS `pedidos_" + Clave + @"`(`idPedido` int(11) NOT NULL, `idAgente` int(11) NOT NULL,
                `idCliente` int(11) NOT NULL, `referencia` varchar(100) NOT NULL, `fecha` datetime NOT NULL, `total` decimal(18,4) NOT NULL,
                `contado` int(11) NOT NULL, `facturado` int(11) NOT NULL, `montoFactura` decimal(18,4) NOT NULL, `descargado` int(11) NOT NULL,
                `serie` varchar(3) NOT NULL, `folio` int(11) NOT NULL, `created_at` timestamp NULL DEFAULT NULL, `updated_at` timestamp NULL DEFAULT NULL);");
            Api("tablas", @"CREATE TABLE IF NOT EXISTS `movimientos_" + Clave + @"`(`idMovimiento` int(11) NOT NULL, `idPedido` int(11) NOT NULL,
                `idAgente` int(11) NOT NULL, `serie` varchar(3) NOT NULL, `folio` int(11) NOT NULL, `idProducto` int(11) NOT NULL,
                `precio` decimal(18,4) NOT NULL, `cantidad` decimal(18,4) NOT NULL, `idUnidad` int(11) NOT NULL, `total` decimal(18,4) NOT NULL,
                `promocion` int(11) NOT NULL, `clista` int(11) NOT NULL, `precioNeto` decimal(18,4) NOT NULL, `created_at` timestamp NULL DEFAULT NULL,
                `updated_at` timestamp NULL DEFAULT NULL, `almacen` varchar(255) NOT NULL);");
        }

        /// <summary>Runs raw MySQL on the web API as the desktop does (form field insertQuery).</summary>
        public static void Api(string recurso, string consulta)
        {
            // UploadValues posts a form and throws WebException on an error status, so a rejected
            // query fails the test.
            using (var web = new WebClient())
                web.UploadValues("http://127.0.0.1:18080/api/" + recurso, new NameValueCollection { { "insertQuery", consulta } });
        }

        public static JArray ApiGet(string ruta)
        {
            // UTF-8 so that accented text decodes; the reply must be a JSON array.
            using (var web = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                return JArray.Parse(web.DownloadString("http://127.0.0.1:18080/api/" + ruta));
        }

        /// <summary>An order taken on the phone (not downloaded yet) with lines of product 701 at 100 plus 16%.</summary>
        public static void PedidoWeb(int idPedido, string serie, int folio, params double[] cantidades)
        {
            // Each line is quantity times 116, rounded to cents: quantities 2 and 1.5 give 232 +
            // 174 = 580.
            double total = cantidades.Sum(c => Math.Round(c * 116, 2));
            // Invariant formatting writes decimals with a period, whatever culture Pantalla has
            // set.
            Api("productos", FormattableString.Invariant($@"INSERT INTO pedidos_{Clave} (idPedido, idAgente, idCliente, referencia, fecha, total,
                contado, facturado, montoFactura, descargado, serie, folio) VALUES ({idPedido}, 701, 701, 'Pedido web {folio}', NOW(), {total}, 1, 0, 0, 0, '{serie}', {folio})"));
            // Line ids start at 1. precioNeto is the untaxed amount: 200 for 2 units, against a
            // total of 232.
            for (int i = 0; i < cantidades.Length; i++)
                Api("productos", FormattableString.Invariant($@"INSERT INTO movimientos_{Clave} (idMovimiento, idPedido, idAgente, serie, folio, idProducto,
                    precio, cantidad, idUnidad, total, promocion, clista, precioNeto, almacen) VALUES ({i + 1}, {idPedido}, 701, '{serie}', {folio}, 701,
                    100, {cantidades[i]}, 701, {Math.Round(cantidades[i] * 116, 2)}, 0, 1, {cantidades[i] * 100}, 'PED')"));
        }

        /// <summary>An order already in the company database, with lines of product 701 at 100 plus 16%; returns its idSql.</summary>
        public static int PedidoLocal(string serie, int folio, int estatus, int contado, string almacen, params double[] cantidades)
        {
            double total = cantidades.Sum(c => Math.Round(c * 116, 2));
            // idPedido takes the folio. cpendiete is 0 for a cash order and the whole total on
            // credit, for example 232 for one line of 2 units.
            Entorno.Ejecutar(FormattableString.Invariant($@"INSERT INTO CSI_Pedidos_ADME (idPedido, idAgente, idCliente, serie, folio,
                fecha, total, contado, referencia, facturado, montoFactura, estatus, cpendiete, salidaAlmacen) VALUES ({folio}, 701, 701, '{serie}', {folio},
                GETDATE(), {total}, {contado}, 'Pedido {serie} {folio}', 0, 0, {estatus}, {(contado == 1 ? 0 : total)}, 0)"));
            // The newest idSql is the header just written, as long as no other insert runs in
            // between.
            int id = Convert.ToInt32(Valor("select max(idSql) from CSI_Pedidos_ADME"));
            // Lines link to that header through sqlP.
            foreach (double c in cantidades)
                Entorno.Ejecutar(FormattableString.Invariant($@"INSERT INTO CSI_Movimientos_ADME (idMovimiento, idPedido, idAgente, serie, folio, idProducto,
                    precio, cantidad, idUnidad, total, promocion, clista, facturado, precioNeto, almacen, sqlP, detalle) VALUES (0, {folio}, 701, '{serie}',
                    {folio}, 701, 100, {c}, 701, {Math.Round(c * 116, 2)}, 0, 1, 0, {c * 100}, '{almacen}', {id}, 'Pendiente por surtir')"));
            return id;
        }

        /// <summary>
        /// First cell of the first row; an empty result throws.
        /// </summary>
        public static object Valor(string sql) => Entorno.Consultar(sql).Rows[0][0];
    }

    /// <summary>
    /// Runs the app's screens on the test thread under the Mexican culture the app is written for:
    /// pumps their messages while waiting, answers every message box (Yes/OK) and keeps its text.
    /// </summary>
    sealed class Pantalla : IDisposable
    {
        /// <summary>
        /// Text of each answered box and each UI exception; Esperar's timeout message repeats it.
        /// </summary>
        public readonly List<string> Mensajes = new List<string>();
        /// <summary>
        /// Ticks on this thread only while messages are pumped, which a modal box's own loop also
        /// does.
        /// </summary>
        readonly System.Windows.Forms.Timer cierre = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Captured before the constructor changes it; Dispose restores it.
        /// </summary>
        readonly CultureInfo cultura = CultureInfo.CurrentCulture;

        public Pantalla()
        {
            // Sets the thread default too, so threads started afterwards use es-MX as well.
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("es-MX");
            cierre.Tick += (s, e) =>
            {
                Form caja = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (caja == null) return;
                // The box keeps its text in a private field, read here by reflection; setting
                // DialogResult then ends the box with Yes.
                Mensajes.Add((string)caja.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(caja));
                caja.DialogResult = DialogResult.Yes;
            };
            cierre.Start();
            // Exceptions in the screens' event handlers go to Mensajes instead of the default
            // error dialog.
            Application.ThreadException += Fallo;
        }

        void Fallo(object s, ThreadExceptionEventArgs e) => Mensajes.Add(e.Exception.ToString());

        public T Mostrar<T>(T forma) where T : Form
        {
            forma.Show();
            // Esperar is a do-while, so this pumps once, letting messages queued by showing the
            // form run before it is returned.
            Esperar(() => true);
            return forma;
        }

        /// <summary>
        /// Find also searches nested controls; a missing name throws.
        /// </summary>
        public static T Control<T>(Control forma, string nombre) where T : Control => (T)forma.Controls.Find(nombre, true)[0];

        public void Clic(Control forma, string boton) => Control<Button>(forma, boton).PerformClick();

        public void Esperar(Func<bool> listo)
        {
            DateTime limite = DateTime.Now.AddSeconds(30);
            do
            {
                Application.DoEvents();
                Thread.Sleep(20);
                // The limit is thirty seconds from the call, checked after each 20 ms pause; the
                // exception lists what Mensajes collected.
                if (DateTime.Now > limite) throw new TimeoutException("Mensajes: " + string.Join(" | ", Mensajes));
            } while (!listo());
        }

        public void Dispose()
        {
            cierre.Stop();
            Application.ThreadException -= Fallo;
            // Copied first because closing removes forms from OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
            CultureInfo.CurrentCulture = cultura;
            // null sends new threads back to the system culture.
            CultureInfo.DefaultThreadCurrentCulture = null;
        }
    }
}
