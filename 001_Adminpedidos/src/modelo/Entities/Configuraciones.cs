/*
 * Plain property bag for one configuration record identified by IdConfiguracion and Usuario. It
 * has no logic or database access, so the meaning of each string code comes from whatever fills
 * it.
 */
namespace Admin_pedidos.modelo.Entities
{
    class Configuraciones
    {
        public int IdConfiguracion { get; set; }
        public string Usuario { get; set; }
        public string Impresora { get; set; }
        public string Agente { get; set; }
        public string Remision { get; set; }
        public string Cliente { get; set; }
        public string Almacen { get; set; }
        public string Consignacion { get; set; }
        public string Proveedor { get; set; }
        public string SerieAgente { get; set; }
        public bool CrearConsigna { get; set; }
        public int NoCopias { get; set; }
        public int ClientOrder { get; set; }
    }
}
