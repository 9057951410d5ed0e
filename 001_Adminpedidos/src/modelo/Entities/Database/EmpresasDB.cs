using Admin_pedidos.modelo.Entities.Domain;
using System;
using System.Linq;

namespace Admin_pedidos.modelo.Entities.Database
{
    class EmpresasDB 
    {
        public int CIDEMPRESA { get; set; }   
        public string CNOMBREEMPRESA { get; set; }   
        public string CRUTADATOS { get; set; }   

        public Empresa ToDomain()
        {
            var database = string.Empty;
            try
            {
                // For "C:\Datos\Empresa1" this gives "Empresa1". If CRUTADATOS is null, the
                // exception is swallowed and BaseDeDatos stays empty.
                database = CRUTADATOS.Split('\\').Last();
            }
            catch { }

            // RFC and Clave are left null, so Empresa.ToCmbItem gives this company the alerta
            // icon.
            return new Empresa
            {
                IdEmpresa = CIDEMPRESA,
                Nombre = CNOMBREEMPRESA,
                BaseDeDatos = database
            };
        }
    }
}
