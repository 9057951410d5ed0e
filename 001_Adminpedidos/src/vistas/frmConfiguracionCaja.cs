/*
 * Lets the user set up this workstation's printing, agent and series, sale and consignment
 * documents, and mail, then store the choices in the application settings. On load, the fixed
 * controls are handed to configuracionCajaControlador, which fills the combo boxes. The saved
 * values are then copied into the controls. While the user types a client, supplier or agent code,
 * each TextChanged handler asks the controller for the full list and shows the matching name, and
 * a grid of suggestions can be opened with the arrow keys or replaced by the F3 search dialog.
 * btnGuardar_Click checks every field in a fixed order, writes Properties.Settings.Default,
 * confirms the series with the controller, saves to disk and finally calls the controller's own
 * save. btnProbarConexion_Click sends a test message and records whether the mail settings worked,
 * and saving requires that result.
 */
using Admin_pedidos.controlador;
using Admin_pedidos.modelo;
using Admin_pedidos.util;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Admin_pedidos.vistas
{
    public partial class frmConfiguracionCaja : Form
    {

        /// <summary>
        /// Supplies lblColor, which each Enter/Leave handler uses to highlight (true) or
        /// un-highlight (false) the caption label of the control that has focus.
        /// </summary>
        fGlobal util;
        /// <summary>
        /// Created in the Load handler rather than the constructor because it needs the finished
        /// controls; every lookup and save handler assumes Load has already run.
        /// </summary>
        configuracionCajaControlador controlador;

        /// <summary>
        /// Per-field change counters for the client, agent and supplier code boxes. A TextChanged
        /// with empty text is ignored only while its counter is 0, so the first empty assignment
        /// skips the lookup but clearing the box later still runs it. Selecting from a grid or from
        /// F3 resets the counter to 0.
        /// </summary>
        int clienteSuInt = 0, agenInt = 0, proveedorSuInt = 0;
        /// <summary>
        /// Hold the lists most recently returned by the controller for each lookup. Each
        /// TextChanged fetches them again, so they are never reused between keystrokes.
        /// </summary>
        DataTable dtClienteSu, dtAgenteSu, dtProveedorSu;

        /// <summary>
        /// Builds the designer controls and the helper. Controller and data are set up later, in
        /// the Load handler.
        /// </summary>
        public frmConfiguracionCaja()
        {
            InitializeComponent();
            this.util = new fGlobal();
        }

        /// <summary>
        /// Runs once when the form is shown. The order matters: the controller must exist before
        /// loadSettings assigns text, because that fires the TextChanged lookups, and the combos
        /// must be filled before loadSettings picks their first entries.
        /// </summary>
        private void frmConfiguracionCaja_LoadAsync(object sender, EventArgs e)
        {
            // The controller gets the controls by position in this 11-slot array, so reordering or
            // resizing it changes which control the controller sees in each slot.
            object[] parametros = new object[11];
            parametros[0] = this.cmbImpresora;
            parametros[1] = this.tbCodAgente;
            parametros[2] = this.tbSerie;
            parametros[3] = this.cmbRemision;
            parametros[4] = this.tbCodCliente;
            parametros[5] = this.cmbAlmacen;
            parametros[6] = this.tbCodProveedor;
            parametros[7] = this.cmbConsignacion;
            parametros[8] = this.dgvClienteSu;
            parametros[9] = this.dgvAgenteSu;
            parametros[10] = this.dgvProveedorSu;
            this.controlador = new configuracionCajaControlador(parametros);

            // Fills the printer, warehouse, sale-concept and consignment-concept combo boxes.
            controlador.llenarImpresoras();
            controlador.llenarAlmacen();
            controlador.llenarRemision();
            controlador.llenarConceptoCons();

            // ActivarDesactivarConsignas runs explicitly after loadSettings. If the saved
            // CrearConsignas value equals the checkbox's current value, no CheckedChanged fires,
            // and without this call the consignment controls would keep their designer state.
            loadSettings();
            ActivarDesactivarConsignas();

            // Creamos el objeto ToolTip
            ToolTip tt = new ToolTip();

            // Set up the delays for the ToolTip.
            tt.AutoPopDelay = 5000;
            // Delays are in milliseconds: one second before the tip appears, half a second between
            // tips, and five seconds before it hides.
            tt.InitialDelay = 1000;
            tt.ReshowDelay = 500;

            // Force the ToolTip text to be displayed whether or not the form is active.
            tt.ShowAlways = true;
        }

        /// <summary>
        /// Copies the stored settings into the controls. Assigning Text and Checked here fires the
        /// same handlers the user would trigger, so the code lookups and the enable/disable logic
        /// for mail run as part of loading.
        /// </summary>
        private void loadSettings()
        {
            // Masks the stored mail password with a bullet character instead of showing it.
            tbPassCorreo.PasswordChar = '●';

            // The designer leaves the grids 14 pixels tall. They are set here to their usable
            // heights before they can first be shown.
            dgvClienteSu.Size = new Size(274, 110);
            dgvAgenteSu.Size = new Size(200, 140);
            dgvProveedorSu.Size = new Size(274, 110);

            // Each of these assignments fires tbCodAgente_TextChanged, tbCodCliente_TextChanged or
            // tbCodProveedor_TextChanged, which query the controller and fill the name labels that
            // btnGuardar_Click later requires to be non-empty.
            this.tbCodAgente.Text = Properties.Settings.Default.codAgente;
            this.tbSerie.Text = Properties.Settings.Default.SerieAgente;

            this.tbCodCliente.Text = Properties.Settings.Default.codClientePublico;
            this.tbCodProveedor.Text = Properties.Settings.Default.codProveedor;

            // Setting Checked raises chbCrearConsignas_CheckedChanged only when the value actually
            // changes.
            this.chbCrearConsignas.Checked = Properties.Settings.Default.CrearConsignas;

            // nudCopias accepts 1 to 10, per the designer. NumericUpDown throws
            // ArgumentOutOfRangeException for a stored value outside that range.
            this.nudCopias.Value = Properties.Settings.Default.NoCopias;

            // Hides the suggestion grids so the form opens without any list showing.
            dgvClienteSu.Visible = false;
            dgvAgenteSu.Visible = false;
            dgvProveedorSu.Visible = false;

            //Configuración correo
            this.tbHostSMTP.Text = Properties.Settings.Default.hostSMTP;
            this.tbPuertoSMTP.Text = Properties.Settings.Default.puertoSMTP;
            this.tbCorreo.Text = Properties.Settings.Default.correo;
            this.tbPassCorreo.Text = Properties.Settings.Default.passCorreo;
            this.tbMensaje.Text = Properties.Settings.Default.correoTexto;
            this.tbAsunto.Text = Properties.Settings.Default.asuntoCorreo;
            this.tbHostIMAP.Text = Properties.Settings.Default.hostIMAP;
            this.tbPuertoIMAP.Text = Properties.Settings.Default.puertoIMAP;

            // The designer starts cbUsaCorreo and cbUsaIMAP checked. Storing false therefore
            // raises their CheckedChanged handlers and disables the matching mail fields, while
            // storing true leaves all fields enabled.
            if (Properties.Settings.Default.clientOrder)
            {
                cbClientOrder.Checked = true;
            }
            else
            {
                cbClientOrder.Checked = false;
            }

            if (Properties.Settings.Default.usoCorreo)
            {
                cbUsaCorreo.Checked = true;
            }
            else
            {
                cbUsaCorreo.Checked = false;
            }

            if (Properties.Settings.Default.usoIMAP)
            {
                this.cbUsaIMAP.Checked = true;
            }
            else
            {
                this.cbUsaIMAP.Checked = false;
            }

            // When setup has never completed, the first warehouse and concept are preselected, and
            // the first consignment concept too if consignments are on. Once setup is complete,
            // the combos keep whatever selection the fill calls left.
            if (Properties.Settings.Default.ConfiguracionCompleta == false)
            {
                if (cmbAlmacen.Items.Count > 0)
                {
                    cmbAlmacen.SelectedIndex = 0;
                }
                if (cmbRemision.Items.Count > 0)
                {
                    cmbRemision.SelectedIndex = 0;
                }
                if (chbCrearConsignas.Checked)
                {
                    if (cmbConsignacion.Items.Count > 0)
                    {
                        cmbConsignacion.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the typed client code and shows its name in lblClienteSU. An empty label later
        /// makes btnGuardar_Click refuse to save. The counter increments only after the awaited
        /// fetch when the lookup runs.
        /// </summary>
        private async void tbCodCliente_TextChanged(object sender, EventArgs e)
        {
            if (clienteSuInt > 0 || !string.IsNullOrEmpty(tbCodCliente.Text))
            {
                this.dtClienteSu = await this.controlador.obtenerCliente();

                dgvClienteSu.Visible = true;
                // DataTable.Select takes an expression string, so single quotes are doubled to
                // keep the code a literal. For example, O'B becomes Código = 'O''B'. Typing a
                // quote is blocked in KeyPress, but assigned or pasted text can still contain one.
                DataRow[] r = dtClienteSu.Select("Código = '" + tbCodCliente.Text.Replace("'", "''") + "'");

                if (r.Length != 0)
                {
                    // Only the first matching row is used. A code with no match, or an empty code,
                    // clears the label.
                    this.lblClienteSU.Text = r[0]["Cliente"].ToString().Trim();
                }
                else if (tbCodCliente.Text.Equals(""))
                {
                    this.lblClienteSU.Text = "";
                }
                else if (r.Length == 0)
                {
                    this.lblClienteSU.Text = "";
                }

            }
            clienteSuInt++;
        }

        /// <summary>
        /// Opens the agent search, with focus returned to the code box. Resetting the counter makes
        /// a later emptying of the box skip the lookup.
        /// </summary>
        private void btnF3Ag_Click(object sender, EventArgs e)
        {
            this.f3Busqueda("A", tbCodAgente, dgvAgenteSu);
            this.agenInt = 0;
            tbCodAgente.Focus();
        }

        /// <summary>
        /// Same lookup as the client one, for the supplier code, filling lblProveedorSu, which is
        /// only required when consignments are on.
        /// </summary>
        private async void tbCodProveedor_TextChanged(object sender, EventArgs e)
        {
            if (proveedorSuInt > 0 || !string.IsNullOrEmpty(tbCodProveedor.Text))
            {
                this.dtProveedorSu = await this.controlador.obtenerProveedor();

                dgvProveedorSu.Visible = true;
                DataRow[] r = this.dtProveedorSu.Select("Código = '" + tbCodProveedor.Text.Replace("'", "''") + "'");

                if (r.Length != 0)
                {
                    this.lblProveedorSu.Text = r[0]["Proveedor"].ToString().Trim();
                }
                else if (tbCodProveedor.Text.Equals(""))
                {
                    this.lblProveedorSu.Text = "";
                }
                else if (r.Length == 0)
                {
                    this.lblProveedorSu.Text = "";
                }

            }
            proveedorSuInt++;
        }

        /// <summary>
        /// Same effect as f3Busqueda with kind C, plus focus and caret placement. The assignment to
        /// Text fires the client lookup, which fills the name label.
        /// </summary>
        private void btnF3Cli_Click(object sender, EventArgs e)
        {
            frmBusqueda fbusq = new frmBusqueda("C");
            if (fbusq.ShowDialog() == DialogResult.OK)
            {
                tbCodCliente.Text = fbusq.cod;
                tbCodCliente.Focus();
                // Puts the caret after the last character so further typing appends to the chosen
                // code.
                tbCodCliente.SelectionStart = tbCodCliente.Text.Length;
                dgvClienteSu.Visible = false;
            }
        }

        /// <summary>
        /// Supplier search with kind CP. The new text fires tbCodProveedor_TextChanged.
        /// </summary>
        private void btnF3Prov_Click(object sender, EventArgs e)
        {
            frmBusqueda fbusq = new frmBusqueda("CP");
            if (fbusq.ShowDialog() == DialogResult.OK)
            {
                tbCodProveedor.Text = fbusq.cod;
                tbCodProveedor.Focus();
                tbCodProveedor.SelectionStart = tbCodProveedor.Text.Length;
                dgvProveedorSu.Visible = false;
            }
        }

        /// <summary>
        /// The Leave handlers of a code box and its grid each keep the grid visible when focus
        /// moves to the other one. The list stays open while the user arrows into it and closes
        /// when focus goes anywhere else.
        /// </summary>
        private void tbCodAgente_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblAgente);
            if (!dgvAgenteSu.Focused)
            {
                dgvAgenteSu.Visible = false;
            }
        }

        private void tbCodAgente_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblAgente);
        }

        private void tbSerie_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblSerie);
        }

        private void tbSerie_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblSerie);
        }

        private void tbCodCliente_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblCliente);
            if (!dgvClienteSu.Focused)
            {
                dgvClienteSu.Visible = false;
            }
        }

        private void tbCodCliente_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblCliente);
        }

        private void tbCodProveedor_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblProveedor);
        }

        private void tbCodProveedor_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblProveedor);
            if (!dgvProveedorSu.Focused)
            {
                dgvProveedorSu.Visible = false;
            }
        }

        private void dgvAgenteSu_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblAgente);

            if (!tbCodAgente.Focused)
            {
                dgvAgenteSu.Visible = false;
            }
        }

        private void dgvAgenteSu_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblAgente);
        }

        private void dgvClienteSu_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblCliente);
            if (!tbCodCliente.Focused)
            {
                dgvClienteSu.Visible = false;
            }
        }

        private void dgvClienteSu_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblCliente);
        }

        private void dgvProveedorSu_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblProveedor);

            if (!tbCodProveedor.Focused)
            {
                dgvProveedorSu.Visible = false;
            }
        }

        private void dgvProveedorSu_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblProveedor);
        }

        /// <summary>
        /// Enter copies the agent code from the current row into the box, which triggers its
        /// lookup. The agent grid takes the code from its second column (Cells[1]), unlike the
        /// client and supplier grids, which use the first.
        /// </summary>
        private void dgvAgenteSu_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    int posRow;
                    try
                    {
                        // CurrentRow is null when no row is current. The resulting exception is
                        // caught and the first row is used instead.
                        posRow = dgvAgenteSu.CurrentRow.Index;
                    }
                    catch
                    {
                        posRow = 0;
                    }

                    this.tbCodAgente.Text = dgvAgenteSu.Rows[posRow].Cells[1].Value.ToString();
                    this.agenInt = 0;
                    dgvAgenteSu.Visible = false;
                    break;
                // F3 from inside the grid opens the same agent search as the button.
                case Keys.F3:
                    this.f3Busqueda("A", tbCodAgente, dgvAgenteSu);
                    this.agenInt = 0;
                    break;

            }
        }

        /// <summary>
        /// The client grid reacts only to Enter. It copies column 0, closes the list and returns
        /// focus to the code box with the caret at the end.
        /// </summary>
        private void dgvClienteSu_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                int posRow;
                try
                {
                    posRow = dgvClienteSu.CurrentRow.Index;
                }
                catch
                {
                    posRow = 0;
                }

                this.tbCodCliente.Text = dgvClienteSu.Rows[posRow].Cells[0].Value.ToString();
                this.clienteSuInt = 0;
                dgvClienteSu.Visible = false;
                tbCodCliente.Focus();
                tbCodCliente.SelectionStart = tbCodCliente.Text.Length;
            }
        }

        /// <summary>
        /// Same pattern as the agent grid for suppliers. Focus is not moved back to the text box
        /// after Enter.
        /// </summary>
        private void dgvProveedorSu_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    int posRow;
                    try
                    {
                        posRow = dgvProveedorSu.CurrentRow.Index;
                    }
                    catch
                    {
                        posRow = 0;
                    }

                    this.tbCodProveedor.Text = dgvProveedorSu.Rows[posRow].Cells[0].Value.ToString();
                    this.proveedorSuInt = 0;
                    dgvProveedorSu.Visible = false;
                    break;
                case Keys.F3:
                    this.f3Busqueda("CP", tbCodProveedor, dgvProveedorSu);
                    this.proveedorSuInt = 0;
                    break;
            }
        }

        /// <summary>
        /// Keyboard flow for the agent box. Enter accepts the highlighted suggestion if the list is
        /// showing and always moves on to the series box. Up/Down move focus into a non-empty
        /// visible list. F3 opens the search.
        /// </summary>
        private void tbCodAgente_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    if (dgvAgenteSu.Visible && dgvAgenteSu.Rows.Count > 0)
                    {
                        int posRow;
                        try
                        {
                            posRow = dgvAgenteSu.CurrentRow.Index;
                        }
                        catch
                        {
                            posRow = 0;
                        }

                        tbCodAgente.Text = dgvAgenteSu.Rows[posRow].Cells[1].Value.ToString();
                        this.agenInt = 0;
                        dgvAgenteSu.Visible = false;
                    }
                    tbSerie.Focus();
                    break;
                case Keys.Up:
                case Keys.Down:
                    if (dgvAgenteSu.Visible && dgvAgenteSu.Rows.Count > 0)
                    {
                        dgvAgenteSu.Focus();
                    }
                    break;
                case Keys.F3:
                    this.f3Busqueda("A", tbCodAgente, dgvAgenteSu);
                    this.agenInt = 0;
                    break;
            }
        }

        /// <summary>
        /// Swallows the single-quote key in the code box.
        /// </summary>
        private void tbCodAgente_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keyboard flow for the client box. Enter accepts a suggestion and moves to the warehouse
        /// combo. F3 opens the client search inline instead of through f3Busqueda, which also
        /// refocuses the box.
        /// </summary>
        private void tbCodCliente_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    if (dgvClienteSu.Visible && dgvClienteSu.Rows.Count > 0)
                    {
                        int posRow;
                        try
                        {
                            posRow = dgvClienteSu.CurrentRow.Index;
                        }
                        catch
                        {
                            posRow = 0;
                        }

                        this.tbCodCliente.Text = dgvClienteSu.Rows[posRow].Cells[0].Value.ToString();
                        this.clienteSuInt = 0;
                        dgvClienteSu.Visible = false;
                        tbCodCliente.SelectionStart = tbCodCliente.Text.Length;
                    }
                    cmbAlmacen.Focus();
                    break;
                case Keys.Up:
                case Keys.Down:
                    if (dgvClienteSu.Visible && dgvClienteSu.Rows.Count > 0)
                    {
                        dgvClienteSu.Focus();
                    }
                    break;
                case Keys.F3:
                    frmBusqueda frm = new frmBusqueda("C");

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.tbCodCliente.Text = frm.cod;
                        tbCodCliente.Focus();
                        tbCodCliente.SelectionStart = tbCodCliente.Text.Length;
                        dgvClienteSu.Visible = false;
                    }
                    break;
            }
        }

        private void tbCodCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keyboard flow for the supplier box. Enter accepts a suggestion and moves to the
        /// consignment concept combo.
        /// </summary>
        private void tbCodProveedor_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    if (dgvProveedorSu.Visible && dgvProveedorSu.Rows.Count > 0)
                    {
                        int posRow;
                        try
                        {
                            posRow = dgvProveedorSu.CurrentRow.Index;
                        }
                        catch
                        {
                            posRow = 0;
                        }

                        this.tbCodProveedor.Text = dgvProveedorSu.Rows[posRow].Cells[0].Value.ToString();
                        this.proveedorSuInt = 0;
                        dgvProveedorSu.Visible = false;
                    }
                    cmbConsignacion.Focus();
                    break;
                case Keys.Up:
                case Keys.Down:
                    if (dgvProveedorSu.Visible && dgvProveedorSu.Rows.Count > 0)
                    {
                        dgvProveedorSu.Focus();
                    }
                    break;
                case Keys.F3:
                    this.f3Busqueda("CP", tbCodProveedor, dgvProveedorSu);
                    this.proveedorSuInt = 0;
                    break;
            }
        }

        private void tbCodProveedor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// These three Enter handlers chain focus through the form: printer to agent code, sale
        /// concept to client code, warehouse to supplier code.
        /// </summary>
        private void cmbImpresora_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbCodAgente.Focus();
            }
        }

        private void cmbRemision_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbCodCliente.Focus();
            }
        }

        private void cmbAlmacen_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbCodProveedor.Focus();
            }
        }

        private void cmbImpresora_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblImpreso);
        }

        private void cmbImpresora_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblImpreso);
        }

        private void cmbRemision_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblRemision);
        }

        private void cmbAlmacen_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblAlmacen);
        }

        private void cmbAlmacen_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblAlmacen);
        }

        private void cmbConsignacion_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblConsignacion);
        }

        private void cmbConsignacion_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblConsignacion);
        }

        private void cmbRemision_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblRemision);

        }

        /// <summary>
        /// KeyPreview is on in the designer, so Escape closes the form from any control. Closing
        /// this way leaves DialogResult unset.
        /// </summary>
        private void frmConfiguracionCaja_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Runs only when the empresaBd setting is not the literal text "null"; otherwise the click
        /// does nothing. Each failed check shows a message, restores the cursor and returns before
        /// anything is saved to disk.
        /// </summary>
        private async void btnGuardar_Click(object sender, EventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;
            if (Properties.Settings.Default.empresaBd != "null")
            {
                // The as cast with ?. yields null when nothing is selected. The later direct casts
                // of SelectedItem assume the combo items are DataRowView rows.
                string codAlmacen = (cmbAlmacen.SelectedItem as DataRowView)?.Row.Field<string>("CCODIGOALMACEN"),
                    codConcepto = (cmbRemision.SelectedItem as DataRowView)?.Row.Field<string>("CCODIGOCONCEPTO");

                // Mail values for guardarConfiguraciones, captured before any validation, in the
                // order the controller receives them.
                object[] parametros = new object[]
                {
                    this.cbUsaCorreo.Checked, 
                    this.tbCorreo.Text, 
                    this.tbPassCorreo.Text, 
                    this.tbHostSMTP.Text, 
                    this.tbPuertoSMTP.Text, 
                    this.cbUsaIMAP.Checked, 
                    this.tbHostIMAP.Text, 
                    this.tbPuertoIMAP.Text ,
                    this.tbAsunto.Text,
                    this.tbMensaje.Text
                };

                // Order of checks: printer, IMAP fields if IMAP is on, agent, non-empty warehouse
                // and concept lists, consignment concepts when consignments are on, series,
                // client, consignment supplier and concept, selected concept, selected warehouse,
                // then the controller's warehouse and concept match.
                if (cmbImpresora.SelectedIndex < 0)
                {
                    MessageBox.Show("Debe configurar una impresora", "Configuraciones", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (cbUsaIMAP.Checked)
                {
                    if (this.tbHostIMAP.Text == "" || this.tbPuertoIMAP.Text == "")
                    {
                        MessageBox.Show("Debe de llenar los campos del IMAP.", "Correo IMAP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Cursor.Current = Cursors.Default;

                        return;
                    }
                }

                // Both the code and the resolved name are required. A typed code that the lookup
                // did not find leaves lblAgenteSu empty and blocks saving.
                if (tbCodAgente.Text.Trim() == "" || lblAgenteSu.Text.Trim() == "")
                {
                    MessageBox.Show("Agente sin asignar.", "Agente", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (cmbAlmacen.Items.Count == 0)
                {
                    MessageBox.Show("Almacenes insuficientes", "Almacenes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (cmbRemision.Items.Count == 0)
                {
                    MessageBox.Show("Conceptos insuficientes", "Conceptos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // A consignment concept must exist only when consignments are on.
                if (chbCrearConsignas.Checked && cmbConsignacion.Items.Count == 0)
                {
                    MessageBox.Show("Concepto consigna insuficientes", "Consignación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (tbSerie.Text.Trim() == "")
                {
                    MessageBox.Show("Serie sin asignar.", "Serie", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (tbCodCliente.Text.Trim() == "" || lblClienteSU.Text.Trim() == "")
                {
                    MessageBox.Show("Cliente sin asignar.", "Cliente", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // clientOrder is set in memory here, before later checks that can return. A failed
                // check afterwards leaves the new value in memory but not on disk.
                if (this.cbClientOrder.Checked)
                {
                    Properties.Settings.Default.clientOrder = true;
                }
                else
                {
                    Properties.Settings.Default.clientOrder = false;
                }

                if (chbCrearConsignas.Checked)
                {
                    // The supplier counts as assigned only if its lookup produced a name.
                    if ((tbCodProveedor.Text.Trim() == "" || lblProveedorSu.Text.Trim() == "") && chbCrearConsignas.Checked)
                    {
                        MessageBox.Show("Proveedor sin asignar.", "Proveedor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    if (cmbConsignacion.SelectedIndex == -1 && chbCrearConsignas.Checked)
                    {
                        MessageBox.Show("Concepto consignación sin asignar.", "Consignación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                }

                if (cmbRemision.SelectedIndex == -1)
                {
                    MessageBox.Show("Concepto remisión sin asignar.", "Remisión", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (cmbAlmacen.SelectedIndex == -1)
                {
                    MessageBox.Show("Almacén sin asignar.", "Almacén", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Asks the controller whether the chosen sale concept is tied to the chosen
                // warehouse and refuses to save otherwise.
                if (!await this.controlador.getWarehouseValidated(codConcepto, codAlmacen))
                {
                    MessageBox.Show("Validar configuración de concepto, el concepto debe tener el mismo almacén seleccionado", "Almacén invalido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Series, agent code and agent name passed to validarSerie.
                object[] parametrosValidar = new object[]
                {
                    this.tbSerie.Text,
                    this.tbCodAgente.Text,
                    lblAgenteSu.Text
                };

                // From here on, the settings are changed in memory only. Returns before Save keep
                // those changes unsaved on disk.
                Properties.Settings.Default.impresora = cmbImpresora.SelectedItem.ToString();
                // The control's decimal value, a whole number from 1 to 10, is converted to int
                // through its text.
                Properties.Settings.Default.NoCopias = Convert.ToInt32(this.nudCopias.Value.ToString());
                Properties.Settings.Default.codigoAlmacen = codAlmacen;
                // The warehouse name and the concept's default series are read from columns of the
                // selected rows.
                Properties.Settings.Default.almacen = ((DataRowView)cmbAlmacen.SelectedItem).Row.Field<string>("CNOMBREALMACEN");
                Properties.Settings.Default.codRemision = codConcepto;
                Properties.Settings.Default.serieRemision = ((DataRowView)cmbRemision.SelectedItem).Row.Field<string>("CSERIEPOROMISION");

                // Mail settings other than the ones last tested (btnProbarConexion_Click saves them)
                // need a new test.
                if (this.tbHostSMTP.Text != Properties.Settings.Default.hostSMTP || this.tbPuertoSMTP.Text != Properties.Settings.Default.puertoSMTP || this.tbCorreo.Text != Properties.Settings.Default.correo || this.tbPassCorreo.Text != Properties.Settings.Default.passCorreo)
                    Properties.Settings.Default.correoValido = false;
                // Stores the mail settings in memory; usoCorreo and usoIMAP are copied from the
                // checkboxes.
                Properties.Settings.Default.usoCorreo = this.cbUsaCorreo.Checked;
                Properties.Settings.Default.hostSMTP = this.tbHostSMTP.Text;
                Properties.Settings.Default.puertoSMTP = this.tbPuertoSMTP.Text;
                Properties.Settings.Default.correo = this.tbCorreo.Text;
                Properties.Settings.Default.passCorreo = this.tbPassCorreo.Text;
                Properties.Settings.Default.correoTexto = this.tbMensaje.Text;
                Properties.Settings.Default.asuntoCorreo = this.tbAsunto.Text;
                Properties.Settings.Default.correoTexto = this.tbMensaje.Text;
                Properties.Settings.Default.hostIMAP = this.tbHostIMAP.Text;
                Properties.Settings.Default.puertoIMAP = this.tbPuertoIMAP.Text;
                Properties.Settings.Default.usoIMAP = this.cbUsaIMAP.Checked;

                // With consignments off, both consignment settings are cleared to empty strings.
                if (this.chbCrearConsignas.Checked)
                {
                    Properties.Settings.Default.codConceptoCons = ((DataRowView)cmbConsignacion.SelectedItem).Row.Field<string>("CCODIGOCONCEPTO");
                    Properties.Settings.Default.serieConceptoCons = ((DataRowView)cmbConsignacion.SelectedItem).Row.Field<string>("CSERIEPOROMISION");
                }
                else
                {
                    Properties.Settings.Default.codConceptoCons = "";
                    Properties.Settings.Default.serieConceptoCons = "";
                }

                // usoCorreo was just set from cbUsaCorreo, so this is true exactly when mail is on
                // and no test has succeeded since the SMTP values last changed.
                if (Properties.Settings.Default.usoCorreo && !Properties.Settings.Default.correoValido && this.cbUsaCorreo.Checked)
                {
                    MessageBox.Show("El correo no está configurado.", "Correo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // On false, the form stays open and the settings keep the previous series. Any
                // message is left to the controller.
                if (!await this.controlador.validarSerie(parametrosValidar))
                {
                    return;
                }
                // Read before SerieAgente is overwritten, so it still holds the series in use
                // before this save. For example, an old series A01 replaced by B02 leads to
                // releasing A01. An empty old value or an unchanged series releases nothing.
                string serieAnterior = Properties.Settings.Default.SerieAgente;

                // tbIdAg is hidden and only filled by the agent lookup, so the stored id follows
                // the last successful match.
                Properties.Settings.Default.idAgente = this.tbIdAg.Text;
                Properties.Settings.Default.codAgente = this.tbCodAgente.Text;
                Properties.Settings.Default.SerieAgente = this.tbSerie.Text;
                Properties.Settings.Default.codClientePublico = this.tbCodCliente.Text;
                Properties.Settings.Default.codProveedor = this.tbCodProveedor.Text;
                Properties.Settings.Default.CrearConsignas = this.chbCrearConsignas.Checked;
                // Settings are written to disk here, after the series check and before the
                // controller save.
                Properties.Settings.Default.ConfiguracionCompleta = this.controlador.configuracionCompleta();
                Properties.Settings.Default.Save();

                // If the controller save reports failure, the settings already saved to disk stay
                // as they are and the form remains open.
                if (await this.controlador.guardarConfiguraciones(parametros))
                {
                    // The series this desktop held until now is freed on the web service.
                    if (serieAnterior != "" && serieAnterior != this.tbSerie.Text)
                        await new seriesModelo().liberarSerie(serieAnterior);
                    MessageBox.Show("Datos guardados correctamente.", "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // The form is hidden before DialogResult is set and Close runs, so the caller
                    // sees OK.
                    this.Hide();
                    DialogResult = DialogResult.OK;
                    Close();
                }

                Cursor.Current = Cursors.Default;
            }
            
        }

        /// <summary>
        /// Upper-cases each typed series character. The designer limits the series to 3 characters.
        /// </summary>
        private void tbSerie_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = Char.ToUpper(e.KeyChar);
        }

        /// <summary>
        /// Wired to the checkbox but empty. Its state is read only when saving.
        /// </summary>
        private void cbClientOrder_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void btnVisibilityEmail_Click(object sender, EventArgs e)
        {
        }

        private void tbAsunto_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void tbMensaje_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void ckbCorreo_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnProbar_Click(object sender, EventArgs e)
        {

        }

        private void tbPuerto_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void tbHostt_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void tbPassCorreo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void tbCorreo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Wired to the SMTP host box but empty. Host changes are compared with the saved value in
        /// btnGuardar_Click.
        /// </summary>
        private void tbHostt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Turning mail off disables every mail field, including the IMAP ones. Turning it on
        /// re-enables the IMAP checkbox but not the IMAP host and port boxes. Those follow
        /// cbUsaIMAP_CheckedChanged only when that checkbox's state changes.
        /// </summary>
        private void cbUsaCorreo_CheckedChanged(object sender, EventArgs e)
        {
            if (cbUsaCorreo.Checked)
            {
                this.tbCorreo.Enabled = true;
                this.tbPassCorreo.Enabled = true;
                this.tbHostSMTP.Enabled = true;
                this.tbPuertoSMTP.Enabled = true;
                this.tbAsunto.Enabled = true;
                this.tbMensaje.Enabled = true;
                this.btnProbarConexion.Enabled = true;
                this.cbUsaIMAP.Enabled = true;
            }
            else
            {
                this.cbUsaIMAP.Enabled = false;
                this.tbCorreo.Enabled = false;
                this.tbPassCorreo.Enabled = false;
                this.tbHostSMTP.Enabled = false;
                this.tbPuertoSMTP.Enabled = false;
                this.tbAsunto.Enabled = false;
                this.tbMensaje.Enabled = false;
                this.btnProbarConexion.Enabled = false;
                this.tbHostIMAP.Enabled = false;
                this.tbPuertoIMAP.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the IMAP host and port only while IMAP is in use.
        /// </summary>
        private void cbUsaIMAP_CheckedChanged(object sender, EventArgs e)
        {
            if (cbUsaIMAP.Checked)
            {
                this.tbHostIMAP.Enabled = true;
                this.tbPuertoIMAP.Enabled = true;
            }
            else
            {
                this.tbHostIMAP.Enabled = false;
                this.tbPuertoIMAP.Enabled = false;
            }
        }

        /// <summary>
        /// Sends a test message. The four SMTP fields must be filled, are saved to disk before
        /// sending, and a successful send marks the mail settings as valid so btnGuardar_Click will
        /// accept them.
        /// </summary>
        private async void btnProbarConexion_Click(object sender, EventArgs e)
        {
            if(this.tbCorreo.Text == "" || this.tbPassCorreo.Text == "" || this.tbHostSMTP.Text == "" || this.tbPuertoSMTP.Text == "")
            {
                MessageBox.Show("Debe llenar todos los campos de configuración de correo.", "Correo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Properties.Settings.Default.usoCorreo = this.cbUsaCorreo.Checked;
            Properties.Settings.Default.hostSMTP = this.tbHostSMTP.Text;
            Properties.Settings.Default.puertoSMTP = this.tbPuertoSMTP.Text;
            Properties.Settings.Default.correo = this.tbCorreo.Text;
            Properties.Settings.Default.passCorreo = this.tbPassCorreo.Text;
            Properties.Settings.Default.correoTexto = this.tbMensaje.Text;
            Properties.Settings.Default.asuntoCorreo = this.tbAsunto.Text;

            // IMAP values are stored only when IMAP is in use; otherwise the saved ones stay.
            if (this.cbUsaIMAP.Checked)
            {
                Properties.Settings.Default.puertoIMAP = this.tbPuertoIMAP.Text;
                Properties.Settings.Default.hostIMAP = this.tbHostIMAP.Text;
            }

            Properties.Settings.Default.Save();
            
            CorreoControlador correoControlador = new CorreoControlador();

            //Probar Conexión
            string mensaje = this.tbMensaje.Text.Replace("\r\n", "<br>").Replace("\n", "<br>").Replace("\r", "<br>");
            string asunto = Properties.Settings.Default.asuntoCorreo;
            // The account's own address is passed as the first argument; the subject is read back
            // from the just-saved setting.
            if (await correoControlador.enviarCorreo(this.tbCorreo.Text, "", mensaje, asunto, ""))
            {
                MessageBox.Show("Correo enviado correctamente.", "Correo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Properties.Settings.Default.correoValido = true;
                Properties.Settings.Default.Save();
            }
            else
            {
                MessageBox.Show("No se pudo enviar el correo. Verifique la configuración.", "Correo", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Agent counterpart of the client lookup. A match fills both the hidden id box and the
        /// name label. Otherwise both are cleared.
        /// </summary>
        private async void tbCodAgente_TextChanged(object sender, EventArgs e)
        {
            if (agenInt > 0 || !string.IsNullOrEmpty(tbCodAgente.Text))
            {
                this.dtAgenteSu = await this.controlador.obtenerAgente();

                dgvAgenteSu.Visible = true;
                DataRow[] r = dtAgenteSu.Select("Código = '" + tbCodAgente.Text.Replace("'", "''") + "'");

                if (r.Length != 0)
                {
                    this.tbIdAg.Text = r[0]["CIDAGENTE"].ToString().Trim();
                    this.lblAgenteSu.Text = r[0]["Agente"].ToString().Trim();
                }
                else if (tbCodCliente.Text.Equals(""))
                {
                    this.tbIdAg.Text = "";
                    this.lblAgenteSu.Text = "";
                }
                else if (r.Length == 0)
                {
                    this.tbIdAg.Text = "";
                    this.lblAgenteSu.Text = "";
                }

            }
            agenInt++;
        }

        private void chbCrearConsignas_CheckedChanged(object sender, EventArgs e)
        {
            this.ActivarDesactivarConsignas();
        }

        /// <summary>
        /// Enables the supplier box, its F3 button and the consignment concept combo only while
        /// consignments are on. It runs both from the checkbox and once at load.
        /// </summary>
        private void ActivarDesactivarConsignas()
        {
            if (this.chbCrearConsignas.Checked)
            {
                this.tbCodProveedor.Enabled = true;
                this.btnF3Prov.Enabled = true;
                this.cmbConsignacion.Enabled = true;
            }
            else
            {
                this.tbCodProveedor.Enabled = false;
                this.btnF3Prov.Enabled = false;
                this.cmbConsignacion.Enabled = false;
            }
        }

        /// <summary>
        /// Shared search helper. It opens frmBusqueda of the given kind, and on OK copies the
        /// chosen code into the box, which fires that box's TextChanged lookup, and hides the grid.
        /// Callers reset the matching counter afterwards.
        /// </summary>
        void f3Busqueda(string tipo, TextBox t, DataGridView dgv)
        {
            frmBusqueda fbusq = new frmBusqueda(tipo);
            if (fbusq.ShowDialog() == DialogResult.OK)
            {
                t.Text = fbusq.cod;
                dgv.Visible = false;
            }
        }

    }
}
