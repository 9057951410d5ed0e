/*
 * Reads a Service synchronously; saving it with parameters is async and returns bool.
 */
using System.Threading.Tasks;
using Admin_pedidos.modelo.Entities.Domain;

namespace Admin_pedidos.Data.Interfaces
{
    public interface IServiceRepository
    {
        Service GetService();
        Task<bool> Save(Service service, ServiceParameters parameters);
    }
}
