namespace Admin_pedidos.vistas
{
    partial class frmMovEditNew
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMovEditNew));
            this.tbCodPro = new System.Windows.Forms.TextBox();
            this.tbCantidad = new System.Windows.Forms.TextBox();
            this.lblProducto = new System.Windows.Forms.Label();
            this.lblCantidad = new System.Windows.Forms.Label();
            this.lblProducSu = new System.Windows.Forms.Label();
            this.lblUnidad = new System.Windows.Forms.Label();
            this.cmbUnidad = new System.Windows.Forms.ComboBox();
            this.dgvProSu = new System.Windows.Forms.DataGridView();
            this.cmbPrecio = new System.Windows.Forms.ComboBox();
            this.lblPrecio = new System.Windows.Forms.Label();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.tbIdP = new System.Windows.Forms.TextBox();
            this.btF3Pro = new System.Windows.Forms.Button();
            this.tbUnib = new System.Windows.Forms.TextBox();
            this.tbImp1 = new System.Windows.Forms.TextBox();
            this.tbImp2 = new System.Windows.Forms.TextBox();
            this.cmbAlmacen = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSu)).BeginInit();
            this.SuspendLayout();
            // 
            // tbCodPro
            // 
            this.tbCodPro.Location = new System.Drawing.Point(87, 21);
            this.tbCodPro.Name = "tbCodPro";
            this.tbCodPro.Size = new System.Drawing.Size(240, 23);
            this.tbCodPro.TabIndex = 0;
            this.tbCodPro.TextChanged += new System.EventHandler(this.tbCodPro_TextChanged);
            this.tbCodPro.Enter += new System.EventHandler(this.tbCodPro_Enter);
            this.tbCodPro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodPro_KeyDown);
            this.tbCodPro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCodPro_KeyPress);
            this.tbCodPro.Leave += new System.EventHandler(this.tbCodPro_Leave);
            // 
            // tbCantidad
            // 
            this.tbCantidad.Location = new System.Drawing.Point(87, 67);
            this.tbCantidad.Name = "tbCantidad";
            this.tbCantidad.Size = new System.Drawing.Size(121, 23);
            this.tbCantidad.TabIndex = 1;
            this.tbCantidad.TextChanged += new System.EventHandler(this.tbCantidad_TextChanged);
            this.tbCantidad.Enter += new System.EventHandler(this.tbCantidad_Enter);
            this.tbCantidad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCantidad_KeyDown);
            this.tbCantidad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCantidad_KeyPress);
            this.tbCantidad.Leave += new System.EventHandler(this.tbCantidad_Leave);
            // 
            // lblProducto
            // 
            this.lblProducto.AutoSize = true;
            this.lblProducto.Location = new System.Drawing.Point(12, 24);
            this.lblProducto.Name = "lblProducto";
            this.lblProducto.Size = new System.Drawing.Size(68, 16);
            this.lblProducto.TabIndex = 2;
            this.lblProducto.Text = "Producto:";
            // 
            // lblCantidad
            // 
            this.lblCantidad.AutoSize = true;
            this.lblCantidad.Location = new System.Drawing.Point(12, 70);
            this.lblCantidad.Name = "lblCantidad";
            this.lblCantidad.Size = new System.Drawing.Size(68, 16);
            this.lblCantidad.TabIndex = 3;
            this.lblCantidad.Text = "Cantidad:";
            // 
            // lblProducSu
            // 
            this.lblProducSu.AutoSize = true;
            this.lblProducSu.Location = new System.Drawing.Point(84, 47);
            this.lblProducSu.Name = "lblProducSu";
            this.lblProducSu.Size = new System.Drawing.Size(0, 16);
            this.lblProducSu.TabIndex = 4;
            // 
            // lblUnidad
            // 
            this.lblUnidad.AutoSize = true;
            this.lblUnidad.Location = new System.Drawing.Point(25, 99);
            this.lblUnidad.Name = "lblUnidad";
            this.lblUnidad.Size = new System.Drawing.Size(55, 16);
            this.lblUnidad.TabIndex = 5;
            this.lblUnidad.Text = "Unidad:";
            // 
            // cmbUnidad
            // 
            this.cmbUnidad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnidad.FormattingEnabled = true;
            this.cmbUnidad.Location = new System.Drawing.Point(87, 96);
            this.cmbUnidad.Name = "cmbUnidad";
            this.cmbUnidad.Size = new System.Drawing.Size(121, 24);
            this.cmbUnidad.TabIndex = 6;
            this.cmbUnidad.SelectedIndexChanged += new System.EventHandler(this.cmbUnidad_SelectedIndexChanged);
            this.cmbUnidad.Enter += new System.EventHandler(this.cmbUnidad_Enter);
            this.cmbUnidad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbUnidad_KeyDown);
            this.cmbUnidad.Leave += new System.EventHandler(this.cmbUnidad_Leave);
            // 
            // dgvProSu
            // 
            this.dgvProSu.AllowUserToAddRows = false;
            this.dgvProSu.AllowUserToDeleteRows = false;
            this.dgvProSu.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProSu.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProSu.Location = new System.Drawing.Point(87, 47);
            this.dgvProSu.Name = "dgvProSu";
            this.dgvProSu.ReadOnly = true;
            this.dgvProSu.RowHeadersVisible = false;
            this.dgvProSu.Size = new System.Drawing.Size(240, 14);
            this.dgvProSu.TabIndex = 7;
            this.dgvProSu.Visible = false;
            this.dgvProSu.Enter += new System.EventHandler(this.dgvProSu_Enter);
            this.dgvProSu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProSu_KeyDown);
            this.dgvProSu.Leave += new System.EventHandler(this.dgvProSu_Leave);
            // 
            // cmbPrecio
            // 
            this.cmbPrecio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrecio.FormattingEnabled = true;
            this.cmbPrecio.Location = new System.Drawing.Point(87, 155);
            this.cmbPrecio.Name = "cmbPrecio";
            this.cmbPrecio.Size = new System.Drawing.Size(121, 24);
            this.cmbPrecio.TabIndex = 9;
            this.cmbPrecio.Enter += new System.EventHandler(this.cmbPrecio_Enter);
            this.cmbPrecio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbPrecio_KeyDown);
            this.cmbPrecio.Leave += new System.EventHandler(this.cmbPrecio_Leave);
            // 
            // lblPrecio
            // 
            this.lblPrecio.AutoSize = true;
            this.lblPrecio.Location = new System.Drawing.Point(29, 158);
            this.lblPrecio.Name = "lblPrecio";
            this.lblPrecio.Size = new System.Drawing.Size(51, 16);
            this.lblPrecio.TabIndex = 8;
            this.lblPrecio.Text = "Precio:";
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(227, 202);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(100, 28);
            this.btnGuardar.TabIndex = 10;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            this.btnGuardar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnGuardar_KeyDown);
            // 
            // tbIdP
            // 
            this.tbIdP.Location = new System.Drawing.Point(317, 96);
            this.tbIdP.Name = "tbIdP";
            this.tbIdP.Size = new System.Drawing.Size(10, 23);
            this.tbIdP.TabIndex = 11;
            this.tbIdP.Visible = false;
            // 
            // btF3Pro
            // 
            this.btF3Pro.FlatAppearance.BorderSize = 0;
            this.btF3Pro.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btF3Pro.Location = new System.Drawing.Point(289, 21);
            this.btF3Pro.Name = "btF3Pro";
            this.btF3Pro.Size = new System.Drawing.Size(38, 23);
            this.btF3Pro.TabIndex = 12;
            this.btF3Pro.TabStop = false;
            this.btF3Pro.Text = "F3";
            this.btF3Pro.UseVisualStyleBackColor = true;
            this.btF3Pro.Click += new System.EventHandler(this.btF3Pro_Click);
            // 
            // tbUnib
            // 
            this.tbUnib.Location = new System.Drawing.Point(274, 96);
            this.tbUnib.Name = "tbUnib";
            this.tbUnib.Size = new System.Drawing.Size(23, 23);
            this.tbUnib.TabIndex = 13;
            this.tbUnib.Visible = false;
            // 
            // tbImp1
            // 
            this.tbImp1.Location = new System.Drawing.Point(227, 96);
            this.tbImp1.Name = "tbImp1";
            this.tbImp1.Size = new System.Drawing.Size(23, 23);
            this.tbImp1.TabIndex = 14;
            this.tbImp1.Visible = false;
            // 
            // tbImp2
            // 
            this.tbImp2.Location = new System.Drawing.Point(227, 126);
            this.tbImp2.Name = "tbImp2";
            this.tbImp2.Size = new System.Drawing.Size(23, 23);
            this.tbImp2.TabIndex = 15;
            this.tbImp2.Visible = false;
            // 
            // cmbAlmacen
            // 
            this.cmbAlmacen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlmacen.FormattingEnabled = true;
            this.cmbAlmacen.Location = new System.Drawing.Point(87, 125);
            this.cmbAlmacen.Name = "cmbAlmacen";
            this.cmbAlmacen.Size = new System.Drawing.Size(121, 24);
            this.cmbAlmacen.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 129);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 16);
            this.label1.TabIndex = 16;
            this.label1.Text = "Almacén:";
            // 
            // frmMovEditNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(347, 242);
            this.Controls.Add(this.cmbAlmacen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbImp2);
            this.Controls.Add(this.tbImp1);
            this.Controls.Add(this.dgvProSu);
            this.Controls.Add(this.tbUnib);
            this.Controls.Add(this.btF3Pro);
            this.Controls.Add(this.tbIdP);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.cmbPrecio);
            this.Controls.Add(this.lblPrecio);
            this.Controls.Add(this.cmbUnidad);
            this.Controls.Add(this.lblUnidad);
            this.Controls.Add(this.lblProducSu);
            this.Controls.Add(this.lblCantidad);
            this.Controls.Add(this.lblProducto);
            this.Controls.Add(this.tbCantidad);
            this.Controls.Add(this.tbCodPro);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMovEditNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Movimiento Pedido";
            this.Load += new System.EventHandler(this.frmMovEditNew_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMovEditNew_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbCodPro;
        private System.Windows.Forms.TextBox tbCantidad;
        private System.Windows.Forms.Label lblProducto;
        private System.Windows.Forms.Label lblCantidad;
        private System.Windows.Forms.Label lblProducSu;
        private System.Windows.Forms.Label lblUnidad;
        private System.Windows.Forms.ComboBox cmbUnidad;
        private System.Windows.Forms.DataGridView dgvProSu;
        private System.Windows.Forms.ComboBox cmbPrecio;
        private System.Windows.Forms.Label lblPrecio;
        public System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.TextBox tbIdP;
        private System.Windows.Forms.Button btF3Pro;
        private System.Windows.Forms.TextBox tbUnib;
        private System.Windows.Forms.TextBox tbImp1;
        private System.Windows.Forms.TextBox tbImp2;
        private System.Windows.Forms.ComboBox cmbAlmacen;
        private System.Windows.Forms.Label label1;
    }
}
