/*
 * A report form for customer account statements: the user picks a start and end customer code and
 * a date range, and a controller builds the report into the embedded browser and exports it to
 * PDF. On load the form hands its input controls to controladorReporteEstados, and the controller
 * then serves every lookup and calculation. Typing in either code box fills a suggestion grid
 * through the controller, and Enter, Down, F3 and focus changes move the choice between box, grid
 * and the next field. The six classification lists start empty and are replaced only when the
 * classification dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using Admin_pedidos.controlador;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.Properties;
using Admin_pedidos.vistas;
using Admin_pedidos.vistas.Reportes;

namespace belrovio.Vista.Reportes
{
    public partial class frmReporteEstadosCuenta : Form
    {

        /// <summary>
        /// Start as empty lists in Load and are swapped wholesale for the dialog's lists in
        /// btnClasificaciones_Click; btnNewVenta_Click passes them on as they stand.
        /// </summary>
        List<clasificaciones> l1, l2, l3, l4, l5, l6;
        controladorReporteEstados controlador;

        public frmReporteEstadosCuenta()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Paints a caption blue while its field has focus and black otherwise; every Enter and
        /// Leave handler below goes through here.
        /// </summary>
        private void lblColor(Boolean color, Control nombre)
        {
            nombre.ForeColor = (color ? Color.FromArgb(0, 120, 215) : Color.FromArgb(0, 0, 0));
        }

        //Cargar Inicial de Formulario
        private void frmReporteIngresosEgresos_Load(object sender, EventArgs e)
        {

            // The controller receives these controls in this fixed order, so reordering or
            // removing an entry changes what it receives.
            Object[] objetos = { tbCodI, tbCodF, dtpInicio, dtpFin, dgvCliSuI, dgvCliSuF, wbDatos, lbCidI, lbCidF };

            l1 = new List<clasificaciones>(); l2 = new List<clasificaciones>(); l3 = new List<clasificaciones>();
            l4 = new List<clasificaciones>(); l5 = new List<clasificaciones>(); l6 = new List<clasificaciones>();
            controlador = new controladorReporteEstados(objetos);

            // Enlarges both suggestion grids from their small designer size before the controller
            // loads anything.
            dgvCliSuI.Size = new Size(240, 140);
            dgvCliSuF.Size = new Size(240, 140);

            controlador.cargar();
        }

        private void wbDatos_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private async void btnNewVenta_Click(object sender, EventArgs e)
        {
            // The codes are compared as culture-sensitive text, not numbers, so "9" counts as
            // greater than "10" and is rejected as a start code while "10" to "9" is not.
            if (String.Compare(tbCodI.Text, tbCodF.Text) == 1)
            {
                MessageBox.Show("El cliente inicial no puede ser mayor al final", "Calcular", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The wait cursor covers the awaited load and is put back once it completes.
            Cursor = Cursors.WaitCursor;
            await controlador.cargardatos(l1, l2, l3, l4, l5, l6);
            Cursor = Cursors.Default;
        }

        #region filtro_fecha

        private void dtpInicio_ValueChanged(object sender, EventArgs e)
        {
            if (dtpInicio.Value.Date > dtpFin.Value.Date)
            {
                MessageBox.Show("La fecha final no puede ser menor a la fecha inicial", "Fecha invalida", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Assigning the value raises ValueChanged again, but the dates are then equal, so
                // the check passes and no second message appears.
                dtpInicio.Value = dtpFin.Value;
            }
        }

        private void dtpFin_ValueChanged(object sender, EventArgs e)
        {

            if (dtpInicio.Value.Date > dtpFin.Value.Date)
            {
                MessageBox.Show("No puede ser la fecha final menor a la inicial de la busqueda.", "Fecha invalida", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpFin.Value = dtpInicio.Value.Date;
            }

        }
        #endregion

        #region Cliente
        private void btnClasificaciones_Click(object sender, EventArgs e)
        {

            // Opened modally; the six lists are taken only on OK, so a cancelled dialog keeps the
            // earlier selection.
            frmClasificiones fr = new frmClasificiones("C");
            fr.ShowDialog();

            if (fr.DialogResult == DialogResult.OK)
            {
                l1 = fr.l1;
                l2 = fr.l2;
                l3 = fr.l3;
                l4 = fr.l4;
                l5 = fr.l5;
                l6 = fr.l6;
            }
        }

        private void btnClienteInicialF3_Click(object sender, EventArgs e)
        {
            frmBusqueda fr = new frmBusqueda("C");
            if (fr.ShowDialog() == DialogResult.OK)
            {
                tbCodI.Text = fr.cod;
                dgvCliSuI.Visible = false;
                tbCodF.Focus();
            }
        }

        private void btnClienteFinalF3_Click(object sender, EventArgs e)
        {
            frmBusqueda fr = new frmBusqueda("C");
            if (fr.ShowDialog() == DialogResult.OK)
            {
                tbCodF.Text = fr.cod;

                dgvCliSuF.Visible = false;
                btnClasificaciones.Focus();
            }
        }

        private void tbCodI_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke: the controller returns the matching customers as a table
            // and fills the grid, which is then shown even if empty.
            DataTable dt = controlador.obtenerCliente(tbCodI.Text, dgvCliSuI);
            dgvCliSuI.Visible = true;

            // Single quotes are doubled so a typed quote stays inside the DataTable filter
            // literal; only an exact code match updates the hidden id and the name caption.
            var drc = dt.Select("Código = '" + tbCodI.Text.Replace("'", "''") + "'");
            if (drc.Length != 0)
            {
                lbCidI.Text = drc[0]["CIDCLIENTEPROVEEDOR"].ToString().Trim();
                // Long names are cut to fit, e.g. a 35-character name shows its first 29
                // characters plus "...", 32 in all.
                if (drc[0]["CRAZONSOCIAL"].ToString().Length > 30)
                    lblCliSuI.Text = drc[0]["CRAZONSOCIAL"].ToString().Substring(0, 29) + "...";
                else
                    lblCliSuI.Text = drc[0]["CRAZONSOCIAL"].ToString();
            }
            else if (tbCodI.Text.Equals(""))
            {
                lblCliSuI.Text = "";
            }
            else if (drc.Length == 0)
            {
                lblCliSuI.Text = "";
            }
        }
        private void tbCodF_TextChanged(object sender, EventArgs e)
        {
            DataTable dt = controlador.obtenerCliente(tbCodF.Text, dgvCliSuF);
            dgvCliSuF.Visible = true;
            var drc = dt.Select("Código = '" + tbCodF.Text.Replace("'", "''") + "'");
            if (drc.Length != 0)
            {
                lbCidF.Text = drc[0]["CIDCLIENTEPROVEEDOR"].ToString().Trim();
                // The end caption is narrower: a name over 24 characters shows 23 characters plus
                // "...".
                if (drc[0]["CRAZONSOCIAL"].ToString().Length > 24)
                    lblCliSuF.Text = drc[0]["CRAZONSOCIAL"].ToString().Substring(0, 23) + "...";
                else
                    lblCliSuF.Text = drc[0]["CRAZONSOCIAL"].ToString();
            }
            else if (tbCodI.Text.Equals(""))
            {
                lblCliSuF.Text = "";
            }
            else if (drc.Length == 0)
            {
                lblCliSuF.Text = "";
            }
        }

        private void tbCodI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int fila;
                // With no suggestions Enter does nothing and the typed text stays.
                if (dgvCliSuI.Rows.Count == 0) return;
                // CurrentRow may be null when no row is selected; the exception is caught and the
                // first row is used.
                try { fila = dgvCliSuI.CurrentRow.Index; }
                catch { fila = 0; }
                // The second column of the suggestion grid holds the customer code.
                tbCodI.Text = dgvCliSuI.Rows[fila].Cells[1].Value.ToString();
                tbCodF.Focus();
                tbCodF.SelectionStart = tbCodF.Text.Length;
                // Hidden last because setting the text above re-runs TextChanged, which shows the
                // grid again.
                dgvCliSuI.Visible = false;
            }
            else if (e.KeyCode == Keys.Down && dgvCliSuI.Visible && dgvCliSuI.Rows.Count > 0)
            {
                // Down moves into the list only while it is showing and has rows, so arrow keys
                // then scroll the suggestions.
                dgvCliSuI.Focus();
            }
            else if (e.KeyCode == Keys.F3)
            {
                // F3 opens the same search dialog as the button beside the box.
                frmBusqueda fr = new frmBusqueda("C");
                if (fr.ShowDialog() == DialogResult.OK)
                {
                    tbCodI.Text = fr.cod;
                    dgvCliSuI.Visible = false;
                    tbCodF.Focus();
                }
            }
        }

        private void tbCodF_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int fila;
                if (dgvCliSuF.Rows.Count == 0) return;
                try { fila = dgvCliSuF.CurrentRow.Index; }
                catch { fila = 0; }
                tbCodF.Text = dgvCliSuF.Rows[fila].Cells[1].Value.ToString();

                // After choosing the end customer, focus goes to the start date rather than the
                // classification button that the F3 paths choose.
                dtpInicio.Focus();
                dgvCliSuF.Visible = false;
            }
            else if (e.KeyCode == Keys.Down && dgvCliSuF.Visible && dgvCliSuF.Rows.Count > 0)
            {
                dgvCliSuF.Focus();
            }
            else if (e.KeyCode == Keys.F3)
            {
                frmBusqueda fr = new frmBusqueda("C");
                if (fr.ShowDialog() == DialogResult.OK)
                {
                    tbCodF.Text = fr.cod;
                    dgvCliSuF.Visible = false;
                    btnClasificaciones.Focus();
                }
            }
        }

        /// <summary>
        /// Enter inside the grid picks the highlighted row, the same way as Enter in the text box,
        /// but without the empty-grid check.
        /// </summary>
        private void dgvCliSuI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int fila;
                try { fila = dgvCliSuI.CurrentRow.Index; }
                catch { fila = 0; }
                tbCodI.Text = dgvCliSuI.Rows[fila].Cells[1].Value.ToString();
                tbCodF.Focus();
                tbCodF.SelectionStart = tbCodF.Text.Length;
                dgvCliSuI.Visible = false;
            }
        }

        private void dgvCliSuF_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int fila;
                try { fila = dgvCliSuF.CurrentRow.Index; }
                catch { fila = 0; }
                tbCodF.Text = dgvCliSuF.Rows[fila].Cells[1].Value.ToString();

                btnClasificaciones.Focus();
                dgvCliSuF.Visible = false;
            }
        }

        private void tbCodI_Enter(object sender, EventArgs e)
        {
            lblColor(true, lblCliI);
        }

        private void tbCodI_Leave(object sender, EventArgs e)
        {
            lblColor(false, lblCliI);
            // The list stays open while focus moves from the box into its grid and closes
            // otherwise.
            if (!dgvCliSuI.Focused)
                dgvCliSuI.Visible = false;
        }

        private void dgvCliSuI_Enter(object sender, EventArgs e)
        {
            lblColor(true, lblCliI);
        }

        private void dgvCliSuI_Leave(object sender, EventArgs e)
        {
            lblColor(false, lblCliI);
            // Mirror of tbCodI_Leave: leaving the grid closes it unless focus went back to its own
            // box.
            if (!tbCodI.Focused)
                dgvCliSuI.Visible = false;
        }

        private void tbCodF_Enter(object sender, EventArgs e)
        {
            lblColor(true, lblCliF);
        }

        private void tbCodF_Leave(object sender, EventArgs e)
        {
            lblColor(false, lblCliF);
            if (!dgvCliSuF.Focused)
                dgvCliSuF.Visible = false;
        }

        private void dgvCliSuF_Enter(object sender, EventArgs e)
        {
            lblColor(true, lblCliF);
        }

        private void dgvCliSuF_Leave(object sender, EventArgs e)
        {
            lblColor(false, lblCliF);
            if (!tbCodF.Focused)
                dgvCliSuF.Visible = false;
        }

        private void dtpInicio_Enter(object sender, EventArgs e)
        {
            lblColor(true, lblInicio);
        }

        private void dtpInicio_Leave(object sender, EventArgs e)
        {
            lblColor(false, lblInicio);
        }

        private void dtpFin_Enter(object sender, EventArgs e)
        {
            lblColor(true, lblFin);
        }

        private void dtpFin_Leave(object sender, EventArgs e)
        {
            lblColor(false, lblFin);
        }
        #endregion

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            var dg = new SaveFileDialog();
            dg.FilterIndex = 2;
            dg.RestoreDirectory = true;
            // Starts in the folder held in the application settings; the name holds both dates as
            // eight digits, day, month and year, e.g. "Reporte_Estados_ddMMyyyy_ddMMyyyy.pdf".
            dg.InitialDirectory = Settings.Default.empresaRuta;
            dg.Filter = "Archivo PDF|*.pdf";
            dg.FileName = "Reporte_Estados_" + dtpInicio.Value.Date.ToString("ddMMyyyy") + "_" + dtpFin.Value.Date.ToString("ddMMyyyy") + ".pdf";
            // The configured dialog and the browser with the rendered report go to the controller,
            // which produces the PDF.
            controlador.htmlToPdf(dg, wbDatos);
        }
    }
}
