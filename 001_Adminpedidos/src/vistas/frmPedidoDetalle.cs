using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Admin_pedidos.controlador;

namespace Admin_pedidos.vistas
{
    /// <summary>
    /// Detail of one order: header, lines, status, payment terms, and the sends to the accounting
    /// system. idSql, idPedido and idAgente must be set before the form is shown, since Load reads
    /// them.
    /// </summary>
    public partial class frmPedidoDetalle : Form
    {
        public string idSql;
        public string idPedido;
        public string idAgente;
        pedidoDetalleControlador controlador;
        // Status codes in the order of the status combo's items.
        readonly string[] estatus = { "1", "2", "4", "5" };

        public frmPedidoDetalle()
        {
            InitializeComponent();
        }

        private async void frmPedidoDetalle_Load(object sender, EventArgs e)
        {
            // The controller reads these by position, so this order is a contract with it.
            tbIdSql.Text = idSql;
            object[] campos = { lblFecha, lblCliente, lblFolio, lblTel1, lblTel2, lblTel3, lblTel4, lblDireccion, lblCorreo,
                                lblCantidad, lblTotal, dgvMovimientos, tbEstatus, tbIdCliente, tbContado, tbFactura, tbIdSql,
                                lblCodCliente, tbListaCliente, tbReferencia, lblSerie };
            controlador = new pedidoDetalleControlador(campos);
            controlador.cargarDatos();
            await controlador.cargarProducto();
            controlador.cargarReferencia();
            mostrarEstado();
        }

        /// <summary>
        /// Reloads the order after its lines changed: the header total is recalculated first.
        /// esNuevo moves the grid to the line just added.
        /// </summary>
        public async void actualizarDatos(bool esNuevo)
        {
            controlador.actualizarTotal();
            controlador.cargarDatos();
            await controlador.cargarProducto(esNuevo);
            mostrarEstado();
        }

        /// <summary>
        /// Shows the stored status and payment terms; payments apply only to credit orders.
        /// </summary>
        private void mostrarEstado()
        {
            cmbEstatus.SelectedIndex = Array.IndexOf(estatus, tbEstatus.Text);
            rbContado.Checked = tbContado.Text != "0";
            rbCredito.Checked = tbContado.Text == "0";
            chkFacturar.Checked = tbFactura.Text == "1";
            btnAbonos.Enabled = tbContado.Text == "0";
            mostrarDocumento();
        }

        /// <summary>
        /// An order whose document is already in the accounting system is not sent or invoiced again.
        /// </summary>
        private void mostrarDocumento()
        {
            btnEnviar.Enabled = btnFacturar.Enabled = !new abonosControlador(new object[3]).facturado(tbIdSql.Text);
        }

        private decimal total()
        {
            return decimal.Parse(lblTotal.Text, NumberStyles.Currency);
        }

        private void btnEstatus_Click(object sender, EventArgs e)
        {
            if (cmbEstatus.SelectedIndex < 0)
            {
                return;
            }
            controlador.actualizarEstatus(estatus[cmbEstatus.SelectedIndex]);
            actualizarDatos(false);
            MessageBox.Show("Estatus actualizado", "Estatus", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Finishes the order with its payment terms. A credit order keeps its whole total pending
        /// until payments are registered.
        /// </summary>
        private void btnTerminar_Click(object sender, EventArgs e)
        {
            object[] valores =
            {
                rbContado.Checked ? "1" : "0",
                chkFacturar.Checked ? "1" : "0",
                chkFacturar.Checked ? tbMontoFactura.Text : "0",
                "4",
                rbContado.Checked ? "0" : total().ToString(CultureInfo.InvariantCulture),
                tbIdSql.Text
            };
            controlador.actualizar(valores);
            actualizarDatos(false);
            MessageBox.Show("Pedido terminado", "Terminar pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private frmMovEditNew editor(bool nuevo)
        {
            return new frmMovEditNew(this)
            {
                idPedido = idPedido,
                idAgente = idAgente,
                sqlP = tbIdSql.Text,
                listaC = tbListaCliente.Text,
                nuevo = nuevo,
                dgvMov = dgvMovimientos,
                serie = lblSerie.Text,
                folio = Convert.ToInt32(lblFolio.Text)
            };
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            editor(true).ShowDialog();
        }

        private void btnEditar_Click(object sender, EventArgs e)
        {
            if (dgvMovimientos.CurrentRow == null)
            {
                MessageBox.Show("Seleccione un movimiento", "Editar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            frmMovEditNew frm = editor(false);
            frm.idMov = dgvMovimientos.CurrentRow.Cells["idSql"].Value.ToString();
            frm.ShowDialog();
        }

        private void dgvMovimientos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                btnEditar_Click(sender, e);
            }
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            if (dgvMovimientos.CurrentRow == null)
            {
                MessageBox.Show("Seleccione un movimiento", "Eliminar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("¿Eliminar el movimiento seleccionado?", "Eliminar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                && controlador.eliminarMov(dgvMovimientos.CurrentRow.Cells["idSql"].Value.ToString()))
            {
                actualizarDatos(false);
            }
        }

        private async void btnEnviar_Click(object sender, EventArgs e)
        {
            btnEnviar.Enabled = false;
            if (await controlador.enviarComercial())
            {
                actualizarDatos(false);
            }
            mostrarDocumento();
        }

        /// <summary>
        /// Invoices the lines that fit in the amount of the payment terms box.
        /// </summary>
        private async void btnFacturar_Click(object sender, EventArgs e)
        {
            try
            {
                if (!await controlador.facturar(Convert.ToDouble(tbMontoFactura.Text)))
                {
                    actualizarDatos(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Factura", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the order note to the temporary folder and sends it to the configured printer.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            string archivo = Path.Combine(Path.GetTempPath(), "Pedido " + lblSerie.Text + lblFolio.Text + ".pdf");
            try
            {
                controlador.imprimirPDF(archivo, controlador.parametros());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Impresión", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAbonos_Click(object sender, EventArgs e)
        {
            new frmAbonos(tbIdSql.Text, lblCodCliente.Text, total().ToString(CultureInfo.InvariantCulture)).ShowDialog();
            actualizarDatos(false);
        }

        private void frmPedidoDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
