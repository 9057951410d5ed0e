using System;
using System.Windows.Forms;
using Admin_pedidos.controlador;

namespace Admin_pedidos.vistas
{
    /// <summary>
    /// Finished orders not yet sent: the ticked ones are sent to the accounting system in one
    /// batch, one document each.
    /// </summary>
    public partial class frmRemision : Form
    {
        remisionControlador controlador;

        public frmRemision()
        {
            InitializeComponent();
        }

        private void frmRemision_Load(object sender, EventArgs e)
        {
            // The controller reads these by position: grid, progress bar, progress label.
            object[] campos = { dgvRemisiones, pbEnvio, lblProceso };
            controlador = new remisionControlador(campos);
            cargarDatos();
        }

        /// <summary>
        /// Only the tick column the controller adds can be edited.
        /// </summary>
        private void cargarDatos()
        {
            controlador.cargarDatos();
            foreach (DataGridViewColumn columna in dgvRemisiones.Columns)
            {
                columna.ReadOnly = columna.Name != "cCheck";
            }
        }

        private async void btnEnviar_Click(object sender, EventArgs e)
        {
            dgvRemisiones.EndEdit();
            if (!controlador.validarProductos())
            {
                return;
            }
            btnEnviar.Enabled = false;
            if (await controlador.enviarComercial())
            {
                cargarDatos();
            }
            pbEnvio.Visible = false;
            lblProceso.Visible = false;
            btnEnviar.Enabled = true;
        }

        private void frmRemision_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
