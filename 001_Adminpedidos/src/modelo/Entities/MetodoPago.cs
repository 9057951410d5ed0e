/*
 * Lists payment methods with explicit integer values that skip numbers, so casting an int such as
 * 7 gives a value with no named member.
 */
namespace Admin_pedidos.modelo.Entities
{
    public enum MetodoPago
    {
        Efectivo = 1,
        ChequeNominativo = 2,
        TransferenciaElectrónicaDeFondos = 3,
        TarjetaDeCredito = 4,
        MonederoElectronico = 5,
        DineroElectronico = 6,
        ValesDeDespensa = 8,
        DacionEnPago = 12,
        PagoPorSubrogacion = 13,
        PagoPorConsignación = 14,
        Condonacion = 15,
        Compensacion = 17,
        Novacion = 23,
        Confusion = 24,
        RemisionDeDeuda = 25,
        PrescripcionOCaducidad = 26,
        ASatisfaccionDelAcreedor = 27,
        TarjetaDeDebito = 28,
        TarjetaDeServicios = 29,
        AplicacionDeAnticipos = 30,
        IntermediarioPagos = 31,
        /// <summary>
        /// PorDefinir is set to 99, well past the other values, which stop at 31.
        /// </summary>
        PorDefinir = 99
    }
}
