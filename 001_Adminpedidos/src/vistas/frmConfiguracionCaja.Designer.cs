namespace Admin_pedidos.vistas
{
    partial class frmConfiguracionCaja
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfiguracionCaja));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvAgenteSu = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbSerie = new System.Windows.Forms.TextBox();
            this.lblSerie = new System.Windows.Forms.Label();
            this.tbIdAg = new System.Windows.Forms.TextBox();
            this.btnF3Ag = new System.Windows.Forms.Button();
            this.lblAgenteSu = new System.Windows.Forms.Label();
            this.lblAgente = new System.Windows.Forms.Label();
            this.tbCodAgente = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nudCopias = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbImpresora = new System.Windows.Forms.ComboBox();
            this.lblImpreso = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvClienteSu = new System.Windows.Forms.DataGridView();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.dgvProveedorSu = new System.Windows.Forms.DataGridView();
            this.chbCrearConsignas = new System.Windows.Forms.CheckBox();
            this.lblProveedorSu = new System.Windows.Forms.Label();
            this.btnF3Prov = new System.Windows.Forms.Button();
            this.tbCodProveedor = new System.Windows.Forms.TextBox();
            this.lblProveedor = new System.Windows.Forms.Label();
            this.lblConsignacion = new System.Windows.Forms.Label();
            this.cmbConsignacion = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbClientOrder = new System.Windows.Forms.CheckBox();
            this.lblAlmacen = new System.Windows.Forms.Label();
            this.cmbAlmacen = new System.Windows.Forms.ComboBox();
            this.lblClienteSU = new System.Windows.Forms.Label();
            this.btnF3Cli = new System.Windows.Forms.Button();
            this.tbCodCliente = new System.Windows.Forms.TextBox();
            this.lblCliente = new System.Windows.Forms.Label();
            this.lblRemision = new System.Windows.Forms.Label();
            this.cmbRemision = new System.Windows.Forms.ComboBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnProbarConexion = new System.Windows.Forms.Button();
            this.tbMensaje = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbAsunto = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbPuertoIMAP = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbHostIMAP = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbUsaIMAP = new System.Windows.Forms.CheckBox();
            this.btnVisibilityEmail = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.tbPuertoSMTP = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbHostSMTP = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbPassCorreo = new System.Windows.Forms.TextBox();
            this.tbCorreo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbUsaCorreo = new System.Windows.Forms.CheckBox();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAgenteSu)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClienteSu)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProveedorSu)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(315, 499);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvAgenteSu);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(307, 470);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Caja";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvAgenteSu
            // 
            this.dgvAgenteSu.AllowUserToAddRows = false;
            this.dgvAgenteSu.AllowUserToDeleteRows = false;
            this.dgvAgenteSu.AllowUserToResizeRows = false;
            this.dgvAgenteSu.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAgenteSu.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAgenteSu.Location = new System.Drawing.Point(95, 170);
            this.dgvAgenteSu.Name = "dgvAgenteSu";
            this.dgvAgenteSu.ReadOnly = true;
            this.dgvAgenteSu.RowHeadersVisible = false;
            this.dgvAgenteSu.Size = new System.Drawing.Size(200, 14);
            this.dgvAgenteSu.TabIndex = 12;
            this.dgvAgenteSu.Visible = false;
            this.dgvAgenteSu.Enter += new System.EventHandler(this.dgvAgenteSu_Enter);
            this.dgvAgenteSu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAgenteSu_KeyDown);
            this.dgvAgenteSu.Leave += new System.EventHandler(this.dgvAgenteSu_Leave);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbSerie);
            this.groupBox2.Controls.Add(this.lblSerie);
            this.groupBox2.Controls.Add(this.tbIdAg);
            this.groupBox2.Controls.Add(this.btnF3Ag);
            this.groupBox2.Controls.Add(this.lblAgenteSu);
            this.groupBox2.Controls.Add(this.lblAgente);
            this.groupBox2.Controls.Add(this.tbCodAgente);
            this.groupBox2.Location = new System.Drawing.Point(6, 127);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(295, 105);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Agente";
            // 
            // tbSerie
            // 
            this.tbSerie.Location = new System.Drawing.Point(91, 66);
            this.tbSerie.MaxLength = 3;
            this.tbSerie.Name = "tbSerie";
            this.tbSerie.Size = new System.Drawing.Size(198, 23);
            this.tbSerie.TabIndex = 17;
            this.tbSerie.Enter += new System.EventHandler(this.tbSerie_Enter);
            this.tbSerie.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSerie_KeyPress);
            this.tbSerie.Leave += new System.EventHandler(this.tbSerie_Leave);
            // 
            // lblSerie
            // 
            this.lblSerie.AutoSize = true;
            this.lblSerie.Location = new System.Drawing.Point(28, 66);
            this.lblSerie.Name = "lblSerie";
            this.lblSerie.Size = new System.Drawing.Size(44, 16);
            this.lblSerie.TabIndex = 19;
            this.lblSerie.Text = "Serie:";
            // 
            // tbIdAg
            // 
            this.tbIdAg.Location = new System.Drawing.Point(22, 40);
            this.tbIdAg.Name = "tbIdAg";
            this.tbIdAg.Size = new System.Drawing.Size(50, 23);
            this.tbIdAg.TabIndex = 18;
            this.tbIdAg.Visible = false;
            // 
            // btnF3Ag
            // 
            this.btnF3Ag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnF3Ag.Location = new System.Drawing.Point(252, 18);
            this.btnF3Ag.Name = "btnF3Ag";
            this.btnF3Ag.Size = new System.Drawing.Size(37, 23);
            this.btnF3Ag.TabIndex = 13;
            this.btnF3Ag.TabStop = false;
            this.btnF3Ag.Text = "F3";
            this.btnF3Ag.UseVisualStyleBackColor = true;
            this.btnF3Ag.Click += new System.EventHandler(this.btnF3Ag_Click);
            // 
            // lblAgenteSu
            // 
            this.lblAgenteSu.AutoSize = true;
            this.lblAgenteSu.Location = new System.Drawing.Point(88, 44);
            this.lblAgenteSu.Name = "lblAgenteSu";
            this.lblAgenteSu.Size = new System.Drawing.Size(0, 16);
            this.lblAgenteSu.TabIndex = 15;
            // 
            // lblAgente
            // 
            this.lblAgente.AutoSize = true;
            this.lblAgente.Location = new System.Drawing.Point(28, 21);
            this.lblAgente.Name = "lblAgente";
            this.lblAgente.Size = new System.Drawing.Size(56, 16);
            this.lblAgente.TabIndex = 14;
            this.lblAgente.Text = "Agente:";
            // 
            // tbCodAgente
            // 
            this.tbCodAgente.Location = new System.Drawing.Point(91, 18);
            this.tbCodAgente.Name = "tbCodAgente";
            this.tbCodAgente.Size = new System.Drawing.Size(198, 23);
            this.tbCodAgente.TabIndex = 16;
            this.tbCodAgente.TextChanged += new System.EventHandler(this.tbCodAgente_TextChanged);
            this.tbCodAgente.Enter += new System.EventHandler(this.tbCodAgente_Enter);
            this.tbCodAgente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodAgente_KeyDown);
            this.tbCodAgente.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCodAgente_KeyPress);
            this.tbCodAgente.Leave += new System.EventHandler(this.tbCodAgente_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.nudCopias);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbImpresora);
            this.groupBox1.Controls.Add(this.lblImpreso);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(295, 115);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Impresora";
            // 
            // nudCopias
            // 
            this.nudCopias.Location = new System.Drawing.Point(225, 69);
            this.nudCopias.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudCopias.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCopias.Name = "nudCopias";
            this.nudCopias.Size = new System.Drawing.Size(64, 23);
            this.nudCopias.TabIndex = 5;
            this.nudCopias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudCopias.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(122, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "No. de copias:";
            // 
            // cmbImpresora
            // 
            this.cmbImpresora.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImpresora.FormattingEnabled = true;
            this.cmbImpresora.Location = new System.Drawing.Point(91, 34);
            this.cmbImpresora.Name = "cmbImpresora";
            this.cmbImpresora.Size = new System.Drawing.Size(198, 24);
            this.cmbImpresora.TabIndex = 2;
            this.cmbImpresora.Enter += new System.EventHandler(this.cmbImpresora_Enter);
            this.cmbImpresora.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbImpresora_KeyDown);
            this.cmbImpresora.Leave += new System.EventHandler(this.cmbImpresora_Leave);
            // 
            // lblImpreso
            // 
            this.lblImpreso.AutoSize = true;
            this.lblImpreso.Location = new System.Drawing.Point(10, 37);
            this.lblImpreso.Name = "lblImpreso";
            this.lblImpreso.Size = new System.Drawing.Size(74, 16);
            this.lblImpreso.TabIndex = 3;
            this.lblImpreso.Text = "Impresora:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvClienteSu);
            this.tabPage2.Controls.Add(this.groupBox10);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(307, 470);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Documento";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvClienteSu
            // 
            this.dgvClienteSu.AllowUserToAddRows = false;
            this.dgvClienteSu.AllowUserToDeleteRows = false;
            this.dgvClienteSu.AllowUserToResizeRows = false;
            this.dgvClienteSu.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvClienteSu.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClienteSu.Location = new System.Drawing.Point(17, 82);
            this.dgvClienteSu.Name = "dgvClienteSu";
            this.dgvClienteSu.ReadOnly = true;
            this.dgvClienteSu.RowHeadersVisible = false;
            this.dgvClienteSu.Size = new System.Drawing.Size(274, 14);
            this.dgvClienteSu.TabIndex = 11;
            this.dgvClienteSu.Visible = false;
            this.dgvClienteSu.Enter += new System.EventHandler(this.dgvClienteSu_Enter);
            this.dgvClienteSu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvClienteSu_KeyDown);
            this.dgvClienteSu.Leave += new System.EventHandler(this.dgvClienteSu_Leave);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.dgvProveedorSu);
            this.groupBox10.Controls.Add(this.chbCrearConsignas);
            this.groupBox10.Controls.Add(this.lblProveedorSu);
            this.groupBox10.Controls.Add(this.btnF3Prov);
            this.groupBox10.Controls.Add(this.tbCodProveedor);
            this.groupBox10.Controls.Add(this.lblProveedor);
            this.groupBox10.Controls.Add(this.lblConsignacion);
            this.groupBox10.Controls.Add(this.cmbConsignacion);
            this.groupBox10.Location = new System.Drawing.Point(6, 202);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(295, 167);
            this.groupBox10.TabIndex = 5;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Consignación";
            // 
            // dgvProveedorSu
            // 
            this.dgvProveedorSu.AllowUserToAddRows = false;
            this.dgvProveedorSu.AllowUserToDeleteRows = false;
            this.dgvProveedorSu.AllowUserToResizeRows = false;
            this.dgvProveedorSu.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dgvProveedorSu.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProveedorSu.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProveedorSu.Location = new System.Drawing.Point(14, 78);
            this.dgvProveedorSu.Name = "dgvProveedorSu";
            this.dgvProveedorSu.ReadOnly = true;
            this.dgvProveedorSu.RowHeadersVisible = false;
            this.dgvProveedorSu.Size = new System.Drawing.Size(276, 14);
            this.dgvProveedorSu.TabIndex = 15;
            this.dgvProveedorSu.Visible = false;
            this.dgvProveedorSu.Enter += new System.EventHandler(this.dgvProveedorSu_Enter);
            this.dgvProveedorSu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProveedorSu_KeyDown);
            this.dgvProveedorSu.Leave += new System.EventHandler(this.dgvProveedorSu_Leave);
            // 
            // chbCrearConsignas
            // 
            this.chbCrearConsignas.AutoSize = true;
            this.chbCrearConsignas.Location = new System.Drawing.Point(14, 22);
            this.chbCrearConsignas.Name = "chbCrearConsignas";
            this.chbCrearConsignas.Size = new System.Drawing.Size(130, 20);
            this.chbCrearConsignas.TabIndex = 10;
            this.chbCrearConsignas.Text = "Crear consignas";
            this.chbCrearConsignas.UseVisualStyleBackColor = true;
            this.chbCrearConsignas.CheckedChanged += new System.EventHandler(this.chbCrearConsignas_CheckedChanged);
            // 
            // lblProveedorSu
            // 
            this.lblProveedorSu.AutoSize = true;
            this.lblProveedorSu.Location = new System.Drawing.Point(89, 74);
            this.lblProveedorSu.Name = "lblProveedorSu";
            this.lblProveedorSu.Size = new System.Drawing.Size(0, 16);
            this.lblProveedorSu.TabIndex = 9;
            // 
            // btnF3Prov
            // 
            this.btnF3Prov.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnF3Prov.Location = new System.Drawing.Point(253, 48);
            this.btnF3Prov.Name = "btnF3Prov";
            this.btnF3Prov.Size = new System.Drawing.Size(37, 23);
            this.btnF3Prov.TabIndex = 0;
            this.btnF3Prov.TabStop = false;
            this.btnF3Prov.Text = "F3";
            this.btnF3Prov.UseVisualStyleBackColor = true;
            this.btnF3Prov.Click += new System.EventHandler(this.btnF3Prov_Click);
            // 
            // tbCodProveedor
            // 
            this.tbCodProveedor.Location = new System.Drawing.Point(92, 48);
            this.tbCodProveedor.Name = "tbCodProveedor";
            this.tbCodProveedor.Size = new System.Drawing.Size(198, 23);
            this.tbCodProveedor.TabIndex = 2;
            this.tbCodProveedor.TextChanged += new System.EventHandler(this.tbCodProveedor_TextChanged);
            this.tbCodProveedor.Enter += new System.EventHandler(this.tbCodProveedor_Enter);
            this.tbCodProveedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodProveedor_KeyDown);
            this.tbCodProveedor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCodProveedor_KeyPress);
            this.tbCodProveedor.Leave += new System.EventHandler(this.tbCodProveedor_Leave);
            // 
            // lblProveedor
            // 
            this.lblProveedor.AutoSize = true;
            this.lblProveedor.Location = new System.Drawing.Point(11, 51);
            this.lblProveedor.Name = "lblProveedor";
            this.lblProveedor.Size = new System.Drawing.Size(77, 16);
            this.lblProveedor.TabIndex = 6;
            this.lblProveedor.Text = "Proveedor:";
            // 
            // lblConsignacion
            // 
            this.lblConsignacion.AutoSize = true;
            this.lblConsignacion.Location = new System.Drawing.Point(11, 101);
            this.lblConsignacion.Name = "lblConsignacion";
            this.lblConsignacion.Size = new System.Drawing.Size(72, 16);
            this.lblConsignacion.TabIndex = 5;
            this.lblConsignacion.Text = "Concepto:";
            // 
            // cmbConsignacion
            // 
            this.cmbConsignacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConsignacion.FormattingEnabled = true;
            this.cmbConsignacion.Location = new System.Drawing.Point(92, 98);
            this.cmbConsignacion.Name = "cmbConsignacion";
            this.cmbConsignacion.Size = new System.Drawing.Size(198, 24);
            this.cmbConsignacion.TabIndex = 1;
            this.cmbConsignacion.Enter += new System.EventHandler(this.cmbConsignacion_Enter);
            this.cmbConsignacion.Leave += new System.EventHandler(this.cmbConsignacion_Leave);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbClientOrder);
            this.groupBox3.Controls.Add(this.lblAlmacen);
            this.groupBox3.Controls.Add(this.cmbAlmacen);
            this.groupBox3.Controls.Add(this.lblClienteSU);
            this.groupBox3.Controls.Add(this.btnF3Cli);
            this.groupBox3.Controls.Add(this.tbCodCliente);
            this.groupBox3.Controls.Add(this.lblCliente);
            this.groupBox3.Controls.Add(this.lblRemision);
            this.groupBox3.Controls.Add(this.cmbRemision);
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(295, 190);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Remision/Pedido";
            // 
            // cbClientOrder
            // 
            this.cbClientOrder.AutoSize = true;
            this.cbClientOrder.Location = new System.Drawing.Point(18, 150);
            this.cbClientOrder.Name = "cbClientOrder";
            this.cbClientOrder.Size = new System.Drawing.Size(117, 20);
            this.cbClientOrder.TabIndex = 12;
            this.cbClientOrder.Text = "Cliente pedido";
            this.cbClientOrder.UseVisualStyleBackColor = true;
            this.cbClientOrder.CheckedChanged += new System.EventHandler(this.cbClientOrder_CheckedChanged_1);
            // 
            // lblAlmacen
            // 
            this.lblAlmacen.AutoSize = true;
            this.lblAlmacen.Location = new System.Drawing.Point(15, 101);
            this.lblAlmacen.Name = "lblAlmacen";
            this.lblAlmacen.Size = new System.Drawing.Size(65, 16);
            this.lblAlmacen.TabIndex = 11;
            this.lblAlmacen.Text = "Almacen:";
            // 
            // cmbAlmacen
            // 
            this.cmbAlmacen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlmacen.FormattingEnabled = true;
            this.cmbAlmacen.Location = new System.Drawing.Point(87, 98);
            this.cmbAlmacen.Name = "cmbAlmacen";
            this.cmbAlmacen.Size = new System.Drawing.Size(198, 24);
            this.cmbAlmacen.TabIndex = 3;
            this.cmbAlmacen.Enter += new System.EventHandler(this.cmbAlmacen_Enter);
            this.cmbAlmacen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbAlmacen_KeyDown);
            this.cmbAlmacen.Leave += new System.EventHandler(this.cmbAlmacen_Leave);
            // 
            // lblClienteSU
            // 
            this.lblClienteSU.AutoSize = true;
            this.lblClienteSU.Location = new System.Drawing.Point(84, 78);
            this.lblClienteSU.Name = "lblClienteSU";
            this.lblClienteSU.Size = new System.Drawing.Size(0, 16);
            this.lblClienteSU.TabIndex = 9;
            // 
            // btnF3Cli
            // 
            this.btnF3Cli.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnF3Cli.Location = new System.Drawing.Point(248, 52);
            this.btnF3Cli.Name = "btnF3Cli";
            this.btnF3Cli.Size = new System.Drawing.Size(37, 23);
            this.btnF3Cli.TabIndex = 0;
            this.btnF3Cli.TabStop = false;
            this.btnF3Cli.Text = "F3";
            this.btnF3Cli.UseVisualStyleBackColor = true;
            this.btnF3Cli.Click += new System.EventHandler(this.btnF3Cli_Click);
            // 
            // tbCodCliente
            // 
            this.tbCodCliente.Location = new System.Drawing.Point(87, 52);
            this.tbCodCliente.Name = "tbCodCliente";
            this.tbCodCliente.Size = new System.Drawing.Size(198, 23);
            this.tbCodCliente.TabIndex = 2;
            this.tbCodCliente.TextChanged += new System.EventHandler(this.tbCodCliente_TextChanged);
            this.tbCodCliente.Enter += new System.EventHandler(this.tbCodCliente_Enter);
            this.tbCodCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodCliente_KeyDown);
            this.tbCodCliente.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCodCliente_KeyPress);
            this.tbCodCliente.Leave += new System.EventHandler(this.tbCodCliente_Leave);
            // 
            // lblCliente
            // 
            this.lblCliente.AutoSize = true;
            this.lblCliente.Location = new System.Drawing.Point(25, 55);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(55, 16);
            this.lblCliente.TabIndex = 6;
            this.lblCliente.Text = "Cliente:";
            // 
            // lblRemision
            // 
            this.lblRemision.AutoSize = true;
            this.lblRemision.Location = new System.Drawing.Point(8, 25);
            this.lblRemision.Name = "lblRemision";
            this.lblRemision.Size = new System.Drawing.Size(72, 16);
            this.lblRemision.TabIndex = 5;
            this.lblRemision.Text = "Concepto:";
            // 
            // cmbRemision
            // 
            this.cmbRemision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRemision.FormattingEnabled = true;
            this.cmbRemision.Location = new System.Drawing.Point(87, 22);
            this.cmbRemision.Name = "cmbRemision";
            this.cmbRemision.Size = new System.Drawing.Size(198, 24);
            this.cmbRemision.TabIndex = 1;
            this.cmbRemision.Enter += new System.EventHandler(this.cmbRemision_Enter);
            this.cmbRemision.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbRemision_KeyDown);
            this.cmbRemision.Leave += new System.EventHandler(this.cmbRemision_Leave);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(307, 470);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Correo";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnProbarConexion);
            this.groupBox4.Controls.Add(this.tbMensaje);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.tbAsunto);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.tbPuertoIMAP);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.tbHostIMAP);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.cbUsaIMAP);
            this.groupBox4.Controls.Add(this.btnVisibilityEmail);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.tbPuertoSMTP);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.tbHostSMTP);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.tbPassCorreo);
            this.groupBox4.Controls.Add(this.tbCorreo);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.cbUsaCorreo);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(295, 458);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Correo";
            // 
            // btnProbarConexion
            // 
            this.btnProbarConexion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProbarConexion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnProbarConexion.FlatAppearance.BorderSize = 0;
            this.btnProbarConexion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProbarConexion.ForeColor = System.Drawing.Color.White;
            this.btnProbarConexion.Location = new System.Drawing.Point(157, 423);
            this.btnProbarConexion.Name = "btnProbarConexion";
            this.btnProbarConexion.Size = new System.Drawing.Size(130, 28);
            this.btnProbarConexion.TabIndex = 6;
            this.btnProbarConexion.Text = "Correo de prueba";
            this.btnProbarConexion.UseVisualStyleBackColor = false;
            this.btnProbarConexion.Click += new System.EventHandler(this.btnProbarConexion_Click);
            // 
            // tbMensaje
            // 
            this.tbMensaje.Location = new System.Drawing.Point(8, 345);
            this.tbMensaje.Multiline = true;
            this.tbMensaje.Name = "tbMensaje";
            this.tbMensaje.Size = new System.Drawing.Size(281, 73);
            this.tbMensaje.TabIndex = 66;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 323);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 16);
            this.label6.TabIndex = 65;
            this.label6.Text = "Mensaje:";
            // 
            // tbAsunto
            // 
            this.tbAsunto.Location = new System.Drawing.Point(97, 289);
            this.tbAsunto.Name = "tbAsunto";
            this.tbAsunto.Size = new System.Drawing.Size(192, 23);
            this.tbAsunto.TabIndex = 64;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 292);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 16);
            this.label5.TabIndex = 63;
            this.label5.Text = "Asunto:";
            // 
            // tbPuertoIMAP
            // 
            this.tbPuertoIMAP.Location = new System.Drawing.Point(97, 241);
            this.tbPuertoIMAP.Name = "tbPuertoIMAP";
            this.tbPuertoIMAP.Size = new System.Drawing.Size(192, 23);
            this.tbPuertoIMAP.TabIndex = 62;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 215);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 16);
            this.label3.TabIndex = 59;
            this.label3.Text = "Host IMAP:";
            // 
            // tbHostIMAP
            // 
            this.tbHostIMAP.Location = new System.Drawing.Point(97, 212);
            this.tbHostIMAP.Name = "tbHostIMAP";
            this.tbHostIMAP.Size = new System.Drawing.Size(192, 23);
            this.tbHostIMAP.TabIndex = 61;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 244);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 16);
            this.label4.TabIndex = 60;
            this.label4.Text = "Puerto IMAP:";
            // 
            // cbUsaIMAP
            // 
            this.cbUsaIMAP.AutoSize = true;
            this.cbUsaIMAP.Checked = true;
            this.cbUsaIMAP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUsaIMAP.Location = new System.Drawing.Point(16, 186);
            this.cbUsaIMAP.Name = "cbUsaIMAP";
            this.cbUsaIMAP.Size = new System.Drawing.Size(175, 20);
            this.cbUsaIMAP.TabIndex = 58;
            this.cbUsaIMAP.Text = "Usa configuración IMAP";
            this.cbUsaIMAP.UseVisualStyleBackColor = true;
            this.cbUsaIMAP.CheckedChanged += new System.EventHandler(this.cbUsaIMAP_CheckedChanged);
            // 
            // btnVisibilityEmail
            // 
            this.btnVisibilityEmail.FlatAppearance.BorderSize = 0;
            this.btnVisibilityEmail.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnVisibilityEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVisibilityEmail.Location = new System.Drawing.Point(354, 85);
            this.btnVisibilityEmail.Name = "btnVisibilityEmail";
            this.btnVisibilityEmail.Size = new System.Drawing.Size(10, 22);
            this.btnVisibilityEmail.TabIndex = 57;
            this.btnVisibilityEmail.TabStop = false;
            this.btnVisibilityEmail.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 86);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(85, 16);
            this.label12.TabIndex = 51;
            this.label12.Text = "Contraseña:";
            // 
            // tbPuertoSMTP
            // 
            this.tbPuertoSMTP.Location = new System.Drawing.Point(97, 143);
            this.tbPuertoSMTP.Name = "tbPuertoSMTP";
            this.tbPuertoSMTP.Size = new System.Drawing.Size(192, 23);
            this.tbPuertoSMTP.TabIndex = 56;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(14, 117);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(81, 16);
            this.label13.TabIndex = 52;
            this.label13.Text = "Host SMTP:";
            // 
            // tbHostSMTP
            // 
            this.tbHostSMTP.Location = new System.Drawing.Point(97, 114);
            this.tbHostSMTP.Name = "tbHostSMTP";
            this.tbHostSMTP.Size = new System.Drawing.Size(192, 23);
            this.tbHostSMTP.TabIndex = 55;
            this.tbHostSMTP.TextChanged += new System.EventHandler(this.tbHostt_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(0, 146);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(95, 16);
            this.label14.TabIndex = 53;
            this.label14.Text = "Puerto SMTP:";
            // 
            // tbPassCorreo
            // 
            this.tbPassCorreo.Location = new System.Drawing.Point(97, 83);
            this.tbPassCorreo.Name = "tbPassCorreo";
            this.tbPassCorreo.Size = new System.Drawing.Size(192, 23);
            this.tbPassCorreo.TabIndex = 54;
            // 
            // tbCorreo
            // 
            this.tbCorreo.Location = new System.Drawing.Point(97, 50);
            this.tbCorreo.Name = "tbCorreo";
            this.tbCorreo.Size = new System.Drawing.Size(192, 23);
            this.tbCorreo.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(40, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Correo:";
            // 
            // cbUsaCorreo
            // 
            this.cbUsaCorreo.AutoSize = true;
            this.cbUsaCorreo.Checked = true;
            this.cbUsaCorreo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUsaCorreo.Location = new System.Drawing.Point(16, 23);
            this.cbUsaCorreo.Name = "cbUsaCorreo";
            this.cbUsaCorreo.Size = new System.Drawing.Size(98, 20);
            this.cbUsaCorreo.TabIndex = 0;
            this.cbUsaCorreo.Text = "Usa Correo";
            this.cbUsaCorreo.UseVisualStyleBackColor = true;
            this.cbUsaCorreo.CheckedChanged += new System.EventHandler(this.cbUsaCorreo_CheckedChanged);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(223, 517);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(100, 28);
            this.btnGuardar.TabIndex = 5;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // frmConfiguracionCaja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(339, 568);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfiguracionCaja";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuración de caja";
            this.Load += new System.EventHandler(this.frmConfiguracionCaja_LoadAsync);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmConfiguracionCaja_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAgenteSu)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvClienteSu)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProveedorSu)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbImpresora;
        private System.Windows.Forms.Label lblImpreso;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbSerie;
        private System.Windows.Forms.Label lblSerie;
        private System.Windows.Forms.TextBox tbIdAg;
        private System.Windows.Forms.Button btnF3Ag;
        private System.Windows.Forms.Label lblAgenteSu;
        private System.Windows.Forms.Label lblAgente;
        private System.Windows.Forms.TextBox tbCodAgente;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.CheckBox chbCrearConsignas;
        private System.Windows.Forms.Label lblProveedorSu;
        private System.Windows.Forms.Button btnF3Prov;
        private System.Windows.Forms.TextBox tbCodProveedor;
        private System.Windows.Forms.Label lblProveedor;
        private System.Windows.Forms.Label lblConsignacion;
        private System.Windows.Forms.ComboBox cmbConsignacion;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblAlmacen;
        private System.Windows.Forms.ComboBox cmbAlmacen;
        private System.Windows.Forms.Label lblClienteSU;
        private System.Windows.Forms.Button btnF3Cli;
        private System.Windows.Forms.TextBox tbCodCliente;
        private System.Windows.Forms.Label lblCliente;
        private System.Windows.Forms.Label lblRemision;
        private System.Windows.Forms.ComboBox cmbRemision;
        private System.Windows.Forms.DataGridView dgvAgenteSu;
        private System.Windows.Forms.DataGridView dgvClienteSu;
        private System.Windows.Forms.DataGridView dgvProveedorSu;
        private System.Windows.Forms.NumericUpDown nudCopias;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbClientOrder;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox tbCorreo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbUsaCorreo;
        private System.Windows.Forms.Button btnVisibilityEmail;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbPuertoSMTP;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbHostSMTP;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbPassCorreo;
        private System.Windows.Forms.CheckBox cbUsaIMAP;
        private System.Windows.Forms.TextBox tbPuertoIMAP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbHostIMAP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbAsunto;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnProbarConexion;
        private System.Windows.Forms.TextBox tbMensaje;
        private System.Windows.Forms.Label label6;
    }
}
