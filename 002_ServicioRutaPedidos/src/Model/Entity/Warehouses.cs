/*
 * Warehouse row read from admAlmacenes by ServiceModel.GetWarehouses, with a query-time timestamp.
 */
namespace ServicioRuta_Pedidos.Model.Entity
{
    class Warehouses
    {
        public int IdAlmacen { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public string UltimaModificacion { get; set; }
    }
}
