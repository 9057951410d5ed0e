/*
 * Lists products with their quantity and stock from a DataTable handed to the constructor. On Load
 * it binds the table, renames the visible headers and hides existenciaSuficiente, and rows where
 * that flag is false are painted yellow. Escape closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Admin_pedidos.Properties;

namespace Admin_pedidos.vistas;

public partial class frmProductoExistencia : Form
{
    private DataTable _dtProductos;

    private IContainer components;
    private DataGridView dgvProductos;
        
    public frmProductoExistencia(DataTable productos)
    {
        InitializeComponent();
        _dtProductos = productos;
    }

    private void frmProductoExistencia_Load(object sender, EventArgs e)
    {
        cargarDatos();
    }

    private void cargarDatos()
    {
        // The table must contain CCODIGOPRODUCTO, CNOMBREPRODUCTO, cantidad, existencia and
        // existenciaSuficiente; a missing name makes Columns[...] return null and the following
        // line throws.
        dgvProductos.DataSource = _dtProductos;
        dgvProductos.Columns["CCODIGOPRODUCTO"].HeaderText = "Código";
        dgvProductos.Columns["CNOMBREPRODUCTO"].HeaderText = "Producto";
        dgvProductos.Columns["cantidad"].HeaderText = "Cantidad";
        dgvProductos.Columns["existencia"].HeaderText = "Existencia";
        dgvProductos.Columns["existenciaSuficiente"].Visible = false;
        dgvProductos.Columns["CCODIGOPRODUCTO"].AutoSizeMode =
            DataGridViewAutoSizeColumnMode.AllCells;
        dgvProductos.Columns["cantidad"].AutoSizeMode =
            DataGridViewAutoSizeColumnMode.AllCells;
        dgvProductos.Columns["existencia"].AutoSizeMode =
            DataGridViewAutoSizeColumnMode.AllCells;
        dgvProductos.Columns["cantidad"].DefaultCellStyle.Alignment =
            DataGridViewContentAlignment.MiddleRight;
        dgvProductos.Columns["existencia"].DefaultCellStyle.Alignment =
            DataGridViewContentAlignment.MiddleRight;

    }

    private void dgvProductos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        for (int i = 0; i < dgvProductos.Rows.Count; i++)
        {
            // Every row is recoloured on each formatting event, and the cell must hold a bool, so
            // a DBNull value there throws on the cast.
            if(!(bool)dgvProductos.Rows[i].Cells["existenciaSuficiente"].Value)
            {
                dgvProductos.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
            }
            else
            {
                dgvProductos.Rows[i].DefaultCellStyle.BackColor = Color.White;
            }

        }
    }

    private void frmProductoExistencia_KeyDown(object sender, KeyEventArgs e)
    {
        // Reached even when the grid has focus, because KeyPreview is set in InitializeComponent.
        if(e.KeyCode == Keys.Escape)
        {
            this.Close();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frmProductoExistencia));
        this.dgvProductos = new DataGridView();
        ((ISupportInitialize)this.dgvProductos).BeginInit();
        this.SuspendLayout();
        // 
        // dgvProductos
        // 
        this.dgvProductos.AllowUserToAddRows = false;
        this.dgvProductos.AllowUserToDeleteRows = false;
        this.dgvProductos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.dgvProductos.BackgroundColor = Color.FromArgb(251, 251, 251);
        this.dgvProductos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvProductos.Location = new Point(12, 12);
        this.dgvProductos.Name = "dgvProductos";
        this.dgvProductos.ReadOnly = true;
        this.dgvProductos.RowHeadersVisible = false;
        this.dgvProductos.RowTemplate.ReadOnly = true;
        this.dgvProductos.RowTemplate.Resizable = DataGridViewTriState.False;
        this.dgvProductos.Size = new Size(535, 339);
        this.dgvProductos.TabIndex = 0;
        this.dgvProductos.CellFormatting += this.dgvProductos_CellFormatting;
        // 
        // frmProductoExistencia
        // 
        this.AutoScaleDimensions = new SizeF(7F, 16F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(251, 251, 251);
        this.ClientSize = new Size(559, 363);
        this.Controls.Add(this.dgvProductos);
        this.Font = new Font("Arial", 10F);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject("$this.Icon");
        this.KeyPreview = true;
        this.Margin = new Padding(4, 4, 4, 4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmProductoExistencia";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Productos";
        this.Load += this.frmProductoExistencia_Load;
        this.KeyDown += this.frmProductoExistencia_KeyDown;
        ((ISupportInitialize)this.dgvProductos).EndInit();
        this.ResumeLayout(false);
    }
}
