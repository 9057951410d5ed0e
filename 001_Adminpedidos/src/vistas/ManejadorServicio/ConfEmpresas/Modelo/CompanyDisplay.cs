namespace Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas.Modelo
{
    // Empresa configurada para el servicio, tal como se muestra en la lista de la pantalla
    public class CompanyDisplay
    {
        public int CompanyId { get; set; }
        public string Name { get; set; }
        public string Database { get; set; }
        public string companyKey { get; set; }
    }
}
