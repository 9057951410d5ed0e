/*
 * SQL connection settings. Server defaults to "localhost" and DataBase to "CompacWAdmin", while
 * Instance, User and Password start null.
 */
namespace Admin_pedidos.modelo.Entities.Domain
{
    class SqlConfig
    {
        public string Instance { get; set; }
        public string User { get; set;  }
        public string Password { get; set; }
        public string Server { get; set; } = "localhost";
        public string DataBase { get; set; } = "CompacWAdmin";
    }
}
