/*
 * Exercises the stock service's own classes against the company database and the web API. Sembrar
 * points the settings at a company and makes its stock tables once. On every call it reseeds
 * warehouses, products and movements, and links adRUTA in the CSI_Servicio database, where
 * GetCompanies looks for companies. The tests then check three things: the per-warehouse stock the
 * model saves, how pending point-of-sale sales lower it, and what the sender leaves in the web
 * table on a first and a second send.
 */
extern alias servicio;
using System;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;
using ServiceModel = servicio::ServicioRuta_Pedidos.Model.ServiceModel;
using Existences = servicio::ServicioRuta_Pedidos.Util.Existences;

namespace EnterpriseApps.Tests
{
    /// <summary>The stock service's tick, through its own model and sender, against the SQL and web API stand-ins.</summary>
    public class ExistenciasServicioTests
    {
        const string Bd = "adRUTA";

        // The company, its stock tables (as the desktop's set-up creates them) and its link in CSI_Servicio.
        static void Sembrar(string bd = Bd)
        {
            Entorno.Preparar(bd);
            // The IF NOT EXISTS block makes the tables only once per database; the deletes and
            // inserts after it run every time, so each test starts from the same four movements.
            Entorno.Ejecutar(@"
                IF NOT EXISTS (SELECT * FROM sysobjects WHERE name = 'CSI_Existencia_ADME' AND xtype = 'U')
                BEGIN
                    CREATE TABLE CSI_Existencia_ADME(idProducto int not null, codigo varchar(30) not null, nombre varchar(60) not null,
                        existencia decimal(18, 3), ultActualizacion datetime, almacen varchar(30))
                    CREATE TABLE CSI_ExistenciaEspejo_ADME(idProducto int not null, codigo varchar(30) not null, nombre varchar(60) not null,
                        existencia decimal(18, 3), ultActualizacion datetime, editado bit default 0, almacen varchar(30))
                    CREATE TABLE CSI_Parametros_ADME(claveEmpresa varchar(10))
                    INSERT INTO CSI_Parametros_ADME VALUES ('RUTA')
                END
                DELETE FROM CSI_Existencia_ADME; DELETE FROM CSI_ExistenciaEspejo_ADME;
                DELETE FROM admAlmacenes; DELETE FROM admProductos; DELETE FROM admMovimientos;
                INSERT INTO admAlmacenes (CIDALMACEN, CCODIGOALMACEN, CNOMBREALMACEN) VALUES (1, '1', 'Matriz'), (2, '2', 'Ruta');
                INSERT INTO admProductos (CIDPRODUCTO, CCODIGOPRODUCTO, CNOMBREPRODUCTO) VALUES (1, 'P01', 'Azucar'), (2, 'P02', 'Cafe'), (3, 'P03', 'Sal');
                INSERT INTO admMovimientos (CIDMOVIMIENTO, CIDPRODUCTO, CIDALMACEN, CUNIDADES, CAFECTAEXISTENCIA, CAFECTADOINVENTARIO, CFECHA)
                VALUES (1, 1, 1, 10, 1, 1, '20260101'), (2, 1, 1, 3, 2, 1, '20260102'), (3, 2, 2, 7, 1, 1, '20260101'), (4, 2, 2, 5, 1, 0, '20260101')");
            // This runs in the company database, but CREATE DATABASE makes a separate CSI_Servicio
            // database; the next statement runs inside it.
            Entorno.Ejecutar(@"
                IF NOT EXISTS (SELECT * FROM master..sysdatabases WHERE name = 'CSI_Servicio') CREATE DATABASE CSI_Servicio");
            // Rebuilds adRUTA's link from the accounting system's company list, matching a data
            // path that ends in adRUTA; claveEmpresa keeps its '' default.
            Entorno.Ejecutar(@"
                IF NOT EXISTS (SELECT * FROM sysobjects WHERE name = 'CSI_Empresas_RPP' AND xtype = 'U')
                    CREATE TABLE CSI_Empresas_RPP (id int primary key identity, idEmpresa int not null default 0,
                        empresa varchar(255) not null, baseDatosEmpresa varchar(255) not null, claveEmpresa varchar(10) not null default '')
                DELETE FROM CSI_Empresas_RPP WHERE baseDatosEmpresa = 'adRUTA'
                INSERT INTO CSI_Empresas_RPP (idEmpresa, empresa, baseDatosEmpresa)
                    SELECT CIDEMPRESA, CNOMBREEMPRESA, 'adRUTA' FROM CompacWAdmin.dbo.Empresas WHERE CRUTADATOS LIKE '%adRUTA'", "CSI_Servicio");
        }

        /// <summary>
        /// Reads one saved stock row; throws if the product has no row for that warehouse.
        /// </summary>
        static decimal Existencia(int producto, string almacen) =>
            Convert.ToDecimal(Entorno.Consultar($"SELECT existencia FROM CSI_Existencia_ADME WHERE idProducto = {producto} AND almacen = '{almacen}'").Rows[0][0]);

        [Fact]
        public void ElModeloDelServicioCalculaLasExistenciasPorAlmacenYPagina()
        {
            Sembrar();
            var modelo = new ServiceModel();

            var empresa = modelo.GetCompanies().Single(c => c.CompanyDB == Bd);
            Assert.Equal("RUTA", empresa.CompanyKey);
            // From the seed, product 1 in warehouse 1 is 10 in minus 3 out = 7. Product 2 in
            // warehouse 2 is 7, because movement 4 has CAFECTADOINVENTARIO 0 and is left out.
            Assert.True(modelo.SaveNewExistences(Bd));
            Assert.Equal(7m, Existencia(1, "1"));
            Assert.Equal(7m, Existencia(2, "2"));
            Assert.Equal(0m, Existencia(3, "0"));   // no movements: warehouse '0'

            modelo.MergeWithMirror(Bd);
            // Only P01 has a stock row in warehouse '1'; passing P01 as the second argument gives
            // an empty page.
            var pagina = modelo.GetProducts_Existences(Bd, "", "1");
            Assert.Equal(new[] { "P01" }, pagina.Select(p => p.Codigo));
            Assert.Empty(modelo.GetProducts_Existences(Bd, "P01", "1"));

            // Zeroing product 1 in warehouse 1 takes it out of the listing.
            modelo.EditToCero(Bd, "(1)", "1");
            Assert.Empty(modelo.GetProducts_Existences(Bd, "", "1"));
            modelo.MergeWithMirror(Bd);   // unchanged stock keeps the row clean
            Assert.Empty(modelo.GetProducts_Existences(Bd, "", "1"));
        }

        [Fact]
        public void LasVentasDelPuntoDeVentaPendientesSeRestanDeLaExistencia()
        {
            Sembrar("adPUNTO");   // a company of its own: the point-of-sale tables stay
            // Created without IF NOT EXISTS, so this runs once per database. Sale 1 has
            // id_comercial 0 and its 2 units count; sale 2's 4 units are skipped.
            Entorno.Ejecutar(@"
                CREATE TABLE CSI_venta_PC (id_venta int, CIDALMACEN int, estatus int, id_comercial int, fecha datetime)
                CREATE TABLE CSI_Movimiento_PC (id_venta int, id_pro int, cantidad decimal(18, 3))
                INSERT INTO CSI_venta_PC VALUES (1, 1, 1, 0, '20260103'), (2, 1, 1, 9, '20260103')
                INSERT INTO CSI_Movimiento_PC VALUES (1, 1, 2), (2, 1, 4)");
            Assert.True(new ServiceModel().SaveNewExistences("adPUNTO"));
            Assert.Equal(5m, Existencia(1, "1"));   // 10 - 3 - 2 (the sale already in accounting is not counted)
        }

        [Fact]
        public void ElEnvioDejaEnLaApiLaExistenciaYLuegoSoloElProductoQueCambio()
        {
            Sembrar();
            // Web table for the RUTA key, made if missing and then emptied, so the first send
            // starts from no rows.
            Api("tablas", "CREATE TABLE IF NOT EXISTS `existenciaProductos_RUTA`(`idProducto` bigint(20) unsigned NOT NULL, `codigo` varchar(255) NOT NULL, " +
                "`nombre` varchar(255) NOT NULL, `existencia` decimal(19,4) NOT NULL, `ultActualizacion` datetime NOT NULL, `almacen` varchar(255) NOT NULL);");
            Api("tablas", "DELETE FROM existenciaProductos_RUTA");
            var empresa = new ServiceModel().GetCompanies().Single(c => c.CompanyDB == Bd);

            // After the first send, both seeded stocks of 7 are in the web table.
            new Existences().SendExistences(empresa);
            var primera = Web();
            Assert.Equal(7m, (decimal)primera.Single(r => (int)r["idProducto"] == 1 && (string)r["almacen"] == "1")["existencia"]);
            Assert.Equal(7m, (decimal)primera.Single(r => (int)r["idProducto"] == 2 && (string)r["almacen"] == "2")["existencia"]);

            // An exit of 2 units (CAFECTAEXISTENCIA 2) for product 2 in warehouse 2, taking it
            // from 7 to 5.
            Entorno.Ejecutar(@"INSERT INTO admMovimientos (CIDMOVIMIENTO, CIDPRODUCTO, CIDALMACEN, CUNIDADES, CAFECTAEXISTENCIA, CAFECTADOINVENTARIO, CFECHA)
                VALUES (5, 2, 2, 2, 2, 1, '20260105')");
            new Existences().SendExistences(empresa);
            var segunda = Web();
            Assert.Equal(5m, (decimal)segunda.Single(r => (int)r["idProducto"] == 2 && (string)r["almacen"] == "2")["existencia"]);
            var antes = primera.Single(r => (int)r["idProducto"] == 1 && (string)r["almacen"] == "1");
            // Product 1's unchanged ultActualizacion shows that the second send left its row
            // alone.
            Assert.Equal((string)antes["ultActualizacion"], (string)segunda.Single(r => (int)r["idProducto"] == 1 && (string)r["almacen"] == "1")["ultActualizacion"]);
        }

        /// <summary>
        /// One client shared by all tests of the class; its calls block on .Result.
        /// </summary>
        static readonly HttpClient http = new HttpClient();

        /// <summary>
        /// Posts the query as form field insertQuery; EnsureSuccessStatusCode throws on a
        /// non-success status.
        /// </summary>
        static void Api(string ruta, string consulta) =>
            http.PostAsync("http://127.0.0.1:18080/api/" + ruta,
                new FormUrlEncodedContent(new[] { new System.Collections.Generic.KeyValuePair<string, string>("insertQuery", consulta) })).Result.EnsureSuccessStatusCode();

        /// <summary>
        /// Reads the table through a GET whose last path segment is the escaped select.
        /// </summary>
        static JArray Web() =>
            JArray.Parse(http.GetStringAsync("http://127.0.0.1:18080/api/validar-empresa/" + Uri.EscapeDataString("select * from existenciaProductos_RUTA")).Result);
    }
}
