/*
 * Drives a sales report screen. The user sets a product code range (typed with a live suggestion
 * grid, or chosen in a search dialog), a date range, a detailed or summary form and a grouping,
 * and moves values between six pairs of classifier lists. At load the filter controls are handed
 * to controladorReporteVenta in one object array. The Consultar button passes the six
 * selected-value lists to that controller, and the PDF button passes it a prepared save dialog and
 * the web browser that shows the report. Every handler uses the controller created in Load, so
 * none of them can run before Load. The remaining handlers keep the suggestion grids, the move
 * buttons and the caption highlights in step with focus and list contents.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Admin_pedidos.controlador;
using Admin_pedidos.Properties;
using Admin_pedidos.vistas;

namespace belrovio.Vista.Reportes
{
    public partial class frmReporteVentas : Form
    {
        /// <summary>
        /// Created in frmReporteVentas_Load and used by nearly every handler; it stays null until
        /// the form has loaded.
        /// </summary>
        controladorReporteVenta controlador;
        public frmReporteVentas()
        {
            InitializeComponent();
        }

        private void frmReporteVentas_Load(object sender, EventArgs e)
        {
            // The controller gets these controls by position in this array, so reordering the
            // array changes what it finds at each index.
            object[] obj = { tbCodI, dgvProSuI, tbCodF, dgvProSuF, dtpInicio, dtpFin, rbDetallada, rbResumida, rbProducto, rbCliente, rbAgente, wbDatos, lbPidI, lbPidF };
            controlador = new controladorReporteVenta(obj);
            controlador.cargar();

            // The designer leaves both suggestion grids 14 pixels tall; they get their working
            // height of 140 here, once the controller is set up.
            dgvProSuI.Size = new System.Drawing.Size(240, 140);
            dgvProSuF.Size = new System.Drawing.Size(240, 140);
            // One classification table feeds all six source lists; each call adds a different
            // number to pick which part of the table goes to which list.
            DataTable temp = controlador.obtenerclasificacion();
            controlador.establecerdatos(lbCla1, temp, 25);
            controlador.establecerdatos(lbCla2, temp, 26);
            controlador.establecerdatos(lbCla3, temp, 27);
            controlador.establecerdatos(lbCla4, temp, 28);
            controlador.establecerdatos(lbCla5, temp, 29);
            controlador.establecerdatos(lbCla6, temp, 30);

            // The selected-value lists start empty and only receive items moved from their source
            // lists, so their display and value columns are set here to match the classification
            // rows.
            lbCla1S.DisplayMember = "CVALORCLASIFICACION";
            lbCla1S.ValueMember = "CIDVALORCLASIFICACION";
            lbCla2S.DisplayMember = "CVALORCLASIFICACION";
            lbCla2S.ValueMember = "CIDVALORCLASIFICACION";
            lbCla3S.DisplayMember = "CVALORCLASIFICACION";
            lbCla3S.ValueMember = "CIDVALORCLASIFICACION";
            lbCla4S.DisplayMember = "CVALORCLASIFICACION";
            lbCla4S.ValueMember = "CIDVALORCLASIFICACION";
            lbCla5S.DisplayMember = "CVALORCLASIFICACION";
            lbCla5S.ValueMember = "CIDVALORCLASIFICACION";
            lbCla6S.DisplayMember = "CVALORCLASIFICACION";
            lbCla6S.ValueMember = "CIDVALORCLASIFICACION";

            tbCodI.Focus();
            // Rows 0 to 5, column 1 become the six classifier captions, so this table needs at
            // least six rows and two columns or the indexing throws.
            DataTable dt = controlador.getclasificaciones();
            lbc1.Text = dt.Rows[0][1].ToString();
            lbc2.Text = dt.Rows[1][1].ToString();
            lbc3.Text = dt.Rows[2][1].ToString();
            lbc4.Text = dt.Rows[3][1].ToString();
            lbc5.Text = dt.Rows[4][1].ToString();
            lbc6.Text = dt.Rows[5][1].ToString();
        }

        /// <summary>
        /// Opens the product search dialog. Assigning tbCodI.Text fires tbCodI_TextChanged, which
        /// shows the suggestion grid again, so the grid must be hidden after the assignment.
        /// </summary>
        private void btnProductoInicialF3_Click(object sender, EventArgs e)
        {
            frmBusqueda fb = new frmBusqueda("P");
            if (fb.ShowDialog() == DialogResult.OK)
            {
                tbCodI.Text = fb.cod;
                dgvProSuI.Visible = false;
                tbCodF.Focus();
            }
        }

        /// <summary>
        /// Same flow as the initial-product button, for the final code; focus then moves on to the
        /// start date.
        /// </summary>
        private void btnProductoFinalF3_Click(object sender, EventArgs e)
        {
            frmBusqueda fb = new frmBusqueda("P");
            if (fb.ShowDialog() == DialogResult.OK)
            {
                tbCodF.Text = fb.cod;
                dgvProSuF.Visible = false;
                dtpInicio.Focus();
            }
        }

        /// <summary>
        /// Runs on every edit. The controller fills the suggestion grid from the typed text and
        /// returns a table, which must have Código, CIDPRODUCTO and Productos columns. An exact
        /// code match puts the product id in the hidden lbPidI label and the name in lblProdSuI.
        /// Otherwise the name label is cleared and lbPidI keeps its previous text.
        /// </summary>
        private void tbCodI_TextChanged(object sender, EventArgs e)
        {
            DataTable dt = controlador.obtenerProducto(tbCodI.Text, dgvProSuI);
            dgvProSuI.Visible = true;
            // Single quotes are doubled for the DataTable.Select string literal, so a code such as
            // A'B becomes the filter Código = 'A''B'.
            DataRow[] row = dt.Select("Código = '" + tbCodI.Text.Replace("'", "''") + "'");
            if (row.Length > 0)
            {
                lbPidI.Text = row[0]["CIDPRODUCTO"].ToString().Trim();
                lblProdSuI.Text = row[0]["Productos"].ToString().Trim();
            }
            else if (tbCodI.Text.Equals(""))
                lblProdSuI.Text = "";
            else if (row.Length == 0)
                lblProdSuI.Text = "";

        }

        /// <summary>
        /// Mirror of tbCodI_TextChanged for the final code: it fills dgvProSuF, lbPidF and
        /// lblProSuF.
        /// </summary>
        private void tbCodF_TextChanged(object sender, EventArgs e)
        {
            DataTable dt = controlador.obtenerProducto(tbCodF.Text, dgvProSuF);
            dgvProSuF.Visible = true;
            DataRow[] row = dt.Select("Código = '" + tbCodF.Text.Replace("'", "''") + "'");
            if (row.Length > 0)
            {
                lbPidF.Text = row[0]["CIDPRODUCTO"].ToString().Trim();
                lblProSuF.Text = row[0]["Productos"].ToString().Trim();
            }
            else if (tbCodF.Text.Equals(""))
                lblProSuF.Text = "";
            else if (row.Length == 0)
                lblProSuF.Text = "";
        }

        /// <summary>
        /// Keyboard shortcuts for the final-code box. Enter takes a code from the suggestion grid,
        /// Down moves focus into the grid, and F3 opens the search dialog.
        /// </summary>
        private void tbCodF_KeyDown(object sender, KeyEventArgs e)
        {

            switch (e.KeyCode)
            {
                case Keys.Return:
                    // With no suggestion rows there is nothing to take, and Rows[c] below would
                    // throw.
                    if (dgvProSuF.Rows.Count == 0)
                        break;
                    int c;
                    try
                    {
                        // CurrentRow can be null when no row is current. The resulting exception
                        // is caught and the first row is used instead.
                        c = dgvProSuF.CurrentRow.Index;
                    }
                    catch
                    {
                        c = 0;
                    }
                    // Cells[1] holds the code. Setting the text fires tbCodF_TextChanged, which
                    // makes the grid visible, so the grid is hidden only after this line.
                    tbCodF.Text = dgvProSuF.Rows[c].Cells[1].Value.ToString();
                    dtpInicio.Focus();
                    dgvProSuF.Visible = false;
                    break;

                case Keys.Down:
                    // Focus moves into the grid only when it is showing and has rows, so arrow
                    // keys can then choose a suggestion.
                    if (dgvProSuF.Visible && dgvProSuF.Rows.Count > 0)
                        dgvProSuF.Focus();
                    break;
                case Keys.F3:
                    frmBusqueda fb = new frmBusqueda("P");
                    if (fb.ShowDialog() == DialogResult.OK)
                    {
                        tbCodF.Text = fb.cod;
                        dgvProSuF.Visible = false;
                        dtpInicio.Focus();
                    }
                    break;
            }

        }

        /// <summary>
        /// Same key handling as tbCodF_KeyDown for the initial code, except that Enter and F3 move
        /// focus to the final-code box.
        /// </summary>
        private void tbCodI_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    if (dgvProSuI.Rows.Count == 0)
                        break;
                    int c;
                    try
                    {
                        c = dgvProSuI.CurrentRow.Index;
                    }
                    catch
                    {
                        c = 0;
                    }
                    tbCodI.Text = dgvProSuI.Rows[c].Cells[1].Value.ToString();
                    tbCodF.Focus();
                    // Places the caret at the end of any text already in the final-code box.
                    tbCodF.SelectionStart = tbCodF.Text.Length;
                    dgvProSuI.Visible = false;
                    break;

                case Keys.Down:
                    if (dgvProSuI.Visible && dgvProSuI.Rows.Count > 0)
                        dgvProSuI.Focus();
                    break;
                case Keys.F3:
                    frmBusqueda fb = new frmBusqueda("P");
                    if (fb.ShowDialog() == DialogResult.OK)
                    {
                        tbCodI.Text = fb.cod;
                        dgvProSuI.Visible = false;
                        tbCodF.Focus();
                    }
                    break;
            }
        }

        /// <summary>
        /// Pressing Enter inside the initial suggestion grid takes the current row's code (row 0 if
        /// there is none) and then moves on to the final-code box, as Enter in tbCodI does.
        /// </summary>
        private void dgvProSuI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int c;
                try
                {
                    c = dgvProSuI.CurrentRow.Index;
                }
                catch
                {
                    c = 0;
                }
                tbCodI.Text = dgvProSuI.Rows[c].Cells[1].Value.ToString();
                tbCodF.Focus();
                tbCodF.SelectionStart = tbCodF.Text.Length;
                dgvProSuI.Visible = false;
            }
        }

        /// <summary>
        /// Grid counterpart of Enter in tbCodF. The Rows.Count check is absent here, because the
        /// grid only gets focus through the Down key when it has rows.
        /// </summary>
        private void dgvProSuF_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int c;
                try
                {
                    c = dgvProSuF.CurrentRow.Index;
                }
                catch
                {
                    c = 0;
                }
                tbCodF.Text = dgvProSuF.Rows[c].Cells[1].Value.ToString();
                dtpInicio.Focus();
                dgvProSuF.Visible = false;
            }
        }

        /// <summary>
        /// Moves the chosen value from source list 1 into selected list 1 through the controller.
        /// The two back buttons are enabled only when the selected list then holds items.
        /// </summary>
        private void btn1D_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla1, lbCla1S);
            if (lbCla1S.Items.Count > 0)
            {
                btn1I.Enabled = true;
                btn1AI.Enabled = true;
            }
        }

        /// <summary>
        /// Moves a selected value back to source list 1. Both back buttons follow whether selected
        /// list 1 still has items, so they turn off when it empties.
        /// </summary>
        private void btn1I_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla1S, lbCla1);
            btn1I.Enabled = (lbCla1S.Items.Count == 0) ? false : true;
            btn1AI.Enabled = (lbCla1S.Items.Count == 0) ? false : true;
        }

        /// <summary>
        /// Both back buttons are enabled from the source count read before the move-all, because
        /// the source list is expected to be empty once every item has moved.
        /// </summary>
        private void btn1AD_Click(object sender, EventArgs e)
        {
            if (lbCla1.Items.Count > 0)
            {
                btn1I.Enabled = true;
                btn1AI.Enabled = true;
            }
            controlador.claneallclasification(lbCla1, lbCla1S);
        }

        /// <summary>
        /// After everything moves back the selected list is empty, so both back buttons are
        /// disabled up front.
        /// </summary>
        private void btn1AI_Click(object sender, EventArgs e)
        {
            btn1I.Enabled = false;
            btn1AI.Enabled = false;
            controlador.claneallclasification(lbCla1S, lbCla1);
        }
        /// <summary>
        /// Classifier 2 repeats the four-button pattern of classifier 1, with btn2IA as its
        /// move-all-back button.
        /// </summary>
        private void btn2D_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla2, lbCla2S);
            if (lbCla2S.Items.Count > 0)
            {
                btn2I.Enabled = true;
                btn2IA.Enabled = true;
            }
        }

        private void btn2AD_Click(object sender, EventArgs e)
        {
            if (lbCla2.Items.Count > 0)
            {
                btn2I.Enabled = true;
                btn2IA.Enabled = true;
            }
            controlador.claneallclasification(lbCla2, lbCla2S);
        }

        private void btn2I_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla2S, lbCla2);
            btn2I.Enabled = (lbCla2S.Items.Count == 0) ? false : true;
            btn2IA.Enabled = (lbCla2S.Items.Count == 0) ? false : true;
        }

        private void btn2IA_Click(object sender, EventArgs e)
        {
            btn2I.Enabled = false;
            btn2IA.Enabled = false;
            controlador.claneallclasification(lbCla2S, lbCla2);
        }

        /// <summary>
        /// Classifier 3 follows the same pattern.
        /// </summary>
        private void btn3D_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla3, lbCla3S);
            if (lbCla3S.Items.Count > 0)
            {
                btn3I.Enabled = true;
                btn3AI.Enabled = true;
            }
        }

        private void btn3AD_Click(object sender, EventArgs e)
        {
            if (lbCla3.Items.Count > 0)
            {
                btn3I.Enabled = true;
                btn3AI.Enabled = true;
            }
            controlador.claneallclasification(lbCla3, lbCla3S);
        }

        private void btn3I_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla3S, lbCla3);
            btn3I.Enabled = (lbCla3S.Items.Count == 0) ? false : true;
            btn3AI.Enabled = (lbCla3S.Items.Count == 0) ? false : true;
        }

        private void btn3AI_Click(object sender, EventArgs e)
        {
            btn3I.Enabled = false;
            btn3AI.Enabled = false;
            controlador.claneallclasification(lbCla3S, lbCla3);
        }

        /// <summary>
        /// Classifier 4 follows the same pattern. Its back buttons start disabled in the designer
        /// because the selected list starts empty.
        /// </summary>
        private void btn4D_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla4, lbCla4S);
            if (lbCla4S.Items.Count > 0)
            {
                btn4I.Enabled = true;
                btn4AI.Enabled = true;
            }
        }

        private void btn4AD_Click(object sender, EventArgs e)
        {
            if (lbCla4.Items.Count > 0)
            {
                btn4I.Enabled = true;
                btn4AI.Enabled = true;
            }
            controlador.claneallclasification(lbCla4, lbCla4S);
        }

        private void btn4I_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla4S, lbCla4);
            btn4I.Enabled = (lbCla4S.Items.Count == 0) ? false : true;
            btn4AI.Enabled = (lbCla4S.Items.Count == 0) ? false : true;
        }

        private void btn4AI_Click(object sender, EventArgs e)
        {
            btn4I.Enabled = false;
            btn4AI.Enabled = false;
            controlador.claneallclasification(lbCla4S, lbCla4);
        }

        /// <summary>
        /// Classifier 5 follows the same pattern.
        /// </summary>
        private void btn5D_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla5, lbCla5S);
            if (lbCla5S.Items.Count > 0)
            {
                btn5I.Enabled = true;
                btn5AI.Enabled = true;
            }
        }

        private void btn5AD_Click(object sender, EventArgs e)
        {
            if (lbCla5.Items.Count > 0)
            {
                btn5I.Enabled = true;
                btn5AI.Enabled = true;
            }
            controlador.claneallclasification(lbCla5, lbCla5S);
        }

        private void btn5I_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla5S, lbCla5);
            btn5I.Enabled = (lbCla5S.Items.Count == 0) ? false : true;
            btn5AI.Enabled = (lbCla5S.Items.Count == 0) ? false : true;
        }

        private void btn5AI_Click(object sender, EventArgs e)
        {
            btn5I.Enabled = false;
            btn5AI.Enabled = false;
            controlador.claneallclasification(lbCla5S, lbCla5);
        }

        /// <summary>
        /// Classifier 6 follows the same pattern.
        /// </summary>
        private void btn6D_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla6, lbCla6S);
            if (lbCla6S.Items.Count > 0)
            {
                btn6I.Enabled = true;
                btn6AI.Enabled = true;
            }
        }

        private void btn6AD_Click(object sender, EventArgs e)
        {
            if (lbCla6.Items.Count > 0)
            {
                btn6I.Enabled = true;
                btn6AI.Enabled = true;
            }
            controlador.claneallclasification(lbCla6, lbCla6S);
        }

        private void btn6I_Click(object sender, EventArgs e)
        {
            controlador.changeelement(lbCla6S, lbCla6);
            btn6I.Enabled = (lbCla6S.Items.Count == 0) ? false : true;
            btn6AI.Enabled = (lbCla6S.Items.Count == 0) ? false : true;
        }

        private void btn6AI_Click(object sender, EventArgs e)
        {
            btn6I.Enabled = false;
            btn6AI.Enabled = false;
            controlador.claneallclasification(lbCla6S, lbCla6);
        }

        /// <summary>
        /// Runs the report query. The six selected-value lists are passed in classifier order; the
        /// other filters reach the controller through the controls given to it at load. The wait
        /// cursor is set before the await and reset after it completes.
        /// </summary>
        private async void button25_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            await controlador.calcularDatos(lbCla1S, lbCla2S, lbCla3S, lbCla4S, lbCla5S, lbCla6S);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Keeps start on or before end, comparing dates only. For example, with the end on day 10
        /// and the start moved to day 12, the message appears and the start is set back to the
        /// end's value. That assignment fires this handler again, but the dates are now equal, so
        /// it stops there.
        /// </summary>
        private void dtpInicio_ValueChanged(object sender, EventArgs e)
        {
            if (dtpInicio.Value.Date > dtpFin.Value.Date)
            {
                MessageBox.Show("La fecha final no puede ser menor a la fecha inicial", "Fecha invalida", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dtpInicio.Value = dtpFin.Value;
            }
        }

        /// <summary>
        /// Same check from the other side: an end date before the start is replaced with the
        /// start's value.
        /// </summary>
        private void dtpFin_ValueChanged(object sender, EventArgs e)
        {
            if (dtpInicio.Value.Date > dtpFin.Value.Date)
            {
                MessageBox.Show("La fecha final no puede ser menor a la fecha inicial", "Fecha invalida", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dtpFin.Value = dtpInicio.Value;
            }
        }

        /// <summary>
        /// Prepares the save dialog and hands it, together with the report browser, to the
        /// controller for conversion.
        /// </summary>
        private void btnPdf_Click(object sender, EventArgs e)
        {
            SaveFileDialog guardar = new SaveFileDialog();
            guardar.FilterIndex = 2;
            guardar.RestoreDirectory = true;
            guardar.InitialDirectory = Settings.Default.empresaRuta;
            guardar.Filter = "Archivo PDF|*.pdf";
            string tipo = "";
            // Grouping is chosen by priority: product if checked, else client, else agent. The
            // form suffix comes from the detailed button alone.
            if (rbProducto.Checked)
                tipo = "Productos";
            else if (rbCliente.Checked)
                tipo = "Clientes";
            else
                tipo = "Agentes";
            if (rbDetallada.Checked)
                tipo += "Detallado";
            else
                tipo += "Resumido";
            // For example, client grouping in summary form gives Reporte_ClientesResumido_
            // followed by both dates in ddMMyyyy form (two-digit day, two-digit month, four-digit
            // year, no separators), joined by an underscore and ending in .pdf.
            guardar.FileName = "Reporte_" + tipo + "_" + dtpInicio.Value.Date.ToString("ddMMyyyy") + "_" + dtpFin.Value.Date.ToString("ddMMyyyy") + ".pdf";
            controlador.htmlToPdf(guardar, wbDatos);
        }

        private void tabControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Double-clicking a source item does the same as the single-move button for classifier 1,
        /// including enabling the back buttons.
        /// </summary>
        private void lbCla1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla1, lbCla1S);
            if (lbCla1S.Items.Count > 0)
            {
                btn1I.Enabled = true;
                btn1AI.Enabled = true;
            }
        }

        /// <summary>
        /// Double-clicking a selected item moves it back, like btn1I, and updates the back buttons
        /// from what remains.
        /// </summary>
        private void lbCla1S_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla1S, lbCla1);
            btn1I.Enabled = (lbCla1S.Items.Count == 0) ? false : true;
            btn1AI.Enabled = (lbCla1S.Items.Count == 0) ? false : true;
        }

        /// <summary>
        /// The double-click handlers for classifiers 2 to 6 repeat this pair for their own lists
        /// and buttons.
        /// </summary>
        private void lbCla2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla2, lbCla2S);
            if (lbCla2S.Items.Count > 0)
            {
                btn2I.Enabled = true;
                btn2IA.Enabled = true;
            }
        }

        private void lbCla2S_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla2S, lbCla2);
            btn2I.Enabled = (lbCla2S.Items.Count == 0) ? false : true;
            btn2IA.Enabled = (lbCla2S.Items.Count == 0) ? false : true;
        }

        private void lbCla3_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla3, lbCla3S);
            if (lbCla3S.Items.Count > 0)
            {
                btn3I.Enabled = true;
                btn3AI.Enabled = true;
            }
        }

        private void lbCla3S_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla3S, lbCla3);
            btn3I.Enabled = (lbCla3S.Items.Count == 0) ? false : true;
            btn3AI.Enabled = (lbCla3S.Items.Count == 0) ? false : true;
        }

        private void lbCla4_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla4, lbCla4S);
            if (lbCla4S.Items.Count > 0)
            {
                btn4I.Enabled = true;
                btn4AI.Enabled = true;
            }
        }

        private void lbCla4S_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla4S, lbCla4);
            btn4I.Enabled = (lbCla4S.Items.Count == 0) ? false : true;
            btn4AI.Enabled = (lbCla4S.Items.Count == 0) ? false : true;
        }

        private void lbCla5_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla5, lbCla5S);
            if (lbCla5S.Items.Count > 0)
            {
                btn5I.Enabled = true;
                btn5AI.Enabled = true;
            }
        }

        private void lbCla5S_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla5S, lbCla5);
            btn5I.Enabled = (lbCla5S.Items.Count == 0) ? false : true;
            btn5AI.Enabled = (lbCla5S.Items.Count == 0) ? false : true;
        }

        private void lbCla6_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla6, lbCla6S);
            if (lbCla6S.Items.Count > 0)
            {
                btn6I.Enabled = true;
                btn6AI.Enabled = true;
            }
        }

        private void lbCla6S_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            controlador.changeelement(lbCla6S, lbCla6);
            btn6I.Enabled = (lbCla6S.Items.Count == 0) ? false : true;
            btn6AI.Enabled = (lbCla6S.Items.Count == 0) ? false : true;
        }

        /// <summary>
        /// Each input highlights its caption label on Enter and restores it on Leave.
        /// </summary>
        private void tbCodI_Enter(object sender, EventArgs e)
        {
            lblColor(true, lblProI);
        }
        /// <summary>
        /// True paints the caption in the accent blue used by the form's buttons; false paints it
        /// black.
        /// </summary>
        private void lblColor(bool color, Control nombre)
        {
            nombre.ForeColor = color ? System.Drawing.Color.FromArgb(0, 120, 215) : System.Drawing.Color.FromArgb(0, 0, 0);
        }

        /// <summary>
        /// Leaving the code box hides its suggestions unless the suggestion grid has focus, so
        /// moving into the grid with Down keeps the list open.
        /// </summary>
        private void tbCodI_Leave(object sender, EventArgs e)
        {
            lblColor(false, lblProI);
            if (!dgvProSuI.Focused)
                dgvProSuI.Visible = false;
        }

        private void tbCodF_Enter(object sender, EventArgs e)
        {
            lblColor(true, lblProF);
        }

        private void tbCodF_Leave(object sender, EventArgs e)
        {
            lblColor(false, lblProF);
            if (!dgvProSuF.Focused)
                dgvProSuF.Visible = false;
        }

        private void dtpInicio_Enter(object sender, EventArgs e)
        {
            lblColor(true, lbFechainicial);
        }

        private void dtpInicio_Leave(object sender, EventArgs e)
        {
            lblColor(false, lbFechainicial);
        }

        private void dtpFin_Enter(object sender, EventArgs e)
        {
            lblColor(true, lbFechafinal);
        }

        private void dtpFin_Leave(object sender, EventArgs e)
        {
            lblColor(false, lbFechafinal);
        }

        /// <summary>
        /// The code box and its grid share one caption, so it stays highlighted while focus moves
        /// between the two.
        /// </summary>
        private void dgvProSuI_Enter(object sender, EventArgs e)
        {
            lblColor(true, lblProI);
        }

        /// <summary>
        /// Hides the grid when focus leaves it for anywhere other than its own code box.
        /// </summary>
        private void dgvProSuI_Leave(object sender, EventArgs e)
        {
            lblColor(false, lblProI);
            if (!tbCodI.Focused)
                dgvProSuI.Visible = false;
        }

        private void dgvProSuF_Enter(object sender, EventArgs e)
        {
            lblColor(true, lblProF);
        }

        private void dgvProSuF_Leave(object sender, EventArgs e)
        {
            lblColor(false, lblProF);
            if (!tbCodF.Focused)
                dgvProSuF.Visible = false;
        }

        /// <summary>
        /// Writes the report body, with center tags removed, to Table.html. The path is relative,
        /// so the file lands in the process's current working directory and overwrites any earlier
        /// copy there.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            File.WriteAllText("Table.html",  BodyHtml.Replace("<center>", string.Empty).Replace("</center>", string.Empty));
        }

        /// <summary>
        /// Gives the browser's body markup as a string and keeps it out of the designer's property
        /// grid. It reads as empty while no document or body is loaded.
        /// </summary>
        [Browsable(false)]
        public string BodyHtml
        {
            get
            {
                if (wbDatos.Document != null && wbDatos.Document.Body != null)
                {
                    var bodyHtml = wbDatos.Document.Body.InnerHtml;
                    if (bodyHtml != null)
                    {
                        // Local image paths are replaced with inline data, so the returned HTML
                        // keeps its images when written elsewhere.
                        bodyHtml = ReplaceFileSystemImages(bodyHtml);
                    }

                    return bodyHtml;
                }
                return string.Empty;
            }
            // The setter only writes when a body exists; otherwise the assignment is ignored.
            set
            {
                if (wbDatos.Document.Body != null)
                {
                    wbDatos.Document.Body.InnerHtml = value;
                }
            }
        }


        /// <summary>
        /// Finds img tags and inlines any src that names an existing file as a base64 data URI,
        /// leaving all other sources as they are. Group 1 captures the src value with its closing
        /// quote, for example "logo.png" with both double quotes. The quotes are trimmed, and if
        /// logo.png exists, the extension png becomes the image subtype.
        /// </summary>
        private string ReplaceFileSystemImages(string html)
        {
            // The pattern has no literal whitespace, so the IgnorePatternWhitespace option below
            // does not change what it matches. The lazy quantifiers stop each match at the first
            // closing quote and the first tag end.
            var exp = "<img[^>]*?src\\s*=\\s*([\"']?[^'\">]+?['\"])[^>]*?>";
            foreach (Match match in Regex.Matches(html, exp, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace))
            {
                var filePath = match.Groups[1].Value;
                filePath = filePath.Trim(new[] { '\"' });
                if (File.Exists(filePath))
                {
                    var ext = Path.GetExtension(filePath);
                    // A file with no extension has no subtype to name, so it is left unchanged.
                    if (ext.Length > 0)
                    {
                        ext = ext.Substring(1);
                        var bytes = File.ReadAllBytes(filePath);

                        var replace = $@"'data:image/{ext};base64,{Convert.ToBase64String(bytes)}'";
                        // The whole quoted value, quotes included, is replaced by a single-quoted
                        // data URI. string.Replace swaps every occurrence, so an image used
                        // several times is converted at the first match. Later matches of the same
                        // path then find nothing left to replace.
                        html = html.Replace(match.Groups[1].Value, replace);
                    }
                }
            }
            return html;
        }
    }
}
