namespace Admin_pedidos.vistas
{
    partial class frmPreciosRango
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreciosRango));
            this.dgvProSu = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbP102 = new System.Windows.Forms.TextBox();
            this.tbP101 = new System.Windows.Forms.TextBox();
            this.tbP11 = new System.Windows.Forms.TextBox();
            this.tbP21 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbP31 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tbP41 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tbP51 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbP61 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbP71 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbP81 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbP91 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbP12 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbP22 = new System.Windows.Forms.TextBox();
            this.tbP92 = new System.Windows.Forms.TextBox();
            this.tbP32 = new System.Windows.Forms.TextBox();
            this.tbP82 = new System.Windows.Forms.TextBox();
            this.tbP42 = new System.Windows.Forms.TextBox();
            this.tbP72 = new System.Windows.Forms.TextBox();
            this.tbP52 = new System.Windows.Forms.TextBox();
            this.tbP62 = new System.Windows.Forms.TextBox();
            this.lblPrecio1 = new System.Windows.Forms.Label();
            this.lblPrecio2 = new System.Windows.Forms.Label();
            this.lblPrecio3 = new System.Windows.Forms.Label();
            this.lblPrecio4 = new System.Windows.Forms.Label();
            this.lblPrecio5 = new System.Windows.Forms.Label();
            this.lblPrecio6 = new System.Windows.Forms.Label();
            this.lblPrecio7 = new System.Windows.Forms.Label();
            this.lblPrecio8 = new System.Windows.Forms.Label();
            this.lblPrecio9 = new System.Windows.Forms.Label();
            this.lblPrecio10 = new System.Windows.Forms.Label();
            this.lblProducto = new System.Windows.Forms.Label();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.tbProSu = new System.Windows.Forms.TextBox();
            this.btnF3 = new System.Windows.Forms.Button();
            this.tbIdPro = new System.Windows.Forms.TextBox();
            this.tbCodPro = new System.Windows.Forms.TextBox();
            this.btnProcesar = new System.Windows.Forms.Button();
            this.btnExportar = new System.Windows.Forms.Button();
            this.lblProgreso = new System.Windows.Forms.Label();
            this.pbProgreso = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSu)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvProSu
            // 
            this.dgvProSu.AllowUserToAddRows = false;
            this.dgvProSu.AllowUserToDeleteRows = false;
            this.dgvProSu.AllowUserToResizeRows = false;
            this.dgvProSu.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProSu.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProSu.Location = new System.Drawing.Point(27, 42);
            this.dgvProSu.Name = "dgvProSu";
            this.dgvProSu.ReadOnly = true;
            this.dgvProSu.Size = new System.Drawing.Size(360, 23);
            this.dgvProSu.TabIndex = 53;
            this.dgvProSu.Visible = false;
            this.dgvProSu.Enter += new System.EventHandler(this.dgvProSu_Enter);
            this.dgvProSu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProSu_KeyDown);
            this.dgvProSu.Leave += new System.EventHandler(this.dgvProSu_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.tbP102);
            this.groupBox1.Controls.Add(this.tbP101);
            this.groupBox1.Controls.Add(this.tbP11);
            this.groupBox1.Controls.Add(this.tbP21);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.tbP31);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.tbP41);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.tbP51);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.tbP61);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.tbP71);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.tbP81);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.tbP91);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.tbP12);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.tbP22);
            this.groupBox1.Controls.Add(this.tbP92);
            this.groupBox1.Controls.Add(this.tbP32);
            this.groupBox1.Controls.Add(this.tbP82);
            this.groupBox1.Controls.Add(this.tbP42);
            this.groupBox1.Controls.Add(this.tbP72);
            this.groupBox1.Controls.Add(this.tbP52);
            this.groupBox1.Controls.Add(this.tbP62);
            this.groupBox1.Controls.Add(this.lblPrecio1);
            this.groupBox1.Controls.Add(this.lblPrecio2);
            this.groupBox1.Controls.Add(this.lblPrecio3);
            this.groupBox1.Controls.Add(this.lblPrecio4);
            this.groupBox1.Controls.Add(this.lblPrecio5);
            this.groupBox1.Controls.Add(this.lblPrecio6);
            this.groupBox1.Controls.Add(this.lblPrecio7);
            this.groupBox1.Controls.Add(this.lblPrecio8);
            this.groupBox1.Controls.Add(this.lblPrecio9);
            this.groupBox1.Controls.Add(this.lblPrecio10);
            this.groupBox1.Location = new System.Drawing.Point(27, 101);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(342, 304);
            this.groupBox1.TabIndex = 50;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Rangos";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(204, 280);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(16, 16);
            this.label21.TabIndex = 44;
            this.label21.Text = "a";
            // 
            // tbP102
            // 
            this.tbP102.BackColor = System.Drawing.Color.White;
            this.tbP102.ForeColor = System.Drawing.Color.Black;
            this.tbP102.Location = new System.Drawing.Point(226, 277);
            this.tbP102.MaxLength = 20;
            this.tbP102.Name = "tbP102";
            this.tbP102.Size = new System.Drawing.Size(66, 23);
            this.tbP102.TabIndex = 11;
            this.tbP102.TextChanged += new System.EventHandler(this.tbP102_TextChanged);
            this.tbP102.Enter += new System.EventHandler(this.tbP102_Enter);
            this.tbP102.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbP102_KeyDown);
            this.tbP102.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP102_KeyPress);
            this.tbP102.Leave += new System.EventHandler(this.tbP102_Leave);
            // 
            // tbP101
            // 
            this.tbP101.BackColor = System.Drawing.Color.White;
            this.tbP101.ForeColor = System.Drawing.Color.Black;
            this.tbP101.Location = new System.Drawing.Point(132, 277);
            this.tbP101.Name = "tbP101";
            this.tbP101.ReadOnly = true;
            this.tbP101.Size = new System.Drawing.Size(66, 23);
            this.tbP101.TabIndex = 42;
            this.tbP101.TabStop = false;
            // 
            // tbP11
            // 
            this.tbP11.BackColor = System.Drawing.Color.White;
            this.tbP11.ForeColor = System.Drawing.Color.Black;
            this.tbP11.Location = new System.Drawing.Point(132, 16);
            this.tbP11.Name = "tbP11";
            this.tbP11.ReadOnly = true;
            this.tbP11.Size = new System.Drawing.Size(66, 23);
            this.tbP11.TabIndex = 11;
            this.tbP11.TabStop = false;
            this.tbP11.Text = "0";
            // 
            // tbP21
            // 
            this.tbP21.BackColor = System.Drawing.Color.White;
            this.tbP21.ForeColor = System.Drawing.Color.Black;
            this.tbP21.Location = new System.Drawing.Point(132, 45);
            this.tbP21.Name = "tbP21";
            this.tbP21.ReadOnly = true;
            this.tbP21.Size = new System.Drawing.Size(66, 23);
            this.tbP21.TabIndex = 12;
            this.tbP21.TabStop = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(204, 251);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(16, 16);
            this.label20.TabIndex = 40;
            this.label20.Text = "a";
            // 
            // tbP31
            // 
            this.tbP31.BackColor = System.Drawing.Color.White;
            this.tbP31.ForeColor = System.Drawing.Color.Black;
            this.tbP31.Location = new System.Drawing.Point(132, 74);
            this.tbP31.Name = "tbP31";
            this.tbP31.ReadOnly = true;
            this.tbP31.Size = new System.Drawing.Size(66, 23);
            this.tbP31.TabIndex = 13;
            this.tbP31.TabStop = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(204, 222);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(16, 16);
            this.label19.TabIndex = 39;
            this.label19.Text = "a";
            // 
            // tbP41
            // 
            this.tbP41.BackColor = System.Drawing.Color.White;
            this.tbP41.ForeColor = System.Drawing.Color.Black;
            this.tbP41.Location = new System.Drawing.Point(132, 103);
            this.tbP41.Name = "tbP41";
            this.tbP41.ReadOnly = true;
            this.tbP41.Size = new System.Drawing.Size(66, 23);
            this.tbP41.TabIndex = 14;
            this.tbP41.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(204, 193);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(16, 16);
            this.label18.TabIndex = 38;
            this.label18.Text = "a";
            // 
            // tbP51
            // 
            this.tbP51.BackColor = System.Drawing.Color.White;
            this.tbP51.ForeColor = System.Drawing.Color.Black;
            this.tbP51.Location = new System.Drawing.Point(132, 132);
            this.tbP51.Name = "tbP51";
            this.tbP51.ReadOnly = true;
            this.tbP51.Size = new System.Drawing.Size(66, 23);
            this.tbP51.TabIndex = 15;
            this.tbP51.TabStop = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(204, 164);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(16, 16);
            this.label17.TabIndex = 37;
            this.label17.Text = "a";
            // 
            // tbP61
            // 
            this.tbP61.BackColor = System.Drawing.Color.White;
            this.tbP61.ForeColor = System.Drawing.Color.Black;
            this.tbP61.Location = new System.Drawing.Point(132, 161);
            this.tbP61.Name = "tbP61";
            this.tbP61.ReadOnly = true;
            this.tbP61.Size = new System.Drawing.Size(66, 23);
            this.tbP61.TabIndex = 16;
            this.tbP61.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(204, 135);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(16, 16);
            this.label16.TabIndex = 36;
            this.label16.Text = "a";
            // 
            // tbP71
            // 
            this.tbP71.BackColor = System.Drawing.Color.White;
            this.tbP71.ForeColor = System.Drawing.Color.Black;
            this.tbP71.Location = new System.Drawing.Point(132, 190);
            this.tbP71.Name = "tbP71";
            this.tbP71.ReadOnly = true;
            this.tbP71.Size = new System.Drawing.Size(66, 23);
            this.tbP71.TabIndex = 17;
            this.tbP71.TabStop = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(204, 106);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(16, 16);
            this.label15.TabIndex = 35;
            this.label15.Text = "a";
            // 
            // tbP81
            // 
            this.tbP81.BackColor = System.Drawing.Color.White;
            this.tbP81.ForeColor = System.Drawing.Color.Black;
            this.tbP81.Location = new System.Drawing.Point(132, 219);
            this.tbP81.Name = "tbP81";
            this.tbP81.ReadOnly = true;
            this.tbP81.Size = new System.Drawing.Size(66, 23);
            this.tbP81.TabIndex = 18;
            this.tbP81.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(204, 77);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(16, 16);
            this.label14.TabIndex = 34;
            this.label14.Text = "a";
            // 
            // tbP91
            // 
            this.tbP91.BackColor = System.Drawing.Color.White;
            this.tbP91.ForeColor = System.Drawing.Color.Black;
            this.tbP91.Location = new System.Drawing.Point(132, 248);
            this.tbP91.Name = "tbP91";
            this.tbP91.ReadOnly = true;
            this.tbP91.Size = new System.Drawing.Size(66, 23);
            this.tbP91.TabIndex = 19;
            this.tbP91.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(204, 48);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(16, 16);
            this.label13.TabIndex = 33;
            this.label13.Text = "a";
            // 
            // tbP12
            // 
            this.tbP12.BackColor = System.Drawing.Color.White;
            this.tbP12.ForeColor = System.Drawing.Color.Black;
            this.tbP12.Location = new System.Drawing.Point(226, 16);
            this.tbP12.MaxLength = 20;
            this.tbP12.Name = "tbP12";
            this.tbP12.Size = new System.Drawing.Size(66, 23);
            this.tbP12.TabIndex = 2;
            this.tbP12.TextChanged += new System.EventHandler(this.tbP12_TextChanged);
            this.tbP12.Enter += new System.EventHandler(this.tbP12_Enter);
            this.tbP12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbP12_KeyDown);
            this.tbP12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP12_KeyPress);
            this.tbP12.Leave += new System.EventHandler(this.tbP12_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(204, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(16, 16);
            this.label12.TabIndex = 32;
            this.label12.Text = "a";
            // 
            // tbP22
            // 
            this.tbP22.BackColor = System.Drawing.Color.White;
            this.tbP22.ForeColor = System.Drawing.Color.Black;
            this.tbP22.Location = new System.Drawing.Point(226, 45);
            this.tbP22.MaxLength = 20;
            this.tbP22.Name = "tbP22";
            this.tbP22.Size = new System.Drawing.Size(66, 23);
            this.tbP22.TabIndex = 3;
            this.tbP22.TextChanged += new System.EventHandler(this.tbP22_TextChanged);
            this.tbP22.Enter += new System.EventHandler(this.tbP22_Enter);
            this.tbP22.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbP22_KeyDown);
            this.tbP22.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP22_KeyPress);
            this.tbP22.Leave += new System.EventHandler(this.tbP22_Leave);
            // 
            // tbP92
            // 
            this.tbP92.BackColor = System.Drawing.Color.White;
            this.tbP92.ForeColor = System.Drawing.Color.Black;
            this.tbP92.Location = new System.Drawing.Point(226, 248);
            this.tbP92.MaxLength = 20;
            this.tbP92.Name = "tbP92";
            this.tbP92.Size = new System.Drawing.Size(66, 23);
            this.tbP92.TabIndex = 10;
            this.tbP92.TextChanged += new System.EventHandler(this.tbP92_TextChanged);
            this.tbP92.Enter += new System.EventHandler(this.tbP92_Enter);
            this.tbP92.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbP92_KeyDown);
            this.tbP92.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP92_KeyPress);
            this.tbP92.Leave += new System.EventHandler(this.tbP92_Leave);
            // 
            // tbP32
            // 
            this.tbP32.BackColor = System.Drawing.Color.White;
            this.tbP32.ForeColor = System.Drawing.Color.Black;
            this.tbP32.Location = new System.Drawing.Point(226, 74);
            this.tbP32.MaxLength = 20;
            this.tbP32.Name = "tbP32";
            this.tbP32.Size = new System.Drawing.Size(66, 23);
            this.tbP32.TabIndex = 4;
            this.tbP32.TextChanged += new System.EventHandler(this.tbP32_TextChanged);
            this.tbP32.Enter += new System.EventHandler(this.tbP32_Enter);
            this.tbP32.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbP32_KeyDown);
            this.tbP32.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP32_KeyPress);
            this.tbP32.Leave += new System.EventHandler(this.tbP32_Leave);
            // 
            // tbP82
            // 
            this.tbP82.BackColor = System.Drawing.Color.White;
            this.tbP82.ForeColor = System.Drawing.Color.Black;
            this.tbP82.Location = new System.Drawing.Point(226, 219);
            this.tbP82.MaxLength = 20;
            this.tbP82.Name = "tbP82";
            this.tbP82.Size = new System.Drawing.Size(66, 23);
            this.tbP82.TabIndex = 9;
            this.tbP82.TextChanged += new System.EventHandler(this.tbP82_TextChanged);
            this.tbP82.Enter += new System.EventHandler(this.tbP82_Enter);
            this.tbP82.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbP82_KeyDown);
            this.tbP82.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP82_KeyPress);
            this.tbP82.Leave += new System.EventHandler(this.tbP82_Leave);
            // 
            // tbP42
            // 
            this.tbP42.BackColor = System.Drawing.Color.White;
            this.tbP42.ForeColor = System.Drawing.Color.Black;
            this.tbP42.Location = new System.Drawing.Point(226, 103);
            this.tbP42.MaxLength = 20;
            this.tbP42.Name = "tbP42";
            this.tbP42.Size = new System.Drawing.Size(66, 23);
            this.tbP42.TabIndex = 5;
            this.tbP42.TextChanged += new System.EventHandler(this.tbP42_TextChanged);
            this.tbP42.Enter += new System.EventHandler(this.tbP42_Enter);
            this.tbP42.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbP42_KeyDown);
            this.tbP42.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP42_KeyPress);
            this.tbP42.Leave += new System.EventHandler(this.tbP42_Leave);
            // 
            // tbP72
            // 
            this.tbP72.BackColor = System.Drawing.Color.White;
            this.tbP72.ForeColor = System.Drawing.Color.Black;
            this.tbP72.Location = new System.Drawing.Point(226, 190);
            this.tbP72.MaxLength = 20;
            this.tbP72.Name = "tbP72";
            this.tbP72.Size = new System.Drawing.Size(66, 23);
            this.tbP72.TabIndex = 8;
            this.tbP72.TextChanged += new System.EventHandler(this.tbP72_TextChanged);
            this.tbP72.Enter += new System.EventHandler(this.tbP72_Enter);
            this.tbP72.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbP72_KeyDown);
            this.tbP72.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP72_KeyPress);
            this.tbP72.Leave += new System.EventHandler(this.tbP72_Leave);
            // 
            // tbP52
            // 
            this.tbP52.BackColor = System.Drawing.Color.White;
            this.tbP52.ForeColor = System.Drawing.Color.Black;
            this.tbP52.Location = new System.Drawing.Point(226, 132);
            this.tbP52.MaxLength = 20;
            this.tbP52.Name = "tbP52";
            this.tbP52.Size = new System.Drawing.Size(66, 23);
            this.tbP52.TabIndex = 6;
            this.tbP52.TextChanged += new System.EventHandler(this.tbP52_TextChanged);
            this.tbP52.Enter += new System.EventHandler(this.tbP52_Enter);
            this.tbP52.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbP52_KeyDown);
            this.tbP52.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP52_KeyPress);
            this.tbP52.Leave += new System.EventHandler(this.tbP52_Leave);
            // 
            // tbP62
            // 
            this.tbP62.BackColor = System.Drawing.Color.White;
            this.tbP62.ForeColor = System.Drawing.Color.Black;
            this.tbP62.Location = new System.Drawing.Point(226, 161);
            this.tbP62.MaxLength = 20;
            this.tbP62.Name = "tbP62";
            this.tbP62.Size = new System.Drawing.Size(66, 23);
            this.tbP62.TabIndex = 7;
            this.tbP62.TextChanged += new System.EventHandler(this.tbP62_TextChanged);
            this.tbP62.Enter += new System.EventHandler(this.tbP62_Enter);
            this.tbP62.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbP62_KeyDown);
            this.tbP62.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbP62_KeyPress);
            this.tbP62.Leave += new System.EventHandler(this.tbP62_Leave);
            // 
            // lblPrecio1
            // 
            this.lblPrecio1.AutoSize = true;
            this.lblPrecio1.Location = new System.Drawing.Point(6, 19);
            this.lblPrecio1.Name = "lblPrecio1";
            this.lblPrecio1.Size = new System.Drawing.Size(121, 16);
            this.lblPrecio1.TabIndex = 1;
            this.lblPrecio1.Text = "Lista de Precios 1";
            // 
            // lblPrecio2
            // 
            this.lblPrecio2.AutoSize = true;
            this.lblPrecio2.Location = new System.Drawing.Point(6, 48);
            this.lblPrecio2.Name = "lblPrecio2";
            this.lblPrecio2.Size = new System.Drawing.Size(121, 16);
            this.lblPrecio2.TabIndex = 2;
            this.lblPrecio2.Text = "Lista de Precios 2";
            // 
            // lblPrecio3
            // 
            this.lblPrecio3.AutoSize = true;
            this.lblPrecio3.Location = new System.Drawing.Point(6, 77);
            this.lblPrecio3.Name = "lblPrecio3";
            this.lblPrecio3.Size = new System.Drawing.Size(121, 16);
            this.lblPrecio3.TabIndex = 3;
            this.lblPrecio3.Text = "Lista de Precios 3";
            // 
            // lblPrecio4
            // 
            this.lblPrecio4.AutoSize = true;
            this.lblPrecio4.Location = new System.Drawing.Point(6, 106);
            this.lblPrecio4.Name = "lblPrecio4";
            this.lblPrecio4.Size = new System.Drawing.Size(121, 16);
            this.lblPrecio4.TabIndex = 4;
            this.lblPrecio4.Text = "Lista de Precios 4";
            // 
            // lblPrecio5
            // 
            this.lblPrecio5.AutoSize = true;
            this.lblPrecio5.Location = new System.Drawing.Point(6, 135);
            this.lblPrecio5.Name = "lblPrecio5";
            this.lblPrecio5.Size = new System.Drawing.Size(121, 16);
            this.lblPrecio5.TabIndex = 5;
            this.lblPrecio5.Text = "Lista de Precios 5";
            // 
            // lblPrecio6
            // 
            this.lblPrecio6.AutoSize = true;
            this.lblPrecio6.Location = new System.Drawing.Point(6, 164);
            this.lblPrecio6.Name = "lblPrecio6";
            this.lblPrecio6.Size = new System.Drawing.Size(121, 16);
            this.lblPrecio6.TabIndex = 6;
            this.lblPrecio6.Text = "Lista de Precios 6";
            // 
            // lblPrecio7
            // 
            this.lblPrecio7.AutoSize = true;
            this.lblPrecio7.Location = new System.Drawing.Point(6, 193);
            this.lblPrecio7.Name = "lblPrecio7";
            this.lblPrecio7.Size = new System.Drawing.Size(121, 16);
            this.lblPrecio7.TabIndex = 7;
            this.lblPrecio7.Text = "Lista de Precios 7";
            // 
            // lblPrecio8
            // 
            this.lblPrecio8.AutoSize = true;
            this.lblPrecio8.Location = new System.Drawing.Point(6, 222);
            this.lblPrecio8.Name = "lblPrecio8";
            this.lblPrecio8.Size = new System.Drawing.Size(121, 16);
            this.lblPrecio8.TabIndex = 8;
            this.lblPrecio8.Text = "Lista de Precios 8";
            // 
            // lblPrecio9
            // 
            this.lblPrecio9.AutoSize = true;
            this.lblPrecio9.Location = new System.Drawing.Point(6, 251);
            this.lblPrecio9.Name = "lblPrecio9";
            this.lblPrecio9.Size = new System.Drawing.Size(121, 16);
            this.lblPrecio9.TabIndex = 9;
            this.lblPrecio9.Text = "Lista de Precios 9";
            // 
            // lblPrecio10
            // 
            this.lblPrecio10.AutoSize = true;
            this.lblPrecio10.Location = new System.Drawing.Point(6, 280);
            this.lblPrecio10.Name = "lblPrecio10";
            this.lblPrecio10.Size = new System.Drawing.Size(129, 16);
            this.lblPrecio10.TabIndex = 41;
            this.lblPrecio10.Text = "Lista de Precios 10";
            // 
            // lblProducto
            // 
            this.lblProducto.AutoSize = true;
            this.lblProducto.Location = new System.Drawing.Point(24, 23);
            this.lblProducto.Name = "lblProducto";
            this.lblProducto.Size = new System.Drawing.Size(65, 16);
            this.lblProducto.TabIndex = 48;
            this.lblProducto.Text = "Producto";
            // 
            // btnGuardar
            // 
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(239, 69);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(100, 26);
            this.btnGuardar.TabIndex = 51;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            this.btnGuardar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnGuardar_KeyDown);
            // 
            // tbProSu
            // 
            this.tbProSu.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.tbProSu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbProSu.ForeColor = System.Drawing.Color.Black;
            this.tbProSu.Location = new System.Drawing.Point(100, 47);
            this.tbProSu.Name = "tbProSu";
            this.tbProSu.ReadOnly = true;
            this.tbProSu.Size = new System.Drawing.Size(218, 16);
            this.tbProSu.TabIndex = 55;
            this.tbProSu.TabStop = false;
            // 
            // btnF3
            // 
            this.btnF3.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.btnF3.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnF3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnF3.ForeColor = System.Drawing.Color.Black;
            this.btnF3.Location = new System.Drawing.Point(302, 19);
            this.btnF3.Name = "btnF3";
            this.btnF3.Size = new System.Drawing.Size(37, 25);
            this.btnF3.TabIndex = 52;
            this.btnF3.TabStop = false;
            this.btnF3.Text = "F3";
            this.btnF3.UseVisualStyleBackColor = false;
            this.btnF3.Click += new System.EventHandler(this.btnF3_Click);
            // 
            // tbIdPro
            // 
            this.tbIdPro.Location = new System.Drawing.Point(27, 42);
            this.tbIdPro.Name = "tbIdPro";
            this.tbIdPro.Size = new System.Drawing.Size(49, 23);
            this.tbIdPro.TabIndex = 54;
            this.tbIdPro.Visible = false;
            // 
            // tbCodPro
            // 
            this.tbCodPro.BackColor = System.Drawing.Color.White;
            this.tbCodPro.ForeColor = System.Drawing.Color.Black;
            this.tbCodPro.Location = new System.Drawing.Point(100, 20);
            this.tbCodPro.Name = "tbCodPro";
            this.tbCodPro.Size = new System.Drawing.Size(239, 23);
            this.tbCodPro.TabIndex = 49;
            this.tbCodPro.TextChanged += new System.EventHandler(this.tbCodPro_TextChanged);
            this.tbCodPro.Enter += new System.EventHandler(this.tbCodPro_Enter);
            this.tbCodPro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodPro_KeyDown);
            this.tbCodPro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCodPro_KeyPress);
            this.tbCodPro.Leave += new System.EventHandler(this.tbCodPro_Leave);
            // 
            // btnProcesar
            // 
            this.btnProcesar.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.btnProcesar.FlatAppearance.BorderSize = 0;
            this.btnProcesar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProcesar.ForeColor = System.Drawing.Color.White;
            this.btnProcesar.Location = new System.Drawing.Point(269, 454);
            this.btnProcesar.Name = "btnProcesar";
            this.btnProcesar.Size = new System.Drawing.Size(100, 25);
            this.btnProcesar.TabIndex = 59;
            this.btnProcesar.Text = "&Importar";
            this.btnProcesar.UseVisualStyleBackColor = false;
            this.btnProcesar.Click += new System.EventHandler(this.btnProcesar_Click);
            // 
            // btnExportar
            // 
            this.btnExportar.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.btnExportar.FlatAppearance.BorderSize = 0;
            this.btnExportar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportar.ForeColor = System.Drawing.Color.White;
            this.btnExportar.Location = new System.Drawing.Point(22, 454);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Size = new System.Drawing.Size(100, 25);
            this.btnExportar.TabIndex = 58;
            this.btnExportar.Text = "&Exportar";
            this.btnExportar.UseVisualStyleBackColor = false;
            this.btnExportar.Click += new System.EventHandler(this.btnExportar_Click);
            // 
            // lblProgreso
            // 
            this.lblProgreso.AutoSize = true;
            this.lblProgreso.Location = new System.Drawing.Point(24, 434);
            this.lblProgreso.Name = "lblProgreso";
            this.lblProgreso.Size = new System.Drawing.Size(46, 16);
            this.lblProgreso.TabIndex = 57;
            this.lblProgreso.Text = "label1";
            this.lblProgreso.Visible = false;
            // 
            // pbProgreso
            // 
            this.pbProgreso.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.pbProgreso.ForeColor = System.Drawing.Color.Blue;
            this.pbProgreso.Location = new System.Drawing.Point(27, 411);
            this.pbProgreso.Name = "pbProgreso";
            this.pbProgreso.Size = new System.Drawing.Size(342, 20);
            this.pbProgreso.TabIndex = 56;
            this.pbProgreso.Visible = false;
            // 
            // frmPreciosRango
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.ClientSize = new System.Drawing.Size(404, 491);
            this.Controls.Add(this.btnProcesar);
            this.Controls.Add(this.btnExportar);
            this.Controls.Add(this.lblProgreso);
            this.Controls.Add(this.pbProgreso);
            this.Controls.Add(this.dgvProSu);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblProducto);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.tbProSu);
            this.Controls.Add(this.btnF3);
            this.Controls.Add(this.tbIdPro);
            this.Controls.Add(this.tbCodPro);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmPreciosRango";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Precios por volumen";
            this.Load += new System.EventHandler(this.frmPreciosRango_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPreciosRango_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSu)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgvProSu;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox tbP102;
        private System.Windows.Forms.TextBox tbP101;
        private System.Windows.Forms.TextBox tbP11;
        private System.Windows.Forms.TextBox tbP21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbP31;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox tbP41;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tbP51;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbP61;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbP71;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbP81;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbP91;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbP12;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbP22;
        private System.Windows.Forms.TextBox tbP92;
        private System.Windows.Forms.TextBox tbP32;
        private System.Windows.Forms.TextBox tbP82;
        private System.Windows.Forms.TextBox tbP42;
        private System.Windows.Forms.TextBox tbP72;
        private System.Windows.Forms.TextBox tbP52;
        private System.Windows.Forms.TextBox tbP62;
        private System.Windows.Forms.Label lblPrecio1;
        private System.Windows.Forms.Label lblPrecio2;
        private System.Windows.Forms.Label lblPrecio3;
        private System.Windows.Forms.Label lblPrecio4;
        private System.Windows.Forms.Label lblPrecio5;
        private System.Windows.Forms.Label lblPrecio6;
        private System.Windows.Forms.Label lblPrecio7;
        private System.Windows.Forms.Label lblPrecio8;
        private System.Windows.Forms.Label lblPrecio9;
        private System.Windows.Forms.Label lblPrecio10;
        private System.Windows.Forms.Label lblProducto;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.TextBox tbProSu;
        private System.Windows.Forms.Button btnF3;
        private System.Windows.Forms.TextBox tbIdPro;
        private System.Windows.Forms.TextBox tbCodPro;
        private System.Windows.Forms.Button btnProcesar;
        private System.Windows.Forms.Button btnExportar;
        private System.Windows.Forms.Label lblProgreso;
        private System.Windows.Forms.ProgressBar pbProgreso;
    }
}
