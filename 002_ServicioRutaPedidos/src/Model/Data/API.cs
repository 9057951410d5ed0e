/*
 * Reads the base URL from the appSettings key URL_BASE and appends "productos" to form the
 * products endpoint.
 */
namespace ServicioRuta_Pedidos.Model.Data
{
    class API
    {
        public API()
        {
        }

        public static string URL_BASE = System.Configuration.ConfigurationManager.AppSettings["URL_BASE"];
        public static string PRODUCTS = URL_BASE + "productos";
    }

}
