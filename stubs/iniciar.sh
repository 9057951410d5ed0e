#!/usr/bin/env bash
# Starts the desktop app (001_Adminpedidos) with the stand-ins of what it needs and can't have here: the SQL Server
# stand-in (instance 127.0.0.1\PRUEBAS, TCP 14330 and UDP 1434) holding the test company adPRUEBAS, the accounting
# SDK's registry key (in Mono's registry), MariaDB with the orders web API stand-in (127.0.0.1:18080), the SMTP
# stand-in (127.0.0.1:2525, mail kept in <data folder>/smtp/recibidos), and the app itself, under Xvfb (:99) when
# there is no display. All stop when the app ends.
# The connection file points at the SQL stand-in; log in as SUPERVISOR (any password) and choose "Empresa de pruebas".
# Usage (after dotnet build EnterpriseApps.sln): bash stubs/iniciar.sh [data folder, default /tmp/adminpedidos]
set -u
cd "$(dirname "$0")/.."
raiz=$PWD; datos=${1:-/tmp/adminpedidos}; bin=$raiz/001_Adminpedidos/bin/Debug/net48
sql=stubs/SqlServerStandIn/bin/Debug/net48/SqlServerStandIn.exe
export MONO_IOMAP=all LANG=es_MX.UTF-8
mkdir -p "$datos"
trap 'kill $(jobs -p) 2>/dev/null; [ -f "$datos/mariadb/mysqld.pid" ] && kill $(cat "$datos/mariadb/mysqld.pid"); wait 2>/dev/null' EXIT

nueva=false
[ -d "$datos/sql" ] || { mono $sql --empresa "$datos/sql" adPRUEBAS "Empresa de pruebas" || exit 1; nueva=true; }
mono $sql 14330 "$datos/sql" 1434 > "$datos/sql.log" 2>&1 &
bash stubs/ApiPedidos/iniciar.sh "$datos/mariadb" 13306 18080 > "$datos/api.log" 2>&1 &
bash stubs/Smtp/iniciar.sh "$datos/smtp" 2525 > "$datos/smtp.log" 2>&1 &
for i in $(seq 60); do curl -sf http://127.0.0.1:18080/api/empresas/x >/dev/null && break; sleep 1; done

# The registry key the accounting system's installer writes, the connection file written by the app's own class,
# and (first time only) the SDK user with its company rights, the test company's parameters and address, and a few
# catalog rows (the remission concept, and the concepts of the app's default invoice and stock-entry codes, among them).
LANG=C.UTF-8 csharp > "$datos/preparar.log" <<EOF
using Microsoft.Win32;
using System.Reflection;
LoadAssembly("System.Data");
using System.Data.SqlClient;
var k = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Computación en Acción, SA CV\CONTPAQ I COMERCIAL");
k.SetValue("DirectorioBase", "$bin"); k.SetValue("DIRECTORIODATOS", @"C:\Compac\Empresas"); k.Close();
var t = Assembly.LoadFrom("$bin/Admin_pedidos.exe").GetType("Admin_pedidos.Properties.configuracion");
var c = Activator.CreateInstance(t, true);
t.GetMethod("cargar", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
foreach (var v in new[] { "servidor=127.0.0.1", "instancia=PRUEBAS", "baseDeDatos=CompacWAdmin", "usuarioSql=sa", "contrasenaSql=sa",
    @"conexionSql=Server =127.0.0.1\PRUEBAS; Initial Catalog=CompacWAdmin; Uid=sa; Pwd=sa; Integrated Security=false", "conexionCorrecta=true" })
    t.GetProperty(v.Split('=')[0]).SetValue(c, v.Substring(v.IndexOf('=') + 1));
if ($nueva) {
    var con = new SqlConnection(@"Server=127.0.0.1\PRUEBAS;Uid=sa;Pwd=sa"); con.Open();
    new SqlCommand(@"insert into RepositorioAdminPAQ.dbo.CAC10000 (CLAVE, NIVEL) values ('SUPERVISOR', 1);
        insert into RepositorioAdminPAQ.dbo.CAC20000 (PROCESO, IDSISTEMA, NIVEL, ESTADO) values ('E0', 5, 1, 1);
        insert into adPRUEBAS.dbo.admParametros (CIDEMPRESA, CNOMBREEMPRESA, CRFCEMPRESA) values (2, 'Empresa de pruebas', 'EPR010101AAA');
        insert into adPRUEBAS.dbo.admDomicilios (CIDCATALOGO, CTIPOCATALOGO, CNOMBRECALLE, CNUMEROEXTERIOR, CNUMEROINTERIOR, CCODIGOPOSTAL, CCOLONIA, CCIUDAD, CESTADO)
            values (2, 4, 'Av. Reforma', '1', '', '72000', 'Centro', 'Puebla', 'Puebla');
        insert into adPRUEBAS.dbo.admAgentes (CIDAGENTE, CCODIGOAGENTE, CNOMBREAGENTE) values (1, '1', 'Agente de pruebas');
        insert into adPRUEBAS.dbo.admClientes (CIDCLIENTEPROVEEDOR, CCODIGOCLIENTE, CRAZONSOCIAL) values (1, 'PUBLICO', 'Público en general');
        insert into adPRUEBAS.dbo.admAlmacenes (CIDALMACEN, CCODIGOALMACEN, CNOMBREALMACEN) values (1, '1', 'Almacén general');
        insert into adPRUEBAS.dbo.admConceptos (CIDCONCEPTODOCUMENTO, CCODIGOCONCEPTO, CNOMBRECONCEPTO, CIDDOCUMENTODE, CSERIEPOROMISION, CIDALMASUM)
            values (3, '3', 'Remisión', 3, 'R', 1), (4, '4', 'Factura', 4, 'F', 1), (32, '32', 'Entrada al almacén', 32, '', 1);
        insert into adPRUEBAS.dbo.admUnidadesMedidaPeso (CIDUNIDAD, CNOMBREUNIDAD, CABREVIATURA) values (1, 'Pieza', 'PZA');
        insert into adPRUEBAS.dbo.admProductos (CIDPRODUCTO, CCODIGOPRODUCTO, CNOMBREPRODUCTO, CIDUNIDADBASE, CIDUNIDADVENTA, CPRECIO1)
            values (1, 'P001', 'Producto de pruebas', 1, 1, 100);", con).ExecuteNonQuery();
    con.Close();
}
EOF
grep -q "error CS\|Exception:" "$datos/preparar.log" && { echo "Set-up failed, see $datos/preparar.log"; exit 1; }

[ -n "${DISPLAY:-}" ] || { Xvfb :99 -screen 0 1280x800x24 > "$datos/xvfb.log" 2>&1 & export DISPLAY=:99; sleep 1; echo "App on DISPLAY=:99 (import -display :99 -window root captura.png)"; }
mono "$bin/Admin_pedidos.exe"
