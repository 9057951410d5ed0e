/*
 * Fills the grid with series from the model, and on confirmation frees the selected one through
 * two model calls, then reloads the list. The model is created in Load, so the button relies on
 * Load having run first. Load errors are shown in a message box rather than thrown.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Admin_pedidos.modelo;

namespace Admin_pedidos.vistas
{
    /// <summary>
    /// Configuración → Liberar series: lists the agents' series held on the web service and frees
    /// the selected one, locally (CSI_Configuraciones_ADME) and on the service (no desktop holds it).
    /// </summary>
    public partial class frmSeries : Form
    {
        seriesModelo modelo;

        public frmSeries()
        {
            InitializeComponent();
        }

        private async void frmSeries_Load(object sender, EventArgs e)
        {
            modelo = new seriesModelo();
            await cargarSeries();
        }

        private async Task cargarSeries()
        {
            try
            {
                dgvSeries.DataSource = await modelo.obtenerSeries();
                // The column name must match what obtenerSeries returns; if it is missing, the
                // lookup yields null and the catch below reports it.
                dgvSeries.Columns["Agente"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Error obtenerSeries", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async void btnLiberar_Click(object sender, EventArgs e)
        {
            if (dgvSeries.CurrentRow == null)
                return;
            // The Serie cell's text is the only key passed to the model for both release calls.
            string serie = dgvSeries.CurrentRow.Cells["Serie"].Value.ToString();
            if (MessageBox.Show("¿Desea liberar la serie '" + serie + "'?", "Liberar series", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            Cursor.Current = Cursors.WaitCursor;
            // Each call is awaited, so liberarSerie starts only after updateSerie finishes, and
            // the grid reloads after both.
            await modelo.updateSerie(serie);
            await modelo.liberarSerie(serie);
            await cargarSeries();
            Cursor.Current = Cursors.Default;
        }

        private void frmSeries_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
