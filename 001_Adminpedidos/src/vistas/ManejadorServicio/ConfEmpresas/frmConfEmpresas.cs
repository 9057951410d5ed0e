using Admin_pedidos.Core;
using Admin_pedidos.controlador;
using Admin_pedidos.Data.Repositories;
using Admin_pedidos.modelo.Entities.Domain;
using Admin_pedidos.vistas.ClaveConfig;
using Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas.Modelo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas
{
    public partial class frmConfEmpresas : Form, IConfCompaniesView
    {
        internal ConfEmpresaController controlador;
        List<Empresa> disponibles = new List<Empresa>();
        SortableBindingList<CompanyDisplay> configuradas = new SortableBindingList<CompanyDisplay>();

        public frmConfEmpresas()
        {
            InitializeComponent();
            // Without this, the grid would add columns for every CompanyDisplay property. Only the
            // designer columns show, bound by DataPropertyName to Name, Database and companyKey.
            dgvEmpresas.AutoGenerateColumns = false;
            dgvEmpresas.DataSource = configuradas;
            controlador = new ConfEmpresaController(this, new CompanyRepository(new ParametersRepository()));
        }

        private void frmConfEmpresas_Load(object sender, EventArgs e)
        {
            controlador.LoadValues();
        }

        private async void btnAgregar_Click(object sender, EventArgs e)
        {
            await controlador.SelectCompany();
        }

        private async void btnRemover_Click(object sender, EventArgs e)
        {
            await controlador.RemoveCompanies();
        }

        public void LoadAvailableCompanies(List<Empresa> companies)
        {
            // Keeps the caller's list itself, not a copy.
            disponibles = companies;
            cmbEmpresas.Items.Clear();
            companies.ForEach(c => cmbEmpresas.Items.Add(c.ToCmbItem()));
        }

        public Empresa SelectedAvailableCompany()
        {
            // The combo index maps straight into disponibles, which works because
            // LoadAvailableCompanies adds items in list order. Sorting or inserting combo items
            // would break this. Returns null when nothing is selected.
            return cmbEmpresas.SelectedIndex < 0 ? null : disponibles[cmbEmpresas.SelectedIndex];
        }

        public List<Empresa> SelectedConfirmedCompanies()
        {
            // Gives an empty list when no row is selected. Only id, name, database and key are
            // copied back into each Empresa.
            return dgvEmpresas.SelectedRows.Cast<DataGridViewRow>()
                .Select(r => (CompanyDisplay)r.DataBoundItem)
                .Select(c => new Empresa { IdEmpresa = c.CompanyId, Nombre = c.Name, BaseDeDatos = c.Database, Clave = c.companyKey })
                .ToList();
        }

        public void SelectCompany(Empresa company)
        {
            // Adding a CompanyId that is already listed does nothing, so repeated adds leave no
            // duplicates.
            if (!configuradas.Any(c => c.CompanyId == company.IdEmpresa))
                configuradas.Add(company.ToDisplayConfig());
        }

        public void SelectCompanies(List<Empresa> companies)
        {
            companies.ForEach(SelectCompany);
        }

        public void RemoveCompany(Empresa company)
        {
            // First throws if the company is not in the grid, so only pass companies taken from
            // it.
            configuradas.Remove(configuradas.First(c => c.CompanyId == company.IdEmpresa));
        }

        public string RequestNewCompanyKey(string companyRFC)
        {
            var ventana = new frmNuevaClave(companyRFC, true);
            // True shows the "already registered" message. Cancelling returns an empty string, not
            // null.
            return ventana.ShowDialog() == DialogResult.OK ? ventana.CompanyKey : string.Empty;
        }

        public void ShowMsgError(string msg, string title)
        {
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool ShowMsgEmptyKey()
        {
            return MessageBox.Show("La empresa no tiene clave. ¿Desea configurarla para el servicio?", "Empresa sin clave", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void ShowMsgRegisterComplete()
        {
            MessageBox.Show("La empresa se registró correctamente.", "Registro completo", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void Loading(bool isVisible)
        {
            pbCargando.Visible = isVisible;
            UseWaitCursor = isVisible;
        }
    }
}
