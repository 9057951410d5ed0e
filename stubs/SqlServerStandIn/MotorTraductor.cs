// Stand-in for Microsoft SQL Server (test replacement, not the real server).
// Rewrites one parsed T-SQL statement (ScriptDom tree) as SQLite SQL, keeping track of the T-SQL type of
// every column and expression, so that results go out with the types SQL Server would give them.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    public class Col { public string Nombre, Tipo; public bool Identidad; }
    class Fuente { public string Alias; public List<Col> Cols; }
    class Ambito { public List<Fuente> Fuentes = new List<Fuente>(); public Ambito Padre; }
    class Variable { public string Tipo; public object Valor; }
    class Consulta { public string Sql; public List<Col> Cols = new List<Col>(); }

    class Traductor
    {
        readonly MotorSqlite m;
        readonly Sesion ses;
        readonly Dictionary<string, Variable> vars;
        public readonly HashSet<string> Bases = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public readonly HashSet<string> Usados = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, List<Col>> ctes = new Dictionary<string, List<Col>>(StringComparer.OrdinalIgnoreCase);
        Ambito amb;
        public List<Col> Columnas; // of the last SELECT translated

        public Traductor(MotorSqlite m, Sesion ses, Dictionary<string, Variable> vars) { this.m = m; this.ses = ses; this.vars = vars; }

        public static string Q(string s) => "[" + s.Replace("]", "]]") + "]"; // brackets: never read back as a string literal
        static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        static ErrorSql NoSoportado(TSqlFragment f) => new ErrorSql("Not supported by the SQL Server stand-in: " + f.GetType().Name, 40000);

        // ---------- names ----------

        string Base(SchemaObjectName n)
        {
            string b = m.NombreBase(n.DatabaseIdentifier?.Value ?? ses.BaseDatos);
            Bases.Add(b);
            return b;
        }

        static string Escrito(SchemaObjectName n) => string.Join(".", n.Identifiers.Select(i => i?.Value ?? ""));

        /// <summary>A user table: its SQLite name and columns; "Invalid object name" when missing.</summary>
        public string Tabla(SchemaObjectName n, out List<Col> cols, out string db)
        {
            db = Base(n);
            cols = m.Columnas(db, n.BaseIdentifier.Value);
            if (cols.Count == 0) throw new ErrorSql("Invalid object name '" + Escrito(n) + "'.", 208);
            return Q(db) + "." + Q(n.BaseIdentifier.Value);
        }

        static List<Col> Cols(params string[] nt) =>
            Enumerable.Range(0, nt.Length / 2).Select(i => new Col { Nombre = nt[2 * i], Tipo = nt[2 * i + 1] }).ToList();

        /// <summary>The catalog views the programs read, as SQLite subqueries; null for other names.</summary>
        string Catalogo(SchemaObjectName n, out List<Col> cols)
        {
            string esq = n.SchemaIdentifier?.Value, nom = n.BaseIdentifier.Value;
            cols = null;
            if (Eq(nom, "sysdatabases"))
            {
                cols = Cols("name", "nvarchar");
                // Only the name column exists, of all the columns SQL Server's sysdatabases has.
                return "(" + string.Join(" UNION ALL ", m.NombresBases().Select(b => "SELECT '" + b.Replace("'", "''") + "' AS name")) + ")";
            }
            bool objetos = Eq(nom, "sysobjects");
            bool columnas = Eq(esq, "sys") && Eq(nom, "columns");
            bool infoCols = Eq(esq, "INFORMATION_SCHEMA") && Eq(nom, "COLUMNS");
            if (!objetos && !columnas && !infoCols) return null;
            string db = Base(n), qdb = Q(db), lit = "'" + db.Replace("'", "''") + "'";
            const string tablas = "type = 'table' AND name NOT LIKE 'sqlite%'";
            if (objetos)
            {
                // Every table is listed with type 'U', and its name serves as id and object_id.
                // SQL Server gives integer ids and also lists views, procedures and other objects.
                cols = Cols("name", "nvarchar", "xtype", "nvarchar", "type", "nvarchar", "id", "nvarchar", "object_id", "nvarchar");
                return "(SELECT name, 'U' AS xtype, 'U' AS type, name AS id, name AS object_id FROM " + qdb + ".sqlite_master WHERE " + tablas + ")";
            }
            string desde = " FROM " + qdb + ".sqlite_master AS m, pragma_table_info(m.name, " + lit + ") AS p WHERE m." + tablas.Replace("AND name", "AND m.name");
            if (columnas)
            {
                cols = Cols("object_id", "nvarchar", "name", "nvarchar", "column_id", "int");
                // object_id is the table name as text here, not SQL Server's integer id.
                return "(SELECT m.name AS object_id, p.name AS name, p.cid + 1 AS column_id" + desde + ")";
            }
            cols = Cols("TABLE_CATALOG", "nvarchar", "TABLE_SCHEMA", "nvarchar", "TABLE_NAME", "nvarchar", "COLUMN_NAME", "nvarchar",
                "ORDINAL_POSITION", "int", "DATA_TYPE", "nvarchar");
            // TABLE_SCHEMA is always 'dbo'. DATA_TYPE is the declared type in lower case with any
            // length kept, e.g. 'varchar(50)' where SQL Server gives 'varchar'.
            return "(SELECT " + lit + " AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, lower(p.type) AS DATA_TYPE" + desde + ")";
        }

        // ---------- queries ----------

        public Consulta Query(QueryExpression q, IList<string> forzar = null)
        {
            switch (q)
            {
                case QuerySpecification qs:
                    return Especificacion(qs, forzar);
                case QueryParenthesisExpression p:
                    var c = Query(p.QueryExpression, forzar);
                    if (p.OrderByClause != null) c.Sql = "SELECT * FROM (" + c.Sql + ")" + Orden(p.OrderByClause);
                    return c;
                case BinaryQueryExpression b:
                    var a = Rama(b.FirstQueryExpression, forzar);
                    var d = Rama(b.SecondQueryExpression, forzar);
                    if (a.Cols.Count == d.Cols.Count && forzar == null)
                    {
                        // SQL Server's type precedence across branches: text meeting a number becomes the number
                        var tipos = a.Cols.Zip(d.Cols, (x, y) => Valores.Mayor(x.Tipo, y.Tipo)).ToList();
                        if (tipos.Where((t, i) => Valores.Clase(t) != "texto" && (Valores.Clase(a.Cols[i].Tipo) == "texto" || Valores.Clase(d.Cols[i].Tipo) == "texto")).Any())
                            return Query(q, tipos);
                    }
                    // INTERSECT and EXCEPT are rejected.
                    if (b.BinaryQueryExpressionType != BinaryQueryExpressionType.Union) throw NoSoportado(b);
                    string op = b.All ? "UNION ALL" : "UNION";
                    var r = new Consulta();
                    r.Cols = a.Cols.Select((x, i) => new Col { Nombre = x.Nombre, Tipo = i < d.Cols.Count ? Valores.Mayor(x.Tipo, d.Cols[i].Tipo) : x.Tipo }).ToList();
                    r.Sql = a.Sql + " " + op + " " + d.Sql + Orden(b.OrderByClause);
                    return r;
                default:
                    throw NoSoportado(q);
            }
        }

        /// <summary>A branch of a UNION: its own TOP / ORDER BY need a subquery in SQLite.</summary>
        Consulta Rama(QueryExpression q, IList<string> forzar)
        {
            var c = Query(q, forzar);
            while (q is QueryParenthesisExpression p) q = p.QueryExpression;
            if (q.OrderByClause != null || (q is QuerySpecification s && s.TopRowFilter != null)) c.Sql = "SELECT * FROM (" + c.Sql + ")";
            return c;
        }

        string Orden(OrderByClause o) => o == null ? "" : " ORDER BY " + string.Join(", ",
            o.OrderByElements.Select(e => X(e.Expression) + (e.SortOrder == SortOrder.Descending ? " DESC" : "")));

        Consulta Especificacion(QuerySpecification qs, IList<string> forzar)
        {
            amb = new Ambito { Padre = amb };
            try
            {
                var r = new Consulta();
                string desde = qs.FromClause == null ? "" : " FROM " + string.Join(", ", qs.FromClause.TableReferences.Select(TablaRef));
                var elems = new List<string>();
                foreach (var el in qs.SelectElements)
                {
                    if (el is SelectStarExpression st)
                    {
                        if (st.Qualifier != null)
                        {
                            string alias = st.Qualifier.Identifiers.Last().Value;
                            var f = amb.Fuentes.FirstOrDefault(x => Eq(x.Alias, alias));
                            if (f == null) throw new ErrorSql("The multi-part identifier \"" + alias + "\" could not be bound.", 4104);
                            r.Cols.AddRange(f.Cols);
                            elems.Add(Q(f.Alias) + ".*");
                        }
                        else
                        {
                            foreach (var f in amb.Fuentes) r.Cols.AddRange(f.Cols);
                            elems.Add("*");
                        }
                    }
                    else if (el is SelectScalarExpression se)
                    {
                        string sql = Expr(se.Expression, out string tipo);
                        string nombre = se.ColumnName?.Value
                            ?? (se.Expression is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null ? cr.MultiPartIdentifier.Identifiers.Last().Value : "");
                        int i = r.Cols.Count;
                        if (forzar != null && i < forzar.Count && Valores.Clase(forzar[i]) != "texto" && Valores.Clase(tipo) == "texto")
                        {
                            sql = "ss_conv(" + sql + ", '" + forzar[i] + "', 0)";
                            tipo = forzar[i];
                        }
                        r.Cols.Add(new Col { Nombre = nombre, Tipo = tipo });
                        elems.Add(nombre == "" ? sql : sql + " AS " + Q(nombre));
                    }
                    else throw NoSoportado(el);
                }
                string s = "SELECT " + (qs.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + string.Join(", ", elems) + desde;
                if (qs.WhereClause != null) s += " WHERE " + Cond(qs.WhereClause.SearchCondition);
                if (qs.GroupByClause != null)
                    s += " GROUP BY " + string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g =>
                        g is ExpressionGroupingSpecification eg ? X(eg.Expression) : throw NoSoportado(g)));
                if (qs.HavingClause != null) s += " HAVING " + Cond(qs.HavingClause.SearchCondition);
                s += Orden(qs.OrderByClause);
                // TOP becomes LIMIT, so PERCENT and WITH TIES have no effect.
                if (qs.TopRowFilter != null) s += " LIMIT " + X(qs.TopRowFilter.Expression);
                r.Sql = s;
                return r;
            }
            finally { amb = amb.Padre; }
        }

        string TablaRef(TableReference t)
        {
            switch (t)
            {
                case NamedTableReference n:
                {
                    string nombre = n.SchemaObject.BaseIdentifier.Value, alias = n.Alias?.Value;
                    List<Col> cols;
                    string sql;
                    if (n.SchemaObject.DatabaseIdentifier == null && n.SchemaObject.SchemaIdentifier == null && ctes.TryGetValue(nombre, out cols))
                        sql = Q(nombre);
                    else if ((sql = Catalogo(n.SchemaObject, out cols)) != null)
                    {
                        alias = alias ?? nombre;
                    }
                    else sql = Tabla(n.SchemaObject, out cols, out _);
                    amb.Fuentes.Add(new Fuente { Alias = alias ?? nombre, Cols = cols });
                    return alias != null ? sql + " AS " + Q(alias) : sql;
                }
                case QualifiedJoin j:
                {
                    string a = TablaRef(j.FirstTableReference), b = TablaRef(j.SecondTableReference);
                    string tipo = j.QualifiedJoinType == QualifiedJoinType.Inner ? " JOIN "
                        : j.QualifiedJoinType == QualifiedJoinType.LeftOuter ? " LEFT JOIN " : throw NoSoportado(j);
                    // Only inner and left outer joins work; RIGHT, FULL, CROSS JOIN and APPLY are
                    // rejected.
                    return a + tipo + b + " ON " + Cond(j.SearchCondition);
                }
                case JoinParenthesisTableReference p:
                    return "(" + TablaRef(p.Join) + ")";
                case QueryDerivedTable d:
                {
                    var fuera = amb;
                    amb = amb.Padre;
                    Consulta c;
                    try { c = Query(d.QueryExpression); }
                    finally { amb = fuera; }
                    var cols = c.Cols.Select((x, i) => new Col { Nombre = i < d.Columns.Count ? d.Columns[i].Value : x.Nombre, Tipo = x.Tipo }).ToList();
                    amb.Fuentes.Add(new Fuente { Alias = d.Alias.Value, Cols = cols });
                    return "(" + c.Sql + ") AS " + Q(d.Alias.Value);
                }
                default:
                    throw NoSoportado(t);
            }
        }

        Col Buscar(IList<Identifier> ids)
        {
            string col = ids[ids.Count - 1].Value, q = ids.Count >= 2 ? ids[ids.Count - 2].Value : null;
            for (var a = amb; a != null; a = a.Padre)
                foreach (var f in a.Fuentes)
                    if (q == null || Eq(f.Alias, q))
                    {
                        var c = f.Cols.FirstOrDefault(x => Eq(x.Nombre, col));
                        if (c != null) return c;
                    }
            return null;
        }

        // ---------- expressions ----------

        string X(ScalarExpression e) => Expr(e, out _);

        public string Expr(ScalarExpression e, out string tipo)
        {
            tipo = null;
            switch (e)
            {
                case StringLiteral s: tipo = "varchar"; return "'" + s.Value.Replace("'", "''") + "'";
                // SQL Server types an integer constant above 2147483647 as decimal, not bigint as
                // here.
                case IntegerLiteral i: tipo = long.Parse(i.Value) > int.MaxValue ? "bigint" : "int"; return i.Value;
                case NumericLiteral n:
                    // Precision is always 18. SQL Server sizes it to the literal's digits, e.g.
                    // 12.50 is numeric(4,2) there and decimal(18,2) here.
                    tipo = "decimal(18," + (n.Value.Contains('.') ? n.Value.Length - n.Value.IndexOf('.') - 1 : 0) + ")";
                    return n.Value;
                case NullLiteral _: return "NULL";
                case VariableReference v:
                {
                    string nombre = v.Name.TrimStart('@');
                    if (!vars.TryGetValue(nombre, out Variable var)) throw new ErrorSql("Must declare the scalar variable \"" + v.Name + "\".", 137);
                    Usados.Add(nombre.ToLowerInvariant());
                    tipo = var.Tipo;
                    return "@" + nombre.ToLowerInvariant(); // T-SQL variable names ignore case
                }
                case ColumnReferenceExpression c:
                {
                    if (c.ColumnType == ColumnType.Wildcard) return "*";
                    var ids = c.MultiPartIdentifier.Identifiers;
                    tipo = Buscar(ids)?.Tipo;
                    return ids.Count == 1 ? Q(ids[0].Value) : Q(ids[ids.Count - 2].Value) + "." + Q(ids[ids.Count - 1].Value);
                }
                case ParenthesisExpression p: return "(" + Expr(p.Expression, out tipo) + ")";
                case UnaryExpression u:
                    if (u.UnaryExpressionType == UnaryExpressionType.Negative) return "(-" + Expr(u.Expression, out tipo) + ")";
                    if (u.UnaryExpressionType == UnaryExpressionType.Positive) return Expr(u.Expression, out tipo);
                    throw NoSoportado(e);
                case BinaryExpression b:
                {
                    string x = Expr(b.FirstExpression, out string tx), y = Expr(b.SecondExpression, out string ty);
                    tipo = Valores.Mayor(tx, ty);
                    switch (b.BinaryExpressionType)
                    {
                        case BinaryExpressionType.Add:
                            if (Valores.EsNumero(tx) && Valores.EsNumero(ty)) return "(" + x + " + " + y + ")";
                            if (Valores.Clase(tx) == "texto" && Valores.Clase(ty) == "texto") return "(" + x + " || " + y + ")";
                            return "ss_mas(" + x + ", " + y + ")";
                        case BinaryExpressionType.Subtract: return "(" + x + " - " + y + ")";
                        case BinaryExpressionType.Multiply: return "(" + x + " * " + y + ")";
                        // SQLite gives NULL for division by zero, where SQL Server raises error
                        // 8134.
                        case BinaryExpressionType.Divide: return "(" + x + " / " + y + ")";
                    }
                    throw NoSoportado(e);
                }
                case FunctionCall f: return Funcion(f, out tipo);
                case ScalarSubquery sq:
                {
                    var c = Query(sq.QueryExpression);
                    tipo = c.Cols.FirstOrDefault()?.Tipo;
                    return "(" + c.Sql + ")";
                }
                case SearchedCaseExpression sc:
                {
                    string s = "CASE";
                    foreach (var w in sc.WhenClauses) { s += " WHEN " + Cond(w.WhenExpression) + " THEN " + Expr(w.ThenExpression, out string t); tipo = Valores.Mayor(tipo, t); }
                    return s + Sino(sc.ElseExpression, ref tipo) + " END";
                }
                case SimpleCaseExpression sc:
                {
                    string entrada = Expr(sc.InputExpression, out string te);
                    string s = "CASE " + entrada + (Valores.EsNumero(te) ? "" : " COLLATE CI");
                    foreach (var w in sc.WhenClauses) { s += " WHEN " + X(w.WhenExpression) + " THEN " + Expr(w.ThenExpression, out string t); tipo = Valores.Mayor(tipo, t); }
                    return s + Sino(sc.ElseExpression, ref tipo) + " END";
                }
                case IIfCall ii:
                {
                    string s = "CASE WHEN " + Cond(ii.Predicate) + " THEN " + Expr(ii.ThenExpression, out string t1) + " ELSE " + Expr(ii.ElseExpression, out string t2) + " END";
                    tipo = Valores.Mayor(t1, t2);
                    return s;
                }
                case CoalesceExpression co:
                {
                    var partes = new List<string>();
                    foreach (var x in co.Expressions) { partes.Add(Expr(x, out string t)); tipo = Valores.Mayor(tipo, t); }
                    return "coalesce(" + string.Join(", ", partes) + ")";
                }
                case ConvertCall cv:
                    tipo = TipoTexto(cv.DataType);
                    return "ss_conv(" + X(cv.Parameter) + ", '" + tipo + "', " + (cv.Style == null ? "0" : X(cv.Style)) + ")";
                // CAST and any other expression kind not listed are rejected; only CONVERT
                // converts.
                default:
                    throw NoSoportado(e);
            }
        }

        string Sino(ScalarExpression e, ref string tipo)
        {
            if (e == null) return "";
            string s = " ELSE " + Expr(e, out string t);
            tipo = Valores.Mayor(tipo, t);
            return s;
        }

        string Funcion(FunctionCall f, out string tipo)
        {
            string n = f.FunctionName.Value.ToUpperInvariant();
            var a = f.Parameters;
            string t0 = null;
            string A(int i) => i == 0 ? Expr(a[0], out t0) : X(a[i]);
            string distinto = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            switch (n)
            {
                case "GETDATE" when a.Count == 0:
                    tipo = "datetime";
                    return "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";
                case "ISNULL" when a.Count == 2:
                {
                    string s = "coalesce(" + A(0) + ", " + Expr(a[1], out string t1) + ")";
                    tipo = t0 ?? t1;
                    return s;
                }
                case "COUNT" when a.Count == 1:
                    tipo = "int";
                    return "count(" + distinto + A(0) + ")";
                case "SUM": case "MAX":
                {
                    string s = n.ToLowerInvariant() + "(" + distinto + A(0) + ")";
                    tipo = t0;
                    return s;
                }
                case "YEAR" when a.Count == 1:
                    tipo = "int";
                    return "CAST(strftime('%Y', " + A(0) + ") AS INTEGER)";
                case "ROUND" when a.Count == 2:
                {
                    string s = "round(" + A(0) + ", " + A(1) + ")";
                    tipo = t0;
                    return s;
                }
                case "OBJECT_ID" when a.Count == 1 && a[0] is StringLiteral lit:
                {
                    var partes = lit.Value.Split('.').Select(p => p.Trim().Trim('[', ']')).ToArray();
                    string db = m.NombreBase(partes.Length >= 3 ? partes[partes.Length - 3] : ses.BaseDatos);
                    Bases.Add(db);
                    tipo = "nvarchar";
                    // OBJECT_ID yields the table name, or NULL, instead of an integer id. Only
                    // tables are found, and the schema part of a name is ignored.
                    return "(SELECT name FROM " + Q(db) + ".sqlite_master WHERE type = 'table' AND name = '" + partes.Last().Replace("'", "''") + "' COLLATE CI)";
                }
                default:
                    // Any function not listed above, or called with another argument count, gives
                    // error 195 even where SQL Server knows it, e.g. MIN, AVG, LEN or DATEADD.
                    throw new ErrorSql("'" + f.FunctionName.Value + "' is not a recognized built-in function name.", 195);
            }
        }

        public static string TipoTexto(DataTypeReference d)
        {
            string n = d.Name.BaseIdentifier.Value.ToLowerInvariant();
            if (d is ParameterizedDataTypeReference p && p.Parameters.Count > 0) n += "(" + string.Join(",", p.Parameters.Select(x => x.Value)) + ")";
            return n;
        }

        /// <summary>An operand compared with a typed one, converted as SQL Server does (text to number or date).</summary>
        static string Implicita(string sql, string tipo, string otro)
        {
            if (Valores.Clase(tipo) != "texto") return sql;
            string c = Valores.Clase(otro);
            if (c == "fecha") return SsConv(sql, "datetime");
            return c != null && c != "texto" ? SsConv(sql, otro) : sql;
        }

        /// <summary>ss_conv(sql, tipo); a string literal is converted right here.</summary>
        static string SsConv(string sql, string tipo)
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(sql, "^'([^']|'')*'$")) return "ss_conv(" + sql + ", '" + tipo + "', 0)";
            switch (Valores.Convertir(sql.Substring(1, sql.Length - 2).Replace("''", "'"), tipo))
            {
                case long l: return l.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case double d: return d.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                case string t: return "'" + t.Replace("'", "''") + "'";
                default: return "NULL";
            }
        }

        static bool ConTexto(string t1, string t2) => !Valores.EsNumero(t1) && !Valores.EsNumero(t2);

        public string Cond(BooleanExpression b)
        {
            switch (b)
            {
                case BooleanComparisonExpression c:
                {
                    string x = Expr(c.FirstExpression, out string tx), y = Expr(c.SecondExpression, out string ty);
                    string op;
                    switch (c.ComparisonType)
                    {
                        case BooleanComparisonType.Equals: op = "="; break;
                        case BooleanComparisonType.GreaterThan: op = ">"; break;
                        case BooleanComparisonType.LessThan: op = "<"; break;
                        case BooleanComparisonType.GreaterThanOrEqualTo: case BooleanComparisonType.NotLessThan: op = ">="; break;
                        case BooleanComparisonType.LessThanOrEqualTo: case BooleanComparisonType.NotGreaterThan: op = "<="; break;
                        case BooleanComparisonType.NotEqualToBrackets: case BooleanComparisonType.NotEqualToExclamation: op = "<>"; break;
                        default: throw NoSoportado(b);
                    }
                    string ix = Implicita(x, tx, ty), iy = Implicita(y, ty, tx);
                    return ix + " " + op + " " + (ConTexto(tx, ty) ? "(" + iy + ") COLLATE CI" : iy);
                }
                case BooleanBinaryExpression bb:
                    return "(" + Cond(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Cond(bb.SecondExpression) + ")";
                case BooleanNotExpression n: return "NOT (" + Cond(n.Expression) + ")";
                case BooleanParenthesisExpression p: return "(" + Cond(p.Expression) + ")";
                case BooleanIsNullExpression i: return X(i.Expression) + (i.IsNot ? " IS NOT NULL" : " IS NULL");
                case ExistsPredicate ex: return "EXISTS (" + Query(ex.Subquery.QueryExpression).Sql + ")";
                // SQLite LIKE has no [ ] character sets, and the ESCAPE clause is dropped here.
                // Its case folding covers only ASCII letters, so results can differ from SQL
                // Server on such patterns and on accented text.
                case LikePredicate l: return X(l.FirstExpression) + (l.NotDefined ? " NOT LIKE " : " LIKE ") + X(l.SecondExpression);
                case InPredicate ip:
                {
                    string x = Expr(ip.Expression, out string tx);
                    string lista = ip.Subquery != null ? Query(ip.Subquery.QueryExpression).Sql
                        : string.Join(", ", ip.Values.Select(v => Implicita(Expr(v, out string tv), tv, tx)));
                    return (Valores.EsNumero(tx) ? x : "(" + x + ") COLLATE CI") + (ip.NotDefined ? " NOT IN (" : " IN (") + lista + ")";
                }
                case BooleanTernaryExpression t when t.TernaryExpressionType == BooleanTernaryExpressionType.Between
                                                  || t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween:
                {
                    string x = Expr(t.FirstExpression, out string tx);
                    return (Valores.EsNumero(tx) ? x : "(" + x + ") COLLATE CI")
                        + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ")
                        + X(t.SecondExpression) + " AND " + X(t.ThirdExpression);
                }
                default:
                    throw NoSoportado(b);
            }
        }

        // ---------- statements ----------

        /// <summary>A value going into a column of type 'destino', converted when SQLite would not store it as SQL Server does.</summary>
        static string Conv(string sql, string destino, string origen)
        {
            string cd = Valores.Clase(destino), co = Valores.Clase(origen);
            if (cd == co && cd != "decimal" && cd != "fecha") return sql;
            return co == "texto" ? SsConv(sql, destino) : "ss_conv(" + sql + ", '" + destino + "', 0)";
        }

        static Col Columna(List<Col> cols, string nombre) =>
            cols.FirstOrDefault(c => Eq(c.Nombre, nombre)) ?? throw new ErrorSql("Invalid column name '" + nombre + "'.", 207);

        string Ctes(WithCtesAndXmlNamespaces w)
        {
            if (w == null || w.CommonTableExpressions.Count == 0) return "";
            var partes = new List<string>();
            foreach (var c in w.CommonTableExpressions)
            {
                var q = Query(c.QueryExpression);
                ctes[c.ExpressionName.Value] = q.Cols.Select((x, i) => new Col { Nombre = i < c.Columns.Count ? c.Columns[i].Value : x.Nombre, Tipo = x.Tipo }).ToList();
                partes.Add(Q(c.ExpressionName.Value) + " AS (" + q.Sql + ")");
            }
            return "WITH " + string.Join(", ", partes) + " ";
        }

        NamedTableReference Destino(TableReference t) => t as NamedTableReference ?? throw NoSoportado(t);

        public List<string> Sentencia(TSqlStatement st)
        {
            amb = new Ambito();
            switch (st)
            {
                case SelectStatement s:
                    if (s.Into != null) throw NoSoportado(s);
                {
                    string ctes = Ctes(s.WithCtesAndXmlNamespaces);
                    var q = Query(s.QueryExpression);
                    Columnas = q.Cols;
                    return new List<string> { ctes + q.Sql };
                }
                case InsertStatement i: return new List<string> { Insertar(i) };
                case UpdateStatement u:
                {
                    var sp = u.UpdateSpecification;
                    // UPDATE and DELETE with FROM or TOP are rejected.
                    if (sp.FromClause != null || sp.TopRowFilter != null) throw NoSoportado(u);
                    var t = Destino(sp.Target);
                    string tabla = Tabla(t.SchemaObject, out var cols, out _);
                    string alias = t.Alias?.Value ?? t.SchemaObject.BaseIdentifier.Value;
                    amb.Fuentes.Add(new Fuente { Alias = alias, Cols = cols });
                    return new List<string> { Ctes(u.WithCtesAndXmlNamespaces) + "UPDATE " + tabla + (t.Alias != null ? " AS " + Q(alias) : "")
                        + " SET " + Asignaciones(sp.SetClauses, cols) + (sp.WhereClause != null ? " WHERE " + Cond(sp.WhereClause.SearchCondition) : "") };
                }
                case DeleteStatement d:
                {
                    var sp = d.DeleteSpecification;
                    if (sp.FromClause != null || sp.TopRowFilter != null) throw NoSoportado(d);
                    var t = Destino(sp.Target);
                    string tabla = Tabla(t.SchemaObject, out var cols, out _);
                    string alias = t.Alias?.Value ?? t.SchemaObject.BaseIdentifier.Value;
                    amb.Fuentes.Add(new Fuente { Alias = alias, Cols = cols });
                    return new List<string> { Ctes(d.WithCtesAndXmlNamespaces) + "DELETE FROM " + tabla + (t.Alias != null ? " AS " + Q(alias) : "")
                        + (sp.WhereClause != null ? " WHERE " + Cond(sp.WhereClause.SearchCondition) : "") };
                }
                case MergeStatement mg: return Fusionar(mg);
                case CreateTableStatement ct:
                {
                    string db = Base(ct.SchemaObjectName), nombre = ct.SchemaObjectName.BaseIdentifier.Value;
                    if (m.Columnas(db, nombre).Count > 0)
                        throw new ErrorSql("There is already an object named '" + nombre + "' in the database.", 2714);
                    // Only PRIMARY KEY, NOT NULL and DEFAULT are kept from column definitions.
                    // Other constraints, such as FOREIGN KEY, CHECK or UNIQUE, are dropped, as are
                    // all table-level constraints.
                    return new List<string> { "CREATE TABLE " + Q(db) + "." + Q(nombre) + " (" + string.Join(", ", ct.Definition.ColumnDefinitions.Select(DefColumna)) + ")" };
                }
                case AlterTableAddTableElementStatement aa:
                {
                    string tabla = Tabla(aa.SchemaObjectName, out var cols, out _);
                    foreach (var cd in aa.Definition.ColumnDefinitions)
                        if (cols.Any(c => Eq(c.Nombre, cd.ColumnIdentifier.Value)))
                            throw new ErrorSql("Column names in each table must be unique. Column name '" + cd.ColumnIdentifier.Value + "' in table '"
                                + aa.SchemaObjectName.BaseIdentifier.Value + "' is specified more than once.", 2705);
                    return aa.Definition.ColumnDefinitions.Select(cd => "ALTER TABLE " + tabla + " ADD COLUMN " + DefColumna(cd)).ToList();
                }
                case AlterTableDropTableElementStatement ad:
                {
                    string tabla = Tabla(ad.SchemaObjectName, out var cols, out _);
                    return ad.AlterTableDropTableElements.Select(e => e.TableElementType == TableElementType.Column || e.TableElementType == TableElementType.NotSpecified
                        ? "ALTER TABLE " + tabla + " DROP COLUMN " + Q(Columna(cols, e.Name.Value).Nombre) : throw NoSoportado(e)).ToList();
                }
                default:
                    throw NoSoportado(st);
            }
        }

        string Asignaciones(IList<SetClause> sets, List<Col> cols) => string.Join(", ", sets.Select(s =>
        {
            if (!(s is AssignmentSetClause a) || a.Column == null || a.AssignmentKind != AssignmentKind.Equals) throw NoSoportado(s);
            var c = Columna(cols, a.Column.MultiPartIdentifier.Identifiers.Last().Value);
            return Q(c.Nombre) + " = " + Conv(Expr(a.NewValue, out string t), c.Tipo, t);
        }));

        string Insertar(InsertStatement ins)
        {
            var sp = ins.InsertSpecification;
            var t = Destino(sp.Target);
            string tabla = Tabla(t.SchemaObject, out var cols, out _);
            var destino = sp.Columns.Count > 0 ? sp.Columns.Select(c => Columna(cols, c.MultiPartIdentifier.Identifiers.Last().Value)).ToList()
                                               : cols.Where(c => !c.Identidad).ToList();
            string pre = Ctes(ins.WithCtesAndXmlNamespaces) + "INSERT INTO " + tabla + " (" + string.Join(", ", destino.Select(c => Q(c.Nombre))) + ") ";
            switch (sp.InsertSource)
            {
                case ValuesInsertSource v:
                    return pre + "VALUES " + string.Join(", ", v.RowValues.Select(r =>
                    {
                        if (r.ColumnValues.Count != destino.Count)
                            throw new ErrorSql("There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.", 110);
                        return "(" + string.Join(", ", r.ColumnValues.Select((x, i) => Conv(Expr(x, out string tx), destino[i].Tipo, tx))) + ")";
                    }));
                case SelectInsertSource s:
                {
                    var q = Query(s.Select);
                    if (q.Cols.Count != destino.Count)
                        throw new ErrorSql("Column name or number of supplied values does not match table definition.", 213);
                    // the CTE's column list names the query's columns by position, '*' included
                    return pre + "WITH ss_q(" + string.Join(", ", destino.Select((c, i) => "c" + (i + 1))) + ") AS (" + q.Sql + ") SELECT "
                        + string.Join(", ", destino.Select((c, i) => Conv("c" + (i + 1), c.Tipo, q.Cols[i].Tipo))) + " FROM ss_q";
                }
                default:
                    throw NoSoportado(sp.InsertSource);
            }
        }

        List<string> Fusionar(MergeStatement mg)
        {
            var sp = mg.MergeSpecification;
            string pre = Ctes(mg.WithCtesAndXmlNamespaces);
            var t = Destino(sp.Target);
            string tabla = Tabla(t.SchemaObject, out var cols, out _);
            string alias = sp.TableAlias?.Value ?? t.Alias?.Value ?? t.SchemaObject.BaseIdentifier.Value;
            string fuente = TablaRef(sp.TableReference);
            amb.Fuentes.Add(new Fuente { Alias = alias, Cols = cols });
            string on = Cond(sp.SearchCondition), destino = tabla + " AS " + Q(alias);
            var salida = new List<string>();
            // Each WHEN clause becomes its own SQLite statement, run in clause order. An INSERT
            // clause listed before an UPDATE clause therefore lets the update see the new rows,
            // unlike SQL Server's single pass. NOT MATCHED BY SOURCE and DELETE actions are
            // rejected.
            foreach (var ac in sp.ActionClauses)
            {
                string extra = ac.SearchCondition != null ? " AND (" + Cond(ac.SearchCondition) + ")" : "";
                if (ac.Condition == MergeCondition.Matched && ac.Action is UpdateMergeAction u)
                    salida.Add(pre + "UPDATE " + destino + " SET " + Asignaciones(u.SetClauses, cols) + " FROM " + fuente + " WHERE (" + on + ")" + extra);
                else if ((ac.Condition == MergeCondition.NotMatched || ac.Condition == MergeCondition.NotMatchedByTarget) && ac.Action is InsertMergeAction ia)
                {
                    var dc = ia.Columns.Count > 0 ? ia.Columns.Select(c => Columna(cols, c.MultiPartIdentifier.Identifiers.Last().Value)).ToList()
                                                  : cols.Where(c => !c.Identidad).ToList();
                    var fila = ia.Source.RowValues.Single().ColumnValues;
                    // the target is not visible to the inserted values: only the source is
                    var propio = amb.Fuentes.Last();
                    amb.Fuentes.Remove(propio);
                    string valores = string.Join(", ", fila.Select((x, i) => Conv(Expr(x, out string tx), dc[i].Tipo, tx)));
                    amb.Fuentes.Add(propio);
                    salida.Add(pre + "INSERT INTO " + tabla + " (" + string.Join(", ", dc.Select(c => Q(c.Nombre))) + ") SELECT " + valores + " FROM " + fuente
                        + " WHERE NOT EXISTS (SELECT 1 FROM " + destino + " WHERE " + on + ")" + extra);
                }
                else throw NoSoportado(ac);
            }
            return salida;
        }

        string DefColumna(ColumnDefinition cd)
        {
            string nombre = Q(cd.ColumnIdentifier.Value);
            // The seed and increment are ignored, so numbering starts at 1. The column becomes the
            // primary key even if the definition says nothing of one, and it reads back as int
            // whatever type was declared.
            if (cd.IdentityOptions != null) return nombre + " INTEGER PRIMARY KEY AUTOINCREMENT";
            string tipo = TipoTexto(cd.DataType), s = nombre + " " + tipo;
            foreach (var c in cd.Constraints)
            {
                if (c is UniqueConstraintDefinition u && u.IsPrimaryKey) s += " PRIMARY KEY";
                else if (c is NullableConstraintDefinition n && !n.Nullable) s += " NOT NULL";
            }
            if (cd.DefaultConstraint != null)
            {
                var e = cd.DefaultConstraint.Expression;
                while (e is ParenthesisExpression p) e = p.Expression;
                if (e is StringLiteral sl && Valores.Clase(tipo) == "fecha") s += " DEFAULT '" + Valores.Convertir(sl.Value, tipo) + "'";
                else s += " DEFAULT " + (e is Literal || (e is UnaryExpression ue && ue.Expression is Literal) ? X(e).Trim('(', ')') : "(" + X(e) + ")");
            }
            return Valores.Clase(tipo) == "texto" ? s + " COLLATE CI" : s;
        }
    }
}
