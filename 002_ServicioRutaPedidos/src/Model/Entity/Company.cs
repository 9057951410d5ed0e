namespace ServicioRuta_Pedidos.Model.Entity
{
    /// <summary>
    /// Company entry from CSI_Empresas_RPP; CompanyDB names its accounting database.
    /// </summary>
    public class Company
    {
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string CompanyDB { get; set; }
        public string CompanyKey { get; set; }
    }
}
