/*
 * Adds a new line to an order, or edits an existing one, from product code, quantity, unit,
 * warehouse and price list. On load the form packs its controls and a few caller-set values into
 * an object array for movEditNewControlador, which fills the combos and reads the entries. Typing
 * a code looks it up in the controller's product table, and a match fills the hidden id, unit and
 * tax boxes. In new mode the match also loads the price, unit and warehouse lists. Saving calls
 * the controller's new or update method, then asks the parent frmPedidoDetalle to refresh.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Admin_pedidos.util;
using Admin_pedidos.controlador;

namespace Admin_pedidos.vistas
{
    public partial class frmMovEditNew : Form
    {
        fGlobal util;
        public string idPedido;
        public string idAgente;
        public string sqlP;
        public string idMov;
        private frmPedidoDetalle frmPedidoDetalle;
        /// <summary>
        /// Price list number kept as text and read as 1-based: it is converted to an int for the
        /// controller, and minus one it is the default cmbPrecio index.
        /// </summary>
        public string listaC;
        /// <summary>
        /// True for add mode, false for edit mode; it decides whether Load locks the code, whether
        /// a matched code loads lists, and which save path btnGuardar_Click takes.
        /// </summary>
        public bool nuevo;
        public DataGridView dgvMov;
        public string serie;
        public int folio;
        movEditNewControlador controlador;
        /// <summary>
        /// Counts tbCodPro text changes. The lookup runs once this is above zero even with an empty
        /// code, so clearing the box resets the fields. Picking a product sets it back to zero.
        /// </summary>
        int productoInt;
        /// <summary>
        /// Reloaded from the controller on every code change, then filtered by its Código column.
        /// </summary>
        DataTable dtProduc;
        
        /// <summary>
        /// Keeps the parent form so a successful save can call its actualizarDatos.
        /// </summary>
        public frmMovEditNew(frmPedidoDetalle pedidodetalle)
        {
            InitializeComponent();
            this.frmPedidoDetalle = pedidodetalle;
        }
        
        private void frmMovEditNew_Load(object sender, EventArgs e)
        {
            // The controller receives these items in this order, so keep it in step with
            // movEditNewControlador. listaC, dgvMov, serie and folio are read here, so the caller
            // must set them before showing the form; serie and folio are copied at this point, so
            // later changes to the fields do not reach the controller.
            object[] componentes = { tbIdP, tbCodPro, tbCantidad, cmbUnidad, cmbPrecio, dgvProSu, tbUnib, tbImp1, tbImp2,dgvMov,Convert.ToInt32(listaC),cmbAlmacen,serie,folio };
            this.controlador = new movEditNewControlador(componentes);
            this.util = new fGlobal();

            // In edit mode the product cannot change, so the code box is read-only and the F3
            // search is hidden; the controller fills the form from idMov.
            if (nuevo == false)
            {
                this.tbCodPro.ReadOnly = true;
                btF3Pro.Visible = false;

                this.controlador.cargarDatos(this.idMov);
            }

            // The designer makes the suggestion grid 14 pixels high; it becomes a 140-pixel
            // drop-down list under the code box, hidden until the code changes.
            this.dgvProSu.Size = new System.Drawing.Size(240, 140);
        }

        private void tbCodPro_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblProducto);
        }

        /// <summary>
        /// Hides the suggestion grid unless the grid itself holds focus, so moving with the arrow
        /// keys from the code into the list keeps it open.
        /// </summary>
        private void tbCodPro_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblProducto);

            if (!this.dgvProSu.Focused)
            {
                this.dgvProSu.Visible = false;
            }
        }

        private void dgvProSu_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblProducto);
        }

        /// <summary>
        /// Mirrors tbCodPro_Leave: the grid stays open only while focus is on the code box.
        /// </summary>
        private void dgvProSu_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblProducto);

            if (!this.tbCodPro.Focused)
            {
                this.dgvProSu.Visible = false;
            }
        }

        private void tbCantidad_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblCantidad);
        }

        private void tbCantidad_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblCantidad);
        }

        private void cmbUnidad_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblUnidad);

        }

        private void cmbUnidad_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblUnidad);
        }

        private void cmbPrecio_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblPrecio);
        }

        private void cmbPrecio_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblPrecio);
        }

        /// <summary>
        /// Runs on every code change, including changes made by grid or search picks. An exact
        /// match on Código fills the name label and the hidden fields. In new mode it also loads
        /// prices, units and warehouses, then selects list listaC - 1: listaC "3" with five prices
        /// selects index 2, and with two prices falls back to index 0. An empty or unknown code
        /// clears the same fields either way.
        /// </summary>
        private void tbCodPro_TextChanged(object sender, EventArgs e)
        {
            if (productoInt > 0 || !string.IsNullOrEmpty(tbCodPro.Text))
            {
                this.dtProduc = this.controlador.obtenerProductos();
                this.dgvProSu.Visible = true;

                // Single quotes are doubled so a code containing one still forms a valid
                // DataTable.Select filter; tbCodPro_KeyPress also blocks typing them.
                DataRow[] found = this.dtProduc.Select("Código = '" + tbCodPro.Text.Replace("'", "''") + "'");

                if (found.Length != 0)
                {
                    string producto = found[0]["Producto"].ToString().Trim();

                    // Product names longer than 30 characters are cut to the first 30 so the label
                    // fits beside the box.
                    if (producto.Length > 30)
                    {
                        this.lblProducSu.Text = producto.Substring(0, 30);
                    }
                    else
                    {
                        this.lblProducSu.Text = found[0]["Producto"].ToString().Trim();
                    }

                    // These hidden boxes carry the product's base unit, id and taxes to the
                    // controller, which holds references to them.
                    tbUnib.Text = found[0]["CIDUNIDADBASE"].ToString().Trim();
                    tbIdP.Text = found[0]["CIDPRODUCTO"].ToString().Trim();
                    tbImp1.Text = found[0]["CIMPUESTO1"].ToString().Trim();
                    tbImp2.Text = found[0]["CIMPUESTO2"].ToString().Trim();

                    if (nuevo == true)
                    {
                        // Prices must be loaded before obtenerPrecio so it has items to select
                        // from; the base unit is then picked as the default unit.
                        this.controlador.llenarPrecios();
                        this.obtenerPrecio();
                        this.controlador.llenarUnidades();
                        controlador.llenarAlmacenes();

                        if (this.cmbPrecio.Items.Count > Convert.ToInt32(this.listaC) - 1)
                        {
                            this.cmbPrecio.SelectedIndex = Convert.ToInt32(this.listaC) - 1;
                        }
                        else if (this.cmbPrecio.Items.Count > 0)
                        {
                            this.cmbPrecio.SelectedIndex = 0;
                        }

                        this.cmbUnidad.SelectedValue = Convert.ToInt32(this.tbUnib.Text);
                    }
                }
                else if (tbCodPro.Text.Equals(""))
                {
                    this.lblProducSu.Text = "";
                    this.tbUnib.Text = "";
                    this.tbIdP.Text = "";
                    this.tbCantidad.Text = "";
                    this.tbImp1.Text = "";
                    this.tbImp2.Text = "";
                    this.cmbPrecio.Items.Clear();
                    this.cmbAlmacen.DataSource = null;
                    this.cmbUnidad.DataSource = null;
                }
                else if (found.Length == 0)
                {
                    this.lblProducSu.Text = "";
                    this.tbUnib.Text = "";
                    this.tbIdP.Text = "";
                    this.tbCantidad.Text = "";
                    this.tbImp1.Text = "";
                    this.tbImp2.Text = "";
                    this.cmbPrecio.Items.Clear();
                    this.cmbAlmacen.DataSource = null;
                    this.cmbUnidad.DataSource = null;
                }

            }
            // Incremented whether or not the lookup ran, so only an empty change while the counter
            // is zero skips it.
            productoInt++;

        }

        /// <summary>
        /// Return takes the highlighted suggestion, Up/Down moves focus into the grid so the list
        /// can be walked, and F3 opens the full search.
        /// </summary>
        private void tbCodPro_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (dgvProSu.Visible && this.dgvProSu.Rows.Count > 0)
                {
                    int i;

                    try
                    {
                        // CurrentRow is null when no cell is selected; the resulting exception
                        // falls back to the first row.
                        i = this.dgvProSu.CurrentRow.Index;
                    }
                    catch
                    {
                        i = 0;
                    }

                    // Setting the text raises tbCodPro_TextChanged right away, which fills the
                    // product fields and shows the grid again; that is why the grid is hidden
                    // after this line.
                    tbCodPro.Text = dgvProSu.Rows[i].Cells[1].Value.ToString();

                    productoInt = 0;


                    dgvProSu.Visible = false;
                    tbCantidad.Text = "1";
                    tbCantidad.Focus();
                    tbCantidad.SelectAll();

           
                }
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (dgvProSu.Visible && this.dgvProSu.Rows.Count > 0)
                {
                    dgvProSu.Focus();
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                f3Busqueda();
                productoInt = 0;
            }


        }

        /// <summary>
        /// Same selection logic as tbCodPro_KeyDown, for when focus is already in the suggestion
        /// grid.
        /// </summary>
        private void dgvProSu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {

                int i;

                try
                {
                    i = this.dgvProSu.CurrentRow.Index;
                }
                catch
                {
                    i = 0;
                }

                tbCodPro.Text = dgvProSu.Rows[i].Cells[1].Value.ToString();

                productoInt = 0;

                dgvProSu.Visible = false;
                tbCantidad.Text = "1";
                tbCantidad.Focus();
                tbCantidad.SelectAll();

            }
            else if (e.KeyCode == Keys.F3)
            {
                f3Busqueda();
                productoInt = 0;
            }
        }

        private void btF3Pro_Click(object sender, EventArgs e)
        {
            f3Busqueda();
        }

        /// <summary>
        /// Opens the modal search for products. On OK the returned code goes through the normal
        /// TextChanged lookup and quantity defaults to 1; on cancel nothing changes.
        /// </summary>
        private void f3Busqueda()
        {
            frmBusqueda busqueda = new frmBusqueda("P");

            if (busqueda.ShowDialog() == DialogResult.OK)
            {
                this.tbCodPro.Text = busqueda.cod;
                this.tbCantidad.Text = "1";
                this.tbCantidad.Focus();
                this.tbCantidad.SelectAll();
                productoInt = 0;
                dgvProSu.Visible = false;
            }
        }

        /// <summary>
        /// A lone "." becomes "0." with the caret moved to the end; each quantity change then
        /// reselects the price, because volume lists depend on the amount.
        /// </summary>
        private void tbCantidad_TextChanged(object sender, EventArgs e)
        {
            if (tbCantidad.Text == ".")
            {
                tbCantidad.Text = "0" + tbCantidad.Text;
                tbCantidad.SelectionStart = tbCantidad.Text.Length;
            }

            this.obtenerPrecio();
        }

        /// <summary>
        /// Accepts up to four integer digits, one dot and up to three decimals; backspace (char 8)
        /// is always allowed. For example, "1234" accepts only '.' or backspace, and "12.345"
        /// accepts only backspace. The caret is forced to the end so these checks match where the
        /// character lands.
        /// </summary>
        private void tbCantidad_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (tbCantidad.Text.Contains('.'))
            {
                string[] total;
                
                total = tbCantidad.Text.Split('.');
                tbCantidad.Select(tbCantidad.Text.Length, 0);
                
                if (total[1].Length < 3)
                {
                    if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8 )
                    {
                        e.Handled = true;
                    }
                }
                else if(e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                
            }
            else
            {
                if(tbCantidad.Text.Length < 4)
                {
                    if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    if (e.KeyChar == '.' )
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if (e.KeyChar != '.' && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                }
                
            }
        }

        /// <summary>
        /// In new mode the checks run in this order: a product was chosen, quantity is not empty,
        /// quantity is not zero (so "0.000" is rejected), and then the controller save. Success
        /// refreshes the parent with true and clears the form for the next line. Edit mode skips
        /// the product check, refreshes with false and keeps the entries. A false result from the
        /// controller shows nothing here.
        /// </summary>
        async private void btnGuardar_Click(object sender, EventArgs e)
        {
            if(nuevo == true)
            {

                if (string.IsNullOrEmpty(tbIdP.Text))
                {
                    MessageBox.Show("Dede seleccionar un producto", "Agregar", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
                else if (string.IsNullOrEmpty(tbCantidad.Text))
                {
                    MessageBox.Show("Debe agregar una cantidad de producto", "Agregar", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    tbCantidad.Focus();
                    tbCantidad.SelectAll();
                }
                else if (Convert.ToDouble(tbCantidad.Text) == 0)
                {
                    MessageBox.Show("Debe seleccionar una cantidad diferente de cero", "Agregar", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    tbCantidad.Focus();
                    tbCantidad.SelectAll();
                }
                else if (await controlador.nuevoMovimiento(idAgente, idPedido, sqlP))
                {
                    MessageBox.Show("Datos guardados correctamente", "Nuevo", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                    this.frmPedidoDetalle.actualizarDatos(true);
                    this.tbCodPro.Focus();

                    //Limpiar campos
                    this.tbCodPro.Text = "";
                    this.lblProducSu.Text = "";
                    this.tbUnib.Text = "";
                    this.tbIdP.Text = "";
                    this.tbCantidad.Text = "";
                    this.tbImp1.Text = "";
                    this.tbImp2.Text = "";
                    this.cmbPrecio.Items.Clear();
                    this.cmbAlmacen.DataSource = null;
                    this.cmbUnidad.DataSource = null;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(tbCantidad.Text))
                {
                    MessageBox.Show("Debe agregar una cantidad de producto", "Agregar", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    tbCantidad.Focus();
                    tbCantidad.SelectAll();
                }
                else if (Convert.ToDouble(tbCantidad.Text) == 0)
                {
                    MessageBox.Show("Debe seleccionar una cantidad diferente de cero", "Agregar", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    tbCantidad.Focus();
                    tbCantidad.SelectAll();
                }
                else if (await controlador.ActualizarMovimiento(idMov))
                {
                    MessageBox.Show("Datos actualizados correctamente", "Editar", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                    this.frmPedidoDetalle.actualizarDatos(false);
                    this.tbCodPro.Focus();
                }
            }
        }

        /// <summary>
        /// getListaPorVolumen fills posPrecio from the quantity and reports whether a volume list
        /// applies. The customer's list is selected first, and its price is kept as posComp. When
        /// volume pricing is enabled, the form switches to the volume list but reverts whenever the
        /// customer price is not higher. For example, if list 2 costs 100 and volume list 4 costs
        /// 90, index 3 stays selected; if list 4 cost 110, index 1 returns.
        /// </summary>
        private void obtenerPrecio()
        {
            int posPrecio = 0;
            int listaOriginal = Convert.ToInt32(listaC);


            bool posInt = this.controlador.getListaPorVolumen(ref posPrecio, tbCantidad.Text);

            if (this.cmbPrecio.Items.Count > (listaOriginal - 1))
            {

                this.cmbPrecio.SelectedIndex = listaOriginal - 1;
            }
            else if (this.cmbPrecio.Items.Count > 0)
            {
                // When the customer's list does not exist, index 0 becomes the fallback, so a
                // later revert returns to the entry actually shown.
                listaOriginal = 1;
                this.cmbPrecio.SelectedIndex = 0;
            }

            // With no product loaded the price combo is empty; returning here avoids converting
            // empty text to a decimal.
            if (string.IsNullOrEmpty(cmbPrecio.Text))
            {
                return;
            }

            decimal posComp = Convert.ToDecimal(cmbPrecio.Text);

            if (posInt && Properties.Settings.Default.Volumen &&
                this.cmbPrecio.Items.Count > (posPrecio - 1))
            {
                this.cmbPrecio.SelectedIndex = posPrecio - 1;
                decimal ldvent = Convert.ToDecimal(cmbPrecio.Text);

                if (posComp <= ldvent)
                {
                    this.cmbPrecio.SelectedIndex = listaOriginal - 1;
                }
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so Escape closes the form from any control.
        /// </summary>
        private void frmMovEditNew_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void cmbUnidad_SelectedIndexChanged(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Return moves quantity to unit, unit to price, price to save, and save back to quantity,
        /// so a line can be entered from the keyboard alone.
        /// </summary>
        private void tbCantidad_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    this.cmbUnidad.Focus();
                    break;
            }
                


   
        }

        private void cmbUnidad_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    this.cmbPrecio.Focus();
                    break;
            }
                
        }

        private void cmbPrecio_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    this.btnGuardar.Focus();
                    break;
            }
                
        }

        private void btnGuardar_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    this.tbCantidad.Focus();
                    break;
            }
                
        }

        /// <summary>
        /// Blocks typed apostrophes in the code, which would otherwise need quoting in the Select
        /// filter.
        /// </summary>
        private void tbCodPro_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar == '\'')
            {
                e.Handled = true;
            }
        }
    }
}
