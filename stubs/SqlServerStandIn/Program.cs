// Stand-in for Microsoft SQL Server (test replacement, not the real server).
// Entry point: SqlServerStandIn.exe <tcpPort> <dataFolder> [udpPort=1434]
//          or: SqlServerStandIn.exe --empresa <dataFolder> <dbName> [<company name>]  (see MotorEsquema)
// Answers the SQL Server Browser (UDP) for any instance name and serves TDS on 127.0.0.1:<tcpPort>.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length >= 3 && args[0] == "--empresa")
            {
                MotorEsquema.CrearEmpresa(args[1], args[2], args.Length > 3 ? args[3] : null);
                return 0;
            }
            if (args.Length < 2)
            {
                Console.Error.WriteLine("uso: SqlServerStandIn.exe <puertoTcp> <carpetaDatos> [puertoUdp=1434]");
                return 1;
            }
            int puertoTcp = int.Parse(args[0]);
            int puertoUdp = args.Length > 2 ? int.Parse(args[2]) : 1434;
            IMotorSql motor = new MotorSqlite(args[1]);

            new Thread(() => TdsSsrp.Atender(puertoUdp, puertoTcp)) { IsBackground = true }.Start();
            var escucha = new TcpListener(IPAddress.Loopback, puertoTcp);
            escucha.Start();
            Console.WriteLine("SqlServerStandIn: TDS en 127.0.0.1:" + puertoTcp + ", SSRP en UDP " + puertoUdp + ", datos en " + args[1]);
            while (true)
            {
                var cliente = escucha.AcceptTcpClient();
                new Thread(new TdsConexion(cliente, motor).Atender) { IsBackground = true }.Start();
            }
        }
    }
}
