/*
 * Checks that a server set through the desktop's configuracion is read by a fresh service-side
 * configuracion, restoring the old value afterwards; the assembly attribute runs all tests
 * serially, since they share saved settings.
 */
extern alias servicio;
using Admin_pedidos.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EnterpriseApps.Tests
{
    public class ConfiguracionTests
    {
        [Fact]
        public void LaConexionGuardadaPorElEscritorioLaLeeElServicio()
        {
            var escritorio = new configuracion();
            escritorio.cargar();
            string servidorAnterior = escritorio.servidor;
            escritorio.servidor = "127.0.0.1-prueba";
            try
            {
                Assert.Equal("127.0.0.1-prueba", new servicio::Admin_pedidos.Properties.configuracion().servidor);
            }
            finally
            {
                escritorio.servidor = servidorAnterior;
            }
        }
    }
}
