/*
 * Builds SQL Server connections from values held by the json configuration object and the
 * empresaBd setting, and runs query text on them. Each Get or Execute helper opens the connection
 * it is given and runs a command with no timeout. Where rows become objects, it maps them with
 * DataReaderExtensions, then closes the connection before returning. Callers therefore pass a
 * closed connection, usually one made by a GetConnection overload. GetConnection(string) routes
 * through GetConnection(SqlConfig), which overwrites this instance's SqlConfig and
 * _connectionString fields.
 */
using Admin_pedidos.modelo.Entities.Domain;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace Admin_pedidos.Core
{
    class RepositoryBase
    {
        string _connectionString;
        private SqlConfig SqlConfig;
        public Properties.configuracion json = new Properties.configuracion();
        /// <summary>
        /// A null config falls back to json and Properties.Settings.Default.empresaBd; otherwise
        /// each of the five values is copied from config.
        /// </summary>
        private void SetConnectionConfig(SqlConfig config)
        {
            SqlConfig = new SqlConfig();

            if (config != null)
            {
                SqlConfig.Server = config.Server;
                SqlConfig.Instance = config.Instance;
                SqlConfig.DataBase = config.DataBase;
                SqlConfig.User = config.User;
                SqlConfig.Password = config.Password;
            }
            else
            {
                SqlConfig.Server = json.servidor;
                SqlConfig.Instance = json.instancia;
                SqlConfig.DataBase = Properties.Settings.Default.empresaBd;
                SqlConfig.User = json.usuarioSql;
                SqlConfig.Password = json.contrasenaSql;
            }
        }
        public RepositoryBase()
        {


            if (SqlConfig == null)
            {
                SqlConfig = new SqlConfig
                {
                    Server = json.servidor,
                    Instance = json.instancia,
                    DataBase = Properties.Settings.Default.empresaBd,
                    User = json.usuarioSql,
                    Password = json.contrasenaSql
                };
            }
            // Yields text such as "Server=HOST\INST; Database=DB; Uid=...;Pwd=...; Integrated
            // Security=false", which uses SQL authentication.
            _connectionString = "Server=" + SqlConfig.Server + @"\" + SqlConfig.Instance +
            "; Database=" + SqlConfig.DataBase + "; Uid=" + SqlConfig.User + ";Pwd=" + SqlConfig.Password + "; Integrated Security=false";
        }
    
        /// <summary>
        /// Composes the string directly from json rather than from the SqlConfig field, so values
        /// set by the other overloads do not affect it.
        /// </summary>
        protected SqlConnection GetConnection()
        {
            string connectionString = "Server=" + json.servidor + @"\" + json.instancia +
            "; Database=" + Properties.Settings.Default.empresaBd + "; Uid=" + json.usuarioSql + ";Pwd=" + json.contrasenaSql + "; Integrated Security=false";

            // The log masks the password by replacing ";Pwd=<password>;" with ";Pwd=****;". This
            // matches because a ';' follows the password in the composed text.
            System.Diagnostics.Trace.TraceInformation("string connection: " + connectionString.Replace(";Pwd=" + json.contrasenaSql + ";", ";Pwd=****;"));

            return new SqlConnection(connectionString);
        }
        protected SqlConnection GetConnection(SqlConfig config)
        {
            SetConnectionConfig(config);

            _connectionString = "Server=" + SqlConfig.Server + @"\" + SqlConfig.Instance +
            "; Database=" + SqlConfig.DataBase + "; Uid=" + SqlConfig.User + ";Pwd=" + SqlConfig.Password + "; Integrated Security=false";


            return new SqlConnection(_connectionString);
        }
        /// <summary>
        /// Only the database name differs from the json defaults. The call also replaces this
        /// instance's SqlConfig and _connectionString.
        /// </summary>
        protected SqlConnection GetConnection(string database)
        {
            SqlConfig config = new SqlConfig
            {
                DataBase = database,
                Instance = json.instancia,
                Password = json.contrasenaSql,
                Server = json.servidor,
                User = json.usuarioSql
            };

            return GetConnection(config);
        }

        /// <summary>
        /// CommandTimeout 0 lets the command wait indefinitely, and Open throws if the connection
        /// is already open. Returns null when the query gives no row; any extra rows are ignored.
        /// </summary>
        protected T Get<T>(string query, SqlConnection connection) where T : class, new()
        {
            using (SqlCommand cmd = new SqlCommand(query, connection))
            {
                cmd.CommandTimeout = 0;
                connection.Open();

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    T data = reader.MapToEntity<T>();
                    connection.Close();
                    return data;
                }
            }
        }
        protected List<T> GetList<T>(string query, SqlConnection connection) where T : class, new()
        {
            using (SqlCommand cmd = new SqlCommand(query, connection))
            {
                cmd.CommandTimeout = 0;
                connection.Open();

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    List<T> data = reader.MapToList<T>();
                    connection.Close();
                    return data;
                }
            }
        }
        /// <summary>
        /// A query with no rows gives null from ExecuteScalar, which Convert.ToBoolean turns into
        /// false; a DBNull value throws InvalidCastException.
        /// </summary>
        protected bool GetBool(string query, SqlConnection connection)
        {
            using (SqlCommand cmd = new SqlCommand(query, connection))
            {
                cmd.CommandTimeout = 0;
                connection.Open();

                bool data = Convert.ToBoolean(cmd.ExecuteScalar());
                connection.Close();
                return data;
            }
        }
        /// <summary>
        /// No rows and a NULL value both become an empty string through Convert.ToString.
        /// </summary>
        protected string GetString(string query, SqlConnection connection)
        {
            using (SqlCommand cmd = new SqlCommand(query, connection))
            {

                cmd.CommandTimeout = 0;
                connection.Open();

                string data = Convert.ToString(cmd.ExecuteScalar());
                connection.Close();
                return data;
            }
        }
        protected double GetDouble(string query, SqlConnection connection)
        {
            using (SqlCommand cmd = new SqlCommand(query, connection))
            {

                cmd.CommandTimeout = 0;
                connection.Open();

                double result;

                // Parsing uses the current culture; no row, NULL or unparsable text leaves 0.
                double.TryParse(Convert.ToString(cmd.ExecuteScalar()), out result);
                connection.Close();
                return result;
            }
        }
        protected int GetInt(string query, SqlConnection connection)
        {
            using (SqlCommand cmd = new SqlCommand(query, connection))
            {
                cmd.CommandTimeout = 0;
                connection.Open();

                int result;

                // The scalar goes through text, so a decimal 2.5 becomes "2.5", fails int.TryParse
                // and returns 0, as do no rows and NULL.
                int.TryParse(Convert.ToString(cmd.ExecuteScalar()), out result);
                connection.Close();
                return result;
            }
        }
        protected List<int> GetListInt(string query, SqlConnection connection)
        {
            using (SqlCommand cmd = new SqlCommand(query, connection))
            {
                List<int> data = new List<int>();

                cmd.CommandTimeout = 0;
                connection.Open();

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // GetInt32(0) needs the first column to be a non-null int; anything else
                        // throws.
                        data.Add(reader.GetInt32(0));
                    }
                }

                connection.Close();
                return data;
            }
        }

        protected int InsertGetId(string query, SqlConnection connection)
        {
            using (SqlCommand cmd = new SqlCommand(query, connection))
            {
                connection.Open();
                // The unboxing cast needs the first column of the first row to be an int, so null
                // or a decimal throws. No CommandTimeout is set here, so the SqlCommand default of
                // 30 seconds applies.
                int identity = (int)cmd.ExecuteScalar();
                connection.Close();

                return identity;
            }
        }
        protected List<string> GetListString(string query, SqlConnection connection)
        {
            using (SqlCommand cmd = new SqlCommand(query, connection))
            {
                List<string> data = new List<string>();

                cmd.CommandTimeout = 0;
                connection.Open();

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // GetString(0) throws on a NULL value or a non-string column.
                        data.Add(reader.GetString(0));
                    }
                }

                connection.Close();
                return data;
            }
        }
        /// <summary>
        /// The work runs synchronously and the returned task is already complete. On any failure it
        /// closes the connection, passes the query and then name plus the message to
        /// json.guardarError, and yields false instead of throwing.
        /// </summary>
        protected Task<bool> ExecuteQuery(string query, SqlConnection connection, string name)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand(query, connection))
                {
                    cmd.CommandTimeout = 0;
                    connection.Open();
                    cmd.ExecuteNonQuery();
                    connection.Close();
                }

                return Task.FromResult(true);
            }
            catch (Exception ex)
            {
                connection.Close();
                json.guardarError(query);
                json.guardarError(name + ":" + "\n" + ex.Message);
                return Task.FromResult(false);
            }
        }
    }
}
