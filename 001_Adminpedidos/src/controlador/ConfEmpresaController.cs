/*
 * Connects a company-configuration view to a company repository. LoadValues fills the view with
 * every company, then selects the ones already configured for the service. SelectCompany takes the
 * company chosen in the view. If its key is filled in, the company is added to the service
 * straight away. If the key is blank, the user confirms, the company is configured first (key
 * typed in or generated, then registered on the web service and the server), and only then added.
 * RemoveCompanies takes the selected configured companies one by one and updates the view after
 * each result.
 */
using Admin_pedidos.Data.Interfaces;
using Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Admin_pedidos.controlador
{
    public class ConfEmpresaController
    {
        private readonly ICompanyRepository _companyRepository;
        private readonly IConfCompaniesView _view;

        public ConfEmpresaController(IConfCompaniesView view, ICompanyRepository companyRepository)
        {
            _companyRepository = companyRepository;
            _view = view;
        }

        /// <summary>
        /// The two loads run in sequence, so the previous configuration is selected only after the
        /// full list of available companies is in the view.
        /// </summary>
        public async void LoadValues()
        {
            //Configuraciones iniciales
            await LoadAllCompanies();
            await LoadPreviousConfig();
        }

        private async Task LoadAllCompanies()
        {
            var companies = await _companyRepository.GetAllCompanies();
            _view.LoadAvailableCompanies(companies);
        }

        /// <summary>
        /// Any exception while reading the configured companies is traced and replaced by an empty
        /// list, so the view simply selects nothing.
        /// </summary>
        private async Task<List<modelo.Entities.Domain.Empresa>> ConfiguredCompanies()
        {
            List<modelo.Entities.Domain.Empresa> companies;
            try
            {
                companies = await _companyRepository.GetCompaniesForService();
            }
            catch (Exception ex)
            {
                Trace.TraceError("ConfiguredCompanies error: " + ex.Message);
                companies = new List<modelo.Entities.Domain.Empresa>();
            }
            return companies;
        }

        private async Task LoadPreviousConfig()
        {
            var companies = await ConfiguredCompanies();
            _view.SelectCompanies(companies);
        }      

        /// <summary>
        /// The loading indicator covers only the repository add. On success the company is shown as
        /// selected in the view; on failure an error message is shown.
        /// </summary>
        private async Task AddAndShowCompany(modelo.Entities.Domain.Empresa company)
        {
            _view.Loading(true);
            var isAdded = await AddCompany(company);
            _view.Loading(false);

            if (isAdded)
                _view.SelectCompany(company);
            else
                _view.ShowMsgError("Ocurrió un error y no se pudo agregar la empresa a la configuración.", "Agregar");
        }

        public async Task SelectCompany()
        {
            var selectedCompany = _view.SelectedAvailableCompany();

            if (selectedCompany == null)
                return;

            // A non-blank Clave is taken as already configured and added at once. A null, empty or
            // whitespace key goes through configuration first.
            if (!string.IsNullOrWhiteSpace(selectedCompany.Clave))
                await AddAndShowCompany(selectedCompany);
            else
            {
                var showKeyEmptyMsg = _view.ShowMsgEmptyKey();

                // If ShowMsgEmptyKey returns false, the flow ends here with no repository calls.
                if (!showKeyEmptyMsg)
                    return;

                var configResult = await ConfigCompany(selectedCompany);

                // The company is added only when configuration reports success; a false result
                // ends silently because ConfigCompany already handled the user interaction.
                if (configResult)
                    await AddAndShowCompany(selectedCompany);
            }
        }

        /// <summary>
        /// Two branches depend on whether the RFC exists on the web service. If it exists, the user
        /// must type the key, and a blank entry returns false. If it does not exist, the repository
        /// generates a key and the result is always true unless a call throws.
        /// </summary>
        private async Task<bool> ConfigCompany(modelo.Entities.Domain.Empresa company)
        {
            bool configResult = false;

            var existsOnWebservice = await _companyRepository.CompanyExistsOnWebservice(company.RFC);
            if (existsOnWebservice)
            {
                var inputKey = _view.RequestNewCompanyKey(company.RFC);
                // Clave is assigned even when the typed value is blank, so the company object
                // keeps that blank value after a cancelled entry.
                company.Clave = inputKey;

                if(!string.IsNullOrWhiteSpace(inputKey))
                {
                    await FinishCompanyConfig(company);
                    configResult = true;
                }
            }
            else
            {
                var newKey = await _companyRepository.GenerateKey();
                company.Clave = newKey;
                await FinishCompanyConfig(company);
                configResult = true;
            }

            return configResult;
        }

        private async Task FinishCompanyConfig(modelo.Entities.Domain.Empresa company)
        {
            _view.Loading(true);
            // Web-service and server registration run concurrently. The completion message appears
            // only after both finish. If either throws, WhenAll rethrows and the lines below are
            // skipped.
            await Task.WhenAll(RegisterOnWS(company), RegisterOnServer(company));
            _view.Loading(false);

            _view.ShowMsgRegisterComplete();
        }

        private async Task RegisterOnWS(modelo.Entities.Domain.Empresa company)
        {
            // Web-service registration needs the key: the company is registered first, then tables
            // are created under that key. A blank key only writes a trace error.
            if (!string.IsNullOrWhiteSpace(company.Clave))
            {
                await _companyRepository.RegisterCompany(company);
                await _companyRepository.CreateTablesWS(company.Clave);
            }
            else
                Trace.TraceError("No hay una clave para realizar el registro a Webservice");
        }

        private async Task RegisterOnServer(modelo.Entities.Domain.Empresa company)
        {
            // Tables are created in the company's own database before its information is updated.
            await _companyRepository.CreateTablesDB(company.BaseDeDatos);
            await _companyRepository.UpdateCompanyInfo(company);

        }

        public async Task RemoveCompanies()
        {
            //Seleccionar empresas a quitar
            var selectedConfiguredCompanies = _view.SelectedConfirmedCompanies();

            //Quitar empresas seleccionadas
            if (selectedConfiguredCompanies.Count > 0)
            {
                // Companies are removed one at a time. A failure shows its own message and does
                // not stop the remaining companies.
                foreach(modelo.Entities.Domain.Empresa company in selectedConfiguredCompanies)
                {
                    bool isRemoved = await RemoveCompany(company);

                    if (isRemoved)
                        _view.RemoveCompany(company);
                    else
                        _view.ShowMsgError($"No se pudo remover la empresa {company.Nombre} de la configuración.", "Remover");
                }
                    
            }

        }

        private async Task<bool> AddCompany(modelo.Entities.Domain.Empresa company)
        {
            bool isAdded = false;

            try
            {
                // Any exception from the repository is reported to the caller as false, the same
                // as a refused add.
                isAdded = await _companyRepository.AddCompanyToService(company);
            } catch(Exception e)
            {
                isAdded = false;
            }
            
            return isAdded;
        }

        private async Task<bool> RemoveCompany(modelo.Entities.Domain.Empresa company)
        {
            bool isRemoved = false;

            try
            {
                // As with adding, an exception counts as a failed removal.
                isRemoved = await _companyRepository.RemoveCompanyToService(company);
            }catch(Exception e)
            {
                isRemoved = false;
            }

            return isRemoved;
        }
    }
}
