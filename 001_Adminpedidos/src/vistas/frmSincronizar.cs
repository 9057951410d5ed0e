/*
 * Runs the data sync screen. A Sincronizar click checks the version flag and the network, then
 * starts a BackgroundWorker whose handler disables the button, clears the console and awaits the
 * controller's sincronizar. The controller is built on Load from the checkboxes, progress bar,
 * console and button, so it can read the user's choices and update those controls itself. A false
 * result or an exception re-enables the button and hides the bar, and the exception path also
 * resets the model's running flag. Escape closes the form.
 */
using System;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Admin_pedidos.controlador;
using Admin_pedidos.util;
using Admin_pedidos.Properties;
using System.ComponentModel;

namespace Admin_pedidos.vistas
{
    public partial class frmSincronizar : Form
    {
        /// <summary>
        /// Created in Load, so it is null until the form has loaded; btnSincronizar_Click depends
        /// on that order.
        /// </summary>
        sincronizarControlador controlador;

        BackgroundWorker worker = new BackgroundWorker();

        public frmSincronizar()
        {
            InitializeComponent();
        }


        private void frmSincronizar_Load(object sender, EventArgs e)
        {
            // The controller receives the controls positionally; keep this order in step with how
            // sincronizarControlador reads the array.
            object[] parameters = { ckbPro, ckbClientes, ckbAgentes, pbProgreso, tbConsola, btnSincronizar, ckbAlmacenes };

            this.controlador = new sincronizarControlador(parameters);

            worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);

            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
        }


        private void btnSincronizar_Click(object sender, EventArgs e)
        {
            // A false versionValida setting blocks syncing entirely, and the warning's caption
            // shows the system version.
            if (!Settings.Default.versionValida)
            {

                MessageBox.Show("Actualice el modulo de pedidos para utilizar esta función.", "Versión " + fGlobal.VERSION_SYSTEM.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The wait cursor covers only the connectivity check, since RunWorkerAsync returns at
            // once.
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
        /// Being async void, this handler hands control back to the worker at its first await.
        /// RunWorkerCompleted can therefore run while sincronizar is still in progress, and
        /// exceptions thrown after the await land in the catch below rather than in e.Error.
        /// </summary>
        private async void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                // Turns off cross-thread checks for the whole process; the controls below are
                // still updated on the UI thread through Invoke.
                Control.CheckForIllegalCrossThreadCalls = false;

                this.Invoke((MethodInvoker)delegate
                {
                    btnSincronizar.Enabled = false;
                    pbProgreso.Visible = true;
                    pbProgreso.Value = pbProgreso.Minimum;
                    tbConsola.Text = string.Empty;
                });

             

                // Only a false result re-enables the button and hides the bar here; on true, both
                // are left as they are.
                if (!await controlador.sincronizar())
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        btnSincronizar.Enabled = true;
                        pbProgreso.Visible = false;
                    });
                }

            }
            catch (Exception error)
            {
                MessageBox.Show(error.ToString());
                // The sync stopped half-way: clear its running flag and let the user try again.
                new Admin_pedidos.modelo.sincronizarModelo().sincronizando(false);
                this.Invoke((MethodInvoker)delegate
                {
                    btnSincronizar.Enabled = true;
                    pbProgreso.Visible = false;
                });
            }

        }


        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // A value outside pbProgreso's Minimum–Maximum range (0–100 unless changed)
                // throws, and the catch reports it instead of letting it escape.
                pbProgreso.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error-193: " + ex?.ToString());
            }
        }

        private void Worker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            try {


                // e.Error only sees exceptions raised before Worker_DoWork reaches its first
                // await.
                if (e.Error != null)
                {
                    MessageBox.Show("Ocurrió un error-177: " + e.Error.Message);
                }


                worker.CancelAsync();
            }
            catch (Exception error)
            {
                MessageBox.Show("Error-187: " + error.Message);
            }
        }
       

        /// <summary>
        /// The button is hidden in the designer. It fetches the company's orders as a JSON array
        /// and shows only how many there are.
        /// </summary>
        private async void btnOptener_Click(object sender, EventArgs e)
        {


            var client4 = new HttpClient();
            var json00 = await client4.GetStringAsync(API.GET_PEDIDOS + "pedidos_" + Settings.Default.claveEmpresa);
            var arregloPedidos = JArray.Parse(json00);
            MessageBox.Show(arregloPedidos.Count.ToString());

        }

        private void frmSincronizar_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape closes it even when a child control has
            // focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        
    }
}
