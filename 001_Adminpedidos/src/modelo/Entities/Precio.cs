/*
 * Holds one price option, with and without taxes, plus its list index and name, and ToDisplay
 * copies those four values unchanged into the view's DisplayPrice model.
 */
namespace Admin_pedidos.modelo.Entities
{
    public class Precio
    {
        public int IndexList { get; set; }
        public double PriceWithTaxes { get; set; }
        public double OriginalPrice { get; set; }
        public string Name { get; set; }

        public vistas.NuevoPedido.Modelo.DisplayPrice ToDisplay()
        {
            return new vistas.NuevoPedido.Modelo.DisplayPrice
            {
                PriceWithTaxes = this.PriceWithTaxes,
                OriginalPrice = this.OriginalPrice,
                Name = this.Name,
                IndexList = this.IndexList
            };
        }
    }
}
