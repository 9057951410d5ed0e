// Stands in for the vendor's orders web API: its storage. The API's tables live in MariaDB; the
// programs' MySQL text runs there as sent, and JSON objects are written into the columns whose
// names they carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiPedidos
{
    class ErrorHttp : Exception
    {
        public int Estado;
        public ErrorHttp(int estado, string mensaje) : base(mensaje) { Estado = estado; }
    }

    class BaseDatos : IDisposable
    {
        public static string Conexion;
        readonly MySqlConnection cn;
        readonly MySqlTransaction tx;

        public BaseDatos()
        {
            cn = new MySqlConnection(Conexion);
            cn.Open();
            tx = cn.BeginTransaction();
        }

        public void Confirmar() { tx.Commit(); }
        public void Dispose() { cn.Dispose(); }

        MySqlCommand Comando(string sql, object[] valores)
        {
            var cmd = new MySqlCommand(sql, cn, tx);
            for (int i = 0; i < valores.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, valores[i]);
            return cmd;
        }

        public int Ejecutar(string sql, params object[] valores)
        {
            using (var cmd = Comando(sql, valores)) return cmd.ExecuteNonQuery();
        }

        /// <summary>Rows as a JSON array of objects ("[]" when none), dates as MySQL writes them.</summary>
        public string Consultar(string sql, params object[] valores)
        {
            var filas = new List<Dictionary<string, object>>();
            using (var cmd = Comando(sql, valores))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    var fila = new Dictionary<string, object>();
                    for (int i = 0; i < r.FieldCount; i++)
                        fila[r.GetName(i)] = r.IsDBNull(i) ? null : r.GetValue(i);
                    filas.Add(fila);
                }
            return JsonConvert.SerializeObject(filas, new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd HH:mm:ss" });
        }

        public long Contar(string tabla)
        {
            using (var cmd = Comando("select count(*) from `" + tabla + "`", new object[0]))
                return Convert.ToInt64(cmd.ExecuteScalar());
        }

        class Columna { public string Nombre, Tipo; public bool Opcional; }
        readonly Dictionary<string, List<Columna>> columnas = new Dictionary<string, List<Columna>>();

        List<Columna> Columnas(string tabla)
        {
            if (columnas.TryGetValue(tabla, out var lista)) return lista;
            lista = new List<Columna>();
            using (var cmd = Comando("select COLUMN_NAME, DATA_TYPE, IS_NULLABLE = 'YES' or COLUMN_DEFAULT is not null or EXTRA like '%auto_increment%' " +
                "from information_schema.COLUMNS where TABLE_SCHEMA = database() and TABLE_NAME = @p0 order by ORDINAL_POSITION", new object[] { tabla }))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                    lista.Add(new Columna { Nombre = r.GetString(0), Tipo = r.GetString(1), Opcional = Convert.ToInt64(r.GetValue(2)) != 0 });
            if (lista.Count == 0) throw new ErrorHttp(404, "No existe la tabla " + tabla);
            return columnas[tabla] = lista;
        }

        static bool EsFecha(string tipo) { return tipo == "datetime" || tipo == "timestamp" || tipo == "date"; }

        static object Valor(JToken t, string tipo)
        {
            var v = ((JValue)t).Value;
            // Dates come as the sender's culture wrote them (e.g. DateTime.ToString() of a SQL value).
            if (v is string s && EsFecha(tipo))
                foreach (var c in new[] { CultureInfo.InvariantCulture, new CultureInfo("es-MX") })
                    if (DateTime.TryParse(s, c, DateTimeStyles.None, out var f)) return f;
            return v;
        }

        static JToken Campo(JObject o, string nombre)
        {
            var p = o.Properties().FirstOrDefault(x => string.Equals(x.Name, nombre, StringComparison.OrdinalIgnoreCase));
            return p == null || p.Value.Type == JTokenType.Null ? null : p.Value;
        }

        /// <summary>Inserts the fields of o that name columns of tabla; a required column that o
        /// lacks gets the empty value of its type (now, for dates).</summary>
        public int Insertar(string tabla, JObject o)
        {
            var nombres = new List<string>();
            var valores = new List<object>();
            foreach (var c in Columnas(tabla))
            {
                var t = Campo(o, c.Nombre);
                if (t == null && c.Opcional) continue;
                nombres.Add("`" + c.Nombre + "`");
                valores.Add(t != null ? Valor(t, c.Tipo)
                    : EsFecha(c.Tipo) ? DateTime.Now
                    : c.Tipo.Contains("char") || c.Tipo.Contains("text") ? (object)"" : 0);
            }
            return Ejecutar("insert into `" + tabla + "` (" + string.Join(",", nombres) + ") values (" +
                string.Join(",", valores.Select((v, i) => "@p" + i)) + ")", valores.ToArray());
        }

        /// <summary>Sets the fields of o that name columns of tabla on the rows where clave = valor.</summary>
        public int Actualizar(string tabla, JObject o, string clave, object valor)
        {
            var sets = new List<string>();
            var valores = new List<object> { valor };
            foreach (var c in Columnas(tabla))
            {
                var t = Campo(o, c.Nombre);
                if (t == null || c.Nombre == clave) continue;
                valores.Add(Valor(t, c.Tipo));
                sets.Add("`" + c.Nombre + "` = @p" + (valores.Count - 1));
            }
            if (sets.Count == 0) return 0;
            return Ejecutar("update `" + tabla + "` set " + string.Join(", ", sets) + " where `" + clave + "` = @p0", valores.ToArray());
        }
    }
}
