/*
 * Order list window. On Load the controller is built from the filter controls, grid and progress
 * bar, and most actions here end by asking it to reload the grid. A manual download first checks
 * the set-up, any download already running, and connectivity. It then fetches the pending orders
 * from the web API and hands them to the controller. The new, detail and remission dialogs are
 * modal, so each reload runs only after the dialog closes.
 */
using System;
using System.Data;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Admin_pedidos.controlador;
using Admin_pedidos.Properties;
using Admin_pedidos.util;
using Newtonsoft.Json.Linq;

namespace Admin_pedidos.vistas
{
    /// <summary>
    /// Order list hosted in the main window: search and dates filter it; from here orders are
    /// downloaded from the web API, cancelled, opened, typed at the desk and remitted in a batch.
    /// </summary>
    public partial class frmPedido : Form
    {
        pedidoControlador controlador;

        public frmPedido()
        {
            InitializeComponent();
        }

        private void frmPedido_Load(object sender, EventArgs e)
        {
            lblClave.Text = Settings.Default.claveEmpresa;
            // Starts the range on day 1 of the current month, whatever day it is today.
            dtpInicio.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The controller reads these by position: search box, the two dates, grid, progress.
            object[] campos = { tbBusqueda, dtpInicio, dtpFin, dgvPedidos, pbDescarga };
            controlador = new pedidoControlador(campos);
            controlador.cargarDatos();
        }

        private void filtro_Cambio(object sender, EventArgs e)
        {
            // Value changes made during Load, before the controller is built, may reach here; this
            // check skips them.
            if (controlador != null)
            {
                controlador.cargarDatos();
            }
        }

        /// <summary>
        /// The company's orders on the web API that are not downloaded yet.
        /// </summary>
        internal static async Task<JArray> pedidosPorDescargar()
        {
            // The URL is the API base, then "pedidos_" plus the company key, then a trailing /0.
            // GetStringAsync throws on a non-success status, and the caller's catch reports it.
            HttpClient http = new HttpClient();
            string respuesta = await http.GetStringAsync(API.GET_PEDIDOS + "pedidos_" + Settings.Default.claveEmpresa + "/0");
            // JArray.Parse throws if the body is not a JSON array; that too ends in
            // btnDescargar_Click's catch.
            return JArray.Parse(respuesta);
        }

        /// <summary>
        /// Downloads the pending web orders unless a download (the automatic one) is running.
        /// </summary>
        private async void btnDescargar_Click(object sender, EventArgs e)
        {
            // As the automatic download, none before the cash-register set-up is complete.
            if (!Settings.Default.ConfiguracionCompleta)
            {
                MessageBox.Show("Complete Configuraciones caja antes de descargar pedidos.", "Descargar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Only the first row's descargando flag is checked; an empty table counts as no
            // download running.
            DataTable descarga = await controlador.descargaAutomatica();
            if (descarga.Rows.Count > 0 && Convert.ToBoolean(descarga.Rows[0]["descargando"]))
            {
                MessageBox.Show("Hay una descarga de pedidos en proceso.", "Descargar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!controlador.netAvailable())
            {
                MessageBox.Show("Verifique su conexión a internet.", "Descargar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Disabled across the awaits so a second click can't start a parallel download.
            // Because the catch takes every exception, the button is re-enabled in either case.
            btnDescargar.Enabled = false;
            try
            {
                JArray pedidos = await pedidosPorDescargar();
                // An empty array skips descargarPro but still reloads the grid.
                if (pedidos.Count > 0)
                {
                    await controlador.descargarPro(pedidos);
                }
                controlador.cargarDatos();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Descargar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            btnDescargar.Enabled = true;
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes, so the reload picks up any order saved
            // there.
            new frmNuevoPedido().ShowDialog();
            controlador.cargarDatos();
        }

        private void btnDetalle_Click(object sender, EventArgs e)
        {
            if (dgvPedidos.CurrentRow == null)
            {
                MessageBox.Show("Seleccione un pedido", "Pedidos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataGridViewRow fila = dgvPedidos.CurrentRow;
            // Cells are read by column name, so the grid's data source must include idSql,
            // idPedido and idAgente.
            frmPedidoDetalle detalle = new frmPedidoDetalle
            {
                idSql = fila.Cells["idSql"].Value.ToString(),
                idPedido = fila.Cells["idPedido"].Value.ToString(),
                idAgente = fila.Cells["idAgente"].Value.ToString()
            };
            detalle.ShowDialog();
            controlador.cargarDatos();
        }

        private void dgvPedidos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Row index -1 is the header row; double-clicking it must not open the current
                // order.
                btnDetalle_Click(sender, e);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (dgvPedidos.CurrentRow == null)
            {
                MessageBox.Show("Seleccione un pedido", "Pedidos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The && short-circuits: cancelarPedido runs only after a Yes, and the confirmation
            // and reload follow only when it returns true.
            if (MessageBox.Show("¿Cancelar el pedido seleccionado?", "Cancelar pedido", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                && controlador.cancelarPedido(dgvPedidos.CurrentRow.Cells["idSql"].Value.ToString()))
            {
                MessageBox.Show("Pedido cancelado", "Cancelar pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                controlador.cargarDatos();
            }
        }

        /// <summary>
        /// Opens the batch send of the finished orders.
        /// </summary>
        private void btnRemision_Click(object sender, EventArgs e)
        {
            new frmRemision().ShowDialog();
            controlador.cargarDatos();
        }
    }
}
