/*
 * One stock row of the mirror table, as ServiceModel.GetProducts_Existences returns it for a
 * warehouse.
 */
namespace ServicioRuta_Pedidos.Model.Entity
{
    class Products
    {
        public int IdProducto { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public double Existencia { get; set; }
        public string Almacen { get; set; }
    }
}
