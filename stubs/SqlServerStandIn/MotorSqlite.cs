// Stand-in for Microsoft SQL Server (test replacement, not the real server).
// The SQL engine: one SQLite file per database in a data folder, T-SQL batches parsed with ScriptDom,
// control flow (IF/BEGIN/DECLARE/SET) evaluated here, each statement run through MotorTraductor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public class MotorSqlite : IMotorSql
    {
        /// <summary>
        /// Only the most recently used databases stay attached; older ones are detached and
        /// attached again on demand. SQL Server has no such limit.
        /// </summary>
        const int MaxAdjuntas = 9; // SQLite's limit is 10 attached databases
        readonly string carpeta;
        readonly SqliteConnection con;
        readonly List<string> adjuntas = new List<string>(); // most recently used last
        readonly Dictionary<string, List<Col>> esquemas = new Dictionary<string, List<Col>>(StringComparer.OrdinalIgnoreCase);

        static MotorSqlite()
        {
            SqliteFunction.RegisterFunction(typeof(ColacionCI));
            SqliteFunction.RegisterFunction(typeof(FuncionMas));
            SqliteFunction.RegisterFunction(typeof(FuncionConv));
        }

        public MotorSqlite(string carpetaDatos)
        {
            carpeta = Path.GetFullPath(carpetaDatos);
            Directory.CreateDirectory(carpeta);
            con = new SqliteConnection("Data Source=:memory:");
            con.Open();
            Adjuntar("master", true);
        }

        // ---------- databases ----------

        public IEnumerable<string> NombresBases() =>
            new[] { "master" }.Concat(Directory.GetFiles(carpeta, "*.db").Select(Path.GetFileNameWithoutExtension)
                .Where(n => !n.Equals("master", StringComparison.OrdinalIgnoreCase)).OrderBy(n => n, StringComparer.OrdinalIgnoreCase));

        /// <summary>The database's name as its file spells it; an error when there is no such database.</summary>
        public string NombreBase(string nombre)
        {
            string n = NombresBases().FirstOrDefault(x => x.Equals(nombre, StringComparison.OrdinalIgnoreCase));
            return n ?? throw new ErrorSql("Database '" + nombre + "' does not exist. Make sure that the name is entered correctly.", 911);
        }

        void Ejecutar(string sql)
        {
            using (var c = con.CreateCommand()) { c.CommandText = sql; c.ExecuteNonQuery(); }
        }

        void Adjuntar(string db, bool crear = false, ICollection<string> enUso = null)
        {
            string ya = adjuntas.FirstOrDefault(x => x.Equals(db, StringComparison.OrdinalIgnoreCase));
            if (ya != null) { adjuntas.Remove(ya); adjuntas.Add(ya); return; }
            string archivo = Path.Combine(carpeta, db + ".db");
            if (!crear && !File.Exists(archivo)) throw new ErrorSql("Database '" + db + "' does not exist. Make sure that the name is entered correctly.", 911);
            while (adjuntas.Count >= MaxAdjuntas)
            {
                string vieja = adjuntas.First(x => enUso == null || !enUso.Contains(x));
                Ejecutar("DETACH DATABASE " + Traductor.Q(vieja));
                adjuntas.Remove(vieja);
            }
            using (var c = con.CreateCommand())
            {
                c.CommandText = "ATTACH DATABASE @f AS " + Traductor.Q(db);
                c.Parameters.Add(new SqliteParameter("@f", archivo));
                c.ExecuteNonQuery();
            }
            // Writes are not synced to disk, so data can be lost on power loss or a system crash,
            // where SQL Server's committed data survives.
            Ejecutar("PRAGMA " + Traductor.Q(db) + ".synchronous = OFF");
            adjuntas.Add(db);
        }

        /// <summary>Columns of a table with their declared T-SQL types; empty when the table does not exist.</summary>
        public List<Col> Columnas(string db, string tabla)
        {
            string clave = db + "." + tabla;
            if (esquemas.TryGetValue(clave, out var cols)) return cols;
            Adjuntar(db);
            cols = new List<Col>();
            using (var c = con.CreateCommand())
            {
                c.CommandText = "PRAGMA " + Traductor.Q(db) + ".table_info(" + Traductor.Q(tabla) + ")";
                using (var r = c.ExecuteReader())
                    while (r.Read())
                    {
                        string tipo = r.GetString(2);
                        bool identidad = tipo.Equals("INTEGER", StringComparison.OrdinalIgnoreCase) && Convert.ToInt32(r.GetValue(5)) == 1;
                        cols.Add(new Col { Nombre = r.GetString(1), Tipo = identidad ? "int" : tipo.ToLowerInvariant(), Identidad = identidad });
                    }
            }
            if (cols.Count > 0) esquemas[clave] = cols;
            return cols;
        }

        // ---------- batches ----------

        public ResultadoLote Ejecutar(Sesion sesion, string sql, IList<Parametro> parametros)
        {
            // All batches against one engine run one at a time, where SQL Server runs sessions
            // concurrently.
            lock (this)
            {
                var r = new ResultadoLote();
                var vars = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
                foreach (var p in parametros ?? new Parametro[0])
                    vars[p.Nombre.TrimStart('@')] = new Variable { Tipo = Valores.TipoDe(p.Valor), Valor = p.Valor is DBNull ? null : p.Valor };
                try
                {
                    var parser = new TSql150Parser(true);
                    var arbol = parser.Parse(new StringReader(sql), out IList<ParseError> errores);
                    // Every parse error is reported as number 102 with the parser's own message,
                    // not with SQL Server's text.
                    if (errores.Count > 0) throw new ErrorSql(errores[0].Message, 102);
                    // Variables live in one dictionary for the whole call, so a variable declared
                    // before a GO is still visible after it. In SQL Server each batch starts with
                    // no variables.
                    foreach (var lote in ((TSqlScript)arbol).Batches)
                        foreach (var st in lote.Statements)
                            Sentencia(st, sesion, vars, r);
                }
                catch (ErrorSql e) { r.Error = e; }
                catch (SqliteException e) { r.Error = Valores.Pendiente ?? ErrorDe(e); }
                catch (Exception e) { r.Error = new ErrorSql(e.Message); }
                finally { Valores.Pendiente = null; }
                return r;
            }
        }

        static ErrorSql ErrorDe(SqliteException e)
        {
            string msg = e.Message.Replace("SQLite error", "").Trim();
            string Resto(string prefijo) => msg.Substring(msg.IndexOf(prefijo, StringComparison.Ordinal) + prefijo.Length).Trim();
            if (msg.Contains("no such column: "))
            {
                return new ErrorSql("Invalid column name '" + Resto("no such column: ").Split('.').Last() + "'.", 207);
            }
            if (msg.Contains("no such table: ")) return new ErrorSql("Invalid object name '" + Resto("no such table: ") + "'.", 208);
            if (msg.Contains("ambiguous column name: ")) return new ErrorSql("Ambiguous column name '" + Resto("ambiguous column name: ") + "'.", 209);
            if (msg.Contains("NOT NULL constraint failed: "))
            {
                string[] tc = Resto("NOT NULL constraint failed: ").Split('.');
                return new ErrorSql("Cannot insert the value NULL into column '" + tc.Last() + "', table '" + tc.First() + "'; column does not allow nulls. INSERT fails.", 515);
            }
            // Any UNIQUE failure comes back as error 2627, worded as a primary key violation.
            if (msg.Contains("UNIQUE constraint failed: ")) return new ErrorSql("Violation of PRIMARY KEY constraint. Cannot insert duplicate key (" + Resto("UNIQUE constraint failed: ") + ").", 2627);
            return new ErrorSql(msg, 50000);
        }

        void Sentencia(TSqlStatement st, Sesion ses, Dictionary<string, Variable> vars, ResultadoLote r)
        {
            switch (st)
            {
                case BeginEndBlockStatement b:
                    foreach (var s in b.StatementList.Statements) Sentencia(s, ses, vars, r);
                    return;
                case IfStatement i:
                {
                    var tr = new Traductor(this, ses, vars);
                    bool si = Convert.ToInt64(Escalar(tr, "SELECT CASE WHEN " + tr.Cond(i.Predicate) + " THEN 1 ELSE 0 END", vars)) == 1;
                    if (si) Sentencia(i.ThenStatement, ses, vars, r);
                    else if (i.ElseStatement != null) Sentencia(i.ElseStatement, ses, vars, r);
                    return;
                }
                case DeclareVariableStatement d:
                    foreach (var e in d.Declarations)
                    {
                        var v = new Variable { Tipo = Traductor.TipoTexto(e.DataType) };
                        if (e.Value != null) v.Valor = Valor(e.Value, v.Tipo, ses, vars);
                        vars[e.VariableName.Value.TrimStart('@')] = v;
                    }
                    return;
                case SetVariableStatement sv:
                {
                    if (!vars.TryGetValue(sv.Variable.Name.TrimStart('@'), out var v))
                        throw new ErrorSql("Must declare the scalar variable \"" + sv.Variable.Name + "\".", 137);
                    v.Valor = Valor(sv.Expression, v.Tipo, ses, vars);
                    return;
                }
                case UseStatement u:
                    ses.BaseDatos = NombreBase(u.DatabaseName.Value);
                    return;
                case CreateDatabaseStatement cd:
                {
                    string n = cd.DatabaseName.Value;
                    if (NombresBases().Any(x => x.Equals(n, StringComparison.OrdinalIgnoreCase)))
                        throw new ErrorSql("Database '" + n + "' already exists. Choose a different database name.", 1801);
                    Adjuntar(n, true);
                    return;
                }
                case PredicateSetStatement _:
                    // SET NOCOUNT ON is ignored, so row counts are still returned.
                    return; // SET NOCOUNT and the like change nothing here
                case SelectStatement s:
                {
                    var tr = new Traductor(this, ses, vars);
                    string sql = tr.Sentencia(s)[0];
                    using (var c = Comando(tr, sql, vars))
                        r.Salidas.Add(new Salida { Conjunto = Leer(c, tr.Columnas) });
                    return;
                }
                default:
                {
                    var tr = new Traductor(this, ses, vars);
                    var sqls = tr.Sentencia(st);
                    bool ddl = !(st is InsertStatement || st is UpdateStatement || st is DeleteStatement || st is MergeStatement);
                    int filas = 0;
                    foreach (var b in tr.Bases) Adjuntar(b, false, tr.Bases);
                    // Each statement is atomic through this savepoint. There are no explicit
                    // transactions to group several statements.
                    Ejecutar("SAVEPOINT ss"); // a failing statement leaves nothing behind, as in SQL Server
                    try
                    {
                        foreach (var sql in sqls)
                            using (var c = Comando(tr, sql, vars))
                            {
                                int n = c.ExecuteNonQuery();
                                Comprobar();
                                filas += Math.Max(n, 0);
                            }
                        Ejecutar("RELEASE ss");
                    }
                    catch
                    {
                        Ejecutar("ROLLBACK TO ss");
                        Ejecutar("RELEASE ss");
                        throw;
                    }
                    // DDL statements add no row-count output.
                    if (ddl) { esquemas.Clear(); return; }
                    r.Salidas.Add(new Salida { FilasAfectadas = filas });
                    return;
                }
            }
        }

        static void Comprobar()
        {
            var e = Valores.Pendiente;
            Valores.Pendiente = null;
            if (e != null) throw e;
        }

        SqliteCommand Comando(Traductor tr, string sql, Dictionary<string, Variable> vars)
        {
            foreach (var b in tr.Bases) Adjuntar(b, false, tr.Bases);
            var c = con.CreateCommand();
            c.CommandText = sql;
            foreach (var n in tr.Usados) c.Parameters.Add(new SqliteParameter("@" + n, Valores.AParametro(vars[n].Valor)));
            return c;
        }

        object Escalar(Traductor tr, string sql, Dictionary<string, Variable> vars)
        {
            using (var c = Comando(tr, sql, vars))
            {
                object v = c.ExecuteScalar();
                Comprobar();
                return v is DBNull ? null : v;
            }
        }

        object Valor(ScalarExpression e, string tipo, Sesion ses, Dictionary<string, Variable> vars)
        {
            var tr = new Traductor(this, ses, vars);
            object v = Escalar(tr, "SELECT " + tr.Expr(e, out _), vars);
            return Valores.Convertir(v, tipo);
        }

        ConjuntoResultados Leer(SqliteCommand c, List<Col> cols)
        {
            var cr = new ConjuntoResultados();
            using (var r = c.ExecuteReader())
            {
                int n = r.FieldCount;
                var tipos = new string[n];
                for (int i = 0; i < n; i++)
                {
                    tipos[i] = cols.Count == n ? cols[i].Tipo : null;
                    if (tipos[i] == null && !string.IsNullOrEmpty(r.GetDataTypeName(i))) tipos[i] = r.GetDataTypeName(i).ToLowerInvariant();
                    cr.Columnas.Add(new Columna { Nombre = cols.Count == n ? cols[i].Nombre : r.GetName(i) });
                }
                while (r.Read())
                {
                    var fila = new object[n];
                    for (int i = 0; i < n; i++) fila[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                    cr.Filas.Add(fila);
                }
                Comprobar();
                for (int i = 0; i < n; i++)
                {
                    var col = cr.Columnas[i];
                    if (tipos[i] != null)
                    {
                        col.Tipo = Valores.TipoCable(tipos[i]);
                        if (col.Tipo == TipoColumna.Decimal) { col.Precision = Valores.Precision(tipos[i]); col.Escala = (byte)Valores.Escala(tipos[i]); }
                    }
                    else
                    {
                        // no declared type: the values decide
                        var vs = cr.Filas.Select(f => f[i]).Where(v => v != null).ToList();
                        // A column with no declared type and no non-null values is typed int.
                        col.Tipo = vs.Count == 0 ? TipoColumna.Int : vs.All(v => v is long l && l >= int.MinValue && l <= int.MaxValue) ? TipoColumna.Int
                            : vs.All(v => v is long) ? TipoColumna.BigInt : vs.All(v => v is long || v is double) ? TipoColumna.Float
                            : vs.All(v => v is byte[]) ? TipoColumna.VarBinary : TipoColumna.NVarChar;
                    }
                    foreach (var f in cr.Filas) f[i] = Valores.AlCable(f[i], col.Tipo, col.Escala);
                }
            }
            return cr;
        }
    }
}
