/*
 * Declares the view contracts that presenters work through: an image-and-label combo box item, a
 * company key entry view, a service view and a view for choosing companies for the service. Each
 * view exposes getters that read user input, setters that push results back, and message methods.
 * Some message methods return bool, so the dialog's outcome goes back to the caller; others return
 * nothing.
 */
using Admin_pedidos.Core.ViewsControllers;
using Admin_pedidos.Data;
using Admin_pedidos.Data.Interfaces;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.modelo.Entities.Domain;
using Admin_pedidos.util;
using Admin_pedidos.vistas.ClaveConfig;
using Admin_pedidos.vistas.ManejadorServicio;
using Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas;
using RestSharp;
using System.Collections.Generic;
using System.Drawing;

namespace Admin_pedidos.Core.ViewsControllers
{
    #region WIDGETS

    /// <summary>
    /// Both properties are get-only, so the interface lets callers read the icon and label but not
    /// change them.
    /// </summary>
    interface IIconComboBoxItem
    {
        Image Icon { get; }
        string DisplayName { get; }
    }

    #endregion
}

namespace Admin_pedidos.vistas.ClaveConfig
{

    #region NEW KEY VIEW

    public interface INewKeyView
    {
        string CurrentCompanyKey();
        bool IsGeneratedKey();
        string CompanyRFC();
        void SetGeneratedCompanyKey(string companyKey);

        /// <summary>
        /// The three key messages return bool, so the caller receives a result from each dialog.
        /// </summary>
        bool ShowMsgNoValidKey();
        bool ShowMsgEmptyKey();
        bool ShowMsgNoBelongs();
    }

    #endregion
}

namespace Admin_pedidos.vistas.ManejadorServicio
{

    #region SERVICE VIEW

    public interface IServiceView
    {
        string NetPath();
        string ServicePath();
        string ServiceName();
        void SetServiceInfo(Service service);
        void SetEstatus(bool value);

        void AddConfiguredCompanies(List<Empresa> companies);
        void ClearConfiguredCompanies();
    }

    #endregion
}

namespace Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas
{

    #region SERVICE CONFIGURATION COMPANIES VIEW

    public interface IConfCompaniesView
    {
        void LoadAvailableCompanies(List<Empresa> companies);
        Empresa SelectedAvailableCompany();
        List<Empresa> SelectedConfirmedCompanies();
        void SelectCompany(Empresa company);
        void SelectCompanies(List<Empresa> companies);
        void RemoveCompany(Empresa company);
        /// <summary>
        /// Takes the company's RFC and returns a string from the view, so the presenter asks the
        /// user for a new company key through this call.
        /// </summary>
        string RequestNewCompanyKey(string companyRFC);

        void ShowMsgError(string msg, string title);
        bool ShowMsgEmptyKey();
        void ShowMsgRegisterComplete();
        void Loading(bool isVisible);
    }

    #endregion
}
