// Stands in for the vendor's orders web API (the web/phone orders system) that Admin_pedidos
// (static class util.API) and the stock service (API.PRODUCTS) call: an HTTP server on
// 127.0.0.1 whose tables are kept in MariaDB (BaseDatos.cs).
// Usage: ApiPedidos.exe <port> "<MySQL connection string>" [<API key>]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiPedidos
{
    static class Program
    {
        const string CabeceraClave = "X-Api-Key";
        static string claveApi = "pedidos-local";

        // Catalogs the desktop sends as JSON arrays: table prefix -> field naming a row (a row
        // sent again replaces the stored one).
        static readonly Dictionary<string, string> catalogos = new Dictionary<string, string>
        {
            { "productos", "idProducto" }, { "clientes", "idCliente" }, { "almacenes", "idAlmacen" },
            { "agentes", "idAgente" }, { "unidades", "idUnidad" }, { "conversion_unidades", "idConversion" },
            { "listas_precios", "idLista" }, { "rangoPrecio", "id_cotizacion" }
        };

        // The manager's spelling of the company fields -> the desktop's (the table's).
        static readonly Dictionary<string, string> alias = new Dictionary<string, string>
        {
            { "Nombre", "nombre" }, { "empresa", "nombre" }, { "RFC", "rfc" }, { "Clave", "clave_empresa" },
            { "SystemVersion", "version" }, { "UsePriceWithIva", "precios_iva" }
        };

        static void Main(string[] args)
        {
            BaseDatos.Conexion = new MySqlConnectionStringBuilder(args[1])
            { TreatTinyAsBoolean = false, AllowUserVariables = true, ConvertZeroDateTime = true, CharacterSet = "utf8mb4" }.ConnectionString;
            if (args.Length > 2) claveApi = args[2];
            using (var db = new BaseDatos())
                db.Ejecutar(@"create table if not exists empresas (
                    id int not null auto_increment primary key,
                    nombre varchar(255) not null default '', rfc varchar(20) not null default '',
                    clave_empresa varchar(20) not null unique, version int not null default 0,
                    precios_iva int not null default 0, preciosPorVolumen int not null default 0,
                    productosSoloExistencias int not null default 0, ventaSinPagoAnterior int not null default 0,
                    sincronizandoProducto varchar(50) null, sincronizandoAgente varchar(50) null,
                    sincronizandoCliente varchar(50) null, sincronizandoAlmacen varchar(50) null)
                    default charset = utf8mb4 collate = utf8mb4_unicode_ci");
            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + args[0] + "/api/");
            http.Start();
            Console.WriteLine("API de pedidos en http://127.0.0.1:" + args[0] + "/api/");
            while (true)
            {
                var ctx = http.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Atender(ctx));
            }
        }

        static void Atender(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string ruta = req.RawUrl.Substring(req.RawUrl.IndexOf("/api/") + 5).Split('?')[0];
            int estado = 200;
            string texto;
            try
            {
                string cuerpo = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                using (var db = new BaseDatos())
                {
                    texto = Responder(db, req, ruta, cuerpo);
                    db.Confirmar();
                }
            }
            catch (ErrorHttp e) { estado = e.Estado; texto = e.Message; }
            catch (Exception e) { estado = 500; texto = e.Message; }
            Console.WriteLine(req.HttpMethod + " " + ruta + " -> " + estado + (estado == 200 ? "" : " " + texto));
            byte[] bytes = Encoding.UTF8.GetBytes(texto);
            ctx.Response.StatusCode = estado;
            ctx.Response.ContentType = (texto.StartsWith("[") || texto.StartsWith("{") ? "application/json" : "text/plain") + "; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static string Responder(BaseDatos db, HttpListenerRequest req, string ruta, string cuerpo)
        {
            string[] p = ruta.Split('/').Select(Uri.UnescapeDataString).ToArray();
            string metodo = req.HttpMethod;
            string recurso = metodo + " " + p[0];
            switch (recurso)
            {
                // URL_BASE + "productos" (desktop form field, service JSON) and POST_STORE_TABLAS.
                case "POST productos":
                case "POST tablas":
                    return Filas(db.Ejecutar(CampoInsertQuery(req, cuerpo)));
                // GET_SHOW_EMPRESAS + key or RFC; PUT + key; POST_STORE_EMPRESAS.
                case "GET empresas":
                    return db.Consultar("select * from empresas where clave_empresa = @p0 or rfc = @p0", p[1]);
                case "PUT empresas":
                    return Filas(db.Actualizar("empresas", Empresa(cuerpo), "clave_empresa", p[1]));
                case "POST empresas":
                    var empresa = Empresa(cuerpo);
                    string clave = (string)empresa["clave_empresa"];
                    return Filas(db.Actualizar("empresas", empresa, "clave_empresa", clave) > 0 ? 1 : db.Insertar("empresas", empresa));
                // GET_VALIDAR_EMPRESA_CLAVE + "select ...": the select runs as sent.
                case "GET validar-empresa":
                    return db.Consultar(Uri.UnescapeDataString(ruta.Substring(p[0].Length + 1)));
                // GET_PEDIDOS + "pedidos_<k>" [+ "/0"]: the orders, or those whose descargado is 0.
                case "GET pedidos":
                    return p.Length > 2
                        ? db.Consultar("select * from `" + Tabla(p[1], "pedidos_") + "` where descargado = @p0", p[2])
                        : db.Consultar("select * from `" + Tabla(p[1], "pedidos_") + "`");
                // GET_SHOW_MOVIMIENTOS + "/<k>/<serie>/<folio>/<idAgente>".
                case "GET movimientos":
                    return db.Consultar("select * from `" + Tabla("movimientos_" + p[1], "movimientos_") +
                        "` where serie = @p0 and folio = @p1 and idAgente = @p2", p[2], p[3], p[4]);
                case "POST pedido-movimiento":
                    return Filas(NuevoPedido(db, JObject.Parse(cuerpo)));
                case "PUT pedido-movimiento":
                    return Filas(Refoliar(db, JObject.Parse(cuerpo)));
                // SERIE + "/series_<k>" [+ "/<serie>"]; POST (new) and PUT (claim) name the table in "database".
                case "GET series":
                    return p.Length > 2
                        ? db.Consultar("select * from `" + Tabla(p[1], "series_") + "` where serie = @p0", p[2])
                        : db.Consultar("select * from `" + Tabla(p[1], "series_") + "` order by serie");
                case "POST series":
                case "PUT series":
                    var serie = JObject.Parse(cuerpo);
                    string tabla = Tabla((string)serie["database"], "series_");
                    return Filas(metodo == "POST" ? db.Insertar(tabla, serie) : db.Actualizar(tabla, serie, "serie", (string)serie["serie"]));
                // AGENTES + "/pedidos_<k>/<idAgente>/<serie>": the agent's last order of that series.
                case "GET catalogos":
                    if (p[1] != "agentes" || p.Length < 5) break;
                    return db.Consultar("select * from `" + Tabla(p[2], "pedidos_") +
                        "` where idAgente = @p0 and serie = @p1 order by folio desc limit 1", p[3], p[4]);
                case "POST catalogos":
                case "DELETE catalogos":
                    if (!catalogos.TryGetValue(p[1], out string campo)) break;
                    if (req.Headers[CabeceraClave] != claveApi) throw new ErrorHttp(401, "Clave de API no válida");
                    if (metodo == "DELETE")
                        return Filas(db.Ejecutar("delete from `" + Tabla((string)JObject.Parse(cuerpo)["codigoEmpresa"], p[1] + "_") + "`"));
                    return Filas(Catalogo(db, Tabla(p[1] + "_" + p[2], p[1] + "_"), campo, JArray.Parse(cuerpo)));
                // STATUS_SINCRONIZACION_*: every table named in the body holds at least the rows counted.
                case "PUT estatus":
                    var o = JObject.Parse(cuerpo);
                    var tablas = o.Properties().Where(x => x.Name.StartsWith("codigoEmpresa")).Select(x => (string)x.Value).ToList();
                    var cuentas = o.Properties().Where(x => x.Name.StartsWith("registros")).Select(x => (long)x.Value).ToList();
                    bool completa = tablas.Select((t, i) => db.Contar(Tabla(t, "")) >= cuentas[i]).All(x => x);
                    return completa ? "Sincronización completa" : "Sincronización incompleta";
            }
            throw new ErrorHttp(404, "No existe " + metodo + " " + ruta);
        }

        static string Filas(int n) { return "{\"filas\":" + n + "}"; }

        /// <summary>A table name the caller sends: letters, digits and "_" only, with the expected prefix.</summary>
        static string Tabla(string nombre, string prefijo)
        {
            if (nombre == null || !nombre.StartsWith(prefijo) || nombre.Length == prefijo.Length ||
                !nombre.All(c => char.IsLetterOrDigit(c) && c < 128 || c == '_'))
                throw new ErrorHttp(400, "Tabla no válida: " + nombre);
            return nombre;
        }

        /// <summary>insertQuery: a form field from RestSharp, or a JSON body from the service.</summary>
        static string CampoInsertQuery(HttpListenerRequest req, string cuerpo)
        {
            if ((req.ContentType ?? "").StartsWith("application/json"))
                return (string)JObject.Parse(cuerpo)["insertQuery"];
            foreach (var par in cuerpo.Split('&'))
            {
                int i = par.IndexOf('=');
                if (i > 0 && Uri.UnescapeDataString(par.Substring(0, i)) == "insertQuery")
                    return Uri.UnescapeDataString(par.Substring(i + 1).Replace('+', ' '));
            }
            throw new ErrorHttp(400, "Falta insertQuery");
        }

        static JObject Empresa(string cuerpo)
        {
            var o = new JObject();
            foreach (var x in JObject.Parse(cuerpo).Properties())
                o[alias.TryGetValue(x.Name, out string nombre) ? nombre : x.Name] = x.Value;
            return o;
        }

        static int Catalogo(BaseDatos db, string tabla, string campo, JArray filas)
        {
            foreach (JObject fila in filas)
            {
                db.Ejecutar("delete from `" + tabla + "` where `" + campo + "` = @p0", ((JValue)fila[campo]).Value);
                db.Insertar(tabla, fila);
            }
            return filas.Count;
        }

        /// <summary>An order typed at the desk, with its movements. The desk keeps it already, so it
        /// is stored as downloaded (descargado = 1) and is not handed back by GET_PEDIDOS + "/0".</summary>
        static int NuevoPedido(BaseDatos db, JObject pedido)
        {
            var movimientos = (JArray)pedido["movimiento"] ?? new JArray();
            pedido.Remove("movimiento");
            pedido["descargado"] = 1;
            db.Insertar(Tabla((string)pedido["tabla"], "pedidos_"), pedido);
            foreach (JObject m in movimientos)
                db.Insertar(Tabla((string)m["tabla"], "movimientos_"), m);
            return 1 + movimientos.Count;
        }

        /// <summary>{pedidos:[[serie, folio, nuevoFolio, idAgente],…], empresa:k}: renumbers the
        /// orders and their movements.</summary>
        static int Refoliar(BaseDatos db, JObject cuerpo)
        {
            string k = (string)cuerpo["empresa"];
            int n = 0;
            foreach (JArray c in cuerpo["pedidos"])
            {
                object[] v = { (string)c[2], (string)c[0], (string)c[1], (string)c[3] };
                n += db.Ejecutar("update `" + Tabla("pedidos_" + k, "pedidos_") + "` set folio = @p0 where serie = @p1 and folio = @p2 and idAgente = @p3", v);
                db.Ejecutar("update `" + Tabla("movimientos_" + k, "movimientos_") + "` set folio = @p0 where serie = @p1 and folio = @p2 and idAgente = @p3", v);
            }
            return n;
        }
    }
}
