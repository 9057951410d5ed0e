// Stand-in for the accounting system's SDK wrapper CSInformatica.SDKCom (a host program's API that can't be had
// here): the process-wide state, the error texts, and the SQL helpers over the open company's database.
// The SQL connection comes from the host program's App.config:
//   <appSettings><add key="SDKCom.ConexionSql" value="Server=127.0.0.1\INSTANCIA;Uid=usuario;Pwd=clave" /></appSettings>
// and the database is the last folder of the path given to FAbreEmpresa.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;

namespace CSInformatica.SDKCom
{
    internal static class Estado
    {
        internal const string ClaveConexion = "SDKCom.ConexionSql";
        internal const int SinSesion = 1, SistemaDesconocido = 2, SinEmpresa = 3, EmpresaNoAbre = 4,
            ConceptoNoExiste = 5, CteProvNoExiste = 6, ProductoNoExiste = 7, AlmacenNoExiste = 8, ErrorBaseDatos = 9,
            DocumentoNoExiste = 10, SinDocumento = 11, CampoNoExiste = 12, FechaInvalida = 13, FolioExiste = 14,
            SinConexion = 15, DirectorioNoExiste = 16;

        static readonly string[] textos =
        {
            "Sin error",
            "No se ha iniciado sesión en el SDK",
            "El sistema indicado no es CONTPAQ I COMERCIAL",
            "No hay una empresa abierta",
            "No se pudo abrir la empresa",
            "El concepto de documento no existe",
            "El cliente o proveedor no existe",
            "El producto o servicio no existe",
            "El almacén no existe",
            "Error al acceder a la base de datos de la empresa",
            "El documento no existe",
            "No hay un documento activo",
            "El campo indicado no existe en el documento",
            "La fecha no es válida, se espera mm/dd/aaaa",
            "Ya existe un documento con ese concepto, serie y folio",
            "No está configurada la conexión SQL del SDK (appSettings " + ClaveConexion + ")",
            "El directorio del SDK no existe",
        };

        internal static readonly object Candado = new object();
        internal static string Usuario;                 // FInicioSesionSDK / FInicioSesionSDKCONTPAQi
        internal static bool Sesion;                    // FSetNombrePAQ or FInicioSesionSDKCONTPAQi succeeded
        internal static string BaseDatos, Conexion;     // open company, null if none
        internal static bool PreciosConIva;             // admParametros.CPRECIOSCONIVA of the open company
        internal static int DocActual, DocBuscado;      // for FSetDatoDocumento / FDesbloqueaDocumento, fBorraDocumento
        internal static readonly Dictionary<string, double> Folios = new Dictionary<string, double>();

        internal static string Texto(int codigo)
        {
            return codigo >= 0 && codigo < textos.Length ? textos[codigo] : "Código de error desconocido: " + codigo;
        }

        internal static int Revisar()
        {
            return !Sesion ? SinSesion : Conexion == null ? SinEmpresa : 0;
        }

        /// <summary>Runs the work on a new connection to the open company; any failure becomes ErrorBaseDatos.</summary>
        internal static int Sql(Func<SqlConnection, int> trabajo)
        {
            try
            {
                using (SqlConnection cx = new SqlConnection(Conexion))
                {
                    cx.Open();
                    return trabajo(cx);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SDKCom: " + ex.Message);
                return ErrorBaseDatos;
            }
        }

        static SqlCommand Comando(SqlConnection cx, string sql, object[] valores)
        {
            SqlCommand cmd = new SqlCommand(sql, cx);
            for (int i = 0; i < valores.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>Rows of a query, DBNull given as null.</summary>
        internal static List<object[]> Filas(SqlConnection cx, string sql, params object[] valores)
        {
            List<object[]> filas = new List<object[]>();
            using (SqlCommand cmd = Comando(cx, sql, valores))
            using (SqlDataReader rd = cmd.ExecuteReader())
                while (rd.Read())
                {
                    object[] fila = new object[rd.FieldCount];
                    for (int i = 0; i < fila.Length; i++)
                        fila[i] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                    filas.Add(fila);
                }
            return filas;
        }

        internal static object[] Fila(SqlConnection cx, string sql, params object[] valores)
        {
            List<object[]> filas = Filas(cx, sql, valores);
            return filas.Count > 0 ? filas[0] : null;
        }

        internal static object Escalar(SqlConnection cx, string sql, params object[] valores)
        {
            object[] fila = Fila(cx, sql, valores);
            return fila == null ? null : fila[0];
        }

        internal static int Ejecutar(SqlConnection cx, string sql, params object[] valores)
        {
            using (SqlCommand cmd = Comando(cx, sql, valores))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>Next id of a table (max + 1); the lock keeps this process's calls apart.</summary>
        internal static int NuevoId(SqlConnection cx, string tabla, string columna)
        {
            return Convert.ToInt32(Escalar(cx, "select isnull(max(" + columna + "), 0) + 1 from " + tabla));
        }

        internal static int IdConcepto(SqlConnection cx, string codConcepto, out int documentoDe, out string serie)
        {
            object[] c = Fila(cx, "select CIDCONCEPTODOCUMENTO, CIDDOCUMENTODE, CSERIEPOROMISION from admConceptos where CCODIGOCONCEPTO = @p0",
                (codConcepto ?? "").Trim());
            documentoDe = c == null ? 0 : Convert.ToInt32(c[1]);
            serie = c == null ? "" : Convert.ToString(c[2]);
            return c == null ? 0 : Convert.ToInt32(c[0]);
        }

        /// <summary>Dates come as "MM/dd/yyyy", written by the callers under the current culture.</summary>
        internal static bool Fecha(string texto, out DateTime fecha)
        {
            return DateTime.TryParseExact(texto, "MM/dd/yyyy", CultureInfo.CurrentCulture, DateTimeStyles.None, out fecha)
                || DateTime.TryParseExact(texto, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha);
        }

        /// <summary>
        /// Amounts of a movement, rounded to cents. Prices without tax: neto = units x price, tax 1 on neto, tax 2 on
        /// neto + tax 1, total their sum. Prices with tax: total = units x price, neto backed out of it, and neto
        /// absorbs the cent that rounding the taxes may leave over.
        /// </summary>
        internal static void Importes(bool conIva, double unidades, double precio, double tasa1, double tasa2,
            out decimal neto, out decimal imp1, out decimal imp2, out decimal total)
        {
            decimal importe = Math.Round(Convert.ToDecimal(unidades) * Convert.ToDecimal(precio), 2);
            decimal t1 = Convert.ToDecimal(tasa1) / 100, t2 = Convert.ToDecimal(tasa2) / 100;
            total = importe;
            neto = conIva ? Math.Round(importe / ((1 + t1) * (1 + t2)), 2) : importe;
            imp1 = t1 > 0 ? Math.Round(neto * t1, 2) : 0;
            imp2 = t2 > 0 ? Math.Round((neto + imp1) * t2, 2) : 0;
            if (conIva)
                neto = total - imp1 - imp2;
            else
                total = neto + imp1 + imp2;
        }

        /// <summary>
        /// Adds the units to the period-12 entries (afecta 1) or exits (afecta 2) of the product's stock row for the
        /// year, creating the row if missing. Nothing when the year is not an exercise of the company.
        /// </summary>
        internal static void AfectarExistencia(SqlConnection cx, int idProducto, int idAlmacen, int anio, int afecta, double unidades)
        {
            object ejercicio = Escalar(cx, "select CIDEJERCICIO from admEjercicios where CEJERCICIO = @p0", anio);
            if (ejercicio == null || afecta == 0)
                return;
            string columna = afecta == 1 ? "CENTRADASPERIODO12" : "CSALIDASPERIODO12";
            int filas = Ejecutar(cx, "update admExistenciaCosto set " + columna + " = " + columna + " + @p0 " +
                "where CIDEJERCICIO = @p1 and CIDPRODUCTO = @p2 and CIDALMACEN = @p3 and CTIPOEXISTENCIA = 1",
                unidades, ejercicio, idProducto, idAlmacen);
            if (filas == 0)
                Ejecutar(cx, "insert into admExistenciaCosto (CIDEJERCICIO, CIDPRODUCTO, CIDALMACEN, CENTRADASPERIODO12, " +
                    "CSALIDASPERIODO12, CTIPOEXISTENCIA, CBANCONGELADO) values (@p0, @p1, @p2, @p3, @p4, 1, 0)",
                    ejercicio, idProducto, idAlmacen, afecta == 1 ? unidades : 0.0, afecta == 2 ? unidades : 0.0);
        }
    }
}
