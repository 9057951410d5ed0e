/*
 * Declares the asynchronous company operations: listing all companies or only the service's
 * companies, adding or removing them, checking keys and RFCs against the web service, generating
 * keys, registering, and creating tables. Every member returns a Task.
 */
using Admin_pedidos.modelo.Entities.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Admin_pedidos.Data.Interfaces
{
    public interface ICompanyRepository
    {
        Task<List<Empresa>> GetAllCompanies();
        Task<List<Empresa>> GetCompaniesForService();
        Task<bool> AddCompanyToService(Empresa company);
        Task<bool> RemoveCompanyToService(Empresa company);
        Task<bool> CompanyKeyExistsOnWebservice(string companyKey);
        Task<bool> CompanyExistsOnWebservice(string rfc);
        Task<string> GenerateKey();
        Task RegisterCompany(Empresa company);
        Task CreateTablesDB(string database);
        Task UpdateCompanyInfo(Empresa company);
        Task CreateTablesWS(string companykey);
    }
}
