/*
 * Shows one order from the history. On Load it builds a historicoDetalleControlador from idSQL and
 * the controls it fills, awaits cargarDatos, then shows the release panel only if estaEnComercial
 * was set and the error panel if the controller flags the document. Clicking a grid row copies
 * that row's Detalle text into tbDetalle, and formatting paints rows whose Detalle is not a known
 * status yellow. The release button asks the controller to release the document and closes the
 * form with DialogResult.OK on success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Admin_pedidos.Properties;
using Admin_pedidos.controlador;

namespace Admin_pedidos.vistas ;

public class frmHistoricoDetalle : Form
{
    public frmHistoricoDetalle()
    {
        InitializeComponent();
    }

    private historicoDetalleControlador controlador;
    /// <summary>
    /// The caller must set idSQL and estaEnComercial before the form loads, because Load reads them
    /// only once.
    /// </summary>
    public string idSQL;
    public bool estaEnComercial = false;
    private bool documentoConError;

    private IContainer components;
    private DataGridView dgvMovimientos;
    private TextBox tbDetalle;
    private Panel pnlLiberar;
    private Button btnLiberar;
    private Label label1;
    private Label lblFecha;
    private Label label3;
    private Label label5;
    private Label lblSerieFolioComercial;
    private Label label7;
    private Label lblcliente;
    private Label label9;
    private Label codCliente;
    private Label label2;
    private Label label4;
    private Label lblFolio;
    private GroupBox groupBox1;
    private Label label6;
    private Label label8;
    private Label lblTotal;
    private Label label20;
    private Label label21;
    private Label lblCantidad;
    private Label label10;
    private Panel pnlErrorDocumento;
    private Label lblErrorDocumento;
    private Label label11;
    private Label lblSerie;
    private Label label13;
        
    private async void frmHistoricoDetalle_Load(object sender, EventArgs e)
    {
        // documentoConError goes in boxed, as a copy of its current value (false here), so nothing
        // the controller does reaches this field directly.
        object[] objetos =
        {
            this.idSQL,
            this.lblFecha,
            this.lblcliente,
            this.codCliente,
            this.lblFolio,
            this.lblCantidad,
            this.lblTotal,
            this.dgvMovimientos,
            this.tbDetalle,
            this.lblSerieFolioComercial,
            this.documentoConError,
            this.lblSerie
        };
            
        controlador = new(objetos!);
            
        // Awaited so the panel visibility set below reflects the loaded order rather than the
        // designer defaults.
        await controlador.cargarDatos();

        this.pnlLiberar.Visible = this.estaEnComercial;

        // Takes back the flag that the controller set while loading the order.
        this.documentoConError = controlador.documentoConError;
        this.pnlErrorDocumento.Visible = this.documentoConError;
    }

    private void dgvMovimientos_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if(e.ColumnIndex >= 0 && e.RowIndex >= 0) // Si no se ha hecho clic en una de las cabeceras
        {
            dgvMovimientos.Rows[e.RowIndex].Selected = true;
            // Aaparte la razon unica de que se haga así es para comodidad de al usuario y no tenga que poner los cursores del teclado para desplezare
            // a traves de todo el datagridview

            // selecciona la columna detalle y lo pone en el campo de texto
            if (!documentoConError)
            {
                this.tbDetalle.Text = dgvMovimientos.Rows[e.RowIndex].Cells["Detalle"].Value.ToString();
            }
        }
    }
    
    // para detallar que en el campo de detalles cambia de color de fondo en cierto casos
    // para comodidad adicional del usuario, acerca de que movimiento miirar
    private void dgvMovimientos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        // Runs on every cell formatting event but recolours every row, not just e's cell. The
        // trimmed Detalle text is compared with four status texts and the empty string. For
        // example, " Surtiendo " trims to a match and stays white, while any other text turns the
        // row yellow.
        bool flag = false;
        for (int i = 0; i < dgvMovimientos.Rows.Count; i++)
        {
            switch(dgvMovimientos.Rows[i].Cells["Detalle"].Value.ToString().Trim())
            {
                case "Pendiente por surtir":
                    flag = false;
                    break;
                case "Surtiendo":
                    flag = false;
                    break;
                case "Finalizado":
                    flag = false;
                    break;
                case "Pedido cancelado":
                    flag = false;
                    break;
                case "":
                    flag = false;
                    break;
                default:
                    flag = true;
                    break;
            }
            if(flag)
            {
                dgvMovimientos.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
            }
            else
            {
                dgvMovimientos.Rows[i].DefaultCellStyle.BackColor = Color.White;
            }
        }
    }
        
    private async void btnLiberar_Click(object sender, EventArgs e)
    {
        // On false nothing happens and the form stays open. On true, DialogResult is set before
        // the message so the caller sees OK, and then the form is disposed.
        if (await controlador.liberarDocumento())
        {
            this.DialogResult = DialogResult.OK;
            MessageBox.Show("Pedido liberado con éxito.", "Liberar pedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Dispose();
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

    /// <summary>
    /// Builds the layout and wires the Load, CellClick, CellFormatting and Click handlers.
    /// pnlErrorDocumento starts hidden, so only Load can reveal it.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frmHistoricoDetalle));
        this.dgvMovimientos = new DataGridView();
        this.tbDetalle = new TextBox();
        this.pnlLiberar = new Panel();
        this.btnLiberar = new Button();
        this.label1 = new Label();
        this.lblFecha = new Label();
        this.label3 = new Label();
        this.label5 = new Label();
        this.lblSerieFolioComercial = new Label();
        this.label7 = new Label();
        this.lblcliente = new Label();
        this.label9 = new Label();
        this.codCliente = new Label();
        this.label2 = new Label();
        this.label4 = new Label();
        this.lblFolio = new Label();
        this.groupBox1 = new GroupBox();
        this.label6 = new Label();
        this.label8 = new Label();
        this.lblTotal = new Label();
        this.label20 = new Label();
        this.label21 = new Label();
        this.lblCantidad = new Label();
        this.label10 = new Label();
        this.pnlErrorDocumento = new Panel();
        this.lblErrorDocumento = new Label();
        this.label11 = new Label();
        this.lblSerie = new Label();
        this.label13 = new Label();
        ((ISupportInitialize)this.dgvMovimientos).BeginInit();
        this.pnlLiberar.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.pnlErrorDocumento.SuspendLayout();
        this.SuspendLayout();
        // 
        // dgvMovimientos
        // 
        this.dgvMovimientos.AllowUserToAddRows = false;
        this.dgvMovimientos.AllowUserToDeleteRows = false;
        this.dgvMovimientos.AllowUserToResizeRows = false;
        this.dgvMovimientos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.dgvMovimientos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.dgvMovimientos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvMovimientos.Location = new Point(12, 168);
        this.dgvMovimientos.Name = "dgvMovimientos";
        this.dgvMovimientos.ReadOnly = true;
        this.dgvMovimientos.RowHeadersVisible = false;
        this.dgvMovimientos.Size = new Size(759, 239);
        this.dgvMovimientos.TabIndex = 0;
        this.dgvMovimientos.CellClick += this.dgvMovimientos_CellClick;
        this.dgvMovimientos.CellFormatting += this.dgvMovimientos_CellFormatting;
        // 
        // tbDetalle
        // 
        this.tbDetalle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.tbDetalle.Location = new Point(777, 168);
        this.tbDetalle.Multiline = true;
        this.tbDetalle.Name = "tbDetalle";
        this.tbDetalle.ReadOnly = true;
        this.tbDetalle.Size = new Size(325, 148);
        this.tbDetalle.TabIndex = 1;
        // 
        // pnlLiberar
        // 
        this.pnlLiberar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        this.pnlLiberar.BackColor = Color.Transparent;
        this.pnlLiberar.Controls.Add(this.btnLiberar);
        this.pnlLiberar.Location = new Point(777, 321);
        this.pnlLiberar.Name = "pnlLiberar";
        this.pnlLiberar.Size = new Size(325, 109);
        this.pnlLiberar.TabIndex = 2;
        // 
        // btnLiberar
        // 
        this.btnLiberar.AutoSize = true;
        this.btnLiberar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.btnLiberar.BackColor = Color.FromArgb(0, 120, 215);
        this.btnLiberar.Dock = DockStyle.Top;
        this.btnLiberar.FlatStyle = FlatStyle.Flat;
        this.btnLiberar.ForeColor = Color.White;
        this.btnLiberar.Location = new Point(0, 0);
        this.btnLiberar.Name = "btnLiberar";
        this.btnLiberar.Size = new Size(325, 28);
        this.btnLiberar.TabIndex = 0;
        this.btnLiberar.TabStop = false;
        this.btnLiberar.Text = "Liberar de comercial";
        this.btnLiberar.UseVisualStyleBackColor = false;
        this.btnLiberar.Click += this.btnLiberar_Click;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new Point(11, 25);
        this.label1.Name = "label1";
        this.label1.Size = new Size(51, 16);
        this.label1.TabIndex = 3;
        this.label1.Text = "Fecha:";
        // 
        // lblFecha
        // 
        this.lblFecha.AutoSize = true;
        this.lblFecha.Location = new Point(72, 25);
        this.lblFecha.Name = "lblFecha";
        this.lblFecha.Size = new Size(79, 16);
        this.lblFecha.TabIndex = 4;
        this.lblFecha.Text = "07/06/2022";
        this.lblFecha.TextAlign = ContentAlignment.TopRight;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new Point(11, 64);
        this.label3.Name = "label3";
        this.label3.Size = new Size(55, 16);
        this.label3.TabIndex = 5;
        this.label3.Text = "Cliente:";
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new Point(11, 121);
        this.label5.Name = "label5";
        this.label5.Size = new Size(74, 16);
        this.label5.TabIndex = 7;
        this.label5.Text = "Comercial:";
        // 
        // lblSerieFolioComercial
        // 
        this.lblSerieFolioComercial.AutoSize = true;
        this.lblSerieFolioComercial.Location = new Point(91, 121);
        this.lblSerieFolioComercial.Name = "lblSerieFolioComercial";
        this.lblSerieFolioComercial.Size = new Size(45, 16);
        this.lblSerieFolioComercial.TabIndex = 8;
        this.lblSerieFolioComercial.Text = "label6";
        // 
        // label7
        // 
        this.label7.BorderStyle = BorderStyle.FixedSingle;
        this.label7.Location = new Point(71, 41);
        this.label7.Name = "label7";
        this.label7.Size = new Size(80, 2);
        this.label7.TabIndex = 9;
        // 
        // lblcliente
        // 
        this.lblcliente.Location = new Point(71, 86);
        this.lblcliente.Name = "lblcliente";
        this.lblcliente.Size = new Size(222, 19);
        this.lblcliente.TabIndex = 26;
        this.lblcliente.Text = "(Ninguno)";
        // 
        // label9
        // 
        this.label9.BorderStyle = BorderStyle.FixedSingle;
        this.label9.Location = new Point(71, 80);
        this.label9.Name = "label9";
        this.label9.Size = new Size(289, 2);
        this.label9.TabIndex = 25;
        // 
        // codCliente
        // 
        this.codCliente.AutoSize = true;
        this.codCliente.Location = new Point(72, 64);
        this.codCliente.Name = "codCliente";
        this.codCliente.Size = new Size(45, 16);
        this.codCliente.TabIndex = 27;
        this.codCliente.Text = "label2";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new Point(312, 25);
        this.label2.Name = "label2";
        this.label2.Size = new Size(42, 16);
        this.label2.TabIndex = 28;
        this.label2.Text = "Folio:";
        // 
        // label4
        // 
        this.label4.BorderStyle = BorderStyle.FixedSingle;
        this.label4.Location = new Point(360, 41);
        this.label4.Name = "label4";
        this.label4.Size = new Size(80, 2);
        this.label4.TabIndex = 30;
        // 
        // lblFolio
        // 
        this.lblFolio.Location = new Point(361, 25);
        this.lblFolio.Name = "lblFolio";
        this.lblFolio.Size = new Size(79, 16);
        this.lblFolio.TabIndex = 29;
        this.lblFolio.Text = "10";
        this.lblFolio.TextAlign = ContentAlignment.TopRight;
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.label11);
        this.groupBox1.Controls.Add(this.lblSerie);
        this.groupBox1.Controls.Add(this.label13);
        this.groupBox1.Controls.Add(this.label6);
        this.groupBox1.Controls.Add(this.lblcliente);
        this.groupBox1.Controls.Add(this.label4);
        this.groupBox1.Controls.Add(this.label1);
        this.groupBox1.Controls.Add(this.lblFolio);
        this.groupBox1.Controls.Add(this.lblFecha);
        this.groupBox1.Controls.Add(this.label2);
        this.groupBox1.Controls.Add(this.label3);
        this.groupBox1.Controls.Add(this.label5);
        this.groupBox1.Controls.Add(this.label9);
        this.groupBox1.Controls.Add(this.lblSerieFolioComercial);
        this.groupBox1.Controls.Add(this.codCliente);
        this.groupBox1.Controls.Add(this.label7);
        this.groupBox1.Location = new Point(12, 12);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new Size(455, 150);
        this.groupBox1.TabIndex = 31;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Datos de pedido";
        // 
        // label6
        // 
        this.label6.BorderStyle = BorderStyle.FixedSingle;
        this.label6.Location = new Point(90, 138);
        this.label6.Name = "label6";
        this.label6.Size = new Size(80, 2);
        this.label6.TabIndex = 31;
        // 
        // label8
        // 
        this.label8.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.label8.BorderStyle = BorderStyle.FixedSingle;
        this.label8.Location = new Point(89, 428);
        this.label8.Name = "label8";
        this.label8.Size = new Size(80, 2);
        this.label8.TabIndex = 37;
        // 
        // lblTotal
        // 
        this.lblTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.lblTotal.Font = new Font("Arial", 12F);
        this.lblTotal.Location = new Point(628, 410);
        this.lblTotal.Name = "lblTotal";
        this.lblTotal.Size = new Size(140, 18);
        this.lblTotal.TabIndex = 36;
        this.lblTotal.Text = "$100,000.00";
        this.lblTotal.TextAlign = ContentAlignment.TopRight;
        // 
        // label20
        // 
        this.label20.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.label20.BorderStyle = BorderStyle.FixedSingle;
        this.label20.Location = new Point(631, 428);
        this.label20.Name = "label20";
        this.label20.Size = new Size(140, 2);
        this.label20.TabIndex = 35;
        // 
        // label21
        // 
        this.label21.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.label21.AutoSize = true;
        this.label21.Font = new Font("Arial", 12F);
        this.label21.Location = new Point(581, 412);
        this.label21.Name = "label21";
        this.label21.Size = new Size(44, 18);
        this.label21.TabIndex = 34;
        this.label21.Text = "Total:";
        // 
        // lblCantidad
        // 
        this.lblCantidad.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.lblCantidad.Location = new Point(89, 413);
        this.lblCantidad.Name = "lblCantidad";
        this.lblCantidad.Size = new Size(80, 15);
        this.lblCantidad.TabIndex = 33;
        this.lblCantidad.Text = "10";
        this.lblCantidad.TextAlign = ContentAlignment.TopRight;
        // 
        // label10
        // 
        this.label10.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.label10.AutoSize = true;
        this.label10.Location = new Point(12, 414);
        this.label10.Name = "label10";
        this.label10.Size = new Size(71, 16);
        this.label10.TabIndex = 32;
        this.label10.Text = "Productos";
        // 
        // pnlErrorDocumento
        // 
        this.pnlErrorDocumento.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.pnlErrorDocumento.Controls.Add(this.lblErrorDocumento);
        this.pnlErrorDocumento.Location = new Point(473, 12);
        this.pnlErrorDocumento.Name = "pnlErrorDocumento";
        this.pnlErrorDocumento.Size = new Size(629, 150);
        this.pnlErrorDocumento.TabIndex = 38;
        this.pnlErrorDocumento.Visible = false;
        // 
        // lblErrorDocumento
        // 
        this.lblErrorDocumento.Dock = DockStyle.Fill;
        this.lblErrorDocumento.Font = new Font("Arial Unicode MS", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lblErrorDocumento.ForeColor = Color.Brown;
        this.lblErrorDocumento.Location = new Point(0, 0);
        this.lblErrorDocumento.Name = "lblErrorDocumento";
        this.lblErrorDocumento.Size = new Size(629, 150);
        this.lblErrorDocumento.TabIndex = 0;
        this.lblErrorDocumento.Text = "Error a nivel documento";
        this.lblErrorDocumento.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // label11
        // 
        this.label11.BorderStyle = BorderStyle.FixedSingle;
        this.label11.Location = new Point(222, 41);
        this.label11.Name = "label11";
        this.label11.Size = new Size(80, 2);
        this.label11.TabIndex = 34;
        // 
        // lblSerie
        // 
        this.lblSerie.Location = new Point(223, 25);
        this.lblSerie.Name = "lblSerie";
        this.lblSerie.Size = new Size(79, 16);
        this.lblSerie.TabIndex = 33;
        this.lblSerie.Text = "A";
        // 
        // label13
        // 
        this.label13.AutoSize = true;
        this.label13.Location = new Point(174, 25);
        this.label13.Name = "label13";
        this.label13.Size = new Size(44, 16);
        this.label13.TabIndex = 32;
        this.label13.Text = "Serie:";
        // 
        // frmHistoricoDetalle
        // 
        this.AutoScaleDimensions = new SizeF(7F, 16F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(251, 251, 251);
        this.ClientSize = new Size(1114, 442);
        this.Controls.Add(this.pnlErrorDocumento);
        this.Controls.Add(this.label8);
        this.Controls.Add(this.lblTotal);
        this.Controls.Add(this.label20);
        this.Controls.Add(this.label21);
        this.Controls.Add(this.lblCantidad);
        this.Controls.Add(this.label10);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.pnlLiberar);
        this.Controls.Add(this.tbDetalle);
        this.Controls.Add(this.dgvMovimientos);
        this.Font = new Font("Arial", 10F);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject("$this.Icon");
        this.KeyPreview = true;
        this.Margin = new Padding(4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new Size(1130, 481);
        this.Name = "frmHistoricoDetalle";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Detalle Pedido";
        this.Load += this.frmHistoricoDetalle_Load;
        ((ISupportInitialize)this.dgvMovimientos).EndInit();
        this.pnlLiberar.ResumeLayout(false);
        this.pnlLiberar.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.pnlErrorDocumento.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
