/*
 * Settings that ServiceModel.GetParameters reads from the newest CSI_RutaMasPedidos row: SDK
 * credentials, company path, database, name and key.
 */
namespace ServicioRuta_Pedidos.Model.Entity
{
    class Parameters
    {
        public string UsuarioSDK { get; set; }
        public string ContraseniaSDK { get; set; }
        public string RutaEmpresa { get; set; }
        public string BaseDatos { get; set; }
        public string NombreEmpresa { get; set; }
        public string ClaveEmpresa { get; set; }
    }
}
