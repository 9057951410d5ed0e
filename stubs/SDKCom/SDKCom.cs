// Stand-in for the accounting system's SDK wrapper CSInformatica.SDKCom (a host program's API that can't be had
// here): the members the desktop app calls. Every call returns 0 on success or one of Estado's error codes, and
// never throws. Documents and movements are written to the open company's admDocumentos / admMovimientos.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using CSInformatica.SDKCom.Estructuras;

namespace CSInformatica.SDKCom
{
    public static class General
    {
        public static int SetCurrentDirectory(string directorio)
        {
            return Directory.Exists(directorio ?? "") ? 0 : Estado.DirectorioNoExiste;
        }

        public static int FInicioSesionSDK(string usuario, string contrasena)
        {
            lock (Estado.Candado)
                Estado.Usuario = usuario;
            return string.IsNullOrEmpty(usuario) ? Estado.SinSesion : 0;
        }

        public static int FSetNombrePAQ(string nombrePAQ)
        {
            lock (Estado.Candado)
            {
                if (string.IsNullOrEmpty(Estado.Usuario))
                    return Estado.SinSesion;
                if (nombrePAQ != "CONTPAQ I COMERCIAL")
                    return Estado.SistemaDesconocido;
                Estado.Sesion = true;
                return 0;
            }
        }

        /// <summary>Starts (or starts again after FTerminaSDK) the session with the given user.</summary>
        public static int FInicioSesionSDKCONTPAQi(string usuario, string contrasena)
        {
            if (string.IsNullOrEmpty(usuario))
                return Estado.SinSesion;
            lock (Estado.Candado)
            {
                Estado.Usuario = usuario;
                Estado.Sesion = true;
            }
            return 0;
        }

        public static string RError(int codigo)
        {
            return Estado.Texto(codigo);
        }

        public static int FError(int codigo, StringBuilder mensaje, int longitud)
        {
            string texto = Estado.Texto(codigo);
            mensaje.Clear().Append(texto.Length < longitud ? texto : texto.Substring(0, Math.Max(0, longitud - 1)));
            return 0;
        }

        public static int FTerminaSDK()
        {
            lock (Estado.Candado)
            {
                Estado.Sesion = false;
                Estado.Usuario = null;
                Estado.BaseDatos = Estado.Conexion = null;
                Estado.DocActual = Estado.DocBuscado = 0;
            }
            return 0;
        }
    }

    public static class Empresas
    {
        /// <summary>Opens (or opens again) the company whose database is the last folder of the path.</summary>
        public static int FAbreEmpresa(string rutaEmpresa)
        {
            lock (Estado.Candado)
            {
                if (!Estado.Sesion)
                    return Estado.SinSesion;
                string conexion = ConfigurationManager.AppSettings[Estado.ClaveConexion];
                if (string.IsNullOrEmpty(conexion))
                    return Estado.SinConexion;
                string baseDatos = (rutaEmpresa ?? "").Split('\\').Last();
                if (baseDatos == "")
                    return Estado.EmpresaNoAbre;
                Estado.BaseDatos = baseDatos;
                Estado.Conexion = new SqlConnectionStringBuilder(conexion) { InitialCatalog = baseDatos }.ConnectionString;
                bool conIva = false;
                int r = Estado.Sql(cx =>
                {
                    conIva = Convert.ToInt32(Estado.Escalar(cx, "select CPRECIOSCONIVA from admParametros")) == 1;
                    return 0;
                });
                if (r != 0)
                {
                    Estado.BaseDatos = Estado.Conexion = null;
                    return Estado.EmpresaNoAbre;
                }
                Estado.PreciosConIva = conIva;
                return 0;
            }
        }

        public static int FCierraEmpresa()
        {
            lock (Estado.Candado)
            {
                Estado.BaseDatos = Estado.Conexion = null;
                Estado.DocActual = Estado.DocBuscado = 0;
            }
            return 0;
        }
    }

    public static class Documentos
    {
        /// <summary>
        /// Next folio of the concept in its default series: one past the highest folio stored, or past the last one
        /// handed out and not yet stored (two callers asking before either creates its document). The series goes
        /// into the buffer.
        /// </summary>
        public static int FSiguienteFolio(string codConcepto, StringBuilder serie, ref double folio)
        {
            lock (Estado.Candado)
            {
                int r = Estado.Revisar();
                if (r != 0)
                    return r;
                double siguiente = 0;
                string serieConcepto = "";
                r = Estado.Sql(cx =>
                {
                    int idConcepto = Estado.IdConcepto(cx, codConcepto, out int documentoDe, out serieConcepto);
                    if (idConcepto == 0)
                        return Estado.ConceptoNoExiste;
                    double maximo = Convert.ToDouble(Estado.Escalar(cx, "select isnull(max(CFOLIO), 0) from admDocumentos " +
                        "where CIDCONCEPTODOCUMENTO = @p0 and CSERIEDOCUMENTO = @p1", idConcepto, serieConcepto));
                    string clave = Estado.BaseDatos + "|" + idConcepto + "|" + serieConcepto;
                    Estado.Folios.TryGetValue(clave, out double entregado);
                    siguiente = Math.Max(maximo, entregado) + 1;
                    Estado.Folios[clave] = siguiente;
                    return 0;
                });
                if (r != 0)
                    return r;
                folio = siguiente;
                serie?.Clear().Append(serieConcepto);
                return 0;
            }
        }

        /// <summary>
        /// Writes the document header with zero amounts and the agent found by its code (none if no such agent).
        /// A customer (not a supplier, CTIPOCLIENTE 3) makes it a charge to the customer (CNATURALEZA 0, CUSACLIENTE 1),
        /// except for orders (document type 2); anything else has no nature (2). The new document becomes the current one.
        /// </summary>
        public static int FAltaDocumento(ref int idDocumento, ref tDocumento doc)
        {
            lock (Estado.Candado)
            {
                int r = Estado.Revisar();
                if (r != 0)
                    return r;
                if (!Estado.Fecha(doc.aFecha, out DateTime fecha))
                    return Estado.FechaInvalida;
                tDocumento d = doc;
                int id = 0;
                r = Estado.Sql(cx =>
                {
                    int idConcepto = Estado.IdConcepto(cx, d.aCodConcepto, out int documentoDe, out string serieConcepto);
                    if (idConcepto == 0)
                        return Estado.ConceptoNoExiste;
                    int idCteProv = 0;
                    bool cliente = false;
                    if (!string.IsNullOrEmpty(d.aCodigoCteProv))
                    {
                        object[] c = Estado.Fila(cx, "select CIDCLIENTEPROVEEDOR, CTIPOCLIENTE from admClientes where CCODIGOCLIENTE = @p0",
                            d.aCodigoCteProv.Trim());
                        if (c == null)
                            return Estado.CteProvNoExiste;
                        idCteProv = Convert.ToInt32(c[0]);
                        cliente = Convert.ToInt32(c[1]) != 3;
                    }
                    object idAgente = Estado.Escalar(cx, "select CIDAGENTE from admAgentes where CCODIGOAGENTE = @p0",
                        (d.aCodigoAgente ?? "").Trim());
                    string serie = d.aSerie ?? "";
                    if (Convert.ToInt32(Estado.Escalar(cx, "select count(*) from admDocumentos where CIDCONCEPTODOCUMENTO = @p0 " +
                        "and CSERIEDOCUMENTO = @p1 and CFOLIO = @p2", idConcepto, serie, d.aFolio)) > 0)
                        return Estado.FolioExiste;
                    id = Estado.NuevoId(cx, "admDocumentos", "CIDDOCUMENTO");
                    Estado.Ejecutar(cx, "insert into admDocumentos (CIDDOCUMENTO, CIDDOCUMENTODE, CIDCONCEPTODOCUMENTO, " +
                        "CIDCLIENTEPROVEEDOR, CNETO, CIMPUESTO1, CIMPUESTO2, CTOTAL, CTOTALUNIDADES, CPENDIENTE, CNATURALEZA, " +
                        "CUSACLIENTE, CFECHA, CFECHAVENCIMIENTO, CSERIEDOCUMENTO, CFOLIO, CCANCELADO, CIDAGENTE) values " +
                        "(@p0, @p1, @p2, @p3, 0, 0, 0, 0, 0, 0, @p4, @p5, @p6, @p6, @p7, @p8, 0, @p9)",
                        id, documentoDe, idConcepto, idCteProv, cliente && documentoDe != 2 ? 0 : 2, cliente ? 1 : 0,
                        fecha, serie, d.aFolio, idAgente ?? 0);
                    // The folio handed out is now stored, so the stored maximum takes over from it.
                    string clave = Estado.BaseDatos + "|" + idConcepto + "|" + serie;
                    if (Estado.Folios.TryGetValue(clave, out double entregado) && entregado == d.aFolio)
                        Estado.Folios.Remove(clave);
                    return 0;
                });
                if (r != 0)
                    return r;
                idDocumento = id;
                Estado.DocActual = id;
                return 0;
            }
        }

        /// <summary>Sets a field of the current document in its row; only COBSERVACIONES.</summary>
        public static int FSetDatoDocumento(string campo, string valor)
        {
            lock (Estado.Candado)
            {
                if (Estado.DocActual == 0 || Estado.Conexion == null)
                    return Estado.SinDocumento;
                if (campo != "COBSERVACIONES")
                    return Estado.CampoNoExiste;
                int id = Estado.DocActual;
                return Estado.Sql(cx => Estado.Ejecutar(cx, "update admDocumentos set COBSERVACIONES = @p0 where CIDDOCUMENTO = @p1",
                    valor ?? "", id) == 1 ? 0 : Estado.DocumentoNoExiste);
            }
        }

        public static int FDesbloqueaDocumento()
        {
            lock (Estado.Candado)
                Estado.DocActual = 0;
            return 0;
        }

        /// <summary>Finds the document by concept, series and folio; it becomes the one fBorraDocumento deletes.</summary>
        public static int fBuscaDocumento(ref RegLlaveDocto llave)
        {
            lock (Estado.Candado)
            {
                int r = Estado.Revisar();
                if (r != 0)
                    return r;
                RegLlaveDocto l = llave;
                int id = 0;
                r = Estado.Sql(cx =>
                {
                    int idConcepto = Estado.IdConcepto(cx, l.aCodConcepto, out int documentoDe, out string serieConcepto);
                    if (idConcepto == 0)
                        return Estado.ConceptoNoExiste;
                    id = Convert.ToInt32(Estado.Escalar(cx, "select CIDDOCUMENTO from admDocumentos where CIDCONCEPTODOCUMENTO = @p0 " +
                        "and CSERIEDOCUMENTO = @p1 and CFOLIO = @p2", idConcepto, l.aSerie ?? "", l.afolio));
                    return id == 0 ? Estado.DocumentoNoExiste : 0;
                });
                Estado.DocBuscado = id;
                return r;
            }
        }

        /// <summary>Deletes the document found by fBuscaDocumento with its movements, taking their stock back.</summary>
        public static int fBorraDocumento()
        {
            lock (Estado.Candado)
            {
                int r = Estado.Revisar();
                if (r != 0)
                    return r;
                int id = Estado.DocBuscado;
                if (id == 0)
                    return Estado.SinDocumento;
                r = Estado.Sql(cx =>
                {
                    object fecha = Estado.Escalar(cx, "select CFECHA from admDocumentos where CIDDOCUMENTO = @p0", id);
                    if (fecha == null)
                        return Estado.DocumentoNoExiste;
                    foreach (object[] m in Estado.Filas(cx, "select CIDPRODUCTO, CIDALMACEN, CAFECTAEXISTENCIA, CUNIDADES " +
                        "from admMovimientos where CIDDOCUMENTO = @p0", id))
                        Estado.AfectarExistencia(cx, Convert.ToInt32(m[0]), Convert.ToInt32(m[1]), Convert.ToDateTime(fecha).Year,
                            Convert.ToInt32(m[2]), -Convert.ToDouble(m[3]));
                    Estado.Ejecutar(cx, "delete from admMovimientos where CIDDOCUMENTO = @p0", id);
                    Estado.Ejecutar(cx, "delete from admDocumentos where CIDDOCUMENTO = @p0", id);
                    return 0;
                });
                if (r == 0)
                    Estado.DocBuscado = 0;
                return r;
            }
        }
    }

    public static class Movimientos
    {
        /// <summary>
        /// Writes a movement of the document with amounts for the company's price mode and the product's tax
        /// rates, adds them to the document's totals (and its pending balance when it is a charge), and moves
        /// stock: none for orders (type 2), out for customer documents, in for supplier or no-counterpart ones.
        /// </summary>
        public static int FAltaMovimiento(int idDocumento, ref int idMovimiento, ref tMovimiento mov)
        {
            lock (Estado.Candado)
            {
                int r = Estado.Revisar();
                if (r != 0)
                    return r;
                tMovimiento m = mov;
                bool conIva = Estado.PreciosConIva;
                int id = 0;
                r = Estado.Sql(cx =>
                {
                    object[] d = Estado.Fila(cx, "select CIDDOCUMENTODE, CUSACLIENTE, CNATURALEZA, CFECHA from admDocumentos " +
                        "where CIDDOCUMENTO = @p0", idDocumento);
                    if (d == null)
                        return Estado.DocumentoNoExiste;
                    object[] p = Estado.Fila(cx, "select CIDPRODUCTO, CIMPUESTO1, CIMPUESTO2, CIDUNIDADBASE from admProductos " +
                        "where CCODIGOPRODUCTO = @p0", (m.aCodProdSer ?? "").Trim());
                    if (p == null)
                        return Estado.ProductoNoExiste;
                    object idAlmacen = Estado.Escalar(cx, "select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @p0",
                        (m.aCodAlmacen ?? "").Trim());
                    if (idAlmacen == null)
                        return Estado.AlmacenNoExiste;
                    int afecta = Convert.ToInt32(d[0]) == 2 ? 0 : Convert.ToInt32(d[1]) == 1 ? 2 : 1;
                    bool cargo = Convert.ToInt32(d[2]) == 0;
                    DateTime fecha = Convert.ToDateTime(d[3]);
                    Estado.Importes(conIva, m.aUnidades, m.aPrecio, Convert.ToDouble(p[1]), Convert.ToDouble(p[2]),
                        out decimal neto, out decimal imp1, out decimal imp2, out decimal total);
                    id = Estado.NuevoId(cx, "admMovimientos", "CIDMOVIMIENTO");
                    Estado.Ejecutar(cx, "insert into admMovimientos (CIDMOVIMIENTO, CIDDOCUMENTO, CIDPRODUCTO, CIDALMACEN, " +
                        "CUNIDADES, CPRECIO, CNETO, CIMPUESTO1, CIMPUESTO2, CTOTAL, CAFECTAEXISTENCIA, CAFECTADOINVENTARIO, " +
                        "CFECHA, CIDUNIDAD) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)",
                        id, idDocumento, p[0], idAlmacen, m.aUnidades, m.aPrecio, (double)neto, (double)imp1, (double)imp2,
                        (double)total, afecta, afecta == 0 ? 0 : 1, fecha, p[3] ?? 0);
                    Estado.Ejecutar(cx, "update admDocumentos set CNETO = CNETO + @p0, CIMPUESTO1 = CIMPUESTO1 + @p1, " +
                        "CIMPUESTO2 = CIMPUESTO2 + @p2, CTOTAL = CTOTAL + @p3, CTOTALUNIDADES = CTOTALUNIDADES + @p4, " +
                        "CPENDIENTE = CPENDIENTE + @p5 where CIDDOCUMENTO = @p6",
                        (double)neto, (double)imp1, (double)imp2, (double)total, m.aUnidades, cargo ? (double)total : 0.0, idDocumento);
                    Estado.AfectarExistencia(cx, Convert.ToInt32(p[0]), Convert.ToInt32(idAlmacen), fecha.Year, afecta, m.aUnidades);
                    return 0;
                });
                if (r != 0)
                    return r;
                idMovimiento = id;
                return 0;
            }
        }
    }

    public static class ClientesProveedores
    {
        /// <summary>
        /// Balance of the customer from its documents (charges minus credits of the pending amounts): saldo as of the
        /// date, saldoPendiente over all dates, doctosVencidos the charges past due at the date. The company
        /// database keeps no credit terms, so the credit outputs are 0.
        /// </summary>
        public static int FInformacionCliente(string codCliente, ref int permiteCredito, ref double limiteCredito,
            ref int limiteDoctosVencidos, ref int permiteExcederCredito, string fecha, ref double saldo,
            ref double saldoPendiente, ref int doctosVencidos)
        {
            permiteCredito = limiteDoctosVencidos = permiteExcederCredito = doctosVencidos = 0;
            limiteCredito = saldo = saldoPendiente = 0;
            lock (Estado.Candado)
            {
                int r = Estado.Revisar();
                if (r != 0)
                    return r;
                if (!Estado.Fecha(fecha, out DateTime alDia))
                    return Estado.FechaInvalida;
                double s = 0, sp = 0;
                int vencidos = 0;
                r = Estado.Sql(cx =>
                {
                    object id = Estado.Escalar(cx, "select CIDCLIENTEPROVEEDOR from admClientes where CCODIGOCLIENTE = @p0",
                        (codCliente ?? "").Trim());
                    if (id == null)
                        return Estado.CteProvNoExiste;
                    const string suma = "select isnull(sum(case when CNATURALEZA = 1 then -CPENDIENTE else CPENDIENTE end), 0) " +
                        "from admDocumentos where CIDCLIENTEPROVEEDOR = @p0 and CUSACLIENTE = 1 and CCANCELADO = 0 " +
                        "and CNATURALEZA in (0, 1)";
                    s = Convert.ToDouble(Estado.Escalar(cx, suma + " and CFECHA <= @p1", id, alDia));
                    sp = Convert.ToDouble(Estado.Escalar(cx, suma, id));
                    vencidos = Convert.ToInt32(Estado.Escalar(cx, "select count(*) from admDocumentos where CIDCLIENTEPROVEEDOR = @p0 " +
                        "and CUSACLIENTE = 1 and CCANCELADO = 0 and CNATURALEZA = 0 and CPENDIENTE > 0 and CFECHAVENCIMIENTO < @p1",
                        id, alDia));
                    return 0;
                });
                if (r != 0)
                    return r;
                saldo = s;
                saldoPendiente = sp;
                doctosVencidos = vencidos;
                return 0;
            }
        }
    }
}
