/*
 * Lists orders held back for lack of stock and, for the chosen order, its lines with the quantity
 * ordered and the stock on hand. The constructor narrows the given orders through the controller
 * before the form loads. The Load handler turns that narrowed list into a table whose hidden idSql
 * column carries each order's id. Each selection change passes that id back to the controller to
 * fetch the lines shown below.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Admin_pedidos.controlador;
using Admin_pedidos.modelo.Entities;

namespace Admin_pedidos.vistas
{
    /// <summary>
    /// Orders that could not be sent for lack of stock. productos is the per-product total of all
    /// the orders with the stock read for it; only the orders holding a short product are listed.
    /// Choosing an order shows its lines, the short ones in yellow.
    /// </summary>
    public partial class frmDocumentoSinExistencia : Form
    {
        documentoSinExistenciaControlador controlador;
        List<Documento> documentos;

        public frmDocumentoSinExistencia(List<Documento> docs, List<Movimiento> productos)
        {
            InitializeComponent();
            controlador = new documentoSinExistenciaControlador();
            documentos = docs;
            // filtrarPedidos receives documentos by reference, so it may replace the list. The
            // Load handler reads whatever list is left here, which need not be the caller's docs.
            controlador.filtrarPedidos(ref documentos, productos);
        }

        private void frmDocumentoSinExistencia_Load(object sender, EventArgs e)
        {
            DataTable pedidos = new DataTable();
            // Typed as int and hidden in the grid; it is the key the selection handler passes to
            // getProductos.
            pedidos.Columns.Add("idSql", typeof(int));
            pedidos.Columns.Add("Serie");
            pedidos.Columns.Add("Folio");
            pedidos.Columns.Add("Cliente");
            pedidos.Columns.Add("Agente");
            // Typed as decimal so the "C" currency format set below applies; a plain text column
            // would show the raw value.
            pedidos.Columns.Add("Total", typeof(decimal));
            foreach (Documento d in documentos)
            {
                pedidos.Rows.Add(d.Id, d.Serie, d.Folio, d.CodClienteProv, d.CodAgente, d.Total);
            }
            dgvPedidos.DataSource = pedidos;
            dgvPedidos.Columns["idSql"].Visible = false;
            dgvPedidos.Columns["Total"].DefaultCellStyle.Format = "C";
            dgvPedidos.Columns["Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Shows the lines of the order now selected.
        /// </summary>
        private void dgvPedidos_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvPedidos.CurrentRow == null)
            {
                return;
            }
            // The header renames below expect the returned table to have these four column names;
            // if one is missing, the column indexer throws.
            dgvProductos.DataSource = controlador.getProductos(dgvPedidos.CurrentRow.Cells["idSql"].Value.ToString());
            dgvProductos.Columns["CCODIGOPRODUCTO"].HeaderText = "Código";
            dgvProductos.Columns["CNOMBREPRODUCTO"].HeaderText = "Producto";
            dgvProductos.Columns["cantidad"].HeaderText = "Cantidad";
            dgvProductos.Columns["existencia"].HeaderText = "Existencia";
        }

        private void dgvProductos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewRow fila = dgvProductos.Rows[e.RowIndex];
            // A line is short when stock is below the quantity ordered. For example, existencia 3
            // against cantidad 5 paints the row yellow, while 5 against 5 leaves it white.
            bool falta = Convert.ToDecimal(fila.Cells["existencia"].Value) < Convert.ToDecimal(fila.Cells["cantidad"].Value);
            // White is assigned explicitly so a row that no longer falls short doesn't keep a
            // yellow set on an earlier formatting pass.
            fila.DefaultCellStyle.BackColor = falta ? Color.Yellow : Color.White;
        }

        private void frmDocumentoSinExistencia_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
