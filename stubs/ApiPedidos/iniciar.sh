#!/bin/sh
# Starts the stand-in for the orders web API: its own MariaDB instance (database and user
# "pedidos"), then the HTTP server at http://127.0.0.1:<api port>/api/ (foreground).
# Usage: iniciar.sh [data folder] [MariaDB port] [API port]   (defaults: /tmp/mdb-api 13306 18080)
# Stop MariaDB afterwards with: kill $(cat <data folder>/mysqld.pid)
set -e
DIR=${1:-/tmp/mdb-api}; DBPORT=${2:-13306}; PORT=${3:-18080}
HERE=$(cd "$(dirname "$0")" && pwd)
PATH=$PATH:/usr/sbin:/usr/bin
SOCK="$DIR/mysqld.sock"
mkdir -p "$DIR"
[ -d "$DIR/mysql" ] || mysql_install_db --user="$(id -un)" --datadir="$DIR" >"$DIR.install.log" 2>&1
mysqld --user="$(id -un)" --datadir="$DIR" --socket="$SOCK" --port="$DBPORT" --bind-address=127.0.0.1 \
  --pid-file="$DIR/mysqld.pid" --log-error="$DIR/mysqld.err" &
i=0
until mariadb -uroot --socket="$SOCK" -e "select 1" >/dev/null 2>&1; do
  i=$((i+1)); [ $i -lt 60 ] || { echo "MariaDB did not start (see $DIR/mysqld.err)"; exit 1; }; sleep 1
done
mariadb -uroot --socket="$SOCK" -e "CREATE DATABASE IF NOT EXISTS pedidos CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
  CREATE USER IF NOT EXISTS 'pedidos'@'127.0.0.1' IDENTIFIED BY 'pedidos';
  GRANT ALL ON pedidos.* TO 'pedidos'@'127.0.0.1';"
exec env MONO_IOMAP=all mono "$HERE/bin/Debug/net48/ApiPedidos.exe" "$PORT" \
  "Server=127.0.0.1;Port=$DBPORT;Database=pedidos;User ID=pedidos;Password=pedidos"
