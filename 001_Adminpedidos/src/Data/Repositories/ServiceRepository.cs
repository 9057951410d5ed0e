/*
 * Exposes the service settings held on json as a Service. On save, it writes them back to json,
 * then stores the SDK credentials in table CSI_RutaMasPedidos of database CSI_Servicio. Save's
 * result comes only from that database write.
 */
using Admin_pedidos.Core;
using Admin_pedidos.Data.Interfaces;
using Admin_pedidos.modelo.Entities.Domain;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace Admin_pedidos.Data.Repositories
{
    class ServiceRepository : RepositoryBase, IServiceRepository
    {
        public Service GetService()
        {
            return new Service
            {
                NetPath = json.rutaNET,
                ServiceName = json.nombreServicio,
                ServicePath = json.rutaServicio
            };
        }
        public async Task<bool> Save(Service service, ServiceParameters parameters)
        {
           
            // These are assigned before the database write, so json keeps the new values even when
            // SaveParameters returns false.
            json.rutaNET = service.NetPath;
            json.rutaServicio = service.ServicePath;
            json.nombreServicio = service.ServiceName;
            return await SaveParameters(parameters);
        }

        private Task<bool> SaveParameters(ServiceParameters parameters)
        {
            bool result = false;
            // Null credentials become empty strings, so neither command parameter carries a null.
            string user = parameters.SDKUser ?? string.Empty;
            string password = parameters.SDKPassword ?? string.Empty;
            // Keeps one row: the first save inserts it, and later saves update every row of the
            // table.
            string sql = @"
                if not exists(select null from CSI_RutaMasPedidos)
                    insert into CSI_RutaMasPedidos (usuarioSDK, contraseniaSDK) values (@usuarioSDK, @contraseniaSDK);
                else
                    update CSI_RutaMasPedidos set usuarioSDK = @usuarioSDK, contraseniaSDK = @contraseniaSDK;";

            System.Data.SqlClient.SqlConnection connection = GetConnection("CSI_Servicio");

            try
            {
                // Query failures are logged and leave result false. The outer catch only rewraps
                // exceptions thrown inside this inner catch, such as from Close or guardarError.
                try
                {
                    using (SqlCommand cmd = new SqlCommand(sql, connection))
                    {
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@usuarioSDK", user);
                        cmd.Parameters.AddWithValue("@contraseniaSDK", password);
                        connection.Open();
                        cmd.ExecuteNonQuery();
                        connection.Close();
                        result = true;
                    }
                }
                catch (Exception queryEx)
                {
                    connection.Close();
                    json.guardarError(sql);
                    json.guardarError("SaveParameters" + ":" + "\n" + queryEx.Message);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            return Task.FromResult(result);
        }
    }
}
