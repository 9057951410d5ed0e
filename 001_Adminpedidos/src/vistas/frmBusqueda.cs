using System;
using System.Windows.Forms;
using Admin_pedidos.controlador;

namespace Admin_pedidos.vistas
{
    /// <summary>
    /// F3 search dialog. tipo chooses the catalog: C customers, P products, A agents, CP
    /// suppliers. On a choice it returns DialogResult.OK with the row's Código in cod.
    /// </summary>
    public partial class frmBusqueda : Form
    {
        public string cod;
        private string tipo;
        busquedaControlador controlador;

        public frmBusqueda(string tipo)
        {
            InitializeComponent();
            this.tipo = tipo;
            controlador = new busquedaControlador();
            switch (tipo)
            {
                case "C":
                    Text = "Buscar cliente";
                    break;
                case "P":
                    Text = "Buscar producto";
                    break;
                case "A":
                    Text = "Buscar agente";
                    break;
                case "CP":
                    Text = "Buscar proveedor";
                    break;
            }
        }

        private void frmBusqueda_Load(object sender, EventArgs e)
        {
            cargarDatos();
        }

        private void cargarDatos()
        {
            dgvDatos.DataSource = controlador.Datos(tipo, tbBusqueda.Text);
            if (dgvDatos.Columns.Count > 0)
            {
                dgvDatos.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
        }

        private void tbBusqueda_TextChanged(object sender, EventArgs e)
        {
            cargarDatos();
        }

        /// <summary>
        /// Takes the Código of the current row; nothing happens when the grid is empty.
        /// </summary>
        private void seleccionar()
        {
            if (dgvDatos.CurrentRow == null)
            {
                return;
            }
            cod = dgvDatos.CurrentRow.Cells["Código"].Value.ToString();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void tbBusqueda_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    seleccionar();
                    break;
                case Keys.Up:
                case Keys.Down:
                    dgvDatos.Focus();
                    break;
            }
        }

        private void dgvDatos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Keeps the grid from moving to the next row before the choice is read.
                e.Handled = true;
                seleccionar();
            }
        }

        private void dgvDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                seleccionar();
            }
        }

        private void frmBusqueda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
