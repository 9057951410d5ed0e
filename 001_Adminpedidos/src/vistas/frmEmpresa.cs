using Admin_pedidos.Properties;
using Admin_pedidos.controlador;
using Admin_pedidos.modelo;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Admin_pedidos.vistas
{
    public partial class frmEmpresa : Form
    {
        public string empresa;
        public string rutaEmpresa;
        empresaControlador controlador;

        public frmEmpresa()
        {
            InitializeComponent();
        }

        /// <summary>
        /// cargaEmpresas is async void, but every step it awaits is already complete, so the list is
        /// filled when the call returns.
        /// </summary>
        private void frmEmpresa_Load(object sender, EventArgs e)
        {
            controlador = new empresaControlador();
            controlador.cargaEmpresas();
            cmbEmpresa.DisplayMember = "nombre";
            cmbEmpresa.DataSource = controlador.diccionarioEmpresasCargadas.Values.ToList();
        }

        /// <summary>
        /// The company's database is the last folder of its data path; it is stored in empresaBd
        /// before the RFC is read, since obtenerRFC reads the parameters of that database.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            empresas seleccion = (empresas)cmbEmpresa.SelectedItem;
            if (seleccion == null)
            {
                MessageBox.Show("Selecciona una empresa.", "Empresa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            empresa = seleccion.nombre;
            rutaEmpresa = seleccion.ruta.Split('\\').Last();
            Settings.Default.empresaActiva = empresa;
            Settings.Default.empresaRuta = seleccion.ruta;
            Settings.Default.empresaBd = rutaEmpresa;
            Settings.Default.rfcEmpresa = controlador.obtenerRFC();
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
