/*
 * Runs the new-order window. The user picks a client and then products by code, quantity, unit and
 * price, and each add either creates a row in dgvMov or updates the row that matches on product
 * and unit. Lookups, prices, stock, units and saving go through nuevoPedidoControlador, which Load
 * builds from an array of this form's controls. Hidden text boxes (tbIdCli, tbLCli, tbIdP, tbUnib,
 * tbImp1, tbImp2) carry the chosen client and product from the code lookups to the add methods.
 * The footer labels hold the running subtotal, tax and total as currency text. Every add, edit and
 * delete parses those labels, adjusts them by the row's difference and writes them back, so they
 * must stay in step with the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Admin_pedidos.controlador;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.util;
using Admin_pedidos.Properties;

namespace Admin_pedidos.vistas {
   public partial class frmNuevoPedido : Form {
      /// <summary>
      /// Helper used here only for lblColor calls: true when a control gets focus and false when it
      /// leaves, applied to that control's caption label.
      /// </summary>
      fGlobal util;
      /// <summary>
      /// Created in Load. Every client, product, price, stock, unit and save call in this form goes
      /// through it.
      /// </summary>
      nuevoPedidoControlador controlador;
      /// <summary>
      /// Change counters for the product and client code boxes. Each TextChanged adds one, and
      /// picking a row from a list or the search dialog resets it to 0. A lookup runs when the box
      /// has text, or when the box is empty and the counter is above 0.
      /// </summary>
      int productoInt, clieInt;
      /// <summary>
      /// Row of dgvMov recorded by a right-click, read later by Editar_Click and Eliminar_Click.
      /// </summary>
      int rowSelected;
      /// <summary>
      /// Product code the box held when it gained focus.
      /// </summary>
      string oldProducto;
      List<Movimiento> movimientos;
      bool editandoPrecioLibre;
      /// <summary>
      /// Last tables returned by the controller's product and client lookups. They are fetched
      /// again on every text change that passes the counter rule.
      /// </summary>
      DataTable dtProduc;
      DataTable dtClient;
      public frmNuevoPedido() {
         InitializeComponent();
      }

      private void frmNuevoPedido_Load(object sender, EventArgs e) {
         // The controller receives these controls as one array in exactly this order. Reordering
         // or inserting an entry changes what it finds at each position.
         var controles = new object[] {tbIdSQL, tbCodCliente, tbIdCli, dgvCliente, tbCodProdcucto, dgvProductoSu, tbCantidad,
                                       cmbUnidad, tbPrecio, tbUnib, dgvMov, tbIdP, lblFolio, lblSerie, lblFecha, lblTotal,
                                       tbReferencia, tbLCli, lblExistencia, dgvPrecios};
         controlador = new nuevoPedidoControlador(controles);
         lblSerie.Text = Settings.Default.SerieAgente;
         // Runs after the controller exists and after lblSerie is filled from settings. Both
         // lblSerie and lblFolio are among the controls the controller holds.
         controlador.folio();
         lblFecha.Text = DateTime.Now.ToString("dd/MM/yyyy");
         util = new fGlobal();
         // The designer gives the three pop-up grids a height of 14 pixels and hides them. Load
         // resizes them to usable sizes before any of them is first shown.
         dgvCliente.Size = new System.Drawing.Size(440, 140);
         dgvPrecios.Size = new System.Drawing.Size(220, 100);
         dgvProductoSu.Size = new System.Drawing.Size(440, 140);
         movimientos = new List<Movimiento>();

      }
      #region eventos
      private void tbCodCliente_TextChanged(object sender, EventArgs e) {
         // Example of the counter rule: right after a pick resets clieInt to 0, clearing the box
         // skips the lookup once. The previous client fields then stay in place and clieInt
         // becomes 1.
         if (clieInt > 0 || !string.IsNullOrEmpty(tbCodCliente.Text)) {
            dtClient = controlador.obtenercliente();
            // Exact match on Código. Single quotes are doubled so the code forms a valid string
            // literal in the DataTable filter; for example O'Neil becomes 'O''Neil'.
            DataRow[] dr = dtClient.Select("Código = '" + tbCodCliente.Text.Replace("'", "''") + "'");
            if (dr.Length > 0) {
               lblClienteSu.Text = dr[0]["Cliente"].ToString().Trim();
               tbIdCli.Text = dr[0]["CIDCLIENTEPROVEEDOR"].ToString().Trim();
               // tbLCli holds the client's list. It later feeds getDefaultPrice and is stored in
               // the clista cell of new order rows.
               tbLCli.Text = dr[0]["lista"].ToString().Trim();
            }
            else if (string.IsNullOrEmpty(tbCodCliente.Text) || dr.Length == 0) {
               tbIdCli.Text = "";
               lblClienteSu.Text = "";
               tbLCli.Text = "";
            }
         }
         clieInt++;
      }
      /// <summary>
      /// Returns the index of the current price row, or -1 when there is none. With no current row,
      /// reading CurrentRow.Index throws; the exception is traced instead of rethrown.
      /// </summary>
      public int GetPriceSelectedIndex() {
         var priceSelectedRowIndex = -1;

         try {
            priceSelectedRowIndex = dgvPrecios.CurrentRow.Index;
         } catch(Exception ex) {
            Trace.TraceError("No existe una fila seleccionada, error: " + ex.Message);
         }

         return priceSelectedRowIndex;
      }
      private void tbCodCliente_Enter(object sender, EventArgs e) {
         util.lblColor(true, lblCliente);
      }

      private void tbCodCliente_Leave(object sender, EventArgs e) {
         util.lblColor(false, lblCliente);
         // The list stays open when focus moved into it, so moving from the box into the list with
         // the arrow keys does not close it.
         if (!dgvCliente.Focused) {
            dgvCliente.Visible = false;
         }
      }

      private void tbCodCliente_KeyDown(object sender, KeyEventArgs e) {
         switch (e.KeyCode) {
            case Keys.Escape:
               break;
            case Keys.Enter:
               // Takes the code from the second column (index 1) of the current row, or from row 0
               // if none is current. Setting the text raises tbCodCliente_TextChanged, which fills
               // the client fields before clieInt is zeroed.
               if (dgvCliente.Visible && dgvCliente.Rows.Count > 0) {
                  int rowselected;
                  try {
                     rowselected = dgvCliente.CurrentRow.Index;
                  } catch {
                     rowselected = 0;
                  }
                  tbCodCliente.Text = dgvCliente.Rows[rowselected].Cells[1].Value.ToString();
                  clieInt = 0;
                  dgvCliente.Visible = false;
                  tbCodProdcucto.Focus();
               }
               break;
            case Keys.Up:
            case Keys.Down:
               // Up and Down only move focus into the visible list, where the grid handles the
               // keys itself.
               if (dgvCliente.Visible && dgvCliente.Rows.Count > 0) {
                  dgvCliente.Focus();
               }
               break;
            case Keys.F3:
               // The box changes only if the search dialog returns OK. Focus moves to the product
               // box either way.
               f3Busqueda("C",tbCodCliente,dgvCliente);
               clieInt = 0;
               tbCodProdcucto.Focus();
               break;
            default:
               break;
         }
      }

      private void btnF3Cli_Click(object sender, EventArgs e) {
         f3Busqueda("C", tbCodCliente,dgvCliente);
         clieInt = 0;
         tbCodProdcucto.Focus();
      }

      private void dgvCliente_KeyDown(object sender, KeyEventArgs e) {
         // Keys pressed while focus is inside the client list. Enter works like Enter in the code
         // box, but the list's own visibility is not checked first.
         var keySelected = e.KeyCode;
         switch (keySelected) {
            case Keys.Escape:
               break;
            case Keys.Enter:
               int rowselected;
               try {
                  rowselected = dgvCliente.CurrentRow.Index;
               } catch {
                  rowselected = 0;
               }
               tbCodCliente.Text = dgvCliente.Rows[rowselected].Cells[1].Value.ToString();
               clieInt = 0;
               dgvCliente.Visible = false;
               tbCodProdcucto.Focus();
               break;
            case Keys.Up:
            case Keys.Down:
               break;
            case Keys.F3:
               f3Busqueda("C", tbCodCliente, dgvCliente);
               productoInt = 0;
               tbCodProdcucto.Focus();
               break;
            default:
               break;
         }

      }

      /// <summary>
      /// Opens frmBusqueda with the type passed in, which is "C" or "P" in this form. On OK it
      /// writes f3.cod into the box, which raises that box's TextChanged lookup, and hides the
      /// list. On cancel both are left untouched.
      /// </summary>
      void f3Busqueda(string tipo, TextBox t, DataGridView dgv) {
         var f3 = new frmBusqueda(tipo);
         if (f3.ShowDialog() == DialogResult.OK) {
            t.Text = f3.cod;
            dgv.Visible = false;
         }
      }

      private void tbCodProdcucto_TextChanged(object sender, EventArgs e) {
         // Uses the same counter rule as the client box. The suggestion grid is shown on every
         // lookup that runs, whether or not a code matches.
         if (productoInt > 0 || !string.IsNullOrEmpty(tbCodProdcucto.Text)) {
            dtProduc = controlador.obtenerProductos();
            dgvProductoSu.Visible = true;
            DataRow[] dr = dtProduc.Select("Código = '" + tbCodProdcucto.Text.Replace("'", "''") + "'");
            if (dr.Length > 0) {
               string producto = dr[0]["Producto"].ToString().Trim();
               // The label shows at most 30 characters, so a 45-character name appears as its
               // first 30.
               if (producto.Length > 30) {
                  lblProducSu.Text = producto.Substring(0, 30);
               } else {
                  lblProducSu.Text = dr[0]["Producto"].ToString().Trim();
               }
               tbUnib.Text = dr[0]["CIDUNIDADBASE"].ToString().Trim();
               tbIdP.Text = dr[0]["CIDPRODUCTO"].ToString().Trim();
               tbImp1.Text = dr[0]["CIMPUESTO1"].ToString().Trim();
               tbImp2.Text = dr[0]["CIMPUESTO2"].ToString().Trim();
               // A matching code makes the price box editable again. tbPrecio_DoubleClick sets it
               // read-only when there is no product code.
               tbPrecio.ReadOnly = false;
               // The default price needs the client's list, so it is loaded only once a client
               // has been chosen and the list field is filled.
               if (!string.IsNullOrEmpty(tbLCli.Text)) {
                  controlador.getDefaultPrice(Convert.ToInt32(tbIdP.Text), Convert.ToInt32(tbLCli.Text));
               }
               // validarExistencia reads lblExistencia, one of the controls handed to the
               // controller, so it must stay after obtenerExistencia.
               controlador.obtenerExistencia();
               validarExistencia();
               controlador.llenarUnidades();
               // Selects the product's base unit id in the unit list. This happens only when
               // llenarUnidades left a data source bound.
               if (cmbUnidad.DataSource != null) {
                  cmbUnidad.SelectedValue = Convert.ToInt32(tbUnib.Text);
               }
            }
            else if(tbCodProdcucto.Text.Equals("")) {
               lblProducSu.Text = "";
               tbUnib.Text = "";
               tbIdP.Text = "";
               tbCantidad.Text = "";
               tbImp1.Text = "";
               tbImp2.Text = "";
               tbPrecio.Text = "";
               dgvPrecios.Visible = false;
               cmbUnidad.DataSource = null;
            } else if(dr.Length == 0) {
               lblProducSu.Text = "";
               tbUnib.Text = "";
               tbIdP.Text = "";
               tbCantidad.Text = "";
               tbImp1.Text = "";
               tbImp2.Text = "";
               tbPrecio.Text = "";
               dgvPrecios.Visible = false;
               cmbUnidad.DataSource = null;
            }
         }
         productoInt++;
      }

      void validarExistencia() {
         // With soloExistencia on, Agregar is enabled only when the stock label parses to more
         // than 0: "0" disables it and "2.5" enables it. Text that does not parse leaves the
         // button as it was. With the setting off, the button is always enabled.
         if (Settings.Default.soloExistencia) {
            decimal cantidad;
            if (decimal.TryParse(lblExistencia.Text, out cantidad)) {
               btnAgregar.Enabled = cantidad > 0;
            }
         } else {
            btnAgregar.Enabled = true;
         }
      }
      private void dgvCliente_Enter(object sender, EventArgs e) {
         util.lblColor(true, lblCliente);
      }

      private void dgvCliente_Leave(object sender, EventArgs e) {
         util.lblColor(false, lblCliente);
         // Hides the client list unless focus went back to the code box.
         if (!tbCodCliente.Focused) {
            dgvCliente.Visible = false;
         }
      }

      private void tbCodProdcucto_Enter(object sender, EventArgs e) {
         util.lblColor(true, lblProducto);
         oldProducto = tbCodProdcucto.Text;
      }

      private void tbCodProdcucto_Leave(object sender, EventArgs e) {
         util.lblColor(false, lblProducto);
         // The product suggestion list stays open only while it holds focus itself.
         if (!dgvProductoSu.Focused) {
            dgvProductoSu.Visible = false;
         }
      }

      private void tbCodProdcucto_KeyDown(object sender, KeyEventArgs e) {
         switch (e.KeyCode) {
            case Keys.Escape:
               break;
            case Keys.Enter:
               // Picks column 1 of the current product row. It then prefills quantity 1 and
               // selects it, so the next digits typed replace it.
               if (dgvProductoSu.Visible && dgvProductoSu.Rows.Count > 0) {
                  int rowselected;
                  try {
                     rowselected = dgvProductoSu.CurrentRow.Index;
                  } catch {
                     rowselected = 0;
                  }
                  tbCodProdcucto.Text = dgvProductoSu.Rows[rowselected].Cells[1].Value.ToString();
                  productoInt = 0;
                  dgvProductoSu.Visible = false;
                  tbCantidad.Text = "1";
                  tbCantidad.Focus();
                  tbCantidad.SelectAll();
               }
               break;
            case Keys.Up:
            case Keys.Down:
               if (dgvProductoSu.Visible && dgvProductoSu.Rows.Count > 0) {
                  dgvProductoSu.Focus();
               }
               break;
            case Keys.F3:
               // After F3 the quantity is reset to 1 and focused, even when the dialog was
               // cancelled.
               f3Busqueda("P", tbCodProdcucto, dgvProductoSu);
               productoInt = 0;
               tbCantidad.Text = "1";
               tbCantidad.Focus();
               tbCantidad.SelectAll();
               break;
            default:
               break;
         }
      }
      private void btnF3Pro_Click(object sender, EventArgs e) {
         f3Busqueda("P", tbCodProdcucto, dgvProductoSu);
         productoInt = 0;
         tbCantidad.Text = "1";
         tbCantidad.Focus();
         tbCantidad.SelectAll();
      }
      private void dgvProductoSu_KeyDown(object sender, KeyEventArgs e) {
         // Keys pressed while focus is inside the product list. They repeat the code box's Enter
         // and F3 handling.
         var keySelected = e.KeyCode;
         switch (keySelected) {
            case Keys.Escape:
               break;
            case Keys.Enter:
               int rowselected;
               try {
                  rowselected = dgvProductoSu.CurrentRow.Index;
               } catch {
                  rowselected = 0;
               }
               tbCodProdcucto.Text = dgvProductoSu.Rows[rowselected].Cells[1].Value.ToString();
               productoInt = 0;
               dgvProductoSu.Visible = false;
               tbCantidad.Text = "1";
               tbCantidad.Focus();
               tbCantidad.SelectAll();
               break;
            case Keys.Up:
            case Keys.Down:
               break;
            case Keys.F3:
               f3Busqueda("P", tbCodProdcucto,dgvProductoSu);
               productoInt = 0;
               tbCantidad.Text = "1";
               tbCantidad.Focus();
               tbCantidad.SelectAll();
               break;
            default:
               break;
         }

      }
      private void dgvProductoSu_Enter(object sender, EventArgs e) {
         util.lblColor(true, lblProducto);
      }

      private void dgvProductoSu_Leave(object sender, EventArgs e) {
         util.lblColor(false, lblProducto);
         // Hides the product list unless focus returned to the code box.
         if (!tbCodProdcucto.Focused) {
            dgvProductoSu.Visible = false;
         }
      }

      private void tbCantidad_TextChanged(object sender, EventArgs e) {
         // Convertir un "." en 0.
         if (tbCantidad.Text == ".") {
            tbCantidad.Text = "0.";
            tbCantidad.SelectionStart = tbCantidad.Text.Length;
         }
      }
	  
      private void tbCantidad_KeyPress(object sender, KeyPressEventArgs e) {
         // Filters each key against the text as it is before the key lands. Digits, backspace
         // (char 8) and a first '.' are allowed. Once a point exists, digits are accepted until
         // there are three decimals, then only backspace. For example "12.34" takes one more digit
         // to "12.345" and then accepts only backspace.
         if (tbCantidad.Text.Contains('.')) {
            var split = tbCantidad.Text.Split('.');
            // Moves the caret to the end, so an accepted digit is appended after the decimals that
            // were just counted.
            tbCantidad.Select(tbCantidad.Text.Length, 0);
            if (split[1].Length < 3) {
               if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8) {
                  e.Handled = true;
               }
            } else {
               if (e.KeyChar != 8) {
                  e.Handled = true;
               }
            }
         } else {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != 8) {
               e.Handled = true;
            }
         }
      }
      private void btnAgregar_Click(object sender, EventArgs e) {
         // Checks run in this order and stop at the first failure: client id, product id, quantity
         // present, quantity not zero, price present. Each failure focuses and selects the
         // offending box.
         if (string.IsNullOrEmpty(tbIdCli.Text)) {
            MessageBox.Show("Debe seleccionar un cliente valido", "Agregar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            tbCodCliente.Focus();
            tbCodCliente.SelectAll();
         } else if (string.IsNullOrEmpty(tbIdP.Text)) {
            MessageBox.Show("Debe seleccionar un producto valido", "Agregar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            tbCodProdcucto.Focus();
            tbCodProdcucto.SelectAll();
         } else if (string.IsNullOrEmpty(tbCantidad.Text)) {
            MessageBox.Show("Debe agregar una cantidad", "Agregar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            tbCantidad.Focus();
            tbCantidad.SelectAll();
         } else if (Convert.ToDouble(tbCantidad.Text) == 0) {
            MessageBox.Show("Debe seleccionar una cantidad diferente de cero", "Agregar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            tbCantidad.Focus();
            tbCantidad.SelectAll();
         } else if(string.IsNullOrEmpty(tbPrecio.Text)) {
            MessageBox.Show("Debe de agregar un precio", "Agregar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            tbPrecio.Focus();
            tbPrecio.SelectAll();
         } else {
            // A precioIva setting of 1 treats the typed price as tax-included and splits it. Any
            // other value treats it as pre-tax and adds the product's tax rates.
            if (Settings.Default.precioIva == 1) {
               AgregarProductoConIVA();
            } else {
               AgregarProductoSinIVA();
            }
            // Only the product inputs are cleared after the add call. The client stays selected
            // for the next line.
            tbCodProdcucto.Text = "";
            tbIdP.Text = "";
            lblProducSu.Text = "";
            dgvProductoSu.Visible = false;
            tbCantidad.Text = "";
            cmbUnidad.DataSource = null;
            tbPrecio.Text = "";
            dgvPrecios.Visible = false;
            controlador.getDefaultList();
            // Column 3 is cCod, the first visible column. Columns 0 to 2 are hidden, and a hidden
            // cell cannot become the current cell.
            dgvMov.CurrentCell = dgvMov.Rows[dgvMov.Rows.Count - 1].Cells[3];
            tbCodProdcucto.Focus();
         }
      }
      private void btnGuardar_Click(object sender, EventArgs e) {

         // An order needs at least one row before it is saved.
         if(dgvMov.Rows.Count == 0) {
            MessageBox.Show("Se requiere al menos un movimiento", "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
         }

         // These three values and the extra "0" are fixed here. impuestos.ToString() gives "0".
         // The order lines reach the controller through the controls it already holds.
         var corteId = "1";
         var pedidoFacturado = "0";
         var impuestos = 0d;
         if (controlador.guardarPedido(corteId, pedidoFacturado, "0", impuestos.ToString())) {
            MessageBox.Show("Pedido guardado", "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The form closes only when guardarPedido returns true. Otherwise it stays open with
            // its rows intact.
            Close();
         }
      }
      private void dgvMov_MouseClick(object sender, MouseEventArgs e) {
         if (e.Button == MouseButtons.Right) {
            // The menu and its two handlers are rebuilt on every right-click.
            var cm = new ContextMenu();
            var mnuEditar = new MenuItem("Editar");
            var mnuEliminar = new MenuItem("Eliminar");

            mnuEditar.Click += Editar_Click;
            mnuEliminar.Click += Eliminar_Click;


            cm.MenuItems.Add(mnuEditar);
            cm.MenuItems.Add(mnuEliminar);

            var dgvSelected = sender as DataGridView;
            // With no selected cell, no row is recorded and no menu is shown.
            if (dgvSelected.SelectedCells.Count == 0) {
               return;
            }
            // With FullRowSelect, the first selected cell gives the selected row. The menu acts on
            // that row, not on the cell under the pointer.
            rowSelected = dgvSelected.SelectedCells[0].RowIndex;
            cm.Show(dgvMov, new System.Drawing.Point(e.X, e.Y));
         }
      }

      private void Eliminar_Click(object sender, EventArgs e) {
         if (MessageBox.Show("¿Está seguro que desea eliminar el movimiento?", "Eliminar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
            return;
         }

         // The footer labels hold currency text. The '$' is trimmed and the rest parsed, so
         // "$1,160.00" reads as 1160.00. This row's amounts are then subtracted: a total of
         // $174.00 less a row total of 58.00 shows $116.00.
         decimal subtotalPedido = Convert.ToDecimal(lblsub.Text.Trim('$'));
         decimal impuestosPedido = Convert.ToDecimal(lblImp.Text.Trim('$'));
         decimal totalPedido = Convert.ToDecimal(lblTotal.Text.Trim('$'));
         decimal subtotalPedidoProducto = Convert.ToDecimal(dgvMov.Rows[rowSelected].Cells["cPrecioO"].Value.ToString());
         decimal impuestosPedidoProducto = Convert.ToDecimal(dgvMov.Rows[rowSelected].Cells["cImp"].Value.ToString());
         decimal totalPedidoProducto = Convert.ToDecimal(dgvMov.Rows[rowSelected].Cells["cTotal"].Value.ToString());
         subtotalPedido -= subtotalPedidoProducto;
         impuestosPedido -= impuestosPedidoProducto;
         totalPedido -= totalPedidoProducto;

         lblsub.Text = subtotalPedido.ToString("C");
         lblImp.Text = impuestosPedido.ToString("C");
         lblTotal.Text = totalPedido.ToString("C");

         // Removal comes last because the amounts above are read from this row.
         dgvMov.Rows.RemoveAt(rowSelected);
      }

      private void Editar_Click(object sender, EventArgs e) {
         // Editing is a delete plus a reload. The totals lose the row's amounts and the row is
         // removed. Its code and quantity go back into the input boxes so the line can be added
         // again through btnAgregar.
         decimal subtotalPedido = Convert.ToDecimal(lblsub.Text.Trim('$'));
         decimal impuestosPedido = Convert.ToDecimal(lblImp.Text.Trim('$'));
         decimal totalPedido = Convert.ToDecimal(lblTotal.Text.Trim('$'));
         string codProducto = dgvMov.Rows[rowSelected].Cells["cCod"].Value.ToString();
         decimal cantidadProducto = Convert.ToDecimal(dgvMov.Rows[rowSelected].Cells["cCanti"].Value.ToString());
         decimal subtotalPedidoProducto = Convert.ToDecimal(dgvMov.Rows[rowSelected].Cells["cPrecioO"].Value.ToString());
         decimal impuestosPedidoProducto = Convert.ToDecimal(dgvMov.Rows[rowSelected].Cells["cImp"].Value.ToString());
         decimal totalPedidoProducto = Convert.ToDecimal(dgvMov.Rows[rowSelected].Cells["cTotal"].Value.ToString());

         subtotalPedido -= subtotalPedidoProducto;
         impuestosPedido -= impuestosPedidoProducto;
         totalPedido -= totalPedidoProducto;

         lblsub.Text = subtotalPedido.ToString("C");
         lblImp.Text = impuestosPedido.ToString("C");
         lblTotal.Text = totalPedido.ToString("C");
         dgvMov.Rows.RemoveAt(rowSelected);

         // Setting the code raises the product lookup, which refills ids, taxes and units. Price
         // and unit are not copied from the row; they come from that lookup. The quantity is
         // written afterwards, so the lookup's clearing path cannot wipe it.
         tbCodProdcucto.Text = codProducto;
         tbCantidad.Text = cantidadProducto.ToString();
         dgvProductoSu.Visible = false;
         tbCodProdcucto.Focus();
         tbCodProdcucto.SelectAll();
      }

      private void tbCantidad_Enter(object sender, EventArgs e) {
         util.lblColor(true, lblCantidad);
      }

      private void tbCantidad_Leave(object sender, EventArgs e) {
         util.lblColor(false, lblCantidad);
      }

      private void cmbUnidad_Enter(object sender, EventArgs e) {
         util.lblColor(true, lblUnidad);
      }

      private void cmbUnidad_Leave(object sender, EventArgs e) {
         util.lblColor(false, lblUnidad);
      }

      private void cmbPrecio_Enter(object sender, EventArgs e) {
         util.lblColor(true, lblPrecio);
      }

      private void cmbPrecio_Leave(object sender, EventArgs e) {
         util.lblColor(false, lblPrecio);
      }


      private void tbCantidad_KeyDown(object sender, KeyEventArgs e) {
         // Enter moves through the inputs in order: quantity, unit, price. Enter in the price box
         // then adds the line.
         if (e.KeyCode == Keys.Enter) {
            cmbUnidad.Focus();
         }
      }

      private void cmbUnidad_KeyDown(object sender, KeyEventArgs e) {
         if (e.KeyCode == Keys.Enter) {
            tbPrecio.Focus();
            tbPrecio.SelectionStart = tbPrecio.Text.Length;
            tbPrecio.Focus();
         }
      }

      private void cmbPrecio_KeyDown(object sender, KeyEventArgs e) {
         if (e.KeyCode == Keys.Enter) {
            btnAgregar.Focus();
         }
      }

      private void btnAgregar_KeyDown(object sender, KeyEventArgs e) {
         if (e.KeyCode == Keys.Enter) {
            tbCodProdcucto.Focus();
         }
      }

      private void tbCodCliente_KeyPress(object sender, KeyPressEventArgs e) {
         // Apostrophes are blocked in the code boxes; the lookups also double any that arrive
         // another way.
         if (e.KeyChar == '\'') {
            e.Handled = true;
         }
      }

      private void tbCodProdcucto_KeyPress(object sender, KeyPressEventArgs e) {
         if (e.KeyChar == '\'') {
            e.Handled = true;
         }
      }

      private void frmNuevoPedido_KeyDown(object sender, KeyEventArgs e) {
         // KeyPreview is on, so Escape closes the form even while a text box or list has focus.
         if (e.KeyCode == Keys.Escape) {
            this.Close();
         }
      }

      private void tbReferencia_Enter(object sender, EventArgs e) {
         util.lblColor(true, lblReferencia);
      }

      private void tbReferencia_Leave(object sender, EventArgs e) {
         util.lblColor(false, lblReferencia);
      }

      private void tbReferencia_KeyPress(object sender, KeyPressEventArgs e) {
         if (e.KeyChar == '\'') {
            e.Handled = true;
         }
      }

      /// <summary>
      /// For tax-included prices. The inputs and footer totals are read before the await. The gross
      /// amount is then split into a subtotal and a 16% tax, and the footer is adjusted by the
      /// difference for this line.
      /// </summary>
      async void AgregarProductoConIVA() {
         string idUnidad = cmbUnidad.SelectedValue.ToString();
         string unidadBase = tbUnib.Text;
         decimal precio = tbPrecio.Text != null ? Convert.ToDecimal(tbPrecio.Text) : 0;
         decimal cantidad = Convert.ToDecimal(tbCantidad.Text);
         decimal subTotalPedido = Convert.ToDecimal(lblsub.Text.Trim('$'));
         decimal impuestosPedido = Convert.ToDecimal(lblImp.Text.Trim('$'));
         decimal totalPedido = Convert.ToDecimal(lblTotal.Text.Trim('$'));
         var clista = Convert.ToInt32(tbLCli.Text);
         int fila = 0;
         bool existente = false;
         controlador.setClistaZero();

         // precio minimo
         var priceMin = await controlador.precioMinimo(precio);
         if (priceMin != precio) {
            MessageBox.Show($"El precio estaba debajo del Margen de Utilidad y fue cambiado (${precio} -> ${priceMin})", "Precio", MessageBoxButtons.OK, MessageBoxIcon.Information);
            precio = priceMin;
         }

         if (dgvMov.Rows.Count > 0) {
            // A row matches only on both product id and unit id, so the same product in another
            // unit becomes a separate row.
            for (int dr = 0; dr < dgvMov.Rows.Count; dr++) {
               existente = dgvMov.Rows[dr].Cells["idP"].Value.ToString() == tbIdP.Text && (dgvMov.Rows[dr].Cells["cIdUnidad"].Value.ToString() == idUnidad);
               if (existente) {
                  fila = dr;
                  break;
               }
            }
         }
         decimal subtotalPedidoProductoStored = 0;
         decimal impuestosPedidoProductoStored = 0;
         decimal totalPedidoProductoStored = 0;
         // On a match, quantities are combined and the row's stored amounts are kept. The footer
         // can then subtract the old amounts and add the new ones instead of counting the line
         // twice.
         if (existente) {
            decimal cantidadExistente = Convert.ToDecimal(dgvMov.Rows[fila].Cells["cCanti"].Value);
            cantidad = cantidadExistente + cantidad;

            subtotalPedidoProductoStored = Convert.ToDecimal(dgvMov.Rows[fila].Cells["cPrecioO"].Value.ToString());
            impuestosPedidoProductoStored = Convert.ToDecimal(dgvMov.Rows[fila].Cells["cImp"].Value.ToString());
            totalPedidoProductoStored = Convert.ToDecimal(dgvMov.Rows[fila].Cells["cTotal"].Value.ToString());
         }

         // precio volumen integrado al editar la lista nuevamente.
         if (Settings.Default.Volumen) {
            // Volume pricing uses the combined quantity and may change both precio and clista
            // through ref.
            controlador.obtenerPrecioLista(cantidad, ref precio, ref clista);
         }
         decimal importePedidoProducto = (precio * cantidad);

         // precio conversion
         if (idUnidad != unidadBase) {
            decimal factor = controlador.obtenerFactor(idUnidad, unidadBase);
            importePedidoProducto = (precio * cantidad) / factor;
            precio = precio / factor;
         }

         // The subtotal is QuitarIVA of the gross amount rounded to cents, and the tax is 16% of
         // that subtotal, rounded. If the two no longer add up to the gross amount, the subtotal
         // becomes amount minus tax: 8.63 and 1.38 against 10.00 gives 8.62.
         decimal subtotalPedidoProducto = decimal.Round(controlador.QuitarIVA(importePedidoProducto), 2);
         decimal impuestosPedidoProducto = decimal.Round((subtotalPedidoProducto * 0.16M), 2);
         if ((subtotalPedidoProducto + impuestosPedidoProducto) != importePedidoProducto) {
            //Fix del iva por el importe.
            subtotalPedidoProducto = importePedidoProducto - impuestosPedidoProducto;
         }

         // llenado dgv
         if (existente) {
            // Adjusts the footer by difference: the line's old stored amounts go out and the new
            // ones come in.
            subTotalPedido = subTotalPedido - subtotalPedidoProductoStored + subtotalPedidoProducto;
            impuestosPedido = impuestosPedido - impuestosPedidoProductoStored + impuestosPedidoProducto;
            totalPedido = totalPedido - totalPedidoProductoStored + importePedidoProducto;
            // Merged rows take the list returned by the volume lookup. New rows take the client's
            // list from tbLCli.
            dgvMov.Rows[fila].Cells["clista"].Value = clista;
         } else {
            subTotalPedido += subtotalPedidoProducto;
            impuestosPedido += impuestosPedidoProducto;
            totalPedido += importePedidoProducto;
            fila = dgvMov.Rows.Add();
            DataGridViewRow dr = dgvMov.Rows[fila];
            dr.Cells["clista"].Value = tbLCli.Text;
            dr.Cells["cIdUnidad"].Value = idUnidad;
            dr.Cells["idP"].Value = tbIdP.Text;
            dr.Cells["cCod"].Value = tbCodProdcucto.Text;
            dr.Cells["cNom"].Value = lblProducSu.Text;
            dr.Cells["cUni"].Value = cmbUnidad.Text;
         }
         // Written in both branches. cPrecioO holds the pre-tax amount, cImp the tax and cTotal
         // the gross amount.
         dgvMov.Rows[fila].Cells["cCanti"].Value = cantidad;
         dgvMov.Rows[fila].Cells["cPrecio"].Value = precio;
         dgvMov.Rows[fila].Cells["cPrecioO"].Value = subtotalPedidoProducto;
         dgvMov.Rows[fila].Cells["cImp"].Value = impuestosPedidoProducto;
         dgvMov.Rows[fila].Cells["cTotal"].Value = importePedidoProducto;

         // The footer is rewritten as currency text, which the next add, edit or delete parses
         // back.
         lblsub.Text = subTotalPedido.ToString("C");
         lblImp.Text = impuestosPedido.ToString("C");
         lblTotal.Text = totalPedido.ToString("C");
      }

      /// <summary>
      /// For pre-tax prices. The amount is price times quantity, and taxes come from the product's
      /// two rates in tbImp1 and tbImp2.
      /// </summary>
      async void AgregarProductoSinIVA() {
         string idUnidad = cmbUnidad.SelectedValue.ToString();
         string unidadBase = tbUnib.Text;
         decimal precio = tbPrecio.Text != null ? Convert.ToDecimal(tbPrecio.Text) : 0;
         decimal cantidad = Convert.ToDecimal(tbCantidad.Text);
         decimal impuesto1 = default(decimal);
         decimal impuesto2 = default(decimal);
         int clista = Convert.ToInt32(tbLCli.Text);
         int fila = 0;
         bool existente = false;
         controlador.setClistaZero();

         // precio minimo
         var priceMin = await controlador.precioMinimo(precio);
         if (priceMin != precio) {
            MessageBox.Show($"El precio estaba debajo del Margen de Utilidad y fue cambiado (${precio} -> ${priceMin})", "Precio", MessageBoxButtons.OK, MessageBoxIcon.Information);
            precio = priceMin;
         }

         if (dgvMov.Rows.Count > 0) {
            for (int dr = 0; dr < dgvMov.Rows.Count; dr++) {
               existente = dgvMov.Rows[dr].Cells["idP"].Value.ToString() == tbIdP.Text && (dgvMov.Rows[dr].Cells["cIdUnidad"].Value.ToString() == idUnidad);
               if (existente) {
                  fila = dr;
                  break;
               }
            }
         }
         decimal subtotalPedidoProductoStored = 0;
         decimal impuestosPedidoProductoStored = 0;
         decimal totalPedidoProductoStored = 0;
         if (existente) {
            decimal cantidadExistente = Convert.ToDecimal(dgvMov.Rows[fila].Cells["cCanti"].Value);
            cantidad = cantidadExistente + cantidad;

            subtotalPedidoProductoStored = Convert.ToDecimal(dgvMov.Rows[fila].Cells["cPrecioO"].Value.ToString());
            impuestosPedidoProductoStored = Convert.ToDecimal(dgvMov.Rows[fila].Cells["cImp"].Value.ToString());
            totalPedidoProductoStored = Convert.ToDecimal(dgvMov.Rows[fila].Cells["cTotal"].Value.ToString());
         }

         // precio volumen integrado al editar la lista nuevamente.
         if (Settings.Default.Volumen) {
            controlador.obtenerPrecioLista(cantidad, ref precio, ref clista);
         }

         // precio conversion
         if (idUnidad != unidadBase) {
            // Here the conversion only divides the unit price; the amount is computed from the
            // divided price afterwards.
            decimal factor = controlador.obtenerFactor(idUnidad, unidadBase);
            precio = precio / factor;
         }

         // The rates are percentages. impuesto1 applies to the subtotal and impuesto2 to the
         // subtotal plus impuesto1. A subtotal of 100.00 with rates 16 and 8 gives 16.00 and 9.28,
         // taxes of 25.28 and a total of 125.28.
         decimal subtotalPedidoProducto = decimal.Round((precio * cantidad), 2);
         // A rate of zero or below skips that tax, which stays 0.
         if (Double.Parse(tbImp1.Text) > 0000000000000000.0000d) {
            impuesto1 = subtotalPedidoProducto * (decimal.Parse(tbImp1.Text) / 100);
            impuesto1 = decimal.Round(impuesto1, 2);
         }
         if (Double.Parse(tbImp2.Text) > 0000000000000000.0000d) {
            impuesto2 = (subtotalPedidoProducto + impuesto1) * (decimal.Parse(tbImp2.Text) / 100);
            impuesto2 = decimal.Round(impuesto2, 2);
         }
         decimal impuestosPedidoProducto = impuesto1 + impuesto2;
         impuestosPedidoProducto = decimal.Round(impuestosPedidoProducto, 2);
         decimal importePedidoProducto = subtotalPedidoProducto + impuestosPedidoProducto;
         importePedidoProducto = decimal.Round(importePedidoProducto, 2);
         // The footer totals are read here, after the line's amounts are computed, and are then
         // adjusted the same way as in the tax-included path.
         decimal subTotalPedido = Convert.ToDecimal(lblsub.Text.Trim('$'));
         decimal impuestosPedido = Convert.ToDecimal(lblImp.Text.Trim('$'));
         decimal totalPedido = Convert.ToDecimal(lblTotal.Text.Trim('$'));

         if (existente) {
            subTotalPedido = subTotalPedido - subtotalPedidoProductoStored + subtotalPedidoProducto;
            impuestosPedido = impuestosPedido - impuestosPedidoProductoStored + impuestosPedidoProducto;
            totalPedido = totalPedido - totalPedidoProductoStored + importePedidoProducto;
            dgvMov.Rows[fila].Cells["clista"].Value = clista;
         } else {
            subTotalPedido += subtotalPedidoProducto;
            impuestosPedido += impuestosPedidoProducto;
            totalPedido += importePedidoProducto;
            fila = dgvMov.Rows.Add();
            DataGridViewRow dr = dgvMov.Rows[fila];
            dr.Cells["clista"].Value = tbLCli.Text;
            dr.Cells["cIdUnidad"].Value = idUnidad;
            dr.Cells["idP"].Value = tbIdP.Text;
            dr.Cells["cCod"].Value = tbCodProdcucto.Text;
            dr.Cells["cNom"].Value = lblProducSu.Text;
            dr.Cells["cUni"].Value = cmbUnidad.Text;
         }
         dgvMov.Rows[fila].Cells["cCanti"].Value = cantidad;
         dgvMov.Rows[fila].Cells["cPrecio"].Value = precio;
         dgvMov.Rows[fila].Cells["cPrecioO"].Value = subtotalPedidoProducto;
         dgvMov.Rows[fila].Cells["cImp"].Value = impuestosPedidoProducto;
         dgvMov.Rows[fila].Cells["cTotal"].Value = importePedidoProducto;

         lblsub.Text = subTotalPedido.ToString("C");
         lblImp.Text = impuestosPedido.ToString("C");
         lblTotal.Text = totalPedido.ToString("C");
      }

      private void dgvProductoSu_CellContentClick(object sender, DataGridViewCellEventArgs e) {


      }

      private void tbPrecio_TextChanged(object sender, EventArgs e) {
         // Empty text or a lone "." fills and shows the price list, and so does a positive number.
         // Zero, negative or non-numeric text hides it.
         if(string.IsNullOrWhiteSpace(tbPrecio.Text) || tbPrecio.Text == ".") {
            controlador.llenarPrecios();
            dgvPrecios.Visible = true;
            return;
         }

         decimal cleanPriceNum;
         var isCleanNumber = decimal.TryParse(tbPrecio.Text, out cleanPriceNum);
         if (isCleanNumber && cleanPriceNum > 0) {
            dgvPrecios.Visible = true;
            controlador.llenarPrecios();
            return;
         }

         dgvPrecios.Visible = false;
      }

      private void tbPrecio_KeyDown(object sender, KeyEventArgs e) {
         if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
            if (dgvPrecios.Visible && dgvPrecios.Rows.Count > 0) {
               dgvPrecios.Focus();
            }
         } else if (e.KeyCode == Keys.Back) {
            if (string.IsNullOrWhiteSpace(tbPrecio.Text)) {
               dgvPrecios.Visible = false;
            } else {
               decimal cleanPriceNum;
               var isCleanNumber = decimal.TryParse(tbPrecio.Text, out cleanPriceNum);
               if (isCleanNumber && cleanPriceNum > 0) {
                  dgvPrecios.Visible = true;
                  controlador.llenarPrecios();
               }
            }
         }

         if (e.KeyCode == Keys.Enter) {
            // Takes column 1 of the current price row, or row 0 if none is current. Setting the
            // text raises tbPrecio_TextChanged, which shows the list again, so the hide has to
            // come after it. The line is then added.
            if (dgvPrecios.Visible && dgvPrecios.Rows.Count > 0) {
               int rowselected;
               try {
                  rowselected = dgvPrecios.CurrentRow.Index;
               } catch {
                  rowselected = 0;
               }
               tbPrecio.Text = dgvPrecios.Rows[rowselected].Cells[1].Value.ToString();
               tbPrecio.SelectionStart = tbPrecio.Text.Length;
               tbPrecio.Focus();
               dgvPrecios.Visible = false;
               btnAgregar.PerformClick();
            } else {
               // Without the list, Enter adds the line only when the text is a positive number.
               // Otherwise it asks for a price and keeps focus.
               decimal cleanPriceNum;
               var isCleanNumber = decimal.TryParse(tbPrecio.Text, out cleanPriceNum);
               if (string.IsNullOrWhiteSpace(tbPrecio.Text) || !isCleanNumber || cleanPriceNum <= 0) {
                  MessageBox.Show("Debe de agregar un precio", "Agregar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                  tbPrecio.Focus();
                  tbPrecio.SelectAll();
               } else if (!string.IsNullOrEmpty(tbPrecio.Text) && isCleanNumber && cleanPriceNum > 0) {
                  btnAgregar.PerformClick();
               }
            }
         }
      }

      private void tbPrecio_KeyPress(object sender, KeyPressEventArgs e) {

      }

      private void dgvPrecios_KeyDown(object sender, KeyEventArgs e) {
         // Enter in the list fills the price and returns focus to the price box. Unlike Enter in
         // the price box, it does not add the line.
         if (e.KeyCode == Keys.Enter) {
            if (dgvPrecios.Rows.Count > 0) {
               int rowselected;
               try {
                  rowselected = dgvPrecios.CurrentRow.Index;
               } catch {
                  rowselected = 0;
               }
               tbPrecio.Text = dgvPrecios.Rows[rowselected].Cells[1].Value.ToString();
               tbPrecio.SelectionStart = tbPrecio.Text.Length;
               tbPrecio.Focus();
               dgvPrecios.Visible = false;
            }
         }
      }

      private void dgvPrecios_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e) {

      }

      private void dgvPrecios_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
         // A negative RowIndex is the header row, so double-clicks there are ignored. The price
         // comes from the current row, which the clicked row has become.
         if (e.RowIndex >= 0 && dgvPrecios.Rows.Count > 0) {
            int rowselected;
            try {
               rowselected = dgvPrecios.CurrentRow.Index;
            } catch {
               rowselected = 0;
            }
            tbPrecio.Text = dgvPrecios.Rows[rowselected].Cells[1].Value.ToString();
            tbPrecio.SelectionStart = tbPrecio.Text.Length;
            tbPrecio.Focus();
            dgvPrecios.Visible = false;
         }
      }

      private void dgvPrecios_Leave(object sender, EventArgs e) {
         // The list stays visible when focus went back to the price box.
         if (!tbPrecio.Focused) {
            dgvPrecios.Visible = false;
         }
      }

      /// <summary>
      /// Without a product code the price list is not shown, and the price box becomes read-only
      /// until a product is chosen.
      /// </summary>
      private void tbPrecio_DoubleClick(object sender, EventArgs e) {
         if (String.IsNullOrWhiteSpace(tbCodProdcucto.Text)) {
            MessageBox.Show("No se puede acceder a una lista de precios de un producto inválido.", "¡Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Only tbCodProdcucto_TextChanged sets ReadOnly back to false, and only when a code
            // matches.
            tbPrecio.ReadOnly = true;
            return;
         }
         dgvPrecios.Visible = true;
         controlador.llenarPrecios();
      }

      private void tbPrecio_Leave(object sender, EventArgs e) {

         // While the price list holds focus, both the list and the label highlight stay. They are
         // cleared when focus leaves to another control.
         if (!dgvPrecios.Focused) {
            dgvPrecios.Visible = false;
            util.lblColor(false, lblPrecio);
         }
      }

      private void tbPrecio_Enter(object sender, EventArgs e) {
         util.lblColor(true, lblPrecio);
      }
      #endregion
   }
}
