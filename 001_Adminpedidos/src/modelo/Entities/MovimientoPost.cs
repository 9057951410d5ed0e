/*
 * Flat record for one order line where every field, numbers and ids included, is a string. Whoever
 * fills it chooses the number format, and whoever reads the values must parse them; it holds no
 * logic.
 */
using Newtonsoft.Json;

namespace Admin_pedidos.modelo.Entities
{
    class MovimientoPost
    {
        public string tabla { get; set; }
        public string idMovimiento { get; set; }
        public string idPedido { get; set; }
        public string idAgente { get; set; }
        public string serie { get; set; }
        public string folio { get; set; }
        public string idProducto { get; set; }
        public string precio { get; set; }
        public string cantidad { get; set; }
        public string idUnidad { get; set; }
        public string total { get; set; }
        public string promocion { get; set; }
        public string clista { get; set; }
        public string precioNeto { get; set; }
        public string almacen { get; set; }
    }
}
