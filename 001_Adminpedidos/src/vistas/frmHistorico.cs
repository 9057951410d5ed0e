using System;
using System.Windows.Forms;
using Admin_pedidos.controlador;

namespace Admin_pedidos.vistas
{
    public partial class frmHistorico : Form
    {
        historicoControlador controlador;

        public frmHistorico()
        {
            InitializeComponent();
        }

        private void frmHistorico_Load(object sender, EventArgs e)
        {
            // The controller reads the controls in this order.
            object[] objetos = { tbBusqueda, dtpInicio, dtpFin, cbPendiente, dgvPedidos, cmbEstatus };
            // Chosen before the controller exists, so the grid first loads with a status selected
            // and any filter event this raises finds no controller and is skipped.
            cmbEstatus.SelectedIndex = 0;
            controlador = new historicoControlador(objetos);
            controlador.cargarDatos();
        }

        private void filtro_Changed(object sender, EventArgs e)
        {
            if (controlador != null)
                controlador.cargarDatos();
        }

        private void dgvPedidos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click gives row index -1.
            if (e.RowIndex < 0)
                return;
            DataGridViewRow fila = dgvPedidos.Rows[e.RowIndex];
            frmHistoricoDetalle detalle = new frmHistoricoDetalle();
            detalle.idSQL = fila.Cells["idSql"].Value.ToString();
            // An order with a document in the accounting system can be released from there.
            detalle.estaEnComercial = fila.Cells["Serie y Folio"].Value.ToString().Trim() != "";
            // The list reloads only when the detail dialog closes with OK.
            if (detalle.ShowDialog() == DialogResult.OK)
                controlador.cargarDatos();
        }
    }
}
