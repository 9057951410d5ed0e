using System.ServiceProcess;

namespace ServicioRuta_Pedidos
{
    /// <summary>
    /// Entry point when the Service Control Manager launches the process; it hosts only
    /// RutaService.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new RutaService()
            };
            // Blocks until the service stops, and only works when started by the Service Control
            // Manager, not from a console.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
