// Stand-in for Microsoft SQL Server (test replacement, not the real server).
// Command-line mode "--empresa <dataFolder> <dbName> [<company name>]": the accounting system's host
// databases (EsquemaHost.sql) when missing, and a blank company database (EsquemaEmpresa.sql) registered
// in CompacWAdmin.Empresas as the accounting system's installer would leave it.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace SqlServerStandIn
{
    public static class MotorEsquema
    {
        public static void CrearEmpresa(string carpeta, string bd, string nombre)
        {
            var m = new MotorSqlite(carpeta);
            Correr(m, new Sesion(), Script("EsquemaHost.sql"));
            Correr(m, new Sesion(), "CREATE DATABASE [" + bd.Replace("]", "]]") + "]");
            Correr(m, new Sesion { BaseDatos = bd }, Script("EsquemaEmpresa.sql"));
            Correr(m, new Sesion(), @"INSERT INTO CompacWAdmin.dbo.Empresas (CIDEMPRESA, CNOMBREEMPRESA, CRUTADATOS)
                SELECT ISNULL(MAX(CIDEMPRESA), 1) + 1, @nombre, @ruta FROM CompacWAdmin.dbo.Empresas",
                new Parametro { Nombre = "@nombre", Valor = nombre ?? bd },
                new Parametro { Nombre = "@ruta", Valor = @"C:\Compac\Empresas\" + bd });
        }

        static string Script(string nombre)
        {
            using (var s = Assembly.GetExecutingAssembly().GetManifestResourceStream(nombre))
            using (var r = new StreamReader(s)) return r.ReadToEnd();
        }

        static void Correr(MotorSqlite m, Sesion s, string sql, params Parametro[] ps)
        {
            var r = m.Ejecutar(s, sql, new List<Parametro>(ps));
            if (r.Error != null) throw r.Error;
        }
    }
}
