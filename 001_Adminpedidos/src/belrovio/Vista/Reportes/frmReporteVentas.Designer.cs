namespace belrovio.Vista.Reportes
{
    partial class frmReporteVentas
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.btnPdf = new System.Windows.Forms.Button();
            this.dgvProSuF = new System.Windows.Forms.DataGridView();
            this.dgvProSuI = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbPidF = new System.Windows.Forms.Label();
            this.lbPidI = new System.Windows.Forms.Label();
            this.button25 = new System.Windows.Forms.Button();
            this.btnProductoFinalF3 = new System.Windows.Forms.Button();
            this.btnProductoInicialF3 = new System.Windows.Forms.Button();
            this.gbAgrupada = new System.Windows.Forms.GroupBox();
            this.rbAgente = new System.Windows.Forms.RadioButton();
            this.rbCliente = new System.Windows.Forms.RadioButton();
            this.rbProducto = new System.Windows.Forms.RadioButton();
            this.gbForma = new System.Windows.Forms.GroupBox();
            this.rbResumida = new System.Windows.Forms.RadioButton();
            this.rbDetallada = new System.Windows.Forms.RadioButton();
            this.dtpInicio = new System.Windows.Forms.DateTimePicker();
            this.dtpFin = new System.Windows.Forms.DateTimePicker();
            this.lbFechafinal = new System.Windows.Forms.Label();
            this.lbFechainicial = new System.Windows.Forms.Label();
            this.tbCodF = new System.Windows.Forms.TextBox();
            this.tbCodI = new System.Windows.Forms.TextBox();
            this.lblProSuF = new System.Windows.Forms.Label();
            this.lblProF = new System.Windows.Forms.Label();
            this.lblProdSuI = new System.Windows.Forms.Label();
            this.lblProI = new System.Windows.Forms.Label();
            this.btnExportar = new System.Windows.Forms.Button();
            this.wbDatos = new System.Windows.Forms.WebBrowser();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btn5AI = new System.Windows.Forms.Button();
            this.btn4AI = new System.Windows.Forms.Button();
            this.lbc6 = new System.Windows.Forms.Label();
            this.lbc5 = new System.Windows.Forms.Label();
            this.lbc4 = new System.Windows.Forms.Label();
            this.lbc3 = new System.Windows.Forms.Label();
            this.lbc2 = new System.Windows.Forms.Label();
            this.lbc1 = new System.Windows.Forms.Label();
            this.lbCla6S = new System.Windows.Forms.ListBox();
            this.btn6AI = new System.Windows.Forms.Button();
            this.btn6I = new System.Windows.Forms.Button();
            this.btn6AD = new System.Windows.Forms.Button();
            this.btn6D = new System.Windows.Forms.Button();
            this.lbCla6 = new System.Windows.Forms.ListBox();
            this.lbCla5S = new System.Windows.Forms.ListBox();
            this.btn5I = new System.Windows.Forms.Button();
            this.btn5AD = new System.Windows.Forms.Button();
            this.btn5D = new System.Windows.Forms.Button();
            this.lbCla5 = new System.Windows.Forms.ListBox();
            this.lbCla4S = new System.Windows.Forms.ListBox();
            this.btn4I = new System.Windows.Forms.Button();
            this.btn4AD = new System.Windows.Forms.Button();
            this.btn4D = new System.Windows.Forms.Button();
            this.lbCla4 = new System.Windows.Forms.ListBox();
            this.lbCla3S = new System.Windows.Forms.ListBox();
            this.btn3AI = new System.Windows.Forms.Button();
            this.btn3I = new System.Windows.Forms.Button();
            this.btn3AD = new System.Windows.Forms.Button();
            this.btn3D = new System.Windows.Forms.Button();
            this.lbCla3 = new System.Windows.Forms.ListBox();
            this.lbCla2S = new System.Windows.Forms.ListBox();
            this.btn2IA = new System.Windows.Forms.Button();
            this.btn2I = new System.Windows.Forms.Button();
            this.btn2AD = new System.Windows.Forms.Button();
            this.btn2D = new System.Windows.Forms.Button();
            this.lbCla2 = new System.Windows.Forms.ListBox();
            this.lbCla1S = new System.Windows.Forms.ListBox();
            this.btn1AI = new System.Windows.Forms.Button();
            this.btn1I = new System.Windows.Forms.Button();
            this.btn1AD = new System.Windows.Forms.Button();
            this.btn1D = new System.Windows.Forms.Button();
            this.lbCla1 = new System.Windows.Forms.ListBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSuF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSuI)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.gbAgrupada.SuspendLayout();
            this.gbForma.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(-2, -2);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1100, 553);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tabControl1_MouseDoubleClick);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.btnPdf);
            this.tabPage1.Controls.Add(this.dgvProSuF);
            this.tabPage1.Controls.Add(this.dgvProSuI);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.btnExportar);
            this.tabPage1.Controls.Add(this.wbDatos);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage1.Size = new System.Drawing.Size(1092, 524);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Parametros";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(826, 489);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(113, 28);
            this.button1.TabIndex = 42;
            this.button1.Text = "Exportar a PDF";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnPdf
            // 
            this.btnPdf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPdf.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.btnPdf.FlatAppearance.BorderSize = 0;
            this.btnPdf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPdf.ForeColor = System.Drawing.Color.White;
            this.btnPdf.Location = new System.Drawing.Point(969, 489);
            this.btnPdf.Name = "btnPdf";
            this.btnPdf.Size = new System.Drawing.Size(113, 28);
            this.btnPdf.TabIndex = 41;
            this.btnPdf.Text = "Exportar a PDF";
            this.btnPdf.UseVisualStyleBackColor = false;
            this.btnPdf.Click += new System.EventHandler(this.btnPdf_Click);
            // 
            // dgvProSuF
            // 
            this.dgvProSuF.AllowUserToAddRows = false;
            this.dgvProSuF.AllowUserToDeleteRows = false;
            this.dgvProSuF.AllowUserToResizeColumns = false;
            this.dgvProSuF.AllowUserToResizeRows = false;
            this.dgvProSuF.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProSuF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProSuF.Location = new System.Drawing.Point(124, 112);
            this.dgvProSuF.Name = "dgvProSuF";
            this.dgvProSuF.ReadOnly = true;
            this.dgvProSuF.RowHeadersVisible = false;
            this.dgvProSuF.Size = new System.Drawing.Size(240, 14);
            this.dgvProSuF.TabIndex = 40;
            this.dgvProSuF.Visible = false;
            this.dgvProSuF.Enter += new System.EventHandler(this.dgvProSuF_Enter);
            this.dgvProSuF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProSuF_KeyDown);
            this.dgvProSuF.Leave += new System.EventHandler(this.dgvProSuF_Leave);
            // 
            // dgvProSuI
            // 
            this.dgvProSuI.AllowUserToAddRows = false;
            this.dgvProSuI.AllowUserToDeleteRows = false;
            this.dgvProSuI.AllowUserToResizeColumns = false;
            this.dgvProSuI.AllowUserToResizeRows = false;
            this.dgvProSuI.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProSuI.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProSuI.Location = new System.Drawing.Point(124, 62);
            this.dgvProSuI.Name = "dgvProSuI";
            this.dgvProSuI.ReadOnly = true;
            this.dgvProSuI.RowHeadersVisible = false;
            this.dgvProSuI.Size = new System.Drawing.Size(240, 14);
            this.dgvProSuI.TabIndex = 39;
            this.dgvProSuI.Visible = false;
            this.dgvProSuI.Enter += new System.EventHandler(this.dgvProSuI_Enter);
            this.dgvProSuI.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProSuI_KeyDown);
            this.dgvProSuI.Leave += new System.EventHandler(this.dgvProSuI_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lbPidF);
            this.groupBox1.Controls.Add(this.lbPidI);
            this.groupBox1.Controls.Add(this.button25);
            this.groupBox1.Controls.Add(this.btnProductoFinalF3);
            this.groupBox1.Controls.Add(this.btnProductoInicialF3);
            this.groupBox1.Controls.Add(this.gbAgrupada);
            this.groupBox1.Controls.Add(this.gbForma);
            this.groupBox1.Controls.Add(this.dtpInicio);
            this.groupBox1.Controls.Add(this.dtpFin);
            this.groupBox1.Controls.Add(this.lbFechafinal);
            this.groupBox1.Controls.Add(this.lbFechainicial);
            this.groupBox1.Controls.Add(this.tbCodF);
            this.groupBox1.Controls.Add(this.tbCodI);
            this.groupBox1.Controls.Add(this.lblProSuF);
            this.groupBox1.Controls.Add(this.lblProF);
            this.groupBox1.Controls.Add(this.lblProdSuI);
            this.groupBox1.Controls.Add(this.lblProI);
            this.groupBox1.Location = new System.Drawing.Point(6, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1076, 124);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            // 
            // lbPidF
            // 
            this.lbPidF.AutoSize = true;
            this.lbPidF.BackColor = System.Drawing.Color.Transparent;
            this.lbPidF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPidF.Location = new System.Drawing.Point(13, 98);
            this.lbPidF.Name = "lbPidF";
            this.lbPidF.Size = new System.Drawing.Size(2, 18);
            this.lbPidF.TabIndex = 41;
            this.lbPidF.Visible = false;
            // 
            // lbPidI
            // 
            this.lbPidI.AutoSize = true;
            this.lbPidI.BackColor = System.Drawing.Color.Transparent;
            this.lbPidI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPidI.Location = new System.Drawing.Point(13, 48);
            this.lbPidI.Name = "lbPidI";
            this.lbPidI.Size = new System.Drawing.Size(2, 18);
            this.lbPidI.TabIndex = 40;
            this.lbPidI.Visible = false;
            // 
            // button25
            // 
            this.button25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button25.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.button25.FlatAppearance.BorderSize = 0;
            this.button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button25.ForeColor = System.Drawing.Color.White;
            this.button25.Location = new System.Drawing.Point(973, 88);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(86, 24);
            this.button25.TabIndex = 39;
            this.button25.Text = "Consultar";
            this.button25.UseVisualStyleBackColor = false;
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // btnProductoFinalF3
            // 
            this.btnProductoFinalF3.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.btnProductoFinalF3.FlatAppearance.BorderSize = 0;
            this.btnProductoFinalF3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProductoFinalF3.ForeColor = System.Drawing.Color.White;
            this.btnProductoFinalF3.Location = new System.Drawing.Point(261, 69);
            this.btnProductoFinalF3.Name = "btnProductoFinalF3";
            this.btnProductoFinalF3.Size = new System.Drawing.Size(34, 24);
            this.btnProductoFinalF3.TabIndex = 38;
            this.btnProductoFinalF3.TabStop = false;
            this.btnProductoFinalF3.Text = "F3";
            this.btnProductoFinalF3.UseVisualStyleBackColor = false;
            this.btnProductoFinalF3.Click += new System.EventHandler(this.btnProductoFinalF3_Click);
            // 
            // btnProductoInicialF3
            // 
            this.btnProductoInicialF3.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.btnProductoInicialF3.FlatAppearance.BorderSize = 0;
            this.btnProductoInicialF3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProductoInicialF3.ForeColor = System.Drawing.Color.White;
            this.btnProductoInicialF3.Location = new System.Drawing.Point(261, 20);
            this.btnProductoInicialF3.Name = "btnProductoInicialF3";
            this.btnProductoInicialF3.Size = new System.Drawing.Size(34, 24);
            this.btnProductoInicialF3.TabIndex = 37;
            this.btnProductoInicialF3.TabStop = false;
            this.btnProductoInicialF3.Text = "F3";
            this.btnProductoInicialF3.UseVisualStyleBackColor = false;
            this.btnProductoInicialF3.Click += new System.EventHandler(this.btnProductoInicialF3_Click);
            // 
            // gbAgrupada
            // 
            this.gbAgrupada.Controls.Add(this.rbAgente);
            this.gbAgrupada.Controls.Add(this.rbCliente);
            this.gbAgrupada.Controls.Add(this.rbProducto);
            this.gbAgrupada.Location = new System.Drawing.Point(706, 12);
            this.gbAgrupada.Name = "gbAgrupada";
            this.gbAgrupada.Size = new System.Drawing.Size(168, 81);
            this.gbAgrupada.TabIndex = 20;
            this.gbAgrupada.TabStop = false;
            this.gbAgrupada.Text = "Agrupada";
            // 
            // rbAgente
            // 
            this.rbAgente.AutoSize = true;
            this.rbAgente.Location = new System.Drawing.Point(95, 22);
            this.rbAgente.Name = "rbAgente";
            this.rbAgente.Size = new System.Drawing.Size(71, 20);
            this.rbAgente.TabIndex = 1;
            this.rbAgente.Text = "Agente";
            this.rbAgente.UseVisualStyleBackColor = true;
            // 
            // rbCliente
            // 
            this.rbCliente.AutoSize = true;
            this.rbCliente.Location = new System.Drawing.Point(6, 48);
            this.rbCliente.Name = "rbCliente";
            this.rbCliente.Size = new System.Drawing.Size(70, 20);
            this.rbCliente.TabIndex = 2;
            this.rbCliente.Text = "Cliente";
            this.rbCliente.UseVisualStyleBackColor = true;
            // 
            // rbProducto
            // 
            this.rbProducto.AutoSize = true;
            this.rbProducto.Checked = true;
            this.rbProducto.Location = new System.Drawing.Point(6, 22);
            this.rbProducto.Name = "rbProducto";
            this.rbProducto.Size = new System.Drawing.Size(83, 20);
            this.rbProducto.TabIndex = 0;
            this.rbProducto.TabStop = true;
            this.rbProducto.Text = "Producto";
            this.rbProducto.UseVisualStyleBackColor = true;
            // 
            // gbForma
            // 
            this.gbForma.Controls.Add(this.rbResumida);
            this.gbForma.Controls.Add(this.rbDetallada);
            this.gbForma.Location = new System.Drawing.Point(556, 12);
            this.gbForma.Name = "gbForma";
            this.gbForma.Size = new System.Drawing.Size(144, 81);
            this.gbForma.TabIndex = 19;
            this.gbForma.TabStop = false;
            this.gbForma.Text = "Forma";
            // 
            // rbResumida
            // 
            this.rbResumida.AutoSize = true;
            this.rbResumida.Location = new System.Drawing.Point(6, 52);
            this.rbResumida.Name = "rbResumida";
            this.rbResumida.Size = new System.Drawing.Size(89, 20);
            this.rbResumida.TabIndex = 1;
            this.rbResumida.Text = "Resumido";
            this.rbResumida.UseVisualStyleBackColor = true;
            // 
            // rbDetallada
            // 
            this.rbDetallada.AutoSize = true;
            this.rbDetallada.Checked = true;
            this.rbDetallada.Location = new System.Drawing.Point(6, 22);
            this.rbDetallada.Name = "rbDetallada";
            this.rbDetallada.Size = new System.Drawing.Size(86, 20);
            this.rbDetallada.TabIndex = 0;
            this.rbDetallada.TabStop = true;
            this.rbDetallada.Text = "Detallado";
            this.rbDetallada.UseVisualStyleBackColor = true;
            // 
            // dtpInicio
            // 
            this.dtpInicio.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpInicio.Location = new System.Drawing.Point(444, 20);
            this.dtpInicio.Name = "dtpInicio";
            this.dtpInicio.Size = new System.Drawing.Size(106, 23);
            this.dtpInicio.TabIndex = 13;
            this.dtpInicio.ValueChanged += new System.EventHandler(this.dtpInicio_ValueChanged);
            this.dtpInicio.Enter += new System.EventHandler(this.dtpInicio_Enter);
            this.dtpInicio.Leave += new System.EventHandler(this.dtpInicio_Leave);
            // 
            // dtpFin
            // 
            this.dtpFin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFin.Location = new System.Drawing.Point(444, 68);
            this.dtpFin.Name = "dtpFin";
            this.dtpFin.Size = new System.Drawing.Size(106, 23);
            this.dtpFin.TabIndex = 14;
            this.dtpFin.ValueChanged += new System.EventHandler(this.dtpFin_ValueChanged);
            this.dtpFin.Enter += new System.EventHandler(this.dtpFin_Enter);
            this.dtpFin.Leave += new System.EventHandler(this.dtpFin_Leave);
            // 
            // lbFechafinal
            // 
            this.lbFechafinal.AutoSize = true;
            this.lbFechafinal.Location = new System.Drawing.Point(356, 73);
            this.lbFechafinal.Name = "lbFechafinal";
            this.lbFechafinal.Size = new System.Drawing.Size(87, 16);
            this.lbFechafinal.TabIndex = 12;
            this.lbFechafinal.Text = "Fecha Final:";
            // 
            // lbFechainicial
            // 
            this.lbFechainicial.AutoSize = true;
            this.lbFechainicial.Location = new System.Drawing.Point(347, 25);
            this.lbFechainicial.Name = "lbFechainicial";
            this.lbFechainicial.Size = new System.Drawing.Size(91, 16);
            this.lbFechainicial.TabIndex = 11;
            this.lbFechainicial.Text = "Fecha Inicial:";
            // 
            // tbCodF
            // 
            this.tbCodF.Location = new System.Drawing.Point(120, 70);
            this.tbCodF.Name = "tbCodF";
            this.tbCodF.Size = new System.Drawing.Size(175, 23);
            this.tbCodF.TabIndex = 5;
            this.tbCodF.TextChanged += new System.EventHandler(this.tbCodF_TextChanged);
            this.tbCodF.Enter += new System.EventHandler(this.tbCodF_Enter);
            this.tbCodF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodF_KeyDown);
            this.tbCodF.Leave += new System.EventHandler(this.tbCodF_Leave);
            // 
            // tbCodI
            // 
            this.tbCodI.Location = new System.Drawing.Point(120, 21);
            this.tbCodI.Name = "tbCodI";
            this.tbCodI.Size = new System.Drawing.Size(175, 23);
            this.tbCodI.TabIndex = 4;
            this.tbCodI.TextChanged += new System.EventHandler(this.tbCodI_TextChanged);
            this.tbCodI.Enter += new System.EventHandler(this.tbCodI_Enter);
            this.tbCodI.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodI_KeyDown);
            this.tbCodI.Leave += new System.EventHandler(this.tbCodI_Leave);
            // 
            // lblProSuF
            // 
            this.lblProSuF.AutoSize = true;
            this.lblProSuF.Location = new System.Drawing.Point(117, 96);
            this.lblProSuF.Name = "lblProSuF";
            this.lblProSuF.Size = new System.Drawing.Size(46, 16);
            this.lblProSuF.TabIndex = 3;
            this.lblProSuF.Text = "label4";
            // 
            // lblProF
            // 
            this.lblProF.AutoSize = true;
            this.lblProF.Location = new System.Drawing.Point(10, 73);
            this.lblProF.Name = "lblProF";
            this.lblProF.Size = new System.Drawing.Size(104, 16);
            this.lblProF.TabIndex = 2;
            this.lblProF.Text = "Producto Final:";
            // 
            // lblProdSuI
            // 
            this.lblProdSuI.AutoSize = true;
            this.lblProdSuI.Location = new System.Drawing.Point(117, 47);
            this.lblProdSuI.Name = "lblProdSuI";
            this.lblProdSuI.Size = new System.Drawing.Size(46, 16);
            this.lblProdSuI.TabIndex = 1;
            this.lblProdSuI.Text = "label2";
            // 
            // lblProI
            // 
            this.lblProI.AutoSize = true;
            this.lblProI.Location = new System.Drawing.Point(6, 25);
            this.lblProI.Name = "lblProI";
            this.lblProI.Size = new System.Drawing.Size(108, 16);
            this.lblProI.TabIndex = 0;
            this.lblProI.Text = "Producto Inicial:";
            // 
            // btnExportar
            // 
            this.btnExportar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportar.BackColor = System.Drawing.Color.FromArgb(46, 94, 78);
            this.btnExportar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(94, 139, 126);
            this.btnExportar.FlatAppearance.BorderSize = 2;
            this.btnExportar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportar.ForeColor = System.Drawing.Color.White;
            this.btnExportar.Location = new System.Drawing.Point(1229, 423);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Size = new System.Drawing.Size(110, 28);
            this.btnExportar.TabIndex = 36;
            this.btnExportar.Text = "Exportar PDF";
            this.btnExportar.UseVisualStyleBackColor = false;
            // 
            // wbDatos
            // 
            this.wbDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wbDatos.Location = new System.Drawing.Point(6, 140);
            this.wbDatos.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbDatos.Name = "wbDatos";
            this.wbDatos.Size = new System.Drawing.Size(1076, 343);
            this.wbDatos.TabIndex = 38;
            this.wbDatos.TabStop = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btn5AI);
            this.tabPage2.Controls.Add(this.btn4AI);
            this.tabPage2.Controls.Add(this.lbc6);
            this.tabPage2.Controls.Add(this.lbc5);
            this.tabPage2.Controls.Add(this.lbc4);
            this.tabPage2.Controls.Add(this.lbc3);
            this.tabPage2.Controls.Add(this.lbc2);
            this.tabPage2.Controls.Add(this.lbc1);
            this.tabPage2.Controls.Add(this.lbCla6S);
            this.tabPage2.Controls.Add(this.btn6AI);
            this.tabPage2.Controls.Add(this.btn6I);
            this.tabPage2.Controls.Add(this.btn6AD);
            this.tabPage2.Controls.Add(this.btn6D);
            this.tabPage2.Controls.Add(this.lbCla6);
            this.tabPage2.Controls.Add(this.lbCla5S);
            this.tabPage2.Controls.Add(this.btn5I);
            this.tabPage2.Controls.Add(this.btn5AD);
            this.tabPage2.Controls.Add(this.btn5D);
            this.tabPage2.Controls.Add(this.lbCla5);
            this.tabPage2.Controls.Add(this.lbCla4S);
            this.tabPage2.Controls.Add(this.btn4I);
            this.tabPage2.Controls.Add(this.btn4AD);
            this.tabPage2.Controls.Add(this.btn4D);
            this.tabPage2.Controls.Add(this.lbCla4);
            this.tabPage2.Controls.Add(this.lbCla3S);
            this.tabPage2.Controls.Add(this.btn3AI);
            this.tabPage2.Controls.Add(this.btn3I);
            this.tabPage2.Controls.Add(this.btn3AD);
            this.tabPage2.Controls.Add(this.btn3D);
            this.tabPage2.Controls.Add(this.lbCla3);
            this.tabPage2.Controls.Add(this.lbCla2S);
            this.tabPage2.Controls.Add(this.btn2IA);
            this.tabPage2.Controls.Add(this.btn2I);
            this.tabPage2.Controls.Add(this.btn2AD);
            this.tabPage2.Controls.Add(this.btn2D);
            this.tabPage2.Controls.Add(this.lbCla2);
            this.tabPage2.Controls.Add(this.lbCla1S);
            this.tabPage2.Controls.Add(this.btn1AI);
            this.tabPage2.Controls.Add(this.btn1I);
            this.tabPage2.Controls.Add(this.btn1AD);
            this.tabPage2.Controls.Add(this.btn1D);
            this.tabPage2.Controls.Add(this.lbCla1);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage2.Size = new System.Drawing.Size(1092, 524);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Clasificadores";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btn5AI
            // 
            this.btn5AI.Enabled = false;
            this.btn5AI.Location = new System.Drawing.Point(521, 339);
            this.btn5AI.Name = "btn5AI";
            this.btn5AI.Size = new System.Drawing.Size(50, 23);
            this.btn5AI.TabIndex = 124;
            this.btn5AI.Text = "<<";
            this.btn5AI.UseVisualStyleBackColor = true;
            this.btn5AI.Click += new System.EventHandler(this.btn5AI_Click);
            // 
            // btn4AI
            // 
            this.btn4AI.Enabled = false;
            this.btn4AI.Location = new System.Drawing.Point(158, 339);
            this.btn4AI.Name = "btn4AI";
            this.btn4AI.Size = new System.Drawing.Size(50, 23);
            this.btn4AI.TabIndex = 123;
            this.btn4AI.Text = "<<";
            this.btn4AI.UseVisualStyleBackColor = true;
            this.btn4AI.Click += new System.EventHandler(this.btn4AI_Click);
            // 
            // lbc6
            // 
            this.lbc6.AutoSize = true;
            this.lbc6.Location = new System.Drawing.Point(735, 204);
            this.lbc6.Name = "lbc6";
            this.lbc6.Size = new System.Drawing.Size(94, 16);
            this.lbc6.TabIndex = 122;
            this.lbc6.Text = "Clasificador 6";
            // 
            // lbc5
            // 
            this.lbc5.AutoSize = true;
            this.lbc5.Location = new System.Drawing.Point(372, 204);
            this.lbc5.Name = "lbc5";
            this.lbc5.Size = new System.Drawing.Size(94, 16);
            this.lbc5.TabIndex = 121;
            this.lbc5.Text = "Clasificador 5";
            // 
            // lbc4
            // 
            this.lbc4.AutoSize = true;
            this.lbc4.Location = new System.Drawing.Point(12, 204);
            this.lbc4.Name = "lbc4";
            this.lbc4.Size = new System.Drawing.Size(94, 16);
            this.lbc4.TabIndex = 120;
            this.lbc4.Text = "Clasificador 4";
            // 
            // lbc3
            // 
            this.lbc3.AutoSize = true;
            this.lbc3.Location = new System.Drawing.Point(735, 11);
            this.lbc3.Name = "lbc3";
            this.lbc3.Size = new System.Drawing.Size(94, 16);
            this.lbc3.TabIndex = 119;
            this.lbc3.Text = "Clasificador 3";
            // 
            // lbc2
            // 
            this.lbc2.AutoSize = true;
            this.lbc2.Location = new System.Drawing.Point(372, 11);
            this.lbc2.Name = "lbc2";
            this.lbc2.Size = new System.Drawing.Size(94, 16);
            this.lbc2.TabIndex = 118;
            this.lbc2.Text = "Clasificador 2";
            // 
            // lbc1
            // 
            this.lbc1.AutoSize = true;
            this.lbc1.Location = new System.Drawing.Point(12, 11);
            this.lbc1.Name = "lbc1";
            this.lbc1.Size = new System.Drawing.Size(94, 16);
            this.lbc1.TabIndex = 117;
            this.lbc1.Text = "Clasificador 1";
            // 
            // lbCla6S
            // 
            this.lbCla6S.FormattingEnabled = true;
            this.lbCla6S.ItemHeight = 16;
            this.lbCla6S.Location = new System.Drawing.Point(940, 223);
            this.lbCla6S.Name = "lbCla6S";
            this.lbCla6S.Size = new System.Drawing.Size(140, 164);
            this.lbCla6S.TabIndex = 116;
            this.lbCla6S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla6S_MouseDoubleClick);
            // 
            // btn6AI
            // 
            this.btn6AI.Enabled = false;
            this.btn6AI.Location = new System.Drawing.Point(884, 339);
            this.btn6AI.Name = "btn6AI";
            this.btn6AI.Size = new System.Drawing.Size(50, 23);
            this.btn6AI.TabIndex = 115;
            this.btn6AI.Text = "<<";
            this.btn6AI.UseVisualStyleBackColor = true;
            this.btn6AI.Click += new System.EventHandler(this.btn6AI_Click);
            // 
            // btn6I
            // 
            this.btn6I.Enabled = false;
            this.btn6I.Location = new System.Drawing.Point(884, 310);
            this.btn6I.Name = "btn6I";
            this.btn6I.Size = new System.Drawing.Size(50, 23);
            this.btn6I.TabIndex = 114;
            this.btn6I.Text = "<";
            this.btn6I.UseVisualStyleBackColor = true;
            this.btn6I.Click += new System.EventHandler(this.btn6I_Click);
            // 
            // btn6AD
            // 
            this.btn6AD.Location = new System.Drawing.Point(884, 281);
            this.btn6AD.Name = "btn6AD";
            this.btn6AD.Size = new System.Drawing.Size(50, 23);
            this.btn6AD.TabIndex = 113;
            this.btn6AD.Text = ">>";
            this.btn6AD.UseVisualStyleBackColor = true;
            this.btn6AD.Click += new System.EventHandler(this.btn6AD_Click);
            // 
            // btn6D
            // 
            this.btn6D.Location = new System.Drawing.Point(884, 252);
            this.btn6D.Name = "btn6D";
            this.btn6D.Size = new System.Drawing.Size(50, 23);
            this.btn6D.TabIndex = 112;
            this.btn6D.Text = ">";
            this.btn6D.UseVisualStyleBackColor = true;
            this.btn6D.Click += new System.EventHandler(this.btn6D_Click);
            // 
            // lbCla6
            // 
            this.lbCla6.FormattingEnabled = true;
            this.lbCla6.ItemHeight = 16;
            this.lbCla6.Location = new System.Drawing.Point(738, 223);
            this.lbCla6.Name = "lbCla6";
            this.lbCla6.Size = new System.Drawing.Size(140, 164);
            this.lbCla6.TabIndex = 111;
            this.lbCla6.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla6_MouseDoubleClick);
            // 
            // lbCla5S
            // 
            this.lbCla5S.FormattingEnabled = true;
            this.lbCla5S.ItemHeight = 16;
            this.lbCla5S.Location = new System.Drawing.Point(577, 223);
            this.lbCla5S.Name = "lbCla5S";
            this.lbCla5S.Size = new System.Drawing.Size(140, 164);
            this.lbCla5S.TabIndex = 110;
            this.lbCla5S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla5S_MouseDoubleClick);
            // 
            // btn5I
            // 
            this.btn5I.Enabled = false;
            this.btn5I.Location = new System.Drawing.Point(521, 310);
            this.btn5I.Name = "btn5I";
            this.btn5I.Size = new System.Drawing.Size(50, 23);
            this.btn5I.TabIndex = 109;
            this.btn5I.Text = "<";
            this.btn5I.UseVisualStyleBackColor = true;
            this.btn5I.Click += new System.EventHandler(this.btn5I_Click);
            // 
            // btn5AD
            // 
            this.btn5AD.Location = new System.Drawing.Point(521, 281);
            this.btn5AD.Name = "btn5AD";
            this.btn5AD.Size = new System.Drawing.Size(50, 23);
            this.btn5AD.TabIndex = 108;
            this.btn5AD.Text = ">>";
            this.btn5AD.UseVisualStyleBackColor = true;
            this.btn5AD.Click += new System.EventHandler(this.btn5AD_Click);
            // 
            // btn5D
            // 
            this.btn5D.Location = new System.Drawing.Point(521, 252);
            this.btn5D.Name = "btn5D";
            this.btn5D.Size = new System.Drawing.Size(50, 23);
            this.btn5D.TabIndex = 107;
            this.btn5D.Text = ">";
            this.btn5D.UseVisualStyleBackColor = true;
            this.btn5D.Click += new System.EventHandler(this.btn5D_Click);
            // 
            // lbCla5
            // 
            this.lbCla5.FormattingEnabled = true;
            this.lbCla5.ItemHeight = 16;
            this.lbCla5.Location = new System.Drawing.Point(375, 223);
            this.lbCla5.Name = "lbCla5";
            this.lbCla5.Size = new System.Drawing.Size(140, 164);
            this.lbCla5.TabIndex = 106;
            this.lbCla5.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla5_MouseDoubleClick);
            // 
            // lbCla4S
            // 
            this.lbCla4S.FormattingEnabled = true;
            this.lbCla4S.ItemHeight = 16;
            this.lbCla4S.Location = new System.Drawing.Point(214, 223);
            this.lbCla4S.Name = "lbCla4S";
            this.lbCla4S.Size = new System.Drawing.Size(140, 164);
            this.lbCla4S.TabIndex = 105;
            this.lbCla4S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla4S_MouseDoubleClick);
            // 
            // btn4I
            // 
            this.btn4I.Enabled = false;
            this.btn4I.Location = new System.Drawing.Point(158, 310);
            this.btn4I.Name = "btn4I";
            this.btn4I.Size = new System.Drawing.Size(50, 23);
            this.btn4I.TabIndex = 104;
            this.btn4I.Text = "<";
            this.btn4I.UseVisualStyleBackColor = true;
            this.btn4I.Click += new System.EventHandler(this.btn4I_Click);
            // 
            // btn4AD
            // 
            this.btn4AD.Location = new System.Drawing.Point(158, 281);
            this.btn4AD.Name = "btn4AD";
            this.btn4AD.Size = new System.Drawing.Size(50, 23);
            this.btn4AD.TabIndex = 103;
            this.btn4AD.Text = ">>";
            this.btn4AD.UseVisualStyleBackColor = true;
            this.btn4AD.Click += new System.EventHandler(this.btn4AD_Click);
            // 
            // btn4D
            // 
            this.btn4D.Location = new System.Drawing.Point(158, 252);
            this.btn4D.Name = "btn4D";
            this.btn4D.Size = new System.Drawing.Size(50, 23);
            this.btn4D.TabIndex = 102;
            this.btn4D.Text = ">";
            this.btn4D.UseVisualStyleBackColor = true;
            this.btn4D.Click += new System.EventHandler(this.btn4D_Click);
            // 
            // lbCla4
            // 
            this.lbCla4.FormattingEnabled = true;
            this.lbCla4.ItemHeight = 16;
            this.lbCla4.Location = new System.Drawing.Point(12, 223);
            this.lbCla4.Name = "lbCla4";
            this.lbCla4.Size = new System.Drawing.Size(140, 164);
            this.lbCla4.TabIndex = 101;
            this.lbCla4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla4_MouseDoubleClick);
            // 
            // lbCla3S
            // 
            this.lbCla3S.FormattingEnabled = true;
            this.lbCla3S.ItemHeight = 16;
            this.lbCla3S.Location = new System.Drawing.Point(940, 30);
            this.lbCla3S.Name = "lbCla3S";
            this.lbCla3S.Size = new System.Drawing.Size(140, 164);
            this.lbCla3S.TabIndex = 100;
            this.lbCla3S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla3S_MouseDoubleClick);
            // 
            // btn3AI
            // 
            this.btn3AI.Enabled = false;
            this.btn3AI.Location = new System.Drawing.Point(884, 146);
            this.btn3AI.Name = "btn3AI";
            this.btn3AI.Size = new System.Drawing.Size(50, 23);
            this.btn3AI.TabIndex = 99;
            this.btn3AI.Text = "<<";
            this.btn3AI.UseVisualStyleBackColor = true;
            this.btn3AI.Click += new System.EventHandler(this.btn3AI_Click);
            // 
            // btn3I
            // 
            this.btn3I.Enabled = false;
            this.btn3I.Location = new System.Drawing.Point(884, 117);
            this.btn3I.Name = "btn3I";
            this.btn3I.Size = new System.Drawing.Size(50, 23);
            this.btn3I.TabIndex = 98;
            this.btn3I.Text = "<";
            this.btn3I.UseVisualStyleBackColor = true;
            this.btn3I.Click += new System.EventHandler(this.btn3I_Click);
            // 
            // btn3AD
            // 
            this.btn3AD.Location = new System.Drawing.Point(884, 88);
            this.btn3AD.Name = "btn3AD";
            this.btn3AD.Size = new System.Drawing.Size(50, 23);
            this.btn3AD.TabIndex = 97;
            this.btn3AD.Text = ">>";
            this.btn3AD.UseVisualStyleBackColor = true;
            this.btn3AD.Click += new System.EventHandler(this.btn3AD_Click);
            // 
            // btn3D
            // 
            this.btn3D.Location = new System.Drawing.Point(884, 59);
            this.btn3D.Name = "btn3D";
            this.btn3D.Size = new System.Drawing.Size(50, 23);
            this.btn3D.TabIndex = 96;
            this.btn3D.Text = ">";
            this.btn3D.UseVisualStyleBackColor = true;
            this.btn3D.Click += new System.EventHandler(this.btn3D_Click);
            // 
            // lbCla3
            // 
            this.lbCla3.FormattingEnabled = true;
            this.lbCla3.ItemHeight = 16;
            this.lbCla3.Location = new System.Drawing.Point(738, 30);
            this.lbCla3.Name = "lbCla3";
            this.lbCla3.Size = new System.Drawing.Size(140, 164);
            this.lbCla3.TabIndex = 95;
            this.lbCla3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla3_MouseDoubleClick);
            // 
            // lbCla2S
            // 
            this.lbCla2S.FormattingEnabled = true;
            this.lbCla2S.ItemHeight = 16;
            this.lbCla2S.Location = new System.Drawing.Point(577, 30);
            this.lbCla2S.Name = "lbCla2S";
            this.lbCla2S.Size = new System.Drawing.Size(140, 164);
            this.lbCla2S.TabIndex = 94;
            this.lbCla2S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla2S_MouseDoubleClick);
            // 
            // btn2IA
            // 
            this.btn2IA.Enabled = false;
            this.btn2IA.Location = new System.Drawing.Point(521, 146);
            this.btn2IA.Name = "btn2IA";
            this.btn2IA.Size = new System.Drawing.Size(50, 23);
            this.btn2IA.TabIndex = 93;
            this.btn2IA.Text = "<<";
            this.btn2IA.UseVisualStyleBackColor = true;
            this.btn2IA.Click += new System.EventHandler(this.btn2IA_Click);
            // 
            // btn2I
            // 
            this.btn2I.Enabled = false;
            this.btn2I.Location = new System.Drawing.Point(521, 117);
            this.btn2I.Name = "btn2I";
            this.btn2I.Size = new System.Drawing.Size(50, 23);
            this.btn2I.TabIndex = 92;
            this.btn2I.Text = "<";
            this.btn2I.UseVisualStyleBackColor = true;
            this.btn2I.Click += new System.EventHandler(this.btn2I_Click);
            // 
            // btn2AD
            // 
            this.btn2AD.Location = new System.Drawing.Point(521, 88);
            this.btn2AD.Name = "btn2AD";
            this.btn2AD.Size = new System.Drawing.Size(50, 23);
            this.btn2AD.TabIndex = 91;
            this.btn2AD.Text = ">>";
            this.btn2AD.UseVisualStyleBackColor = true;
            this.btn2AD.Click += new System.EventHandler(this.btn2AD_Click);
            // 
            // btn2D
            // 
            this.btn2D.Location = new System.Drawing.Point(521, 59);
            this.btn2D.Name = "btn2D";
            this.btn2D.Size = new System.Drawing.Size(50, 23);
            this.btn2D.TabIndex = 90;
            this.btn2D.Text = ">";
            this.btn2D.UseVisualStyleBackColor = true;
            this.btn2D.Click += new System.EventHandler(this.btn2D_Click);
            // 
            // lbCla2
            // 
            this.lbCla2.FormattingEnabled = true;
            this.lbCla2.ItemHeight = 16;
            this.lbCla2.Location = new System.Drawing.Point(375, 30);
            this.lbCla2.Name = "lbCla2";
            this.lbCla2.Size = new System.Drawing.Size(140, 164);
            this.lbCla2.TabIndex = 89;
            this.lbCla2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla2_MouseDoubleClick);
            // 
            // lbCla1S
            // 
            this.lbCla1S.FormattingEnabled = true;
            this.lbCla1S.ItemHeight = 16;
            this.lbCla1S.Location = new System.Drawing.Point(214, 30);
            this.lbCla1S.Name = "lbCla1S";
            this.lbCla1S.Size = new System.Drawing.Size(140, 164);
            this.lbCla1S.TabIndex = 88;
            this.lbCla1S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla1S_MouseDoubleClick);
            // 
            // btn1AI
            // 
            this.btn1AI.Enabled = false;
            this.btn1AI.Location = new System.Drawing.Point(158, 146);
            this.btn1AI.Name = "btn1AI";
            this.btn1AI.Size = new System.Drawing.Size(50, 23);
            this.btn1AI.TabIndex = 87;
            this.btn1AI.Text = "<<";
            this.btn1AI.UseVisualStyleBackColor = true;
            this.btn1AI.Click += new System.EventHandler(this.btn1AI_Click);
            // 
            // btn1I
            // 
            this.btn1I.Enabled = false;
            this.btn1I.Location = new System.Drawing.Point(158, 117);
            this.btn1I.Name = "btn1I";
            this.btn1I.Size = new System.Drawing.Size(50, 23);
            this.btn1I.TabIndex = 86;
            this.btn1I.Text = "<";
            this.btn1I.UseVisualStyleBackColor = true;
            this.btn1I.Click += new System.EventHandler(this.btn1I_Click);
            // 
            // btn1AD
            // 
            this.btn1AD.Location = new System.Drawing.Point(158, 88);
            this.btn1AD.Name = "btn1AD";
            this.btn1AD.Size = new System.Drawing.Size(50, 23);
            this.btn1AD.TabIndex = 85;
            this.btn1AD.Text = ">>";
            this.btn1AD.UseVisualStyleBackColor = true;
            this.btn1AD.Click += new System.EventHandler(this.btn1AD_Click);
            // 
            // btn1D
            // 
            this.btn1D.Location = new System.Drawing.Point(158, 59);
            this.btn1D.Name = "btn1D";
            this.btn1D.Size = new System.Drawing.Size(50, 23);
            this.btn1D.TabIndex = 84;
            this.btn1D.Text = ">";
            this.btn1D.UseVisualStyleBackColor = true;
            this.btn1D.Click += new System.EventHandler(this.btn1D_Click);
            // 
            // lbCla1
            // 
            this.lbCla1.FormattingEnabled = true;
            this.lbCla1.ItemHeight = 16;
            this.lbCla1.Location = new System.Drawing.Point(12, 30);
            this.lbCla1.Name = "lbCla1";
            this.lbCla1.Size = new System.Drawing.Size(140, 164);
            this.lbCla1.TabIndex = 83;
            this.lbCla1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla1_MouseDoubleClick);
            // 
            // frmReporteVentas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.ClientSize = new System.Drawing.Size(1096, 554);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmReporteVentas";
            this.Text = "frmReporteVentas";
            this.Load += new System.EventHandler(this.frmReporteVentas_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSuF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSuI)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbAgrupada.ResumeLayout(false);
            this.gbAgrupada.PerformLayout();
            this.gbForma.ResumeLayout(false);
            this.gbForma.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dgvProSuF;
        private System.Windows.Forms.DataGridView dgvProSuI;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gbAgrupada;
        private System.Windows.Forms.RadioButton rbAgente;
        private System.Windows.Forms.RadioButton rbCliente;
        private System.Windows.Forms.RadioButton rbProducto;
        private System.Windows.Forms.GroupBox gbForma;
        private System.Windows.Forms.RadioButton rbResumida;
        private System.Windows.Forms.RadioButton rbDetallada;
        private System.Windows.Forms.DateTimePicker dtpInicio;
        private System.Windows.Forms.DateTimePicker dtpFin;
        private System.Windows.Forms.Label lbFechafinal;
        private System.Windows.Forms.Label lbFechainicial;
        private System.Windows.Forms.TextBox tbCodF;
        private System.Windows.Forms.TextBox tbCodI;
        private System.Windows.Forms.Label lblProSuF;
        private System.Windows.Forms.Label lblProF;
        private System.Windows.Forms.Label lblProdSuI;
        private System.Windows.Forms.Label lblProI;
        private System.Windows.Forms.Button btnExportar;
        private System.Windows.Forms.WebBrowser wbDatos;
        private System.Windows.Forms.Button btnProductoFinalF3;
        private System.Windows.Forms.Button btnProductoInicialF3;
        private System.Windows.Forms.Button button25;
        private System.Windows.Forms.Label lbc6;
        private System.Windows.Forms.Label lbc5;
        private System.Windows.Forms.Label lbc4;
        private System.Windows.Forms.Label lbc3;
        private System.Windows.Forms.Label lbc2;
        private System.Windows.Forms.Label lbc1;
        private System.Windows.Forms.ListBox lbCla6S;
        private System.Windows.Forms.Button btn6AI;
        private System.Windows.Forms.Button btn6I;
        private System.Windows.Forms.Button btn6AD;
        private System.Windows.Forms.Button btn6D;
        private System.Windows.Forms.ListBox lbCla6;
        private System.Windows.Forms.ListBox lbCla5S;
        private System.Windows.Forms.Button btn5I;
        private System.Windows.Forms.Button btn5AD;
        private System.Windows.Forms.Button btn5D;
        private System.Windows.Forms.ListBox lbCla5;
        private System.Windows.Forms.ListBox lbCla4S;
        private System.Windows.Forms.Button btn4I;
        private System.Windows.Forms.Button btn4AD;
        private System.Windows.Forms.Button btn4D;
        private System.Windows.Forms.ListBox lbCla4;
        private System.Windows.Forms.ListBox lbCla3S;
        private System.Windows.Forms.Button btn3AI;
        private System.Windows.Forms.Button btn3I;
        private System.Windows.Forms.Button btn3AD;
        private System.Windows.Forms.Button btn3D;
        private System.Windows.Forms.ListBox lbCla3;
        private System.Windows.Forms.ListBox lbCla2S;
        private System.Windows.Forms.Button btn2IA;
        private System.Windows.Forms.Button btn2I;
        private System.Windows.Forms.Button btn2AD;
        private System.Windows.Forms.Button btn2D;
        private System.Windows.Forms.ListBox lbCla2;
        private System.Windows.Forms.ListBox lbCla1S;
        private System.Windows.Forms.Button btn1AI;
        private System.Windows.Forms.Button btn1I;
        private System.Windows.Forms.Button btn1AD;
        private System.Windows.Forms.Button btn1D;
        private System.Windows.Forms.ListBox lbCla1;
        private System.Windows.Forms.Button btn5AI;
        private System.Windows.Forms.Button btn4AI;
        private System.Windows.Forms.Button btnPdf;
        private System.Windows.Forms.Label lbPidF;
        private System.Windows.Forms.Label lbPidI;
        private System.Windows.Forms.Button button1;
    }
}
