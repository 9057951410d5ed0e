/*
 * Plain data holder for one document line: product, warehouse, quantities, stock figures, price
 * and cost, taxes, three discounts and totals. It carries both internal and IdComercial ids and
 * the owning IdDocumento, but has no logic to link or check them.
 */
using System;

namespace Admin_pedidos.modelo.Entities
{
    public class Movimiento
    {
        #region Propiedades
        public int Id { get; set; }
        public int IdComercial { get; set; }
        public int IdDocumento { get; set; }
        public int IdProducto { get; set; }
        public string CodProducto { get; set; }
        public string NomProducto { get; set; }
        public int IdAlmacen { get; set; }
        public string CodAlmacen { get; set; }
        public decimal Unidades { get; set; }
        public decimal Existencia { get; set; }
        public decimal Existencia999 { get; set; }
        public decimal Precio { get; set; }
        public decimal UltCosto { get; set; }
        public decimal Neto { get; set; }
        public decimal Impuesto1 { get; set; }
        public decimal Impuesto2 { get; set; }
        public decimal Impuesto3 { get; set; }
        /// <summary>
        /// Three separate discount amounts per line, while Documento keeps a single Descuento.
        /// </summary>
        public decimal Descuento1 { get; set; }
        public decimal Descuento2 { get; set; }
        public decimal Descuento3 { get; set; }
        public decimal Total { get; set; }
        public DateTime Fecha { get; set; }
        #endregion
    }

}
