using Admin_pedidos.modelo.Entities.Domain;

namespace Admin_pedidos.modelo.Entities.Database.RPP
{
    /// <summary>
    /// Database shape of the SDK parameters, using lower-case Spanish property names.
    /// </summary>
    public class ServiceParametersRPP
    {
        public int id { get; set; }
        public string usuarioSDK { get; set; }
        public string contraseniaSDK { get; set; }
        public string rutaEmpresa { get; set; }
        public string baseDatosEmpresa { get; set; }
        public string nombreEmpresa { get; set; }
        public string claveEmpresa { get; set; }

        /// <summary>
        /// This is the reverse of ServiceParameters.ToRPP, so a field added on one side must also
        /// be added on the other.
        /// </summary>
        public ServiceParameters ToDomain() =>
            new ServiceParameters
            {
                Id = id,
                SDKUser = usuarioSDK,
                SDKPassword = contraseniaSDK,
                CompanyPath = rutaEmpresa,
                CompanyDatabase = baseDatosEmpresa,
                CompanyName = nombreEmpresa,
                CompanyKey = claveEmpresa
            };
    }
}
