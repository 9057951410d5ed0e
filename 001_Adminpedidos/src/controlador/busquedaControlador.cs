/*
 * Routes a search request to the busquedaModelo query named by a type code and returns that
 * query's DataTable.
 */
using Admin_pedidos.modelo;
using System.Data;
using System.Windows.Forms;

namespace Admin_pedidos.controlador
{
    class busquedaControlador
    {
        private busquedaModelo modelo;
        public busquedaControlador()
        {
            modelo = new busquedaModelo();
        }
        /// <summary>
        /// Datos para el buscador de clientes/productos/agentes/proveedores
        /// </summary>
        /// <param name="tipo">C-> cliente, A-> agente, P-> producto, CP-> proveedor</param>
        /// <param name="busqueda">valor para buscar</param>
        /// <returns></returns>
        public DataTable Datos(string tipo, string busqueda)
        {
           
            // An unmatched code, including null or a different case such as "c", returns this
            // empty table with no columns.
            DataTable datos = new DataTable();
            switch (tipo)
            {
                case "C":
                    datos = modelo.obtenerClientes(busqueda);
                    break;
                case "P":
                    datos = modelo.obtenerProducto(busqueda);
                    break;
                case "A":
                    datos = modelo.obtenerAgente(busqueda);
                    break;
                // "CP" is compared as a whole string, so it never falls into the "C" case.
                case "CP":
                    datos = modelo.obtenerProveedor(busqueda);
                    break;
            }
            return datos;
        }
    }
}
