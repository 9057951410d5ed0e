// Stand-in for Microsoft SQL Server (test replacement, not the real server).
// One TDS client connection (MS-TDS): packets, PRELOGIN, LOGIN7, SQL batch, RPC sp_executesql, attention.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    class TdsConexion
    {
        /// <summary>
        /// All connections share this lock, so batches from different clients queue behind one
        /// another instead of running side by side as they do in SQL Server.
        /// </summary>
        static readonly object cerrojoMotor = new object(); // the engine runs one batch at a time
        static int ultimoSpid = 50;
        readonly TcpClient cliente;
        readonly NetworkStream red;
        readonly IMotorSql motor;
        readonly int spid = Interlocked.Increment(ref ultimoSpid);
        int tamPaquete = 4096;
        byte numPaquete;
        Sesion sesion;
        string baseLogin;

        public TdsConexion(TcpClient cliente, IMotorSql motor)
        {
            this.cliente = cliente;
            this.motor = motor;
            cliente.NoDelay = true;
            red = cliente.GetStream();
        }

        public void Atender()
        {
            try
            {
                while (true)
                {
                    byte tipo, estado;
                    byte[] datos = LeerMensaje(out tipo, out estado);
                    if (datos == null) return;
                    switch (tipo)
                    {
                        // The client's PRELOGIN options are ignored, and the same fixed answer
                        // goes back whatever encryption the client asks for, where SQL Server
                        // weighs the request.
                        case 0x12: Enviar(Prelogin()); break;
                        case 0x10: Login(datos); break;
                        case 0x01: // SQL batch: ALL_HEADERS, then the UCS-2 text
                            var lector = new TdsLector(datos);
                            lector.SaltarEncabezados();
                            Enviar(Ejecutar(estado, lector.Ucs2((datos.Length - lector.Pos) / 2), null, false));
                            break;
                        case 0x03: Rpc(estado, datos); break;
                        case 0x06: // attention: the request already ran whole, acknowledge it
                            var r = new TdsRespuesta();
                            r.Done(0xFD, TdsRespuesta.DoneAtencion, 0, 0);
                            Enviar(r.Bytes);
                            break;
                        default: throw new IOException("tipo de paquete TDS desconocido 0x" + tipo.ToString("X2"));
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("TDS conexión " + spid + ": " + e); }
            finally { cliente.Close(); }
        }

        byte[] LeerMensaje(out byte tipo, out byte estado)
        {
            var mensaje = new MemoryStream();
            var cabecera = new byte[8];
            tipo = estado = 0;
            for (bool primero = true; ; primero = false)
            {
                if (!LeerExacto(cabecera, 8)) return null;
                if (primero) { tipo = cabecera[0]; estado = cabecera[1]; }
                var cuerpo = new byte[((cabecera[2] << 8) | cabecera[3]) - 8];
                if (!LeerExacto(cuerpo, cuerpo.Length)) return null;
                mensaje.Write(cuerpo, 0, cuerpo.Length);
                if ((cabecera[1] & 0x01) != 0) return mensaje.ToArray(); // EOM
            }
        }

        bool LeerExacto(byte[] b, int n)
        {
            for (int leidos = 0; leidos < n;)
            {
                int k = red.Read(b, leidos, n - leidos);
                if (k <= 0) return false;
                leidos += k;
            }
            return true;
        }

        // Sends a response as type 4 (tabular result) packets of the negotiated size.
        void Enviar(byte[] datos)
        {
            int maximo = tamPaquete - 8, pos = 0;
            do
            {
                int n = Math.Min(maximo, datos.Length - pos);
                bool ultimo = pos + n >= datos.Length;
                var paquete = new byte[n + 8];
                paquete[0] = 0x04;
                paquete[1] = (byte)(ultimo ? 0x01 : 0x00);
                paquete[2] = (byte)((n + 8) >> 8); paquete[3] = (byte)(n + 8);
                paquete[4] = (byte)(spid >> 8); paquete[5] = (byte)spid;
                paquete[6] = ++numPaquete;
                Buffer.BlockCopy(datos, pos, paquete, 8, n);
                red.Write(paquete, 0, paquete.Length);
                pos += n;
            } while (pos < datos.Length);
        }

        // PRELOGIN answer: VERSION, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT = 0, MARS = off.
        static byte[] Prelogin()
        {
            byte[][] valores = { new byte[] { 13, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[] { 0x00 } };
            byte[] opciones = { 0x00, 0x01, 0x02, 0x04 };
            var ms = new MemoryStream();
            int desplazamiento = opciones.Length * 5 + 1;
            for (int i = 0; i < opciones.Length; i++)
            {
                ms.Write(new[] { opciones[i], (byte)(desplazamiento >> 8), (byte)desplazamiento, (byte)0, (byte)valores[i].Length }, 0, 5);
                desplazamiento += valores[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (var v in valores) ms.Write(v, 0, v.Length);
            return ms.ToArray();
        }

        // LOGIN7: takes the user, the database and the packet size; no password check.
        void Login(byte[] d)
        {
            Func<int, string> texto = ib => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, ib), BitConverter.ToUInt16(d, ib + 2) * 2);
            int pedido = BitConverter.ToInt32(d, 8);
            string usuario = texto(40), baseDatos = texto(68);
            // An empty database name falls back to master, where SQL Server would use the login's
            // default database.
            baseLogin = baseDatos.Length > 0 ? baseDatos : "master";
            sesion = new Sesion { BaseDatos = baseLogin, Usuario = usuario };
            int tam = pedido < 512 ? 4096 : Math.Min(pedido, 32767);

            var r = new TdsRespuesta();
            r.CambioEntorno(1, baseLogin, "master");
            r.Mensaje(false, 5701, 0, "Changed database context to '" + baseLogin + "'.");
            r.CambioIntercalacion();
            // The LOGINACK always claims TDS 7.4, whatever version the client's LOGIN7 asked for,
            // while SQL Server answers with the version both sides agree on.
            r.LoginAck();
            r.CambioEntorno(4, tam.ToString(), tamPaquete.ToString());
            r.Done(0xFD, 0, 0, 0);
            Enviar(r.Bytes);
            tamPaquete = tam;
        }

        // RPC: sp_executesql (ProcID 10 or by name) with @stmt, @params and the typed values.
        void Rpc(byte estado, byte[] datos)
        {
            var lector = new TdsLector(datos);
            string proc = null, sql = null;
            var parametros = new List<Parametro>();
            ErrorSql error = null;
            try
            {
                lector.SaltarEncabezados();
                int largo = lector.U16();
                proc = largo == 0xFFFF ? (lector.U16() == 10 ? "sp_executesql" : "?") : lector.Ucs2(largo);
                lector.U16(); // option flags
                for (int i = 0; !lector.Fin && lector.Mirar() != 0x80 && lector.Mirar() != 0xFF; i++)
                {
                    string nombre = lector.Ucs2(lector.U8());
                    lector.U8(); // status flags
                    object valor = lector.Valor();
                    // The second parameter, the @params declaration, is discarded, so each value
                    // keeps the type it was sent with; SQL Server converts values to the declared
                    // types.
                    if (i == 0) sql = valor as string;
                    else if (i > 1) parametros.Add(new Parametro { Nombre = nombre, Valor = valor });
                }
                // Any procedure but sp_executesql, and any request carrying more than one RPC,
                // ends in error 2812 instead of being run as SQL Server would.
                if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || !lector.Fin)
                    error = new ErrorSql("Could not find stored procedure '" + proc + "'.", 2812);
            }
            catch (ErrorSql e) { error = e; }
            Enviar(error == null ? Ejecutar(estado, sql ?? "", parametros, true)
                                 : TdsRespuesta.Armar(new ResultadoLote { Error = error }, true));
        }

        byte[] Ejecutar(byte estado, string sql, IList<Parametro> parametros, bool rpc)
        {
            string antes = sesion.BaseDatos;
            // A reset only puts back the login database; SQL Server also drops temporary tables
            // and restores SET options.
            bool reinicio = (estado & 0x18) != 0; // RESETCONNECTION / RESETCONNECTIONSKIPTRAN
            if (reinicio) sesion.BaseDatos = baseLogin;
            ResultadoLote resultado;
            try { lock (cerrojoMotor) resultado = motor.Ejecutar(sesion, sql, parametros ?? new List<Parametro>()); }
            catch (ErrorSql e) { resultado = new ResultadoLote { Error = e }; }
            catch (Exception e) { resultado = new ResultadoLote { Error = new ErrorSql(e.Message) }; }
            if (resultado.Error != null) Console.Error.WriteLine("SQL error " + resultado.Error.Numero + ": " + resultado.Error.Message);
            string cambio = sesion.BaseDatos != antes ? antes : null;
            try { return TdsRespuesta.Armar(resultado, rpc, reinicio, cambio, sesion.BaseDatos); }
            catch (Exception e) // a value that does not fit its column type
            {
                return TdsRespuesta.Armar(new ResultadoLote { Error = new ErrorSql(e.Message) }, rpc, reinicio, cambio, sesion.BaseDatos);
            }
        }
    }
}
