#!/usr/bin/env bash
# Builds everything and runs the tests with the stand-ins they need. Usage: bash tests/ejecutar.sh
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all LANG=es_MX.UTF-8   # the programs format money and dates as their Mexican users do
[ "${1:-}" = --sin-compilar ] || dotnet build EnterpriseApps.sln -nologo -v q || exit 1
trabajo=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; [ -f "$trabajo/mariadb/mysqld.pid" ] && kill $(cat "$trabajo/mariadb/mysqld.pid"); wait 2>/dev/null' EXIT
# Stand-ins: SQL Server (instance PRUEBAS, with a test company), MariaDB with the web API, SMTP.
sql=stubs/SqlServerStandIn/bin/Debug/net48/SqlServerStandIn.exe
if [ -f $sql ]; then
  for e in adPRUEBAS adRUTA adPUNTO adSERVICIO adPEDIDOS adSINCRONIZA adREPORTES adINICIO; do
    mono $sql --empresa "$trabajo/sql" $e "Empresa $e" >> "$trabajo/sql-empresa.log" 2>&1
  done
  mono $sql 14330 "$trabajo/sql" 1434 > "$trabajo/sql.log" 2>&1 &
fi
bash stubs/ApiPedidos/iniciar.sh "$trabajo/mariadb" 13306 18080 > "$trabajo/api.log" 2>&1 &
bash stubs/Smtp/iniciar.sh "$trabajo/smtp" 2525 > "$trabajo/smtp.log" 2>&1 &
export SMTP_RECIBIDOS="$trabajo/smtp/recibidos"
for i in $(seq 60); do curl -sf http://127.0.0.1:18080/api/empresas/x >/dev/null && break; sleep 1; done
for i in $(seq 60); do grep -q "SMTP en" "$trabajo/smtp.log" 2>/dev/null && break; sleep 1; done
timeout 2400 xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
  tests/EnterpriseApps.Tests/bin/Debug/net48/EnterpriseApps.Tests.dll -xml "$trabajo/resultado.xml" -noshadow
python3 - "$trabajo/resultado.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
total, fallidas, omitidas = int(a.get('total')), int(a.get('failed')) + int(a.get('errors', 0)), int(a.get('skipped'))
print(f"{total - fallidas - omitidas} passed, {fallidas} failed" + (f", {omitidas} skipped" if omitidas else ""))
sys.exit(1 if fallidas or total == 0 else 0)
PY
