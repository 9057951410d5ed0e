// Stand-in for Microsoft SQL Server (test replacement, not the real server).
// SQL Server Browser answers (MC-SQLR): every instance name resolves to this server's TCP port.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    static class TdsSsrp
    {
        public static void Atender(int puertoUdp, int puertoTcp)
        {
            UdpClient udp;
            // Only the loopback address is bound, so only local clients get an answer, unlike SQL
            // Server Browser, which answers over the network.
            try { udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, puertoUdp)); }
            catch (SocketException e) { Console.Error.WriteLine("SSRP: no se pudo abrir UDP " + puertoUdp + ": " + e.Message); return; }
            while (true)
            {
                var origen = new IPEndPoint(IPAddress.Any, 0);
                byte[] pedido;
                try { pedido = udp.Receive(ref origen); } catch (SocketException) { continue; }
                if (pedido.Length == 0) continue;
                string instancia;
                if (pedido[0] == 0x04 && pedido.Length > 1) // CLNT_UCAST_INST
                    instancia = Encoding.ASCII.GetString(pedido, 1, pedido.Length - 1).TrimEnd('\0');
                else if (pedido[0] == 0x02 || pedido[0] == 0x03) // CLNT_BCAST_EX, CLNT_UCAST_EX
                    instancia = "MSSQLSERVER";
                else continue;
                byte[] datos = Encoding.ASCII.GetBytes("ServerName;" + Environment.MachineName.ToUpperInvariant() + ";InstanceName;"
                    + instancia.ToUpperInvariant() + ";IsClustered;No;Version;13.0.2000.0;tcp;" + puertoTcp + ";;");
                var respuesta = new byte[3 + datos.Length]; // SVR_RESP
                respuesta[0] = 0x05;
                respuesta[1] = (byte)datos.Length;
                respuesta[2] = (byte)(datos.Length >> 8);
                Buffer.BlockCopy(datos, 0, respuesta, 3, datos.Length);
                try { udp.Send(respuesta, respuesta.Length, origen); } catch (SocketException) { }
            }
        }
    }
}
