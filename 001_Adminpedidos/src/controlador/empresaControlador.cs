/*
 * Loads the companies for the user saved in settings into a dictionary, and forwards RFC lookups
 * to the same model instance. cargaEmpresas must run before obtenerRFC, because only cargaEmpresas
 * creates the model.
 */
using System;
using System.Collections.Generic;
using Admin_pedidos.Properties;
using Admin_pedidos.modelo;

namespace Admin_pedidos.controlador
{
    class empresaControlador
    {
        empresasModelo modelo;
        public Dictionary<int, empresas> diccionarioEmpresasCargadas = new Dictionary<int, empresas>();

        /// <summary>
        /// Being async void, callers cannot await it; the dictionary is replaced only after
        /// GetCompanies completes.
        /// </summary>
        public async void cargaEmpresas()
        {
            this.modelo = new empresasModelo();
            Console.WriteLine("USUARIO SDK: " + Admin_pedidos.Properties.Settings.Default.usuarioSDK);
            await modelo.GetCompanies(Settings.Default.usuarioSDK);
            diccionarioEmpresasCargadas = modelo.diccionarioEmpresas;
        }
        public string obtenerRFC()
        {
            return this.modelo.obtenerRFC();
        }
    }
}
