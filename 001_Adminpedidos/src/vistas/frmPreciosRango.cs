/*
 * Edits volume price ranges for one product across ten price lists and imports or exports them in
 * bulk. Each row has a read-only start box (tbPn1) and an editable end box (tbPn2), and typing an
 * end fills the next row's start with that value plus 0.001, so the ranges form a chain starting
 * at the fixed 0 of row one. The product code box filters a hidden grid of products, and an exact
 * code match loads that product's stored ranges through the controller and sets whether the next
 * save inserts or updates. All reads and writes go through preciosRangoControlador, which receives
 * the form's controls once, on load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Admin_pedidos.vistas
{
    public partial class frmPreciosRango : Form
    {
        /// <summary>
        /// Created in the load handler, so no handler that uses it may run before the form has
        /// loaded.
        /// </summary>
        private controlador.preciosRangoControlador controlador;
        /// <summary>
        /// Product table fetched again from the controller on each accepted change of the code box,
        /// then searched by exact code.
        /// </summary>
        private DataTable dtProducSu;
        /// <summary>
        /// Helper used here only to colour a field's label while its box has focus.
        /// </summary>
        private util.fGlobal util;
        /// <summary>
        /// Counts changes of the code box. It is reset to 0 when a product is picked from the grid.
        /// Lookup is skipped only when it is 0 and the box is empty, which covers the first change
        /// with empty text.
        /// </summary>
        private int producIntSU;
        /// <summary>
        /// Chooses update (true) or insert (false) when saving. It is set on each code match and
        /// set to true after a successful insert.
        /// </summary>
        private bool existe;

        public frmPreciosRango()
        {
            InitializeComponent();
        }

        private async void frmPreciosRango_Load(object sender, EventArgs e)
        {
            // Built before anything else, because the Enter and Leave handlers call it.
            util = new util.fGlobal();
            // The controller gets these controls as one array in this fixed order: code, grid, id,
            // the ten start and end pairs row by row, progress bar, progress label, then the ten
            // list labels. Changing the order changes what the controller finds at each position.
            object[] datosControlador = new object[] {
               tbCodPro,dgvProSu,tbIdPro,tbP11,tbP12,tbP21,tbP22,tbP31,tbP32,tbP41,tbP42,
               tbP51,tbP52,tbP61,tbP62,tbP71,tbP72,tbP81,tbP82,tbP91,tbP92,tbP101,tbP102,
               pbProgreso,lblProgreso,lblPrecio1,lblPrecio2,lblPrecio3,lblPrecio4,lblPrecio5,
               lblPrecio6,lblPrecio7,lblPrecio8,lblPrecio9,lblPrecio10};
            controlador = new controlador.preciosRangoControlador(datosControlador);
            // Awaited before the grid is resized and focus is set, so both happen only after the
            // list names have been requested.
            await controlador.nombreLista();
            // The designer gives the grid a height of 23. It is enlarged here to show its rows
            // under the code box when it becomes visible.
            dgvProSu.Size = new Size(360, 140);
            tbCodPro.Focus();
        }

        private void tbCodPro_TextChanged(object sender, EventArgs e)
        {
            if (producIntSU > 0 || (!string.IsNullOrEmpty(tbCodPro.Text)))
            {
                // Refreshed on every accepted keystroke, and the grid is shown so the user can
                // pick a row with Up, Down and Enter.
                dtProducSu = controlador.obtenerProducto();
                dgvProSu.Visible = true;
                // Exact match on the Código column. Single quotes are doubled because
                // DataTable.Select uses quoted string literals. Typed quotes are already blocked,
                // but a code can also arrive from the search dialog or the grid.
                DataRow[] productos = dtProducSu.Select("Código = '" + tbCodPro.Text.Replace("'", "''") + "'");
                if (productos.Length > 0)
                {
                    // The id box is the key that btnGuardar_Click checks before saving, and the
                    // two columns are read from the first matching row.
                    tbIdPro.Text = productos[0]["CIDPRODUCTO"].ToString().Trim();
                    tbProSu.Text = productos[0]["Productos"].ToString().Trim();
                    // The boxes are cleared first, so lists the product has no range for do not
                    // keep the previous product's values. A true result from obtenerRangos is
                    // treated as "no stored ranges", so the next save inserts. A false result keeps
                    // what it loaded and makes the next save an update.
                    limpiarValores();
                    if (controlador.obtenerRangos())
                    {
                        limpiarValores();
                        existe = false;
                    }
                    else
                    {
                        existe = true;
                    }
                }
                else if (tbCodPro.Text.Equals(""))
                {
                    // With no matching product, the id and name are blanked and the ranges
                    // cleared, so Guardar refuses to save until a valid code is entered.
                    tbIdPro.Text = "";
                    tbProSu.Text = "";
                    limpiarValores();
                }
                else if (productos.Length == 0)
                {
                    tbIdPro.Text = "";
                    tbProSu.Text = "";
                    limpiarValores();
                }
            }
            // Incremented on every change, including the skipped first one, so later changes that
            // empty the box still clear the id and ranges.
            producIntSU++;
        }

        private void limpiarValores()
        {
            // Row one always starts at zero. Blanking each end box also blanks the next row's
            // start through its TextChanged handler and calcularLimite.
            tbP11.Text = "0";
            tbP12.Text = "";
            tbP21.Text = "";
            tbP22.Text = "";
            tbP31.Text = "";
            tbP32.Text = "";
            tbP41.Text = "";
            tbP42.Text = "";
            tbP51.Text = "";
            tbP52.Text = "";
            tbP61.Text = "";
            tbP62.Text = "";
            tbP71.Text = "";
            tbP72.Text = "";
            tbP81.Text = "";
            tbP82.Text = "";
            tbP91.Text = "";
            tbP92.Text = "";
            tbP101.Text = "";
            tbP102.Text = "";
        }

        private void tbCodPro_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // Enter with the suggestion grid open picks the current row, or row 0 if
                    // CurrentRow is unavailable and throws. Column 1 is written into the code box,
                    // which re-runs the lookup in tbCodPro_TextChanged.
                    if (dgvProSu.Visible && dgvProSu.Rows.Count > 0)
                    {
                        dgvProSu.Visible = false;
                        int i;
                        try
                        {
                            i = dgvProSu.CurrentRow.Index;
                        }
                        catch
                        {
                            i = 0;
                        }
                        tbCodPro.Text = dgvProSu.Rows[i].Cells[1].Value.ToString();
                        producIntSU = 0;
                        dgvProSu.Visible = false;
                        tbCodPro.Focus();
                        tbCodPro.SelectionStart = tbCodPro.Text.Length;
                    }
                    // Runs whether or not a row was picked, so Enter always leaves the code box
                    // for the first range end.
                    tbP12.Focus();
                    break;

                case Keys.Up:
                case Keys.Down:
                    // Up and Down hand focus to the grid so arrow keys move through the
                    // suggestions. dgvProSu_KeyDown then handles Enter there.
                    if (dgvProSu.Visible && dgvProSu.Rows.Count > 0)
                    {
                        dgvProSu.Focus();
                    }
                    break;

                case Keys.F3:
                    buscarF3();
                    break;

                default:
                    break;
            }
        }

        private void buscarF3()
        {
            // Modal product search. Only an OK result copies the chosen code, and that change
            // triggers the normal lookup.
            frmBusqueda busqueda = new frmBusqueda("P");
            if (busqueda.ShowDialog() == DialogResult.OK)
            {
                tbCodPro.Text = busqueda.cod;
                dgvProSu.Visible = false;
                tbCodPro.Focus();
                tbCodPro.SelectionStart = tbCodPro.Text.Length;
            }
        }

        private void tbCodPro_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblProducto);
        }

        private void tbCodPro_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblProducto);
        }

        private void tbCodPro_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Code 39 is the apostrophe. Blocking it keeps typed codes free of the quote character
            // that the Select filter has to escape.
            if (e.KeyChar == (char)39)
            {
                e.Handled = true;
            }
        }

        private void btnF3_Click(object sender, EventArgs e)
        {
            buscarF3();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // An empty id means no product code has matched since the last change, because every
            // non-matching path clears this box.
            if (string.IsNullOrEmpty(tbIdPro.Text))
            {
                MessageBox.Show("Debe seleccionar un productos valido", "Rango", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (existe)
            {
                // Which controller call runs depends on existe. A false result shows no message
                // and leaves existe as it was.
                if (controlador.actualizarRango())
                {
                    MessageBox.Show("Producto actualizado", "Actualizar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                if (controlador.guardarRango())
                {
                    MessageBox.Show("Producto guardado", "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // After the first successful insert the product now has stored ranges, so any
                    // later save of the same product updates.
                    existe = true;
                    return;
                }
            }
        }

        /// <summary>
        /// This runs when an end box is left. An empty start or end is skipped. The end must be strictly
        /// greater than its start, so equal values are rejected as well. Focus goes back to the end
        /// box, but the value is kept.
        /// </summary>
        private void validarRango(TextBox uno, TextBox dos)
        {
            if (!string.IsNullOrEmpty(dos.Text) && !string.IsNullOrEmpty(uno.Text))
            {
                // For example, a start of 10.001 with an end of 10 is rejected. Parsing uses the
                // current culture, and the KeyPress filters let only digits and one dot into the
                // end boxes.
                if (double.Parse(uno.Text) >= double.Parse(dos.Text))
                {
                    MessageBox.Show("El rango final no puede ser menor al inicial",
                       "Rango", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dos.Focus();
                }
            }
        }

        /// <summary>
        /// Derives the next row's start from this row's end. For example, an end of "10" gives a
        /// next start of "10.001". An empty end gives an empty next start, so the chain never keeps
        /// a start for a row whose previous end is gone.
        /// </summary>
        private void calcularLimite(TextBox to, TextBox from)
        {
            if (!string.IsNullOrEmpty(to.Text))
                from.Text = (Double.Parse(to.Text) + 0.001).ToString();
            else
                from.Text = "";
        }
        private void tbP12_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblPrecio1);
        }

        private void tbP12_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblPrecio1);
            // Runs after the label colour is reset, so the check happens when focus leaves the end
            // box, whether by Tab, Enter or the mouse.
            validarRango(tbP11, tbP12);
        }

        private void tbP22_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblPrecio2);
        }

        private void tbP22_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblPrecio2);
            validarRango(tbP21, tbP22);
        }

        private void tbP32_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblPrecio3);
        }

        private void tbP32_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblPrecio3);
            validarRango(tbP31, tbP32);
        }

        private void tbP42_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblPrecio4);
        }

        private void tbP42_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblPrecio4);
            validarRango(tbP41, tbP42);
        }

        private void tbP52_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblPrecio5);
        }

        private void tbP52_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblPrecio5);
            validarRango(tbP51, tbP52);
        }

        private void tbP62_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblPrecio6);
        }

        private void tbP62_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblPrecio6);
            validarRango(tbP61, tbP62);
        }

        private void tbP72_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblPrecio7);
        }

        private void tbP72_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblPrecio7);
            validarRango(tbP71, tbP72);
        }

        private void tbP82_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblPrecio8);
        }

        private void tbP82_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblPrecio8);
            validarRango(tbP81, tbP82);
        }

        private void tbP92_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblPrecio9);
        }

        private void tbP92_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblPrecio9);
            validarRango(tbP91, tbP92);
        }

        private void tbP102_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblPrecio10);
        }

        private void tbP102_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblPrecio10);
            validarRango(tbP101, tbP102);
        }

        private void tbP12_TextChanged(object sender, EventArgs e)
        {
            // A lone "." is turned into "0." so the parse in calcularLimite gets a number. Setting
            // Text raises this handler again with "0.", and the caret is moved to the end so
            // typing can continue.
            if (tbP12.Text == ".")
            {
                tbP12.Text = "0.";
                tbP12.SelectionStart = tbP12.Text.Length;
            }
            // Keeps row two's start in step with each edit of row one's end. Each of the following
            // handlers does the same for the next row.
            calcularLimite(tbP12, tbP21);
        }

        private void tbP22_TextChanged(object sender, EventArgs e)
        {
            if (tbP22.Text == ".")
            {
                tbP22.Text = "0.";
                tbP22.SelectionStart = tbP22.Text.Length;
            }
            calcularLimite(tbP22, tbP31);
        }

        private void tbP32_TextChanged(object sender, EventArgs e)
        {
            if (tbP32.Text == ".")
            {
                tbP32.Text = "0.";
                tbP32.SelectionStart = tbP32.Text.Length;
            }
            calcularLimite(tbP32, tbP41);
        }

        private void tbP42_TextChanged(object sender, EventArgs e)
        {
            if (tbP42.Text == ".")
            {
                tbP42.Text = "0.";
                tbP42.SelectionStart = tbP42.Text.Length;
            }
            calcularLimite(tbP42, tbP51);
        }

        private void tbP52_TextChanged(object sender, EventArgs e)
        {
            if (tbP52.Text == ".")
            {
                tbP52.Text = "0.";
                tbP52.SelectionStart = tbP52.Text.Length;
            }
            calcularLimite(tbP52, tbP61);
        }

        private void tbP62_TextChanged(object sender, EventArgs e)
        {
            if (tbP62.Text == ".")
            {
                tbP62.Text = "0.";
                tbP62.SelectionStart = tbP62.Text.Length;
            }
            calcularLimite(tbP62, tbP71);
        }

        private void tbP72_TextChanged(object sender, EventArgs e)
        {
            if (tbP72.Text == ".")
            {
                tbP72.Text = "0.";
                tbP72.SelectionStart = tbP72.Text.Length;
            }
            calcularLimite(tbP72, tbP81);
        }

        private void tbP82_TextChanged(object sender, EventArgs e)
        {
            if (tbP82.Text == ".")
            {
                tbP82.Text = "0.";
                tbP82.SelectionStart = tbP82.Text.Length;
            }
            calcularLimite(tbP82, tbP91);
        }

        private void tbP92_TextChanged(object sender, EventArgs e)
        {
            if (tbP92.Text == ".")
            {
                tbP92.Text = "0.";
                tbP92.SelectionStart = tbP92.Text.Length;
            }
            // Row nine's end feeds the start of row ten, the last row.
            calcularLimite(tbP92, tbP101);
        }

        private void btnExportar_Click(object sender, EventArgs e)
        {
            // Shown modally. This form does nothing with its result.
            frmExportarProductos exportar = new frmExportarProductos();

            exportar.ShowDialog();
        }

        private void btnProcesar_Click(object sender, EventArgs e)
        {
            string rutaArchivo;
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                // Opens in the folder from the application settings and lists only .xlsx files.
                openFileDialog1.InitialDirectory = Admin_pedidos.Properties.Settings.Default.empresaRuta;
                openFileDialog1.Filter = "Hoja de calculo (*.xlsx)|*.xlsx";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.RestoreDirectory = true;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    rutaArchivo = openFileDialog1.FileName;
                    // The progress bar and label are reset and shown before the import starts. The
                    // label is repainted right away so its text appears before the wait below.
                    pbProgreso.Visible = true;
                    pbProgreso.Value = 0;
                    lblProgreso.Visible = true;
                    lblProgreso.Text = "Procesando productos";
                    lblProgreso.Refresh();
                    var resultado = controlador.procesarExcel(rutaArchivo);
                    // Wait blocks this handler until the import task finishes, and only then is
                    // Result read. The success message appears only for a true result.
                    resultado.Wait();
                    if (resultado.Result)
                    {
                        MessageBox.Show("Todos los productos han sido procesados",
                         "Proceso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        private void tbP12_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves through the end boxes in row order. The last one moves on to Guardar,
            // and Guardar returns to the code box, so a whole product can be entered from the
            // keyboard.
            if (e.KeyCode == Keys.Return)
            {
                tbP22.Focus();
            }
        }

        private void tbP22_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbP32.Focus();
            }
        }

        private void tbP32_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbP42.Focus();
            }
        }

        private void tbP42_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbP52.Focus();
            }
        }

        private void tbP52_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbP62.Focus();
            }
        }

        private void tbP62_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbP72.Focus();
            }
        }

        private void tbP72_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbP82.Focus();
            }
        }

        private void tbP82_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbP92.Focus();
            }
        }

        private void tbP92_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbP102.Focus();
            }
        }

        private void tbP102_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnGuardar.Focus();
            }
        }

        private void btnGuardar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbCodPro.Focus();
            }
        }

        private void tbP12_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace (char 8) and a dot get through. This applies only to typed
            // keys.
            if (!(Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '.')
            {
                // A second dot is refused, so a typed value has at most one decimal separator.
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void tbP22_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void tbP32_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void tbP42_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void tbP52_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void tbP62_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void tbP72_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void tbP82_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void tbP92_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void tbP102_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void dgvProSu_Leave(object sender, EventArgs e)
        {
            // If focus went back to the code box, the grid stays open for further typing. Any
            // other target hides the grid and resets the product label.
            if (!tbCodPro.Focused)
            {
                util.lblColor(false, lblProducto);
                dgvProSu.Visible = false;
            }
        }

        private void dgvProSu_KeyDown(object sender, KeyEventArgs e)
        {
            // Same row pick as Enter in the code box, with a fallback to row 0 when CurrentRow
            // throws. Here focus returns to the code box instead of the first range end.
            if (e.KeyCode == Keys.Return)
            {
                int i;
                try
                {
                    i = dgvProSu.CurrentRow.Index;
                }
                catch
                {
                    i = 0;
                }
                tbCodPro.Text = dgvProSu.Rows[i].Cells[1].Value.ToString();
                // Reset before the code box changes, so the lookup triggered by the new text
                // starts counting from zero.
                producIntSU = 0;
                dgvProSu.Visible = false;
                tbCodPro.Focus();
                tbCodPro.SelectionStart = tbCodPro.Text.Length;
            }
        }

        private void dgvProSu_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblProducto);
        }

        /// <summary>
        /// Unlike the other end boxes, this one has no next row, so it only fixes a lone dot and
        /// does not call calcularLimite.
        /// </summary>
        private void tbP102_TextChanged(object sender, EventArgs e)
        {
            if (tbP102.Text == ".")
            {
                tbP102.Text = "0.";
                tbP102.SelectionStart = tbP102.Text.Length;
            }
        }

        private void frmPreciosRango_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape closes it from any focused control.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

    }
}
