using Admin_pedidos.controlador;
using Admin_pedidos.Data.Repositories;
using Admin_pedidos.modelo.Entities.Domain;
using Admin_pedidos.vistas.ManejadorServicio.ConfEmpresas;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Admin_pedidos.vistas.ManejadorServicio
{
    public partial class frmServicio : Form, IServiceView
    {
        internal ServicioController controlador;

        public frmServicio()
        {
            InitializeComponent();
            controlador = new ServicioController(this, new ServiceRepository(), new CompanyRepository(new ParametersRepository()));
        }

        private async void frmServicio_Load(object sender, EventArgs e)
        {
            await controlador.LoadValues();
        }

        private async void btnGuardar_Click(object sender, EventArgs e)
        {
            await controlador.Save();
        }

        private async void btnEmpresas_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the companies window closes, so the reload then picks up its
            // changes.
            new frmConfEmpresas().ShowDialog();
            await controlador.LoadValues();
        }

        public string NetPath() => txtRutaNET.Text;

        public string ServicePath() => txtRutaServicio.Text;

        public string ServiceName() => txtNombreServicio.Text;

        public void SetServiceInfo(Service service)
        {
            txtNombreServicio.Text = service.ServiceName;
            txtRutaServicio.Text = service.ServicePath;
            txtRutaNET.Text = service.NetPath;
        }

        public void SetEstatus(bool value)
        {
            // True shows a green saved message and false a red failure message.
            lblEstatus.Text = value ? "Configuración guardada." : "No se pudo guardar la configuración.";
            lblEstatus.ForeColor = value ? Color.Green : Color.Red;
        }

        public void AddConfiguredCompanies(List<Empresa> companies)
        {
            // Items are appended, so call ClearConfiguredCompanies first or names repeat.
            companies.ForEach(c => lstEmpresas.Items.Add(c.Nombre));
        }

        public void ClearConfiguredCompanies()
        {
            lstEmpresas.Items.Clear();
        }
    }
}
