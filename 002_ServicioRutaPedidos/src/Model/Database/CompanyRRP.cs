using ServicioRuta_Pedidos.Model.Entity;

namespace ServicioRuta_Pedidos.Model.Database
{
    public class CompanyRRP
    {
        public int id { get; set; }
        public int idEmpresa { get; set; }
        public string empresa { get; set; }
        public string baseDatosEmpresa { get; set; }
        public string claveEmpresa { get; set; }

        /// <summary>
        /// Copies four fields across; id is not carried over because Company has no field for it.
        /// </summary>
        public Company ToDomain()
        {
            return new Company
            {
                CompanyId = idEmpresa,
                CompanyName = empresa,
                CompanyDB = baseDatosEmpresa,
                CompanyKey = claveEmpresa
            };
        }
    }
}
