namespace Admin_pedidos.vistas.NuevoPedido.Modelo
{
    /// <summary>
    /// A price list entry as the new-order screen shows it (filled by Precio.ToDisplay).
    /// </summary>
    public class DisplayPrice
    {
        public int IndexList { get; set; }
        public double PriceWithTaxes { get; set; }
        public double OriginalPrice { get; set; }
        public string Name { get; set; }
    }
}
