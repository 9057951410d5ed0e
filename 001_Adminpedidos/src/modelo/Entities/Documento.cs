/*
 * Plain data holder for one document header: concept, series and folio, client or supplier, agent,
 * tax and discount totals, payment method and its line items. It contains no logic, so the totals
 * are whatever the filling code computed.
 */
using System;
using System.Collections.Generic;

namespace Admin_pedidos.modelo.Entities
{
    public class Documento
    {
        #region Propiedades
        public int Id { get; set; }
        public int IdComercial { get; set; }
        public int DocumentoDe { get; set; }
        public int IdConcepto { get; set; }
        public string CodConcepto { get; set; }
        public string Serie { get; set; }
        public double Folio { get; set; }
        public DateTime Fecha { get; set; }
        public int IdClienteProveedor { get; set; }
        public string CodClienteProv { get; set; }
        public int IdAgente { get; set; }
        public string CodAgente { get; set; }

        public decimal Neto { get; set; }
        public decimal Impuesto1 { get; set; }
        public decimal Impuesto2 { get; set; }
        public decimal Impuesto3 { get; set; }
        public decimal Descuento { get; set; }
        public decimal Total { get; set; }
        public decimal TotalUnidades { get; set; }
        public string Observaciones { get; set; }
        public MetodoPago MetodoDePago { get; set; }
        /// <summary>
        /// Not created here; the list is null until a caller assigns it.
        /// </summary>
        public List<Movimiento> movimientos { get; set; }

        #endregion
    }
}
