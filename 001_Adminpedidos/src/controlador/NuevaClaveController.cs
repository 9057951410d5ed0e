/*
 * Runs the company-key dialog on top of a view and a company repository. Confirm first checks the
 * format of the key the view holds, then accepts a key the view marks as generated, and otherwise
 * asks fGlobal whether the key belongs to the view's RFC. When a check fails and the view's prompt
 * returns true, a key from the repository replaces it and is accepted.
 */
using Admin_pedidos.Data.Interfaces;
using Admin_pedidos.util;
using System;
using Admin_pedidos.vistas.ClaveConfig;
using System.Threading.Tasks;
using Admin_pedidos.Core;

namespace Admin_pedidos.controlador
{
    public class NuevaClaveController
    {
        private readonly INewKeyView _view;
        private readonly ICompanyRepository _companyRepository;
        public NuevaClaveController(INewKeyView view, ICompanyRepository companyRepository)
        {
            this._view = view;
            this._companyRepository = companyRepository;
        }

        public async Task GenerateKey()
        {
            string companyKey = await this._companyRepository.GenerateKey();
            this._view.SetGeneratedCompanyKey(companyKey);
        }

        /// <summary>
        /// Returns true for a well-formed generated key, a well-formed key that belongs to the RFC,
        /// or a failed key whose replacement prompt returned true; a prompt returning false leaves
        /// the result false.
        /// </summary>
        public async Task<bool> Confirm()
        {
            bool isValidKey = false;
            string companyKey = this._view.CurrentCompanyKey();

            if (!companyKey.IsValidCompanyKey())
            {
                if (this._view.ShowMsgNoValidKey())
                {
                    await GenerateKey();
                    isValidKey = true;
                }
            }
            else if (this._view.IsGeneratedKey())
            {
                isValidKey = true;
            }
            else
            {
                var rfc = this._view.CompanyRFC();
                if (await BelongsToCompany(companyKey, rfc))
                {
                    isValidKey = true;
                }
                else
                {
                    if (this._view.ShowMsgNoBelongs())
                    {
                        await GenerateKey();
                        isValidKey = true;
                    }
                }
            }
            return isValidKey;
        }

        /// <summary>
        /// Returns true only when the key is blank and the prompt returned false; a non-blank key,
        /// or a blank one replaced by a generated key, returns false.
        /// </summary>
        public async Task<bool> ValidEmptyKey()
        {
            bool response = false;
            if (String.IsNullOrWhiteSpace(this._view.CurrentCompanyKey()))
            {
                response = true;
                if (this._view.ShowMsgEmptyKey())
                {
                    await GenerateKey();
                    response = false;
                }
            }
            return response;
        }
                
        private async Task<bool> BelongsToCompany(string companyKey, string companyRFC)
        {
            return await fGlobal.EsClaveDeEmpresaAsync(companyKey, companyRFC);
        }
    }
}
