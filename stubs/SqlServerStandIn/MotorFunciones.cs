// Stand-in for Microsoft SQL Server (test replacement, not the real server).
// SQL Server's value semantics inside SQLite: the case-insensitive, trailing-blank-insensitive collation,
// '+' on strings, implicit and CONVERT conversions, and the mapping of stored values to wire types.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>Collation of every text column and comparison: case-insensitive, trailing blanks ignored.</summary>
    [SqliteFunction(Name = "CI", FuncType = FunctionType.Collation)]
    class ColacionCI : SqliteFunction
    {
        /// <summary>
        /// Order is by code unit after case folding, so accented letters sort after 'z', unlike SQL
        /// Server's culture-aware collations.
        /// </summary>
        public override int Compare(string a, string b) =>
            string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>ss_mas(a, b): T-SQL '+' when the operand types are not known: text + text concatenates.</summary>
    [SqliteFunction(Name = "ss_mas", Arguments = 2, FuncType = FunctionType.Scalar)]
    class FuncionMas : SqliteFunction
    {
        public override object Invoke(object[] a) => Valores.Protegido(() =>
        {
            if (a[0] == null || a[1] == null || a[0] is DBNull || a[1] is DBNull) return null;
            if (a[0] is string && a[1] is string) return (string)a[0] + (string)a[1];
            object x = Valores.Numero(a[0]), y = Valores.Numero(a[1]);
            if (x is long && y is long) return (long)x + (long)y;
            // Mixed integer and decimal operands are added as double here, where SQL Server gives
            // an exact decimal result.
            return Convert.ToDouble(x, CultureInfo.InvariantCulture) + Convert.ToDouble(y, CultureInfo.InvariantCulture);
        });
    }

    /// <summary>ss_conv(value, type, style): a value converted to a T-SQL type, as stored (CONVERT, implicit).</summary>
    [SqliteFunction(Name = "ss_conv", Arguments = 3, FuncType = FunctionType.Scalar)]
    class FuncionConv : SqliteFunction
    {
        public override object Invoke(object[] a) => Valores.Protegido(() =>
            Valores.Convertir(a[0] is DBNull ? null : a[0], (string)a[1], Convert.ToInt32(a[2])));
    }

    static class Valores
    {
        /// <summary>An error raised inside a SQLite callback; the engine throws it after the statement.</summary>
        [ThreadStatic] public static ErrorSql Pendiente;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        /// <summary>
        /// Values keep whole milliseconds, while SQL Server's datetime rounds to steps of 1/300
        /// second and datetime2 keeps up to 100 ns.
        /// </summary>
        public const string FormatoFecha = "yyyy-MM-dd HH:mm:ss.fff";

        public static object Protegido(Func<object> f)
        {
            try { return f(); }
            catch (ErrorSql e) { if (Pendiente == null) Pendiente = e; return null; }
            catch (Exception e) { if (Pendiente == null) Pendiente = new ErrorSql(e.Message); return null; }
        }

        /// <summary>Class of a T-SQL type name: bit, int, float, decimal, fecha, texto.</summary>
        public static string Clase(string tipo)
        {
            if (tipo == null) return null;
            string t = tipo.ToLowerInvariant();
            int p = t.IndexOf('('); if (p >= 0) t = t.Substring(0, p);
            t = t.Trim();
            switch (t)
            {
                case "bit": return "bit";
                case "int": case "integer": case "smallint": case "tinyint": return "int";
                case "bigint": return "bigint";
                case "float": case "real": return "float";
                case "decimal": case "numeric": case "money": return "decimal";
                case "date": case "datetime": case "smalldatetime": case "datetime2": return "fecha";
                // Any name not listed, such as uniqueidentifier or time, counts as text here.
                default: return "texto";
            }
        }

        public static bool EsNumero(string tipo) { var c = Clase(tipo); return c != null && c != "texto" && c != "fecha"; }

        /// <summary>Rank of a type in SQL Server's data type precedence (higher wins).</summary>
        public static int Precedencia(string tipo)
        {
            switch (Clase(tipo))
            {
                case null: return -1;
                case "fecha": return 7;
                case "float": return 6;
                case "decimal": return 5;
                case "bigint": return 4;
                case "int": return 3;
                case "bit": return 2;
                default: return 1;
            }
        }

        public static string Mayor(string a, string b) => Precedencia(b) > Precedencia(a) ? b : a;

        public static int Escala(string tipo)
        {
            int p = tipo.IndexOf(','), q = tipo.IndexOf(')');
            return p > 0 && q > p ? int.Parse(tipo.Substring(p + 1, q - p - 1).Trim()) : 0;
        }

        public static byte Precision(string tipo)
        {
            int p = tipo.IndexOf('('), q = tipo.IndexOfAny(new[] { ',', ')' });
            return p > 0 && q > p ? byte.Parse(tipo.Substring(p + 1, q - p - 1).Trim()) : (byte)18;
        }

        /// <summary>A text operand of arithmetic read as a number.</summary>
        public static object Numero(object v)
        {
            if (v is string s)
            {
                s = s.Trim();
                if (s == "") return 0L;
                if (long.TryParse(s, NumberStyles.Integer, Inv, out long l)) return l;
                if (double.TryParse(s, NumberStyles.Float, Inv, out double d)) return d;
                throw new ErrorSql("Conversion failed when converting the varchar value '" + s + "' to data type int.", 245);
            }
            if (v is bool b) return b ? 1L : 0L;
            if (v is int || v is short || v is byte) return Convert.ToInt64(v);
            return v;
        }

        static readonly string[] Iso = { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss",
            "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-dd HH:mm", "yyyyMMdd", "yyyy-MM-dd HH:mm:ss.fffffff", "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd" };
        static readonly string[] Dmy = { "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yyyy HH:mm:ss", "d/M/yyyy H:mm:ss", "dd/MM/yyyy HH:mm",
            "d/M/yyyy h:mm:ss tt", "dd/MM/yyyy hh:mm:ss tt", "dd-MM-yyyy", "dd.MM.yyyy" };

        public static DateTime Fecha(string s)
        {
            s = s.Trim();
            if (DateTime.TryParseExact(s, Iso, Inv, DateTimeStyles.AllowWhiteSpaces, out DateTime d)) return d;
            if (DateTime.TryParseExact(s, Dmy, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            if (DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            throw new ErrorSql("Conversion failed when converting date and/or time from character string.", 241);
        }

        /// <summary>
        /// SQL Server's float-to-varchar conversion with style 0 gives at most six significant
        /// digits, switching to scientific notation. Here whole numbers below 1e15 print as
        /// integers and any other value prints in round-trip form, e.g. 0.1 + 0.2 as
        /// 0.30000000000000004.
        /// </summary>
        static string TextoNumero(double d) =>
            d == Math.Floor(d) && Math.Abs(d) < 1e15 ? ((long)d).ToString(Inv) : d.ToString("R", Inv);

        /// <summary>The SQLite value (null, long, double, string, byte[]) converted to a T-SQL type, as stored.</summary>
        public static object Convertir(object v, string tipo, int estilo = 0)
        {
            if (v == null || v is DBNull) return null;
            string clase = Clase(tipo);
            string s = v as string;
            switch (clase)
            {
                case "bit":
                    if (s != null)
                    {
                        string t = s.Trim();
                        if (t.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                        if (t.Equals("false", StringComparison.OrdinalIgnoreCase) || t == "") return 0L;
                        if (!double.TryParse(t, NumberStyles.Float, Inv, out double n))
                            throw new ErrorSql("Conversion failed when converting the varchar value '" + s + "' to data type bit.", 245);
                        return n != 0 ? 1L : 0L;
                    }
                    return Convert.ToDouble(v, Inv) != 0 ? 1L : 0L;
                case "int":
                case "bigint":
                    if (s != null)
                    {
                        string t = s.Trim();
                        if (t == "") return 0L;
                        if (long.TryParse(t, NumberStyles.Integer, Inv, out long l)) return l;
                        throw new ErrorSql("Conversion failed when converting the varchar value '" + s + "' to data type " + tipo + ".", 245);
                    }
                    if (v is double d0) return (long)Math.Truncate(d0);
                    return Convert.ToInt64(v, Inv);
                case "float":
                case "decimal":
                    double d;
                    if (s != null)
                    {
                        string t = s.Trim();
                        if (t == "" && clase == "float") return 0.0;
                        if (!double.TryParse(t, NumberStyles.Float, Inv, out d))
                            throw new ErrorSql("Error converting data type varchar to " + (clase == "float" ? "float" : "numeric") + ".", 8114);
                    }
                    else d = Convert.ToDouble(v, Inv);
                    // The rounded decimal stays a double, so digits beyond about 15 significant
                    // places are lost, unlike SQL Server's exact decimal storage.
                    return clase == "decimal" ? Math.Round(d, Escala(tipo), MidpointRounding.AwayFromZero) : d;
                case "fecha":
                    DateTime f;
                    if (v is DateTime dt) f = dt;
                    else if (s == null) throw new ErrorSql("Explicit conversion to " + tipo + " is not allowed.", 529);
                    else if (estilo == 103 && DateTime.TryParseExact(s.Trim(), Dmy, Inv, DateTimeStyles.AllowWhiteSpaces, out f)) { }
                    else f = Fecha(s);
                    if (tipo.StartsWith("date", StringComparison.OrdinalIgnoreCase) && !tipo.StartsWith("datetime", StringComparison.OrdinalIgnoreCase)) f = f.Date;
                    return f.ToString(FormatoFecha, Inv);
                default:
                    if (s != null)
                        return estilo == 20 && s.Length >= 19 && s[4] == '-' && s[10] == ' ' ? s.Substring(0, 19) : s;
                    if (v is double dd) return TextoNumero(dd);
                    if (v is byte[]) return v;
                    return Convert.ToString(v, Inv);
            }
        }

        /// <summary>A value read from SQLite made into the CLR type its wire type carries.</summary>
        public static object AlCable(object v, TipoColumna tipo, int escala)
        {
            if (v == null || v is DBNull) return null;
            switch (tipo)
            {
                case TipoColumna.Bit:
                    if (v is bool) return v;
                    return Convert.ToInt64(Convertir(v, "bit")) != 0;
                case TipoColumna.Int:
                    if (v is bool b) return b ? 1 : 0;
                    return (int)Convert.ToInt64(v is string ? Convertir(v, "int") : v is double d ? Math.Truncate(d) : v, Inv);
                case TipoColumna.BigInt:
                    return Convert.ToInt64(v is string ? Convertir(v, "bigint") : v is double d2 ? Math.Truncate(d2) : v, Inv);
                case TipoColumna.Float:
                    return Convert.ToDouble(v is string ? Convertir(v, "float") : v, Inv);
                case TipoColumna.Decimal:
                    return Math.Round(Convert.ToDecimal(v is string ? Convertir(v, "float") : v, Inv), escala, MidpointRounding.AwayFromZero);
                case TipoColumna.DateTime:
                    return v is DateTime ? v : Fecha(Convert.ToString(v, Inv));
                case TipoColumna.VarBinary:
                    return v as byte[];
                default:
                    if (v is bool bb) return bb ? "1" : "0";
                    if (v is DateTime f) return f.ToString(FormatoFecha, Inv);
                    return (string)Convertir(v is int || v is short ? Convert.ToInt64(v) : v is decimal m ? (double)m : v, "varchar");
            }
        }

        /// <summary>A parameter value as SQLite binds it.</summary>
        public static object AParametro(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case DBNull _: return v;
                case bool b: return b ? 1L : 0L;
                case DateTime f: return f.ToString(FormatoFecha, Inv);
                // Decimal parameters are bound as double, with the same loss of exactness.
                case decimal m: return (double)m;
                case float r: return (double)r;
                case byte[] _: case string _: case double _: case long _: return v;
                default: return Convert.ToInt64(v, Inv);
            }
        }

        /// <summary>T-SQL type of a parameter value (as the client declared it).</summary>
        public static string TipoDe(object v)
        {
            switch (v)
            {
                case string _: return "nvarchar";
                case bool _: return "bit";
                case int _: case short _: case byte _: return "int";
                case long _: return "bigint";
                case double _: case float _: return "float";
                case decimal _: return "decimal(38,10)";
                case DateTime _: return "datetime";
                case byte[] _: return "varbinary";
                default: return null;
            }
        }

        public static TipoColumna TipoCable(string tipo)
        {
            switch (Clase(tipo))
            {
                case "bit": return TipoColumna.Bit;
                case "int": return TipoColumna.Int;
                case "bigint": return TipoColumna.BigInt;
                case "float": return TipoColumna.Float;
                case "decimal": return TipoColumna.Decimal;
                case "fecha": return TipoColumna.DateTime;
                default: return tipo.StartsWith("varbinary", StringComparison.OrdinalIgnoreCase) ? TipoColumna.VarBinary : TipoColumna.NVarChar;
            }
        }
    }
}
