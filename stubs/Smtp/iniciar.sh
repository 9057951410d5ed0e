#!/bin/sh
# Stands in for the mail server of the desktop app's mail test: SMTP with STARTTLS and AUTH on
# 127.0.0.1:<port> (foreground), keeping each message received as a .eml file in <folder>/recibidos.
# Its certificate (CN localhost) is made once in ~/.config/smtp-pruebas and added to Mono's trusted
# roots of this user (one certificate only: Mono picks a root by its name).
# Usage: iniciar.sh [folder] [port] [user] [password]   (defaults: /tmp/smtp 2525 pruebas@localhost pruebas)
set -e
DIR=${1:-/tmp/smtp}; PORT=${2:-2525}; USUARIO=${3:-pruebas@localhost}; CLAVE=${4:-pruebas}
HERE=$(cd "$(dirname "$0")" && pwd)
CERT="$HOME/.config/smtp-pruebas"
mkdir -p "$DIR/recibidos" "$CERT"
nuevo=false
[ -f "$CERT/cert.pem" ] || { openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
  -addext subjectAltName=DNS:localhost,IP:127.0.0.1 -keyout "$CERT/key.pem" -out "$CERT/cert.pem" 2>/dev/null && nuevo=true; }
cert-sync --quiet --user "$CERT/cert.pem"
# Mono's TLS refuses a root trusted only seconds ago, so a new one is given half a minute.
$nuevo && sleep 30
exec /usr/bin/python3 "$HERE/servidor.py" "$DIR/recibidos" "$PORT" "$CERT/cert.pem" "$CERT/key.pem" "$USUARIO" "$CLAVE"
