using System.Configuration;

namespace Admin_pedidos.util
{
    /// <summary>
    /// Addresses of the orders web API. URL_BASE (ending in "/") comes from the App.config setting
    /// "URL_BASE"; every other member is built from it once.
    /// </summary>
    static class API
    {
        public static string URL_BASE = ConfigurationManager.AppSettings["URL_BASE"];
        public static string GET_PEDIDOS = URL_BASE + "pedidos/";
        public static string GET_SHOW_MOVIMIENTOS = URL_BASE + "movimientos";
        public static string GET_SHOW_EMPRESAS = URL_BASE + "empresas/";
        public static string GET_VALIDAR_EMPRESA_CLAVE = URL_BASE + "validar-empresa/";
        public static string POST_STORE_EMPRESAS = URL_BASE + "empresas";
        public static string POST_STORE_TABLAS = URL_BASE + "tablas";
        public static string PEDIDO_MOVIMIENTO = URL_BASE + "pedido-movimiento";
        public static string SERIE = URL_BASE + "series";
        public static string AGENTES = URL_BASE + "catalogos/agentes";
        public static string PRODUCTOS = URL_BASE + "catalogos/productos";
        public static string CLIENTES = URL_BASE + "catalogos/clientes";
        public static string ALMACENES = URL_BASE + "catalogos/almacenes";
        public static string UNIDADES = URL_BASE + "catalogos/unidades";
        public static string UNIDADES_CONVERSION = URL_BASE + "catalogos/conversion_unidades";
        public static string LISTAS_PRECIOS = URL_BASE + "catalogos/listas_precios";
        public static string RANGO_PRECIOS = URL_BASE + "catalogos/rangoPrecio";
        public static string STATUS_SINCRONIZACION_PRODUCTOS = URL_BASE + "estatus/productos";
        public static string STATUS_SINCRONIZACION_AGENTES = URL_BASE + "estatus/agentes";
        public static string STATUS_SINCRONIZACION_CLIENTES = URL_BASE + "estatus/clientes";
        public static string STATUS_SINCRONIZACION_ALMACENES = URL_BASE + "estatus/almacenes";
        // Address that the connectivity checks open (fGlobal.NetworkAvailable, sincronizarControlador.netAvailable).
        public static string URL_CONEXION = ConfigurationManager.AppSettings["URL_CONEXION"];
        public static string API_KEY_KEY = "X-Api-Key";
        public static string API_KEY_VALUE = ConfigurationManager.AppSettings["API_KEY"];
    }
}
