/*
 * Loads the stored connection fields from a configuracion object and the company parameters from
 * the controller into the tabs. It lets the user test the SQL connection, and on Guardar writes
 * the parameters back, saves a chosen logo, updates application settings and closes only if the
 * connection test passes. The controller is built in Load and then shared by the test, save and
 * automatic-download handlers, so Load must run before any of them. When
 * Settings.Default.empresaBd holds the text "null", the Formato and Empresa tabs are removed and
 * saving skips the parameter block, leaving a connection tester.
 */
using Admin_pedidos.Properties;
using Admin_pedidos.controlador;
using Admin_pedidos.util;
using System;
using System.IO;
using System.Windows.Forms;

namespace Admin_pedidos.vistas
{
    public partial class frmConfiguraciones : Form
    {
        fGlobal util;
        configuracionesControlador controlador;
        Properties.configuracion json;
        int clienteSuInt;
        int agenInt;
        int proveedorSuInt;
        System.Data.DataTable dtClienteSu;
        System.Data.DataTable dtAgenteSu;
        System.Data.DataTable dtProveedorSu;
        public frmConfiguraciones()
        {
            InitializeComponent();
            util = new fGlobal();
        }
        /// <summary>
        /// File name, without folder, of a logo picked with Adjuntar; while it stays empty Guardar
        /// does not write any logo.
        /// </summary>
        private string pathlogo = "";
        private async void frmConfiguraciones_Load(object sender, EventArgs e)
        {

            // A fresh configuracion supplies the stored connection fields and the logo path shown
            // below.
            json = new configuracion();
            tbPass.PasswordChar = '●';
            txtClaveEmpresa.Text = Settings.Default.claveEmpresa;
            
            string ruta_imagen_version3 = json.logoPrincipal;
            // The logo is shown only if its stored path still exists on disk; otherwise the
            // picture box stays empty.
            if (File.Exists(ruta_imagen_version3))
            {
                pblogo.ImageLocation = ruta_imagen_version3;
            }

            tbServidor.Text = json.servidor;
            tbInstancia.Text = json.instancia;
            tbDB.Text = json.baseDeDatos;
            tbUsu.Text = json.usuarioSql;
            tbPass.Text = json.contrasenaSql;

            // The controller receives the text box controls themselves, not their current text, in
            // the order instancia, servidor, base, usuario, contraseña.
            object[] parametros = new object[] { tbInstancia, tbServidor, tbDB, tbUsu, tbPass };
            controlador = new configuracionesControlador(parametros);

            // The comparison is against the literal string "null", not a null reference.
            if (Settings.Default.empresaBd == "null")
            {
                tabControl1.TabPages.Remove(tabPage3);
                tabControl1.TabPages.Remove(tabPage5);
            }
            else
            {
                // Only the first row is read and each flag column is cast straight to bool, so a
                // table with no rows or a DBNull flag makes Load throw at this point.
                System.Data.DataTable parametro = controlador.obtenerParametros();
                chbContacto.Checked = (bool)parametro.Rows[0]["usaContacto"];
                chbRepresentante.Checked = (bool)parametro.Rows[0]["usaRepresentante"];
                chbRF.Checked = (bool)parametro.Rows[0]["usaRegimenFiscal"];
                chbRFC.Checked = (bool)parametro.Rows[0]["usaRFC"];
                chbPagare.Checked = (bool)parametro.Rows[0]["usaPagare"];
                txtCiudad.Text = parametro.Rows[0]["ciudadPagare"].ToString();
                txtInteres.Text = parametro.Rows[0]["interesPagare"].ToString();
                txtDias.Text = parametro.Rows[0]["diasPagare"].ToString();
                // Setting Volumen to true unchecks Permitir cambiar lista de precios because both
                // share groupBox1; false leaves the designer default, where that other button is
                // checked.
                rbtnVolumen.Checked = (bool)parametro.Rows[0]["preciosPorVolumen"];
                chbEnvioAutomatico.Checked = (bool)parametro.Rows[0]["envioAutomatico"];
                // Assigning Checked raises CheckedChanged only when the value changes, so loading
                // true here also starts the responsible-download lookup in
                // activoDesactivoDescargaAutomatica.
                chbDescargaAutomatica.Checked = (bool)parametro.Rows[0]["descargaAutomatica"];
                chbPrecioMargen.Checked = (bool)parametro.Rows[0]["preciosMargen"];
                chbSoloConExistencia.Checked = (bool)parametro.Rows[0]["soloExistencia"];
                chbVenderNoSaldoPendiente.Checked = (bool)parametro.Rows[0]["venderNoSaldoPendiente"];

                // Set explicitly because chbPagare_CheckedChanged does not fire when the loaded
                // value is false, the designer default, which would otherwise leave the Pagaré
                // group enabled.
                groupBox9.Enabled = chbPagare.Checked;
            }

            System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;
        }
        private void btnProbar_Click(object sender, EventArgs e)
        {
            // The controller's connection test picks message 1 on success or message 0 on failure.
            if (!controlador.probarConexion())
                Mensaje(0);
            else
                Mensaje(1);
        }

        /// <summary>
        /// Code 0 reports a failed connection, 1 a successful test, and 2 a successful save that
        /// then hides and closes the form with DialogResult.OK for whoever opened it; any other
        /// code does nothing.
        /// </summary>
        private void Mensaje(int codigo)
        {
            switch (codigo)
            {
                case 0:
                    MessageBox.Show("Error al intentar conectarse a la base de datos,\n verifica los datos de la conexión.", "Error en la conexión", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case 1:
                    MessageBox.Show("La conexión se estableció con éxito.", "Conexión", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case 2:
                    MessageBox.Show("Datos guardados correctamente.", "Conexión", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Hide();
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                    break;
                default:
                    break;
            }
        }
        private async void btnGuardar_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The parameter block runs only when a company database is set; the connection test
            // after it runs either way and decides whether the form closes.
            if (Settings.Default.empresaBd != "null")
            {
                // guardar en la tabla de parámetros el cambio de las opciones de esta vista (Interés y
                // Días vacíos se guardan como 0).
                object[] arrayParametros = new object[] { chbContacto.Checked, chbRF.Checked, chbRepresentante.Checked, chbRFC.Checked, chbPagare.Checked, txtCiudad.Text, Convert.ToInt16(txtInteres.Text == "" ? "0" : txtInteres.Text), Convert.ToInt16(txtDias.Text == "" ? "0" : txtDias.Text), rbtnVolumen.Checked, chbEnvioAutomatico.Checked, chbPrecioMargen.Checked, chbSoloConExistencia.Checked, chbVenderNoSaldoPendiente.Checked, chbDescargaAutomatica.Checked };

                // The array above is built before this check, so Interés and Días are converted
                // even when the save is then refused; a value outside the Int16 range, such as
                // "40000", makes Convert.ToInt16 throw.
                if (txtCiudad.Text.Trim() == "" && chbPagare.Checked)
                {
                    MessageBox.Show("El campo de \"Lugar de pago\" no puede estar vacío si usa Pagaré.", "Lugar de pago", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The cursor is restored here because the early return skips the reset at the
                    // end of the method.
                    Cursor.Current = Cursors.Default;
                    return;
                }
                else
                {
                    // registrarParametros gets the values by position, and this order differs from
                    // the Load reads (Régimen Fiscal comes before Representante), so any new field
                    // must be placed in step with it.
                    this.controlador.registrarParametros(arrayParametros);
                    // Whoever switches the automatic download on becomes the one responsible for it.
                    this.controlador.AsignarAEsteEquipoDescargaAutomatica(chbDescargaAutomatica.Checked);
                    if (pathlogo != "")
                    {
                        // SafeFileName has no folder, so the logo lands one level above the
                        // application folder; for example a base of C:\App\bin\ and logo.png give
                        // C:\App\bin\..\logo.png.
                        string rutaLogo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", pathlogo);
                        // Saves the image currently loaded in the picture box rather than copying
                        // the chosen file.
                        pblogo.Image.Save(rutaLogo);
                        json.logoPrincipal = rutaLogo;
                    }
                    // Local settings mirror three of the saved flags plus the controller's
                    // completeness check, and Save persists them together.
                    Settings.Default.Volumen = rbtnVolumen.Checked;
                    Settings.Default.envioAutomatico = chbEnvioAutomatico.Checked;
                    Settings.Default.soloExistencia = chbSoloConExistencia.Checked;
                    Settings.Default.ConfiguracionCompleta = this.controlador.configuracionCompleta();
                    Settings.Default.Save();
                }
            }
            // A failed test shows message 0 and keeps the form open, even though the parameters
            // and settings above may already have been written.
            if (!this.controlador.probarConexion())
                Mensaje(0);
            else
                Mensaje(2);
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Each Enter/Leave pair passes true on enter and false on leave to util.lblColor for the
        /// label beside the field.
        /// </summary>
        private void tbServidor_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, this.lblServidor);
        }
        private void tbServidor_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, this.lblServidor);
        }
        private void tbInstancia_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, this.lblInstancia);
        }
        private void tbInstancia_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, this.lblInstancia);
        }
        private void tbDB_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, this.lblBD);
        }
        private void tbDB_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, this.lblBD);
        }
        private void tbUsu_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, this.lblUSu);
        }
        private void tbUsu_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, this.lblUSu);
        }
        private void tbPass_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, this.lblPass);
        }
        private void tbPass_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, this.lblPass);
        }
        /// <summary>
        /// Only digits and control characters such as backspace are accepted, matching the later
        /// Int16 conversion of this field.
        /// </summary>
        private void txtDias_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        private void txtInteres_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Enter moves focus through servidor, instancia, base, usuario and contraseña, ending on
        /// the test button.
        /// </summary>
        private void tbServidor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbInstancia.Focus();
            }
        }
        private void tbInstancia_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbDB.Focus();
            }
        }
        private void tbDB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbUsu.Focus();
            }
        }
        private void tbUsu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbPass.Focus();
            }
        }
        private void tbPass_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnProbar.Focus();
            }
        }
        /// <summary>
        /// Enter moves focus through Contacto, R.F.C, Representante, Régimen Fiscal and Pagaré,
        /// then into the Pagaré text fields.
        /// </summary>
        private void chbContacto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                chbRFC.Focus();
            }
        }
        private void chbRFC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                chbRepresentante.Focus();
            }
        }

        private void chbRepresentante_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                chbRF.Focus();
            }
        }

        private void chbRF_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                chbPagare.Focus();
            }
        }

        private void chbPagare_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtCiudad.Focus();
            }
        }

        private void txtCiudad_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtInteres.Focus();
            }
        }

        private void txtInteres_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtDias.Focus();
            }
        }

        private void txtDias_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {

            }
        }

        private void txtCiudad_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, this.label9);
        }

        private void txtCiudad_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, this.label9);
        }

        private void txtInteres_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, this.label10);
        }

        private void txtInteres_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, this.label10);
        }

        private void txtDias_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, this.label11);
        }

        private void txtDias_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, this.label11);
        }

        private void txtClaveEmpresa_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, this.label8);
        }

        private void txtClaveEmpresa_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, this.label8);
        }

        private void tbPathImagen_KeyPress(object sender, KeyPressEventArgs e)
        {
            //validar si es una comilla simple o doble para evitar violación de parámetros
            if (e.KeyChar == 39 || e.KeyChar == 34)
                e.Handled = true;
        }
        private void tbServidor_KeyPress(object sender, KeyPressEventArgs e)
        {
            //validar si es una comilla simple o doble para evitar violación de parámetros
            if (e.KeyChar == 39 || e.KeyChar == 34)
                e.Handled = true;
        }
        private void tbInstancia_KeyPress(object sender, KeyPressEventArgs e)
        {
            //validar si es una comilla simple o doble para evitar violación de parámetros
            if (e.KeyChar == 39 || e.KeyChar == 34)
                e.Handled = true;
        }
        private void tbDB_KeyPress(object sender, KeyPressEventArgs e)
        {
            //validar si es una comilla simple o doble para evitar violación de parámetros
            if (e.KeyChar == 39 || e.KeyChar == 34)
                e.Handled = true;
        }
        private void tbUsu_KeyPress(object sender, KeyPressEventArgs e)
        {
            //validar si es una comilla simple o doble para evitar violación de parámetros
            if (e.KeyChar == 39 || e.KeyChar == 34)
                e.Handled = true;
        }
        private void tbPass_KeyPress(object sender, KeyPressEventArgs e)
        {
            //validar si es una comilla simple o doble para evitar violación de parámetros
            if (e.KeyChar == 39 || e.KeyChar == 34)
                e.Handled = true;
        }

        /// <summary>
        /// Keeps the Pagaré detail fields usable only while Usa pagaré is checked.
        /// </summary>
        private void chbPagare_CheckedChanged(object sender, EventArgs e)
        {
            groupBox9.Enabled = chbPagare.Checked;
        }

        /// <summary>
        /// ImageLocation previews the chosen file at once; only its bare name is kept in pathlogo
        /// for Guardar, and cancelling the dialog leaves both unchanged.
        /// </summary>
        private void btnChangeImg1_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();
            open.Title = "selecciona una imagen";
            open.Filter = "Image files (*.jpg, *.jpeg, *.png) | *.jpg; *.jpeg; *.png";
            open.FileName = "Images";
            if (open.ShowDialog() == DialogResult.OK)
            {
                pblogo.ImageLocation = open.FileName;
                pathlogo = open.SafeFileName;
            }
        }

        private void txtCiudad_KeyPress(object sender, KeyPressEventArgs e)
        {
            //validar si es una comilla simple o doble para evitar violación de parámetros
            if (e.KeyChar == 39 || e.KeyChar == 34)
                e.Handled = true;
        }

        /// <summary>
        /// Works from any control because the designer turns KeyPreview on, so the form sees keys
        /// before the focused control does.
        /// </summary>
        private void frmConfiguraciones_KeyDown(object sender, KeyEventArgs e)
        {
            //cerrar la ventana al dar Esc
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Fires for user clicks and for the programmatic assignment in Load alike.
        /// </summary>
        private void chbDescargaAutomatica_CheckedChanged(object sender, EventArgs e)
        {
            activoDesactivoDescargaAutomatica();
        }

        /// <summary>
        /// The handler returns to the caller at the first await, and the lookup finishes later.
        /// </summary>
        private async void activoDesactivoDescargaAutomatica()
        {
            await this.controlador.buscarResponsableDescarga();
        }
    }
}
