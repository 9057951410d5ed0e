using Admin_pedidos.Properties;
using Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas;
using Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas.Modelo;

namespace Admin_pedidos.modelo.Entities.Domain
{
    /// <summary>
    /// Company as shown in the configuration screens, and the source of both the form model and the
    /// combo box item.
    /// </summary>
    public class Empresa
    {
        #region Properties
        public int IdEmpresa { get; set; }
        public string RFC { get; set; }
        public string BaseDeDatos { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// This key may be empty or whitespace, which marks a company whose service is not yet
        /// configured.
        /// </summary>
        public string Clave { get; set; }
        #endregion
        #region Methods
        // Función para convertir a 'CompanyDisplay' que es un formulario en donde se configurará el servicio
        public CompanyDisplay ToDisplayConfig() => 
            new CompanyDisplay
            {
                CompanyId = IdEmpresa,
                Name = Nombre,
                Database = BaseDeDatos,
                companyKey = Clave,
            };

        // Convierte a un objeto simplificado de una empresa para ser mostrado en un 'ComboBox'
        public CompanyCmbItem ToCmbItem() =>
            new CompanyCmbItem
            {
                Nombre = Nombre,
                Clave = Clave,
                BaseDeDatos = BaseDeDatos,
                IdEmpresa = IdEmpresa,
                RFC = RFC,
                Icon = string.IsNullOrWhiteSpace(Clave) ? Resources.alerta : Resources.exito
            };
        #endregion
    }
}
