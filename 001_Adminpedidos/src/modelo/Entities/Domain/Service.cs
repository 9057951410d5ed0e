/*
 * Plain holder for a service's name, its path and a network path.
 */
namespace Admin_pedidos.modelo.Entities.Domain
{
    public class Service
    {
        public string ServiceName { get; set; }
        public string ServicePath { get; set; }
        public string NetPath { get; set; }
    }
}
