/*
 * Plain data holder for one line with a warehouse code, a product code, a quantity and a price,
 * and no logic of its own.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using Admin_pedidos.Properties;


namespace Admin_pedidos.modelo
{
    class listaConsigna
    {
        public string codAlmacen { get; set; }
        public string codProducto { get; set; }
        public decimal cantidad { get; set; }
        public decimal precio { get; set; }
    }
}
