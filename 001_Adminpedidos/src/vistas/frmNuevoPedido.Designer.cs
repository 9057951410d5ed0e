namespace Admin_pedidos.vistas {
   partial class frmNuevoPedido {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent() {
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNuevoPedido));
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.dgvPrecios = new System.Windows.Forms.DataGridView();
         this.tbPrecio = new System.Windows.Forms.TextBox();
         this.lblExistencia = new System.Windows.Forms.Label();
         this.label9 = new System.Windows.Forms.Label();
         this.lblSerie = new System.Windows.Forms.Label();
         this.label8 = new System.Windows.Forms.Label();
         this.lblReferencia = new System.Windows.Forms.Label();
         this.tbReferencia = new System.Windows.Forms.TextBox();
         this.tbLCli = new System.Windows.Forms.TextBox();
         this.lblFecha = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.lblFolio = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.tbIdSQL = new System.Windows.Forms.TextBox();
         this.tbIdCli = new System.Windows.Forms.TextBox();
         this.lblProducSu = new System.Windows.Forms.Label();
         this.tbImp2 = new System.Windows.Forms.TextBox();
         this.tbImp1 = new System.Windows.Forms.TextBox();
         this.tbUnib = new System.Windows.Forms.TextBox();
         this.tbIdP = new System.Windows.Forms.TextBox();
         this.cmbUnidad = new System.Windows.Forms.ComboBox();
         this.tbCantidad = new System.Windows.Forms.TextBox();
         this.lblPrecio = new System.Windows.Forms.Label();
         this.lblUnidad = new System.Windows.Forms.Label();
         this.lblCantidad = new System.Windows.Forms.Label();
         this.lblProducto = new System.Windows.Forms.Label();
         this.btnF3Pro = new System.Windows.Forms.Button();
         this.tbCodProdcucto = new System.Windows.Forms.TextBox();
         this.btnAgregar = new System.Windows.Forms.Button();
         this.lblClienteSu = new System.Windows.Forms.Label();
         this.btnF3Cli = new System.Windows.Forms.Button();
         this.lblCliente = new System.Windows.Forms.Label();
         this.tbCodCliente = new System.Windows.Forms.TextBox();
         this.dgvCliente = new System.Windows.Forms.DataGridView();
         this.btnGuardar = new System.Windows.Forms.Button();
         this.dgvMov = new System.Windows.Forms.DataGridView();
         this.clista = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.cIdUnidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.idP = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.cCod = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.cNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.cCanti = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.cUni = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.cPrecio = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.cPrecioO = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.cImp = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.cTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.idProducto = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dgvProductoSu = new System.Windows.Forms.DataGridView();
         this.groupBox2 = new System.Windows.Forms.GroupBox();
         this.lblTotal = new System.Windows.Forms.Label();
         this.label6 = new System.Windows.Forms.Label();
         this.label7 = new System.Windows.Forms.Label();
         this.lblImp = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.lblsub = new System.Windows.Forms.Label();
         this.label20 = new System.Windows.Forms.Label();
         this.label21 = new System.Windows.Forms.Label();
         this.groupBox1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dgvPrecios)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgvCliente)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgvMov)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgvProductoSu)).BeginInit();
         this.groupBox2.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBox1
         // 
         this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.groupBox1.Controls.Add(this.dgvPrecios);
         this.groupBox1.Controls.Add(this.tbPrecio);
         this.groupBox1.Controls.Add(this.lblExistencia);
         this.groupBox1.Controls.Add(this.label9);
         this.groupBox1.Controls.Add(this.lblSerie);
         this.groupBox1.Controls.Add(this.label8);
         this.groupBox1.Controls.Add(this.lblReferencia);
         this.groupBox1.Controls.Add(this.tbReferencia);
         this.groupBox1.Controls.Add(this.tbLCli);
         this.groupBox1.Controls.Add(this.lblFecha);
         this.groupBox1.Controls.Add(this.label2);
         this.groupBox1.Controls.Add(this.lblFolio);
         this.groupBox1.Controls.Add(this.label1);
         this.groupBox1.Controls.Add(this.tbIdSQL);
         this.groupBox1.Controls.Add(this.tbIdCli);
         this.groupBox1.Controls.Add(this.lblProducSu);
         this.groupBox1.Controls.Add(this.tbImp2);
         this.groupBox1.Controls.Add(this.tbImp1);
         this.groupBox1.Controls.Add(this.tbUnib);
         this.groupBox1.Controls.Add(this.tbIdP);
         this.groupBox1.Controls.Add(this.cmbUnidad);
         this.groupBox1.Controls.Add(this.tbCantidad);
         this.groupBox1.Controls.Add(this.lblPrecio);
         this.groupBox1.Controls.Add(this.lblUnidad);
         this.groupBox1.Controls.Add(this.lblCantidad);
         this.groupBox1.Controls.Add(this.lblProducto);
         this.groupBox1.Controls.Add(this.btnF3Pro);
         this.groupBox1.Controls.Add(this.tbCodProdcucto);
         this.groupBox1.Controls.Add(this.btnAgregar);
         this.groupBox1.Controls.Add(this.lblClienteSu);
         this.groupBox1.Controls.Add(this.btnF3Cli);
         this.groupBox1.Controls.Add(this.lblCliente);
         this.groupBox1.Controls.Add(this.tbCodCliente);
         this.groupBox1.Location = new System.Drawing.Point(12, 12);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size(957, 193);
         this.groupBox1.TabIndex = 0;
         this.groupBox1.TabStop = false;
         this.groupBox1.Text = "Productos";
         // 
         // dgvPrecios
         // 
         this.dgvPrecios.AllowUserToAddRows = false;
         this.dgvPrecios.AllowUserToDeleteRows = false;
         this.dgvPrecios.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
         this.dgvPrecios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dgvPrecios.Location = new System.Drawing.Point(674, 97);
         this.dgvPrecios.Name = "dgvPrecios";
         this.dgvPrecios.ReadOnly = true;
         this.dgvPrecios.RowHeadersVisible = false;
         this.dgvPrecios.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.dgvPrecios.Size = new System.Drawing.Size(180, 14);
         this.dgvPrecios.TabIndex = 17;
         this.dgvPrecios.Visible = false;
         this.dgvPrecios.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrecios_CellContentDoubleClick);
         this.dgvPrecios.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrecios_CellDoubleClick);
         this.dgvPrecios.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPrecios_KeyDown);
         this.dgvPrecios.Leave += new System.EventHandler(this.dgvPrecios_Leave);
         // 
         // tbPrecio
         // 
         this.tbPrecio.Location = new System.Drawing.Point(674, 68);
         this.tbPrecio.Name = "tbPrecio";
         this.tbPrecio.Size = new System.Drawing.Size(100, 23);
         this.tbPrecio.TabIndex = 43;
         this.tbPrecio.TextChanged += new System.EventHandler(this.tbPrecio_TextChanged);
         this.tbPrecio.DoubleClick += new System.EventHandler(this.tbPrecio_DoubleClick);
         this.tbPrecio.Enter += new System.EventHandler(this.tbPrecio_Enter);
         this.tbPrecio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPrecio_KeyDown);
         this.tbPrecio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPrecio_KeyPress);
         this.tbPrecio.Leave += new System.EventHandler(this.tbPrecio_Leave);
         // 
         // lblExistencia
         // 
         this.lblExistencia.AutoSize = true;
         this.lblExistencia.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
         this.lblExistencia.ForeColor = System.Drawing.SystemColors.ControlText;
         this.lblExistencia.Location = new System.Drawing.Point(854, 25);
         this.lblExistencia.Name = "lblExistencia";
         this.lblExistencia.Size = new System.Drawing.Size(15, 16);
         this.lblExistencia.TabIndex = 42;
         this.lblExistencia.Text = "0";
         // 
         // label9
         // 
         this.label9.AutoSize = true;
         this.label9.Location = new System.Drawing.Point(780, 25);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(74, 16);
         this.label9.TabIndex = 41;
         this.label9.Text = "Existencia:";
         // 
         // lblSerie
         // 
         this.lblSerie.AutoSize = true;
         this.lblSerie.Location = new System.Drawing.Point(671, 25);
         this.lblSerie.Name = "lblSerie";
         this.lblSerie.Size = new System.Drawing.Size(16, 16);
         this.lblSerie.TabIndex = 40;
         this.lblSerie.Text = "A";
         // 
         // label8
         // 
         this.label8.AutoSize = true;
         this.label8.Location = new System.Drawing.Point(622, 25);
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size(44, 16);
         this.label8.TabIndex = 39;
         this.label8.Text = "Serie:";
         // 
         // lblReferencia
         // 
         this.lblReferencia.AutoSize = true;
         this.lblReferencia.Location = new System.Drawing.Point(6, 116);
         this.lblReferencia.Name = "lblReferencia";
         this.lblReferencia.Size = new System.Drawing.Size(106, 16);
         this.lblReferencia.TabIndex = 38;
         this.lblReferencia.Text = "Observaciones:";
         // 
         // tbReferencia
         // 
         this.tbReferencia.Location = new System.Drawing.Point(9, 135);
         this.tbReferencia.MaxLength = 100;
         this.tbReferencia.Multiline = true;
         this.tbReferencia.Name = "tbReferencia";
         this.tbReferencia.Size = new System.Drawing.Size(601, 46);
         this.tbReferencia.TabIndex = 37;
         this.tbReferencia.Enter += new System.EventHandler(this.tbReferencia_Enter);
         this.tbReferencia.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbReferencia_KeyPress);
         this.tbReferencia.Leave += new System.EventHandler(this.tbReferencia_Leave);
         // 
         // tbLCli
         // 
         this.tbLCli.Location = new System.Drawing.Point(270, 22);
         this.tbLCli.Name = "tbLCli";
         this.tbLCli.Size = new System.Drawing.Size(18, 23);
         this.tbLCli.TabIndex = 36;
         this.tbLCli.TabStop = false;
         this.tbLCli.Visible = false;
         // 
         // lblFecha
         // 
         this.lblFecha.AutoSize = true;
         this.lblFecha.Location = new System.Drawing.Point(518, 25);
         this.lblFecha.Name = "lblFecha";
         this.lblFecha.Size = new System.Drawing.Size(79, 16);
         this.lblFecha.TabIndex = 35;
         this.lblFecha.Text = "03/02/2022";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(460, 25);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(51, 16);
         this.label2.TabIndex = 34;
         this.label2.Text = "Fecha:";
         // 
         // lblFolio
         // 
         this.lblFolio.AutoSize = true;
         this.lblFolio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
         this.lblFolio.ForeColor = System.Drawing.SystemColors.ControlText;
         this.lblFolio.Location = new System.Drawing.Point(759, 25);
         this.lblFolio.Name = "lblFolio";
         this.lblFolio.Size = new System.Drawing.Size(15, 16);
         this.lblFolio.TabIndex = 33;
         this.lblFolio.Text = "0";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(710, 25);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(42, 16);
         this.label1.TabIndex = 32;
         this.label1.Text = "Folio:";
         // 
         // tbIdSQL
         // 
         this.tbIdSQL.Location = new System.Drawing.Point(906, 22);
         this.tbIdSQL.Name = "tbIdSQL";
         this.tbIdSQL.Size = new System.Drawing.Size(40, 23);
         this.tbIdSQL.TabIndex = 31;
         this.tbIdSQL.TabStop = false;
         this.tbIdSQL.Visible = false;
         // 
         // tbIdCli
         // 
         this.tbIdCli.Location = new System.Drawing.Point(22, 44);
         this.tbIdCli.Name = "tbIdCli";
         this.tbIdCli.Size = new System.Drawing.Size(40, 23);
         this.tbIdCli.TabIndex = 30;
         this.tbIdCli.TabStop = false;
         this.tbIdCli.Visible = false;
         // 
         // lblProducSu
         // 
         this.lblProducSu.AutoSize = true;
         this.lblProducSu.Location = new System.Drawing.Point(78, 94);
         this.lblProducSu.Name = "lblProducSu";
         this.lblProducSu.Size = new System.Drawing.Size(0, 16);
         this.lblProducSu.TabIndex = 29;
         // 
         // tbImp2
         // 
         this.tbImp2.Location = new System.Drawing.Point(388, 18);
         this.tbImp2.Name = "tbImp2";
         this.tbImp2.Size = new System.Drawing.Size(23, 23);
         this.tbImp2.TabIndex = 28;
         this.tbImp2.TabStop = false;
         this.tbImp2.Visible = false;
         // 
         // tbImp1
         // 
         this.tbImp1.Location = new System.Drawing.Point(359, 18);
         this.tbImp1.Name = "tbImp1";
         this.tbImp1.Size = new System.Drawing.Size(23, 23);
         this.tbImp1.TabIndex = 27;
         this.tbImp1.TabStop = false;
         this.tbImp1.Visible = false;
         // 
         // tbUnib
         // 
         this.tbUnib.Location = new System.Drawing.Point(431, 18);
         this.tbUnib.Name = "tbUnib";
         this.tbUnib.Size = new System.Drawing.Size(23, 23);
         this.tbUnib.TabIndex = 26;
         this.tbUnib.TabStop = false;
         this.tbUnib.Visible = false;
         // 
         // tbIdP
         // 
         this.tbIdP.Location = new System.Drawing.Point(22, 90);
         this.tbIdP.Name = "tbIdP";
         this.tbIdP.Size = new System.Drawing.Size(40, 23);
         this.tbIdP.TabIndex = 25;
         this.tbIdP.TabStop = false;
         this.tbIdP.Visible = false;
         // 
         // cmbUnidad
         // 
         this.cmbUnidad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbUnidad.FormattingEnabled = true;
         this.cmbUnidad.Location = new System.Drawing.Point(510, 68);
         this.cmbUnidad.Name = "cmbUnidad";
         this.cmbUnidad.Size = new System.Drawing.Size(100, 24);
         this.cmbUnidad.TabIndex = 3;
         this.cmbUnidad.Enter += new System.EventHandler(this.cmbUnidad_Enter);
         this.cmbUnidad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbUnidad_KeyDown);
         this.cmbUnidad.Leave += new System.EventHandler(this.cmbUnidad_Leave);
         // 
         // tbCantidad
         // 
         this.tbCantidad.Location = new System.Drawing.Point(342, 68);
         this.tbCantidad.Name = "tbCantidad";
         this.tbCantidad.Size = new System.Drawing.Size(100, 23);
         this.tbCantidad.TabIndex = 2;
         this.tbCantidad.TextChanged += new System.EventHandler(this.tbCantidad_TextChanged);
         this.tbCantidad.Enter += new System.EventHandler(this.tbCantidad_Enter);
         this.tbCantidad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCantidad_KeyDown);
         this.tbCantidad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCantidad_KeyPress);
         this.tbCantidad.Leave += new System.EventHandler(this.tbCantidad_Leave);
         // 
         // lblPrecio
         // 
         this.lblPrecio.AutoSize = true;
         this.lblPrecio.Location = new System.Drawing.Point(616, 71);
         this.lblPrecio.Name = "lblPrecio";
         this.lblPrecio.Size = new System.Drawing.Size(51, 16);
         this.lblPrecio.TabIndex = 21;
         this.lblPrecio.Text = "Precio:";
         // 
         // lblUnidad
         // 
         this.lblUnidad.AutoSize = true;
         this.lblUnidad.Location = new System.Drawing.Point(448, 71);
         this.lblUnidad.Name = "lblUnidad";
         this.lblUnidad.Size = new System.Drawing.Size(55, 16);
         this.lblUnidad.TabIndex = 20;
         this.lblUnidad.Text = "Unidad:";
         // 
         // lblCantidad
         // 
         this.lblCantidad.AutoSize = true;
         this.lblCantidad.Location = new System.Drawing.Point(267, 71);
         this.lblCantidad.Name = "lblCantidad";
         this.lblCantidad.Size = new System.Drawing.Size(68, 16);
         this.lblCantidad.TabIndex = 19;
         this.lblCantidad.Text = "Cantidad:";
         // 
         // lblProducto
         // 
         this.lblProducto.AutoSize = true;
         this.lblProducto.Location = new System.Drawing.Point(6, 71);
         this.lblProducto.Name = "lblProducto";
         this.lblProducto.Size = new System.Drawing.Size(68, 16);
         this.lblProducto.TabIndex = 18;
         this.lblProducto.Text = "Producto:";
         // 
         // btnF3Pro
         // 
         this.btnF3Pro.FlatAppearance.BorderSize = 0;
         this.btnF3Pro.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         this.btnF3Pro.Location = new System.Drawing.Point(223, 68);
         this.btnF3Pro.Name = "btnF3Pro";
         this.btnF3Pro.Size = new System.Drawing.Size(38, 23);
         this.btnF3Pro.TabIndex = 17;
         this.btnF3Pro.TabStop = false;
         this.btnF3Pro.Text = "F3";
         this.btnF3Pro.UseVisualStyleBackColor = true;
         this.btnF3Pro.Click += new System.EventHandler(this.btnF3Pro_Click);
         // 
         // tbCodProdcucto
         // 
         this.tbCodProdcucto.Location = new System.Drawing.Point(81, 68);
         this.tbCodProdcucto.Name = "tbCodProdcucto";
         this.tbCodProdcucto.Size = new System.Drawing.Size(180, 23);
         this.tbCodProdcucto.TabIndex = 1;
         this.tbCodProdcucto.TextChanged += new System.EventHandler(this.tbCodProdcucto_TextChanged);
         this.tbCodProdcucto.Enter += new System.EventHandler(this.tbCodProdcucto_Enter);
         this.tbCodProdcucto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodProdcucto_KeyDown);
         this.tbCodProdcucto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCodProdcucto_KeyPress);
         this.tbCodProdcucto.Leave += new System.EventHandler(this.tbCodProdcucto_Leave);
         // 
         // btnAgregar
         // 
         this.btnAgregar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnAgregar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
         this.btnAgregar.FlatAppearance.BorderSize = 0;
         this.btnAgregar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnAgregar.ForeColor = System.Drawing.Color.White;
         this.btnAgregar.Location = new System.Drawing.Point(846, 161);
         this.btnAgregar.Name = "btnAgregar";
         this.btnAgregar.Size = new System.Drawing.Size(100, 25);
         this.btnAgregar.TabIndex = 5;
         this.btnAgregar.Text = "&Agregar";
         this.btnAgregar.UseVisualStyleBackColor = false;
         this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
         this.btnAgregar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnAgregar_KeyDown);
         // 
         // lblClienteSu
         // 
         this.lblClienteSu.AutoSize = true;
         this.lblClienteSu.Location = new System.Drawing.Point(78, 48);
         this.lblClienteSu.Name = "lblClienteSu";
         this.lblClienteSu.Size = new System.Drawing.Size(0, 16);
         this.lblClienteSu.TabIndex = 14;
         // 
         // btnF3Cli
         // 
         this.btnF3Cli.FlatAppearance.BorderSize = 0;
         this.btnF3Cli.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         this.btnF3Cli.Location = new System.Drawing.Point(223, 22);
         this.btnF3Cli.Name = "btnF3Cli";
         this.btnF3Cli.Size = new System.Drawing.Size(38, 23);
         this.btnF3Cli.TabIndex = 13;
         this.btnF3Cli.TabStop = false;
         this.btnF3Cli.Text = "F3";
         this.btnF3Cli.UseVisualStyleBackColor = true;
         this.btnF3Cli.Click += new System.EventHandler(this.btnF3Cli_Click);
         // 
         // lblCliente
         // 
         this.lblCliente.AutoSize = true;
         this.lblCliente.Location = new System.Drawing.Point(19, 25);
         this.lblCliente.Name = "lblCliente";
         this.lblCliente.Size = new System.Drawing.Size(55, 16);
         this.lblCliente.TabIndex = 1;
         this.lblCliente.Text = "Cliente:";
         // 
         // tbCodCliente
         // 
         this.tbCodCliente.Location = new System.Drawing.Point(81, 22);
         this.tbCodCliente.Name = "tbCodCliente";
         this.tbCodCliente.Size = new System.Drawing.Size(180, 23);
         this.tbCodCliente.TabIndex = 0;
         this.tbCodCliente.TextChanged += new System.EventHandler(this.tbCodCliente_TextChanged);
         this.tbCodCliente.Enter += new System.EventHandler(this.tbCodCliente_Enter);
         this.tbCodCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodCliente_KeyDown);
         this.tbCodCliente.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCodCliente_KeyPress);
         this.tbCodCliente.Leave += new System.EventHandler(this.tbCodCliente_Leave);
         // 
         // dgvCliente
         // 
         this.dgvCliente.AllowUserToAddRows = false;
         this.dgvCliente.AllowUserToDeleteRows = false;
         this.dgvCliente.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
         this.dgvCliente.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dgvCliente.Location = new System.Drawing.Point(93, 60);
         this.dgvCliente.Name = "dgvCliente";
         this.dgvCliente.ReadOnly = true;
         this.dgvCliente.RowHeadersVisible = false;
         this.dgvCliente.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.dgvCliente.Size = new System.Drawing.Size(440, 14);
         this.dgvCliente.TabIndex = 15;
         this.dgvCliente.Visible = false;
         this.dgvCliente.Enter += new System.EventHandler(this.dgvCliente_Enter);
         this.dgvCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCliente_KeyDown);
         this.dgvCliente.Leave += new System.EventHandler(this.dgvCliente_Leave);
         // 
         // btnGuardar
         // 
         this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
         this.btnGuardar.FlatAppearance.BorderSize = 0;
         this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnGuardar.ForeColor = System.Drawing.Color.White;
         this.btnGuardar.Location = new System.Drawing.Point(869, 536);
         this.btnGuardar.Name = "btnGuardar";
         this.btnGuardar.Size = new System.Drawing.Size(100, 25);
         this.btnGuardar.TabIndex = 8;
         this.btnGuardar.TabStop = false;
         this.btnGuardar.Text = "&Guardar";
         this.btnGuardar.UseVisualStyleBackColor = false;
         this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
         // 
         // dgvMov
         // 
         this.dgvMov.AllowUserToAddRows = false;
         this.dgvMov.AllowUserToDeleteRows = false;
         this.dgvMov.AllowUserToResizeColumns = false;
         this.dgvMov.AllowUserToResizeRows = false;
         this.dgvMov.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.dgvMov.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
         this.dgvMov.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dgvMov.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clista,
            this.cIdUnidad,
            this.idP,
            this.cCod,
            this.cNom,
            this.cCanti,
            this.cUni,
            this.cPrecio,
            this.cPrecioO,
            this.cImp,
            this.cTotal,
            this.idProducto});
         this.dgvMov.Location = new System.Drawing.Point(12, 211);
         this.dgvMov.Name = "dgvMov";
         this.dgvMov.ReadOnly = true;
         this.dgvMov.RowHeadersVisible = false;
         this.dgvMov.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.dgvMov.Size = new System.Drawing.Size(957, 258);
         this.dgvMov.TabIndex = 9;
         this.dgvMov.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvMov_MouseClick);
         // 
         // clista
         // 
         this.clista.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.clista.HeaderText = "clista";
         this.clista.Name = "clista";
         this.clista.ReadOnly = true;
         this.clista.Visible = false;
         // 
         // cIdUnidad
         // 
         this.cIdUnidad.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.cIdUnidad.HeaderText = "IdUnidad";
         this.cIdUnidad.Name = "cIdUnidad";
         this.cIdUnidad.ReadOnly = true;
         this.cIdUnidad.Visible = false;
         // 
         // idP
         // 
         this.idP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.idP.HeaderText = "idPro";
         this.idP.Name = "idP";
         this.idP.ReadOnly = true;
         this.idP.Visible = false;
         // 
         // cCod
         // 
         this.cCod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.cCod.HeaderText = "Código";
         this.cCod.Name = "cCod";
         this.cCod.ReadOnly = true;
         this.cCod.Width = 77;
         // 
         // cNom
         // 
         this.cNom.HeaderText = "Producto";
         this.cNom.Name = "cNom";
         this.cNom.ReadOnly = true;
         // 
         // cCanti
         // 
         this.cCanti.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
         dataGridViewCellStyle1.Format = "N2";
         dataGridViewCellStyle1.NullValue = null;
         this.cCanti.DefaultCellStyle = dataGridViewCellStyle1;
         this.cCanti.HeaderText = "Cantidad";
         this.cCanti.Name = "cCanti";
         this.cCanti.ReadOnly = true;
         this.cCanti.Width = 89;
         // 
         // cUni
         // 
         this.cUni.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.cUni.HeaderText = "Unidad";
         this.cUni.Name = "cUni";
         this.cUni.ReadOnly = true;
         this.cUni.Width = 76;
         // 
         // cPrecio
         // 
         this.cPrecio.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
         dataGridViewCellStyle2.Format = "C2";
         this.cPrecio.DefaultCellStyle = dataGridViewCellStyle2;
         this.cPrecio.HeaderText = "Precio";
         this.cPrecio.Name = "cPrecio";
         this.cPrecio.ReadOnly = true;
         this.cPrecio.Width = 72;
         // 
         // cPrecioO
         // 
         this.cPrecioO.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
         dataGridViewCellStyle3.Format = "C2";
         this.cPrecioO.DefaultCellStyle = dataGridViewCellStyle3;
         this.cPrecioO.HeaderText = "Importe";
         this.cPrecioO.Name = "cPrecioO";
         this.cPrecioO.ReadOnly = true;
         this.cPrecioO.Width = 79;
         // 
         // cImp
         // 
         this.cImp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
         dataGridViewCellStyle4.Format = "C2";
         dataGridViewCellStyle4.NullValue = null;
         this.cImp.DefaultCellStyle = dataGridViewCellStyle4;
         this.cImp.HeaderText = "Impuesto";
         this.cImp.Name = "cImp";
         this.cImp.ReadOnly = true;
         this.cImp.Width = 89;
         // 
         // cTotal
         // 
         this.cTotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
         dataGridViewCellStyle5.Format = "C2";
         dataGridViewCellStyle5.NullValue = null;
         this.cTotal.DefaultCellStyle = dataGridViewCellStyle5;
         this.cTotal.HeaderText = "Total";
         this.cTotal.Name = "cTotal";
         this.cTotal.ReadOnly = true;
         this.cTotal.Width = 62;
         // 
         // idProducto
         // 
         this.idProducto.HeaderText = "idProducto";
         this.idProducto.Name = "idProducto";
         this.idProducto.ReadOnly = true;
         this.idProducto.Visible = false;
         // 
         // dgvProductoSu
         // 
         this.dgvProductoSu.AllowUserToAddRows = false;
         this.dgvProductoSu.AllowUserToDeleteRows = false;
         this.dgvProductoSu.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
         this.dgvProductoSu.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dgvProductoSu.Location = new System.Drawing.Point(93, 106);
         this.dgvProductoSu.Name = "dgvProductoSu";
         this.dgvProductoSu.ReadOnly = true;
         this.dgvProductoSu.RowHeadersVisible = false;
         this.dgvProductoSu.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.dgvProductoSu.Size = new System.Drawing.Size(240, 14);
         this.dgvProductoSu.TabIndex = 10;
         this.dgvProductoSu.Visible = false;
         this.dgvProductoSu.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductoSu_CellContentClick);
         this.dgvProductoSu.Enter += new System.EventHandler(this.dgvProductoSu_Enter);
         this.dgvProductoSu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProductoSu_KeyDown);
         this.dgvProductoSu.Leave += new System.EventHandler(this.dgvProductoSu_Leave);
         // 
         // groupBox2
         // 
         this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
         this.groupBox2.Controls.Add(this.lblTotal);
         this.groupBox2.Controls.Add(this.label6);
         this.groupBox2.Controls.Add(this.label7);
         this.groupBox2.Controls.Add(this.lblImp);
         this.groupBox2.Controls.Add(this.label3);
         this.groupBox2.Controls.Add(this.label4);
         this.groupBox2.Controls.Add(this.lblsub);
         this.groupBox2.Controls.Add(this.label20);
         this.groupBox2.Controls.Add(this.label21);
         this.groupBox2.Location = new System.Drawing.Point(12, 475);
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.Size = new System.Drawing.Size(957, 55);
         this.groupBox2.TabIndex = 16;
         this.groupBox2.TabStop = false;
         this.groupBox2.Text = "Totales";
         // 
         // lblTotal
         // 
         this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblTotal.Font = new System.Drawing.Font("Arial", 12F);
         this.lblTotal.Location = new System.Drawing.Point(811, 21);
         this.lblTotal.Name = "lblTotal";
         this.lblTotal.Size = new System.Drawing.Size(140, 18);
         this.lblTotal.TabIndex = 18;
         this.lblTotal.Text = "$0.00";
         this.lblTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // label6
         // 
         this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.label6.Location = new System.Drawing.Point(811, 41);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(140, 2);
         this.label6.TabIndex = 17;
         // 
         // label7
         // 
         this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label7.AutoSize = true;
         this.label7.Font = new System.Drawing.Font("Arial", 12F);
         this.label7.Location = new System.Drawing.Point(761, 21);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(44, 18);
         this.label7.TabIndex = 16;
         this.label7.Text = "Total:";
         // 
         // lblImp
         // 
         this.lblImp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblImp.Font = new System.Drawing.Font("Arial", 12F);
         this.lblImp.Location = new System.Drawing.Point(615, 21);
         this.lblImp.Name = "lblImp";
         this.lblImp.Size = new System.Drawing.Size(140, 18);
         this.lblImp.TabIndex = 15;
         this.lblImp.Text = "$0.00";
         this.lblImp.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // label3
         // 
         this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.label3.Location = new System.Drawing.Point(615, 41);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(140, 2);
         this.label3.TabIndex = 14;
         // 
         // label4
         // 
         this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label4.AutoSize = true;
         this.label4.Font = new System.Drawing.Font("Arial", 12F);
         this.label4.Location = new System.Drawing.Point(531, 21);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(75, 18);
         this.label4.TabIndex = 13;
         this.label4.Text = "Impuesto:";
         // 
         // lblsub
         // 
         this.lblsub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblsub.Font = new System.Drawing.Font("Arial", 12F);
         this.lblsub.Location = new System.Drawing.Point(384, 21);
         this.lblsub.Name = "lblsub";
         this.lblsub.Size = new System.Drawing.Size(140, 18);
         this.lblsub.TabIndex = 12;
         this.lblsub.Text = "$0.00";
         this.lblsub.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // label20
         // 
         this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.label20.Location = new System.Drawing.Point(384, 41);
         this.label20.Name = "label20";
         this.label20.Size = new System.Drawing.Size(140, 2);
         this.label20.TabIndex = 11;
         // 
         // label21
         // 
         this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label21.AutoSize = true;
         this.label21.Font = new System.Drawing.Font("Arial", 12F);
         this.label21.Location = new System.Drawing.Point(306, 21);
         this.label21.Name = "label21";
         this.label21.Size = new System.Drawing.Size(69, 18);
         this.label21.TabIndex = 10;
         this.label21.Text = "Subtotal:";
         // 
         // frmNuevoPedido
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
         this.ClientSize = new System.Drawing.Size(981, 573);
         this.Controls.Add(this.groupBox2);
         this.Controls.Add(this.dgvCliente);
         this.Controls.Add(this.dgvProductoSu);
         this.Controls.Add(this.dgvMov);
         this.Controls.Add(this.btnGuardar);
         this.Controls.Add(this.groupBox1);
         this.Font = new System.Drawing.Font("Arial", 10F);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.KeyPreview = true;
         this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "frmNuevoPedido";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Nuevo Pedido";
         this.Load += new System.EventHandler(this.frmNuevoPedido_Load);
         this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmNuevoPedido_KeyDown);
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dgvPrecios)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgvCliente)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgvMov)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgvProductoSu)).EndInit();
         this.groupBox2.ResumeLayout(false);
         this.groupBox2.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Button btnGuardar;
      private System.Windows.Forms.Label lblCliente;
      private System.Windows.Forms.TextBox tbCodCliente;
      private System.Windows.Forms.Label lblCantidad;
      private System.Windows.Forms.Label lblProducto;
      private System.Windows.Forms.Button btnF3Pro;
      private System.Windows.Forms.TextBox tbCodProdcucto;
      private System.Windows.Forms.Button btnAgregar;
      private System.Windows.Forms.DataGridView dgvCliente;
      private System.Windows.Forms.Label lblClienteSu;
      private System.Windows.Forms.Button btnF3Cli;
      private System.Windows.Forms.ComboBox cmbUnidad;
      private System.Windows.Forms.TextBox tbCantidad;
      private System.Windows.Forms.Label lblPrecio;
      private System.Windows.Forms.Label lblUnidad;
      private System.Windows.Forms.TextBox tbImp2;
      private System.Windows.Forms.TextBox tbImp1;
      private System.Windows.Forms.TextBox tbUnib;
      private System.Windows.Forms.TextBox tbIdP;
      private System.Windows.Forms.Label lblProducSu;
      private System.Windows.Forms.DataGridView dgvMov;
      private System.Windows.Forms.DataGridView dgvProductoSu;
      private System.Windows.Forms.Label lblFolio;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.TextBox tbIdSQL;
      private System.Windows.Forms.TextBox tbIdCli;
      private System.Windows.Forms.GroupBox groupBox2;
      private System.Windows.Forms.Label lblTotal;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label lblImp;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label lblsub;
      private System.Windows.Forms.Label label20;
      private System.Windows.Forms.Label label21;
      private System.Windows.Forms.Label lblFecha;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.TextBox tbLCli;
      private System.Windows.Forms.Label lblReferencia;
      private System.Windows.Forms.TextBox tbReferencia;
      private System.Windows.Forms.Label lblSerie;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.Label lblExistencia;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.DataGridViewTextBoxColumn clista;
      private System.Windows.Forms.DataGridViewTextBoxColumn cIdUnidad;
      private System.Windows.Forms.DataGridViewTextBoxColumn idP;
      private System.Windows.Forms.DataGridViewTextBoxColumn cCod;
      private System.Windows.Forms.DataGridViewTextBoxColumn cNom;
      private System.Windows.Forms.DataGridViewTextBoxColumn cCanti;
      private System.Windows.Forms.DataGridViewTextBoxColumn cUni;
      private System.Windows.Forms.DataGridViewTextBoxColumn cPrecio;
      private System.Windows.Forms.DataGridViewTextBoxColumn cPrecioO;
      private System.Windows.Forms.DataGridViewTextBoxColumn cImp;
      private System.Windows.Forms.DataGridViewTextBoxColumn cTotal;
      private System.Windows.Forms.DataGridViewTextBoxColumn idProducto;
      private System.Windows.Forms.TextBox tbPrecio;
      private System.Windows.Forms.DataGridView dgvPrecios;
   }
}
