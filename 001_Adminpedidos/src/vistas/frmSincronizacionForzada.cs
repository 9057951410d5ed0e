using System;
using System.ComponentModel;
using System.Windows.Forms;
using Admin_pedidos.controlador;
using Admin_pedidos.util;
using Admin_pedidos.Properties;

namespace Admin_pedidos.vistas
{
    /// <summary>
    /// Utilerías → Sincronización forzada: frmSincronizar's screen, whose sync first empties the
    /// local mirror tables and the web service's catalogs and then sends everything again
    /// (sincronizarControlador.sincronizacionForzada).
    /// </summary>
    public partial class frmSincronizacionForzada : Form
    {
        sincronizarControlador controlador;

        BackgroundWorker worker = new BackgroundWorker();

        public frmSincronizacionForzada()
        {
            InitializeComponent();
        }

        private void frmSincronizacionForzada_Load(object sender, EventArgs e)
        {
            // Same positional order that sincronizarControlador reads (see frmSincronizar).
            object[] parameters = { ckbPro, ckbClientes, ckbAgentes, pbProgreso, tbConsola, btnSincronizar, ckbAlmacenes };

            this.controlador = new sincronizarControlador(parameters);

            worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
        }

        private void btnSincronizar_Click(object sender, EventArgs e)
        {
            if (!Settings.Default.versionValida)
            {
                MessageBox.Show("Actualice el modulo de pedidos para utilizar esta función.", "Versión " + fGlobal.VERSION_SYSTEM.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            if (controlador.netAvailable())
            {
                pbProgreso.Visible = true;
                worker.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Verifique su conexión a internet.", "Error al sincronizar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Runs on a pool thread and waits for the whole sync, so RunWorkerCompleted fires at its end.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The controller writes to these controls from the worker thread, as in frmSincronizar.
            Control.CheckForIllegalCrossThreadCalls = false;

            btnSincronizar.Enabled = false;
            pbProgreso.Visible = true;
            pbProgreso.Value = pbProgreso.Minimum;
            tbConsola.Text = string.Empty;

            // On true the controller itself re-enables the button and hides the bar.
            if (!controlador.sincronizacionForzada().GetAwaiter().GetResult())
            {
                btnSincronizar.Enabled = true;
                pbProgreso.Visible = false;
            }
        }

        private void Worker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("Ocurrió un error: " + e.Error.Message, "Sincronización forzada", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The sync stopped half-way: clear its running flag and let the user try again.
                new Admin_pedidos.modelo.sincronizarModelo().sincronizando(false);
                btnSincronizar.Enabled = true;
                pbProgreso.Visible = false;
            }
        }

        private void frmSincronizacionForzada_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The sync keeps writing to this form's controls until it ends.
            e.Cancel = worker.IsBusy;
        }

        private void frmSincronizacionForzada_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
