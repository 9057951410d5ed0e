using Admin_pedidos.Data.Interfaces;
using Admin_pedidos.modelo.Entities.Domain;
using Admin_pedidos.vistas.ManejadorServicio;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Admin_pedidos.controlador
{
    public class ServicioController
    {
        private readonly IServiceView _view;
        private readonly IServiceRepository _serviceRepository;
        private readonly ICompanyRepository _companyRepository;

        public ServicioController(IServiceView view, IServiceRepository serviceRepository, ICompanyRepository companyRepository)
        {
            _view = view;
            _serviceRepository = serviceRepository;
            _companyRepository = companyRepository;
        }

        public async Task LoadValues()
        {
            _view.SetServiceInfo(_serviceRepository.GetService());
            _view.ClearConfiguredCompanies();
            try
            {
                _view.AddConfiguredCompanies(await _companyRepository.GetCompaniesForService());
            }
            catch (Exception ex)
            {
                Trace.TraceError("LoadValues error: " + ex.Message);
            }
        }

        // Las credenciales del SDK son las de la sesión de CONTPAQi iniciada en el sistema.
        public async Task Save()
        {
            var service = new Service
            {
                NetPath = _view.NetPath(),
                ServicePath = _view.ServicePath(),
                ServiceName = _view.ServiceName()
            };
            var parameters = new ServiceParameters
            {
                SDKUser = Properties.Settings.Default.usuarioSDK,
                SDKPassword = Properties.Settings.Default.passSDK
            };
            _view.SetEstatus(await _serviceRepository.Save(service, parameters));
        }
    }
}
