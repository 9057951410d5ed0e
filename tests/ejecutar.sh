#!/usr/bin/env bash
# Builds everything and runs the tests with the stand-ins they need. Usage: bash tests/ejecutar.sh
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build EnterpriseApps.sln -nologo -v q || exit 1
trabajo=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait 2>/dev/null' EXIT
xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
  tests/EnterpriseApps.Tests/bin/Debug/net48/EnterpriseApps.Tests.dll -xml "$trabajo/resultado.xml" -noshadow
python3 - "$trabajo/resultado.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
total, fallidas, omitidas = int(a.get('total')), int(a.get('failed')) + int(a.get('errors', 0)), int(a.get('skipped'))
print(f"{total - fallidas - omitidas} passed, {fallidas} failed" + (f", {omitidas} skipped" if omitidas else ""))
sys.exit(1 if fallidas or total == 0 else 0)
PY
