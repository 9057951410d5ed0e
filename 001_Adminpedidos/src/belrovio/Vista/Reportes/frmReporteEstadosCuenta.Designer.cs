namespace belrovio.Vista.Reportes
{
    partial class frmReporteEstadosCuenta
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.wbDatos = new System.Windows.Forms.WebBrowser();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClasificaciones = new System.Windows.Forms.Button();
            this.lblCliI = new System.Windows.Forms.Label();
            this.dtpInicio = new System.Windows.Forms.DateTimePicker();
            this.lbCidF = new System.Windows.Forms.Label();
            this.btnNewVenta = new System.Windows.Forms.Button();
            this.lblCliSuI = new System.Windows.Forms.Label();
            this.dtpFin = new System.Windows.Forms.DateTimePicker();
            this.lbCidI = new System.Windows.Forms.Label();
            this.lblInicio = new System.Windows.Forms.Label();
            this.lblFin = new System.Windows.Forms.Label();
            this.lblCliF = new System.Windows.Forms.Label();
            this.btnClienteFinalF3 = new System.Windows.Forms.Button();
            this.lblCliSuF = new System.Windows.Forms.Label();
            this.btnClienteInicialF3 = new System.Windows.Forms.Button();
            this.tbCodI = new System.Windows.Forms.TextBox();
            this.tbCodF = new System.Windows.Forms.TextBox();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.dgvCliSuF = new System.Windows.Forms.DataGridView();
            this.dgvCliSuI = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCliSuF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCliSuI)).BeginInit();
            this.SuspendLayout();
            // 
            // wbDatos
            // 
            this.wbDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wbDatos.Location = new System.Drawing.Point(9, 145);
            this.wbDatos.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbDatos.Name = "wbDatos";
            this.wbDatos.Size = new System.Drawing.Size(1117, 370);
            this.wbDatos.TabIndex = 6;
            this.wbDatos.TabStop = false;
            this.wbDatos.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbDatos_DocumentCompleted);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Location = new System.Drawing.Point(9, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1117, 130);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnClasificaciones);
            this.panel1.Controls.Add(this.lblCliI);
            this.panel1.Controls.Add(this.dtpInicio);
            this.panel1.Controls.Add(this.lbCidF);
            this.panel1.Controls.Add(this.btnNewVenta);
            this.panel1.Controls.Add(this.lblCliSuI);
            this.panel1.Controls.Add(this.dtpFin);
            this.panel1.Controls.Add(this.lbCidI);
            this.panel1.Controls.Add(this.lblInicio);
            this.panel1.Controls.Add(this.lblFin);
            this.panel1.Controls.Add(this.lblCliF);
            this.panel1.Controls.Add(this.btnClienteFinalF3);
            this.panel1.Controls.Add(this.lblCliSuF);
            this.panel1.Controls.Add(this.btnClienteInicialF3);
            this.panel1.Controls.Add(this.tbCodI);
            this.panel1.Controls.Add(this.tbCodF);
            this.panel1.Location = new System.Drawing.Point(2, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1081, 100);
            this.panel1.TabIndex = 52;
            // 
            // btnClasificaciones
            // 
            this.btnClasificaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClasificaciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnClasificaciones.FlatAppearance.BorderSize = 0;
            this.btnClasificaciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClasificaciones.ForeColor = System.Drawing.Color.White;
            this.btnClasificaciones.Location = new System.Drawing.Point(543, 29);
            this.btnClasificaciones.Name = "btnClasificaciones";
            this.btnClasificaciones.Size = new System.Drawing.Size(113, 28);
            this.btnClasificaciones.TabIndex = 52;
            this.btnClasificaciones.Text = "Clasificaciones";
            this.btnClasificaciones.UseVisualStyleBackColor = false;
            this.btnClasificaciones.Click += new System.EventHandler(this.btnClasificaciones_Click);
            // 
            // lblCliI
            // 
            this.lblCliI.AutoSize = true;
            this.lblCliI.Location = new System.Drawing.Point(13, 36);
            this.lblCliI.Name = "lblCliI";
            this.lblCliI.Size = new System.Drawing.Size(95, 16);
            this.lblCliI.TabIndex = 42;
            this.lblCliI.Text = "Cliente Inicial:";
            // 
            // dtpInicio
            // 
            this.dtpInicio.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpInicio.Location = new System.Drawing.Point(763, 31);
            this.dtpInicio.Name = "dtpInicio";
            this.dtpInicio.Size = new System.Drawing.Size(106, 23);
            this.dtpInicio.TabIndex = 21;
            this.dtpInicio.ValueChanged += new System.EventHandler(this.dtpInicio_ValueChanged);
            this.dtpInicio.Enter += new System.EventHandler(this.dtpInicio_Enter);
            this.dtpInicio.Leave += new System.EventHandler(this.dtpInicio_Leave);
            // 
            // lbCidF
            // 
            this.lbCidF.AutoSize = true;
            this.lbCidF.BackColor = System.Drawing.Color.Transparent;
            this.lbCidF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbCidF.Location = new System.Drawing.Point(380, 66);
            this.lbCidF.Name = "lbCidF";
            this.lbCidF.Size = new System.Drawing.Size(2, 18);
            this.lbCidF.TabIndex = 51;
            this.lbCidF.Visible = false;
            // 
            // btnNewVenta
            // 
            this.btnNewVenta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewVenta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnNewVenta.FlatAppearance.BorderSize = 0;
            this.btnNewVenta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewVenta.ForeColor = System.Drawing.Color.White;
            this.btnNewVenta.Location = new System.Drawing.Point(951, 63);
            this.btnNewVenta.Name = "btnNewVenta";
            this.btnNewVenta.Size = new System.Drawing.Size(113, 28);
            this.btnNewVenta.TabIndex = 4;
            this.btnNewVenta.Text = "Calcular";
            this.btnNewVenta.UseVisualStyleBackColor = false;
            this.btnNewVenta.Click += new System.EventHandler(this.btnNewVenta_Click);
            // 
            // lblCliSuI
            // 
            this.lblCliSuI.AutoSize = true;
            this.lblCliSuI.Location = new System.Drawing.Point(111, 59);
            this.lblCliSuI.Name = "lblCliSuI";
            this.lblCliSuI.Size = new System.Drawing.Size(46, 16);
            this.lblCliSuI.TabIndex = 43;
            this.lblCliSuI.Text = "label2";
            // 
            // dtpFin
            // 
            this.dtpFin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFin.Location = new System.Drawing.Point(968, 30);
            this.dtpFin.Name = "dtpFin";
            this.dtpFin.Size = new System.Drawing.Size(106, 23);
            this.dtpFin.TabIndex = 22;
            this.dtpFin.ValueChanged += new System.EventHandler(this.dtpFin_ValueChanged);
            this.dtpFin.Enter += new System.EventHandler(this.dtpFin_Enter);
            this.dtpFin.Leave += new System.EventHandler(this.dtpFin_Leave);
            // 
            // lbCidI
            // 
            this.lbCidI.AutoSize = true;
            this.lbCidI.BackColor = System.Drawing.Color.Transparent;
            this.lbCidI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbCidI.Location = new System.Drawing.Point(20, 66);
            this.lbCidI.Name = "lbCidI";
            this.lbCidI.Size = new System.Drawing.Size(2, 18);
            this.lbCidI.TabIndex = 50;
            this.lbCidI.Visible = false;
            // 
            // lblInicio
            // 
            this.lblInicio.AutoSize = true;
            this.lblInicio.Location = new System.Drawing.Point(666, 36);
            this.lblInicio.Name = "lblInicio";
            this.lblInicio.Size = new System.Drawing.Size(91, 16);
            this.lblInicio.TabIndex = 19;
            this.lblInicio.Text = "Fecha Inicial:";
            // 
            // lblFin
            // 
            this.lblFin.AutoSize = true;
            this.lblFin.Location = new System.Drawing.Point(875, 34);
            this.lblFin.Name = "lblFin";
            this.lblFin.Size = new System.Drawing.Size(87, 16);
            this.lblFin.TabIndex = 20;
            this.lblFin.Text = "Fecha Final:";
            // 
            // lblCliF
            // 
            this.lblCliF.AutoSize = true;
            this.lblCliF.Location = new System.Drawing.Point(300, 36);
            this.lblCliF.Name = "lblCliF";
            this.lblCliF.Size = new System.Drawing.Size(91, 16);
            this.lblCliF.TabIndex = 44;
            this.lblCliF.Text = "Cliente Final:";
            // 
            // btnClienteFinalF3
            // 
            this.btnClienteFinalF3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnClienteFinalF3.FlatAppearance.BorderSize = 0;
            this.btnClienteFinalF3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClienteFinalF3.ForeColor = System.Drawing.Color.White;
            this.btnClienteFinalF3.Location = new System.Drawing.Point(503, 32);
            this.btnClienteFinalF3.Name = "btnClienteFinalF3";
            this.btnClienteFinalF3.Size = new System.Drawing.Size(34, 24);
            this.btnClienteFinalF3.TabIndex = 49;
            this.btnClienteFinalF3.TabStop = false;
            this.btnClienteFinalF3.Text = "F3";
            this.btnClienteFinalF3.UseVisualStyleBackColor = false;
            this.btnClienteFinalF3.Click += new System.EventHandler(this.btnClienteFinalF3_Click);
            // 
            // lblCliSuF
            // 
            this.lblCliSuF.AutoSize = true;
            this.lblCliSuF.Location = new System.Drawing.Point(388, 59);
            this.lblCliSuF.Name = "lblCliSuF";
            this.lblCliSuF.Size = new System.Drawing.Size(46, 16);
            this.lblCliSuF.TabIndex = 45;
            this.lblCliSuF.Text = "label4";
            // 
            // btnClienteInicialF3
            // 
            this.btnClienteInicialF3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnClienteInicialF3.FlatAppearance.BorderSize = 0;
            this.btnClienteInicialF3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClienteInicialF3.ForeColor = System.Drawing.Color.White;
            this.btnClienteInicialF3.Location = new System.Drawing.Point(264, 32);
            this.btnClienteInicialF3.Name = "btnClienteInicialF3";
            this.btnClienteInicialF3.Size = new System.Drawing.Size(34, 24);
            this.btnClienteInicialF3.TabIndex = 48;
            this.btnClienteInicialF3.TabStop = false;
            this.btnClienteInicialF3.Text = "F3";
            this.btnClienteInicialF3.UseVisualStyleBackColor = false;
            this.btnClienteInicialF3.Click += new System.EventHandler(this.btnClienteInicialF3_Click);
            // 
            // tbCodI
            // 
            this.tbCodI.Location = new System.Drawing.Point(114, 33);
            this.tbCodI.Name = "tbCodI";
            this.tbCodI.Size = new System.Drawing.Size(160, 23);
            this.tbCodI.TabIndex = 46;
            this.tbCodI.TextChanged += new System.EventHandler(this.tbCodI_TextChanged);
            this.tbCodI.Enter += new System.EventHandler(this.tbCodI_Enter);
            this.tbCodI.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodI_KeyDown);
            this.tbCodI.Leave += new System.EventHandler(this.tbCodI_Leave);
            // 
            // tbCodF
            // 
            this.tbCodF.Location = new System.Drawing.Point(391, 32);
            this.tbCodF.Name = "tbCodF";
            this.tbCodF.Size = new System.Drawing.Size(121, 23);
            this.tbCodF.TabIndex = 47;
            this.tbCodF.TextChanged += new System.EventHandler(this.tbCodF_TextChanged);
            this.tbCodF.Enter += new System.EventHandler(this.tbCodF_Enter);
            this.tbCodF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodF_KeyDown);
            this.tbCodF.Leave += new System.EventHandler(this.tbCodF_Leave);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnImprimir.FlatAppearance.BorderSize = 0;
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.ForeColor = System.Drawing.Color.White;
            this.btnImprimir.Location = new System.Drawing.Point(1013, 521);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(113, 28);
            this.btnImprimir.TabIndex = 5;
            this.btnImprimir.Text = "Exportar a PDF";
            this.btnImprimir.UseVisualStyleBackColor = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // dgvCliSuF
            // 
            this.dgvCliSuF.AllowUserToAddRows = false;
            this.dgvCliSuF.AllowUserToDeleteRows = false;
            this.dgvCliSuF.AllowUserToResizeColumns = false;
            this.dgvCliSuF.AllowUserToResizeRows = false;
            this.dgvCliSuF.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCliSuF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCliSuF.Location = new System.Drawing.Point(402, 88);
            this.dgvCliSuF.Name = "dgvCliSuF";
            this.dgvCliSuF.ReadOnly = true;
            this.dgvCliSuF.RowHeadersVisible = false;
            this.dgvCliSuF.Size = new System.Drawing.Size(172, 17);
            this.dgvCliSuF.TabIndex = 54;
            this.dgvCliSuF.Visible = false;
            this.dgvCliSuF.Enter += new System.EventHandler(this.dgvCliSuF_Enter);
            this.dgvCliSuF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCliSuF_KeyDown);
            this.dgvCliSuF.Leave += new System.EventHandler(this.dgvCliSuF_Leave);
            // 
            // dgvCliSuI
            // 
            this.dgvCliSuI.AllowUserToAddRows = false;
            this.dgvCliSuI.AllowUserToDeleteRows = false;
            this.dgvCliSuI.AllowUserToResizeColumns = false;
            this.dgvCliSuI.AllowUserToResizeRows = false;
            this.dgvCliSuI.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCliSuI.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCliSuI.Location = new System.Drawing.Point(125, 86);
            this.dgvCliSuI.Name = "dgvCliSuI";
            this.dgvCliSuI.ReadOnly = true;
            this.dgvCliSuI.RowHeadersVisible = false;
            this.dgvCliSuI.Size = new System.Drawing.Size(200, 19);
            this.dgvCliSuI.TabIndex = 53;
            this.dgvCliSuI.Visible = false;
            this.dgvCliSuI.Enter += new System.EventHandler(this.dgvCliSuI_Enter);
            this.dgvCliSuI.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCliSuI_KeyDown);
            this.dgvCliSuI.Leave += new System.EventHandler(this.dgvCliSuI_Leave);
            // 
            // frmReporteEstadosCuenta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(1138, 554);
            this.Controls.Add(this.dgvCliSuF);
            this.Controls.Add(this.dgvCliSuI);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.wbDatos);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmReporteEstadosCuenta";
            this.Text = " ";
            this.Load += new System.EventHandler(this.frmReporteIngresosEgresos_Load);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCliSuF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCliSuI)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser wbDatos;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnNewVenta;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.DateTimePicker dtpInicio;
        private System.Windows.Forms.DateTimePicker dtpFin;
        private System.Windows.Forms.Label lblInicio;
        private System.Windows.Forms.Label lblFin;
        private System.Windows.Forms.Label lbCidF;
        private System.Windows.Forms.Label lbCidI;
        private System.Windows.Forms.Button btnClienteFinalF3;
        private System.Windows.Forms.Button btnClienteInicialF3;
        private System.Windows.Forms.TextBox tbCodF;
        private System.Windows.Forms.TextBox tbCodI;
        private System.Windows.Forms.Label lblCliSuF;
        private System.Windows.Forms.Label lblCliF;
        private System.Windows.Forms.Label lblCliSuI;
        private System.Windows.Forms.Label lblCliI;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnClasificaciones;
        private System.Windows.Forms.DataGridView dgvCliSuF;
        private System.Windows.Forms.DataGridView dgvCliSuI;
    }
}
