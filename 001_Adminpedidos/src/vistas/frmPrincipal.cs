/*
 * Hosts the application's main window: a menu bar and a panel (pnlPrincipal) into which one
 * working form at a time is embedded. On load, if the configuration has a SQL connection string,
 * it builds a principalControlador over some menu items, validates the user, stores whether
 * configuration is complete and enables or disables items by the stored version flag. Choosing a
 * company stops any previous controller thread, builds a new controller, loads its data, starts
 * its thread and opens the orders form. Most actions require Settings.Default.empresaBd to differ
 * from the text "null", which marks that no company is chosen; the frmPedido and frmCredito
 * settings flags record which embedded form is open, for closing and resizing.
 */
using Admin_pedidos.controlador;
using Admin_pedidos.Properties;
using Admin_pedidos.util;
using Admin_pedidos.vistas.ManejadorServicio;
using belrovio.Vista.Reportes;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.vistas
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Latest instance of each embeddable form, kept so abrirCerrar can close it and
        /// frmPrincipal_Resize can resize it; each menu click replaces the instance with a new one.
        /// </summary>
        private frmPedido pedido;
        private frmHistorico credito;
        private frmReporteVentas ventas;
        private frmReporteRemision remision;
        private frmReporteEstadosCuenta estado;
        /// <summary>
        /// Replaced each time a company is chosen; the old one's thread is stopped before
        /// replacement. Stays null if Load found no connection string.
        /// </summary>
        private principalControlador controlador;
        /// <summary>
        /// Created in frmPrincipal_Load; empresaToolStripMenuItem_Click reads conexionSql from it,
        /// so Load must have run first.
        /// </summary>
        private Admin_pedidos.Properties.configuracion json;
        private bool enProceso, versionValida;
        /// <summary>
        /// Set to true once the controller's background thread has been started after a company was
        /// chosen.
        /// </summary>
        private bool hilo;

        public frmPrincipal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controller setup only happens with a non-empty connection string; otherwise the menu
        /// stays as designed and controlador stays null.
        /// </summary>
        private void frmPrincipal_Load(object sender, EventArgs e)
        {
            json = new Admin_pedidos.Properties.configuracion();
            lUsuario.Text = Settings.Default.usuarioSDK;
            if (!String.IsNullOrEmpty(json.conexionSql))
            {
                // Menu items handed to the controller, presumably for it to enable or disable;
                // this set differs from the one built when a company is chosen.
                ToolStripMenuItem[] array = new ToolStripMenuItem[] { pedidosToolStripMenuItem, historicoToolStripMenuItem, sincronizarToolStripMenuItem, liberarSeriesToolStripMenuItem, preciosPorVolumenToolStripMenuItem, configuracionesCajaToolStripMenuItem };
                controlador = new principalControlador(array);
                controlador.validarUsuario();

                // Saved right away so the flag persists in user settings.
                Properties.Settings.Default.ConfiguracionCompleta = controlador.configuracionCompleta();
                Properties.Settings.Default.Save();

                validarVersion();

                // The utilities menu (stock service, forced sync) shows only for user level 1.
                utileríasToolStripMenuItem.Visible = Settings.Default.nivelUsuario == 1;
            }
        }

        /// <summary>
        /// Reads the persisted versionValida flag and toggles six menu items together; reports,
        /// cash settings and utilities are not affected here.
        /// </summary>
        private void validarVersion()
        {
            if (!Properties.Settings.Default.versionValida)
            {
                pedidosToolStripMenuItem.Enabled = false;
                historicoToolStripMenuItem.Enabled = false;
                sincronizarToolStripMenuItem.Enabled = false;
                liberarSeriesToolStripMenuItem.Enabled = false;
                configuraciónToolStripMenuItem1.Enabled = false;
                preciosPorVolumenToolStripMenuItem.Enabled = false;
                return;
            }
            pedidosToolStripMenuItem.Enabled = true;
            historicoToolStripMenuItem.Enabled = true;
            sincronizarToolStripMenuItem.Enabled = true;
            liberarSeriesToolStripMenuItem.Enabled = true;
            configuraciónToolStripMenuItem1.Enabled = true;
            preciosPorVolumenToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Async so the key lookup and version check can be awaited without freezing the UI; the
        /// awaits run on the UI context, so the menu updates that follow are safe.
        /// </summary>
        private async void empresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(json.conexionSql))
            {
                MessageBox.Show("Faltan los  datos de la configuración", "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }else{
                frmEmpresa frmEmpresa = new frmEmpresa();
                if (frmEmpresa.ShowDialog() == DialogResult.OK)
                {
                    ToolStripMenuItem[] array = new ToolStripMenuItem[] { pedidosToolStripMenuItem, historicoToolStripMenuItem, sincronizarToolStripMenuItem, liberarSeriesToolStripMenuItem, preciosPorVolumenToolStripMenuItem, configuraciónToolStripMenuItem1 };
                    Text = frmEmpresa.empresa;
                    // Stored before building the controller, so the new controller and
                    // pedidosToolStripMenuItem_Click see the chosen company rather than the "null"
                    // marker.
                    Settings.Default.empresaBd = frmEmpresa.rutaEmpresa;

                    // Stops the previous controller's thread before replacing it, so two
                    // controllers do not run their threads at once.
                    controlador?.detenerHilo();
                    controlador = new principalControlador(array);
                    controlador.cargarTablas();
                    controlador.cargarSettings();
                    controlador.preciosMargen();
                    controlador.CreateServiceDataBase();
                    controlador.parametros();
                    Settings.Default.claveEmpresa = await controlador.ObtenerClaveEmpresa();
                    // Persisted together with the company key by the Save below, so later
                    // validarVersion calls read it.
                    Properties.Settings.Default.versionValida = await fGlobal.IsValidVersion();
                    Properties.Settings.Default.Save();

                    hilo = true;
                    controlador.ejecutarHilo();
                    Properties.Settings.Default.ConfiguracionCompleta = controlador.configuracionCompleta();
                    Properties.Settings.Default.Save();
                    // Opens the orders form directly, which also assigns pedido; the next step
                    // depends on that.
                    pedidosToolStripMenuItem_Click(sender, e);

                    // Table validation runs on a thread-pool thread, and it receives the orders
                    // form's lblClave label.
                    await Task.Run( () => {
                        controlador.ValidarCrearTablas( pedido.lblClave );
                    } );
                }
            }
        }

        private void configuraciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmConfiguraciones frmConfiguraciones = new frmConfiguraciones();
            frmConfiguraciones.ShowDialog();
        }

        /// <summary>
        /// Asks for confirmation; answering No sets e.Cancel, so the window stays open and
        /// FormClosed never fires.
        /// </summary>
        private void frmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("¿Estas seguro que deseas salir de la aplicación?", "Cerrar", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if(dialogResult == DialogResult.No)
            {
                e.Cancel = (dialogResult == DialogResult.No);
                return;
            }
        }

        /// <summary>
        /// Stops the controller thread (if any) and then ends the message loop, so the whole
        /// application exits with this window.
        /// </summary>
        private void frmPrincipal_FormClosed(object sender, FormClosedEventArgs e)
        {
            controlador?.detenerHilo();
            Application.Exit();
        }

        /// <summary>
        /// The text "null" in empresaBd means no company has been chosen; the check compares
        /// against that string, not a null reference.
        /// </summary>
        private void pedidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.empresaBd != "null")
            {
                // Closes whichever embedded form is flagged open before a new one takes its place.
                abrirCerrar();
                pedido = new frmPedido();
                validarEmpresa(pedido);
                // Colors the active entry blue (0,120,215) and the other entry black to show which
                // view is open.
                pedidosToolStripMenuItem.ForeColor = Color.FromArgb(0, 120, 215);
                historicoToolStripMenuItem.ForeColor = Color.FromArgb(0, 0, 0);
            }
            else
            {
                MessageBox.Show("Necesitas seleccionar una empresa para continuar.", "Abrir", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void creditoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.empresaBd != "null")
            {
                abrirCerrar();
                credito = new frmHistorico();
                validarEmpresa(credito);
                pedidosToolStripMenuItem.ForeColor = Color.FromArgb(0, 0, 0);
                historicoToolStripMenuItem.ForeColor = Color.FromArgb(0, 120, 215);
            }
            else
            {
                MessageBox.Show("Necesitas seleccionar una empresa para continuar.", "Abrir", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ayudaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAyuda frmAyuda = new frmAyuda();
            frmAyuda.ShowDialog();
        }

        /// <summary>
        /// Embeds a Form inside pnlPrincipal: TopLevel must be false before a Form can be added as
        /// a child control, and clearing the panel first leaves only one embedded form. Size is the
        /// panel height minus 15 and the window width minus 20; a 600-pixel panel and a 1280-pixel
        /// window give 585 by 1260.
        /// </summary>
        private void validarEmpresa(Form formulario)
        {
            if (Properties.Settings.Default.empresaBd != "null")
            {
                // Refreshes the in-memory completeness flag each time a form is embedded; it is
                // saved by the Save further down.
                Properties.Settings.Default.ConfiguracionCompleta = controlador.configuracionCompleta();
                pnlPrincipal.Controls.Clear();
                formulario.TopLevel = false;
                formulario.AutoScroll = true;
                formulario.Height = pnlPrincipal.Size.Height - 15;
                formulario.Width = Width - 20;
                pnlPrincipal.Controls.Add(formulario);

                // Only the names frmPedido and frmCredito set a flag; any other form embeds
                // without one, so abrirCerrar and Resize do not track it through flags.
                switch (formulario.Name)
                {
                    case "frmPedido":
                        Properties.Settings.Default.frmPedido = true;
                        break;
                    case "frmCredito":
                        Properties.Settings.Default.frmCredito = true;
                        break;
                }
                // Persists the open-form flags so abrirCerrar and Resize read the current state.
                Properties.Settings.Default.Save();
                formulario.Show();
            }
            else
            {
                MessageBox.Show("Necesitas seleccionar una empresa para continuar.", "Abrir", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Closes the flagged embedded forms and clears their flags, so Resize stops sizing forms
        /// that are gone.
        /// </summary>
        private void abrirCerrar()
        {
            if (Properties.Settings.Default.frmPedido)
            {
                pedido?.Close();
                Properties.Settings.Default.frmPedido = false;
            }

            if (Properties.Settings.Default.frmCredito)
            {
                credito.Close();
                Properties.Settings.Default.frmCredito = false;
            }
        }

        private void sincronizarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.empresaBd != "null")
            {
                frmSincronizar frmSincronizar = new frmSincronizar();
                frmSincronizar.ShowDialog();
            }
            else
            {
                MessageBox.Show("Necesitas seleccionar una empresa para continuar.", "Abrir", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Flagged forms follow the window: a 900 by 1280 window gives them 800 by 1260. Report
        /// forms that were ever created take the panel's size instead.
        /// </summary>
        private void frmPrincipal_Resize(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.frmPedido)
            {
                pedido.Height = Height - 100;
                pedido.Width = Width - 20;
            }
            if (Properties.Settings.Default.frmCredito)
            {
                credito.Height = Height - 100;
                credito.Width = Width - 20;
            }
            if (ventas != null)
            {
                ventas.Size = pnlPrincipal.Size;
            }
            if (remision != null)
            {
                remision.Size = pnlPrincipal.Size;
            }
            if (estado != null)
            {
                estado.Size = pnlPrincipal.Size;
            }
        }

        /// <summary>
        /// Report views are embedded the same way as orders, with both highlighted menu entries
        /// reset to black.
        /// </summary>
        private void reporteDeVentasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.empresaBd != "null")
            {
                abrirCerrar();
                ventas = new frmReporteVentas();
                validarEmpresa(ventas);
                pedidosToolStripMenuItem.ForeColor = Color.FromArgb(0, 0, 0);
                historicoToolStripMenuItem.ForeColor = Color.FromArgb(0, 0, 0);
            }
            else
            {
                MessageBox.Show("Necesitas seleccionar una empresa para continuar.", "Abrir", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void remisiónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.empresaBd != "null")
            {
                abrirCerrar();
                remision = new frmReporteRemision();
                validarEmpresa(remision);
                pedidosToolStripMenuItem.ForeColor = Color.FromArgb(0, 0, 0);
                historicoToolStripMenuItem.ForeColor = Color.FromArgb(0, 0, 0);
            }
            else
            {
                MessageBox.Show("Necesitas seleccionar una empresa para continuar.", "Abrir", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void estadoDeCuentaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.empresaBd != "null")
            {
                abrirCerrar();
                estado = new frmReporteEstadosCuenta();
                validarEmpresa(estado);
                pedidosToolStripMenuItem.ForeColor = Color.FromArgb(0, 0, 0);
                historicoToolStripMenuItem.ForeColor = Color.FromArgb(0, 0, 0);
            }
            else
            {
                MessageBox.Show("Necesitas seleccionar una empresa para continuar.", "Abrir", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Like the other company-dependent dialogs, this opens modally and blocks the main window
        /// until closed.
        /// </summary>
        private void preciosPorVolumenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.empresaBd != "null")
            {
                frmPreciosRango frmPreciosRango = new frmPreciosRango();
                frmPreciosRango.ShowDialog();
            }
            else
            {
                MessageBox.Show("Necesitas seleccionar una empresa para continuar.", "Abrir", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            
        }

        private async void timer1_Tick( object sender, EventArgs e ) {
        }

        private void liberarSeriesToolStripMenuItem_Click( object sender, EventArgs e ) {
            if( Properties.Settings.Default.empresaBd != "null" ) {
                frmSeries series = new frmSeries();
                series.ShowDialog();
            } else {
                MessageBox.Show( "Necesitas seleccionar una empresa para continuar.", "Abrir", MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
        }

        private void configuracionesCajaToolStripMenuItem_Click(object sender, EventArgs e) {
            if (Settings.Default.empresaBd != "null") {
                frmConfiguracionCaja frm = new frmConfiguracionCaja();
                frm.ShowDialog();
            }
            else {
                MessageBox.Show("Necesitas seleccionar una empresa para continuar.", "Abrir", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Unlike most entries, this opens without checking that a company is chosen.
        /// </summary>
        private void servicioDeExistenciasToolStripMenuItem_Click( object sender, EventArgs e ) {
            frmServicio servicio = new ManejadorServicio.frmServicio();
            servicio.ShowDialog();
        }

        private void sincronizaciónForzadaToolStripMenuItem_Click( object sender, EventArgs e ) {
            if( Settings.Default.empresaBd != "null" ) {
                frmSincronizacionForzada forzada = new frmSincronizacionForzada();
                forzada.ShowDialog();
            }else {
                MessageBox.Show( "Necesitas seleccionar una empresa para continuar.", "Abrir", MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
        }
    }
}
