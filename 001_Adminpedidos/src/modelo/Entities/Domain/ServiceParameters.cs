/*
 * Holds the SDK user and password plus the company path, database, name and key, and converts them
 * to the ServiceParametersRPP shape.
 */
using Admin_pedidos.modelo.Entities.Database.RPP;

namespace Admin_pedidos.modelo.Entities.Domain
{
    // Esta entidad contiene los parámetros necesarios para la conexión a CONTPAQi
    public class ServiceParameters
    {
        public int Id { get; set; }
        public string SDKUser { get; set; }
        public string SDKPassword { get; set; }
        public string CompanyPath { get; set; }
        public string CompanyDatabase { get; set; }
        public string CompanyName { get; set; }
        public string CompanyKey { get; set; }

        public ServiceParametersRPP ToRPP() => 
            new ServiceParametersRPP
            {
                id = Id,
                usuarioSDK = SDKUser,
                contraseniaSDK = SDKPassword,
                rutaEmpresa = CompanyPath,
                baseDatosEmpresa = CompanyDatabase,
                nombreEmpresa = CompanyName,
                claveEmpresa = CompanyKey
            };
    }
}
