using System;
using System.Globalization;
using System.Windows.Forms;
using Admin_pedidos.controlador;

namespace Admin_pedidos.vistas
{
    /// <summary>
    /// Payments of a credit order and its invoice. id is the order's idSql and total its total
    /// (invariant format); the pending balance is the total less the payments listed.
    /// </summary>
    public partial class frmAbonos : Form
    {
        abonosControlador controlador;
        string id, codCliente;
        double total;

        public frmAbonos(string id, string codCliente, string total)
        {
            InitializeComponent();
            this.id = id;
            this.codCliente = codCliente;
            this.total = double.Parse(total, CultureInfo.InvariantCulture);
        }

        private void frmAbonos_Load(object sender, EventArgs e)
        {
            // The controller reads these by position: method combo, amount box, payments grid.
            object[] campos = { cmbMetodo, tbAbono, dgvAbonos };
            controlador = new abonosControlador(campos);
            cmbMetodo.SelectedIndex = 0;
            controlador.cargarDatos(id);
            lblTotal.Text = total.ToString("C");
            lblPendiente.Text = pendiente().ToString("C");
            // An order is invoiced once.
            btnFacturar.Enabled = !controlador.facturado(id);
        }

        private double pendiente()
        {
            double abonado = 0;
            foreach (DataGridViewRow fila in dgvAbonos.Rows)
            {
                abonado += Convert.ToDouble(fila.Cells[3].Value);
            }
            return total - abonado;
        }

        private void btnAbonar_Click(object sender, EventArgs e)
        {
            double abono;
            if (!double.TryParse(tbAbono.Text, out abono) || abono <= 0)
            {
                MessageBox.Show("Debe agregar una cantidad válida", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                tbAbono.Focus();
                return;
            }
            if (controlador.registrarAbono(id, pendiente() - abono))
            {
                lblPendiente.Text = pendiente().ToString("C");
                tbAbono.Text = "";
                MessageBox.Show("Abono registrado", "Abonos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnFacturar_Click(object sender, EventArgs e)
        {
            try
            {
                btnFacturar.Enabled = !controlador.facturar(id, codCliente, total.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Factura", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmAbonos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
