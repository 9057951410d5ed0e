/*
 * Sends one HTML email through SMTP with up to two file attachments and returns whether it went
 * out. The server, port, sender address and password are read from application settings on every
 * call. MimeKit builds the message, then a MailKit client connects with STARTTLS, authenticates,
 * sends and disconnects, in that order.
 */
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using System;
using System.Threading.Tasks;


namespace Admin_pedidos.controlador
{
    class CorreoControlador
    {
        public async Task<bool> enviarCorreo(string destinatario, string ruta,string body,string asunto,string ruta2) {
            try {
                string smtpServer = Properties.Settings.Default.hostSMTP;
                // Convert.ToInt16 throws for a port above 32767 or for non-numeric text, so the
                // method ends in the catch below and returns false.
                int smtpPort = Convert.ToInt16(Properties.Settings.Default.puertoSMTP);
                string emailFrom = Properties.Settings.Default.correo; 
                string password = Properties.Settings.Default.passCorreo; 

                var message = new MimeMessage();
                message.From.Add(new MailboxAddress("",emailFrom));
                message.To.Add(new MailboxAddress("",destinatario));
                message.Subject = asunto;

                var bodyBuilder = new BodyBuilder { HtmlBody = body };

                // An attachment path that is empty or names no existing file is skipped without
                // notice, and the mail is still sent.
                if (!string.IsNullOrEmpty(ruta)) {
                    if (System.IO.File.Exists(ruta)) {
                        bodyBuilder.Attachments.Add(ruta);
                    }
                }

                if (!string.IsNullOrEmpty(ruta2)) {
                    if (System.IO.File.Exists(ruta2)) {
                        bodyBuilder.Attachments.Add(ruta2);
                    }
                }

                 message.Body = bodyBuilder.ToMessageBody();

                using (var client = new SmtpClient()) {
                    await client.ConnectAsync(smtpServer, smtpPort, SecureSocketOptions.StartTls);
                    await client.AuthenticateAsync(emailFrom, password);
                    await client.SendAsync(message);
                    await client.DisconnectAsync(true);
                }

                Console.WriteLine("Correo enviado correctamente.");
                return true;
            } catch (Exception ex) {
                // Any failure in settings, addresses, connection, login or sending ends here: the
                // user sees a message box and the caller gets false, not an exception.
                System.Windows.Forms.MessageBox.Show("Error al enviar el correo: " + ex.Message, "Correo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
