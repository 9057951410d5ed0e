#!/bin/sh
# Stands in for the mail server of the desktop app's mail test: SMTP with STARTTLS and AUTH on
# 127.0.0.1:<port> (foreground), keeping each message received as a .eml file in <folder>/recibidos.
# Its certificate (CN localhost) is made once in <folder> and added to Mono's trusted roots of this user.
# Usage: iniciar.sh [folder] [port] [user] [password]   (defaults: /tmp/smtp 2525 pruebas@localhost pruebas)
set -e
DIR=${1:-/tmp/smtp}; PORT=${2:-2525}; USUARIO=${3:-pruebas@localhost}; CLAVE=${4:-pruebas}
HERE=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$DIR/recibidos"
[ -f "$DIR/cert.pem" ] || openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
  -addext subjectAltName=DNS:localhost,IP:127.0.0.1 -keyout "$DIR/key.pem" -out "$DIR/cert.pem" 2>/dev/null
cert-sync --quiet --user "$DIR/cert.pem"
exec /usr/bin/python3 "$HERE/servidor.py" "$DIR/recibidos" "$PORT" "$DIR/cert.pem" "$DIR/key.pem" "$USUARIO" "$CLAVE"
