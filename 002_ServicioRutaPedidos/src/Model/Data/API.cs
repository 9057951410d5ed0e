namespace ServicioRuta_Pedidos.Model.Data
{
    /// <summary>
    /// Endpoint addresses; PRODUCTS is built once from URL_BASE.
    /// </summary>
    class API
    {
        public API()
        {
        }

        /// <summary>
        /// These fields are static and not readonly, so changing URL_BASE later does not update
        /// PRODUCTS.
        /// </summary>
        public static string URL_BASE = "http://orders.example/api/";
        public static string PRODUCTS = URL_BASE + "productos";
    }

}
