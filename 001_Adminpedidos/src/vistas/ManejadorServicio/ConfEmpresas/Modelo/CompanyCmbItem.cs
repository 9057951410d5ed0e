using Admin_pedidos.Core.ViewsControllers;
using System.Drawing;

namespace Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas.Modelo
{
    // Empresa disponible, dibujada con su icono en el 'IconComboBox'
    public class CompanyCmbItem : IIconComboBoxItem
    {
        public string Nombre { get; set; }
        public string Clave { get; set; }
        public string BaseDeDatos { get; set; }
        public int IdEmpresa { get; set; }
        public string RFC { get; set; }
        public Image Icon { get; set; }
        /// <summary>
        /// The combo shows Nombre as the item's text, next to its Icon.
        /// </summary>
        public string DisplayName => Nombre;
    }
}
