# Stands in for the mail server (SMTP) that the desktop app's test mail is sent through
# (CorreoControlador.enviarCorreo: MailKit, STARTTLS, then AUTH). Built on Debian's python3-aiosmtpd;
# every message received is kept as a .eml file in the given folder.
# Usage: servidor.py <folder> <port> <cert.pem> <key.pem> <user> <password>
import asyncio, os, ssl, sys, time
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult, LoginPassword

carpeta, puerto, certificado, clave, usuario, contrasena = sys.argv[1:7]


class Buzon:
    async def handle_DATA(self, server, session, envelope):
        nombre = os.path.join(carpeta, "%d-%s.eml" % (time.time_ns(), envelope.rcpt_tos[0]))
        with open(nombre, "wb") as f:
            f.write(envelope.original_content)
        return "250 Message accepted for delivery"


def autenticar(server, session, envelope, mechanism, datos):
    ok = isinstance(datos, LoginPassword) and datos.login.decode() == usuario and datos.password.decode() == contrasena
    return AuthResult(success=ok)


tls = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
tls.load_cert_chain(certificado, clave)
Controller(Buzon(), hostname="127.0.0.1", port=int(puerto), tls_context=tls, require_starttls=True,
           auth_required=True, authenticator=autenticar).start()
print("SMTP en 127.0.0.1:%s, mensajes en %s" % (puerto, carpeta), flush=True)
asyncio.get_event_loop().run_forever()
