// Stand-in for the accounting system's SDK wrapper CSInformatica.SDKCom (a host program's API that can't be had
// here): the structures and the model class its callers fill or read. Only the fields the callers use.
namespace CSInformatica.SDKCom.Estructuras
{
    public struct tDocumento
    {
        public string aCodConcepto, aSerie, aFecha, aCodigoCteProv, aCodigoAgente;
        public double aFolio, aTipoCambio, aImporte, aDescuentoDoc1, aDescuentoDoc2;
        public int aSistemaOrigen, aNumMoneda, aAfecta;
    }

    public struct tMovimiento
    {
        public string aCodAlmacen, aCodProdSer;
        public double aUnidades, aPrecio, aCosto;
    }

    public struct RegLlaveDocto
    {
        public string aCodConcepto, aSerie;
        public double afolio;
    }
}

namespace CSInformatica.SDKCom.Modelos
{
    public class Producto
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
    }
}
