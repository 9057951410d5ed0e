namespace Admin_pedidos.vistas
{
    partial class frmConfiguraciones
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfiguraciones));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnProbar = new System.Windows.Forms.Button();
            this.tbPass = new System.Windows.Forms.TextBox();
            this.tbUsu = new System.Windows.Forms.TextBox();
            this.tbDB = new System.Windows.Forms.TextBox();
            this.tbInstancia = new System.Windows.Forms.TextBox();
            this.tbServidor = new System.Windows.Forms.TextBox();
            this.lblPass = new System.Windows.Forms.Label();
            this.lblUSu = new System.Windows.Forms.Label();
            this.lblBD = new System.Windows.Forms.Label();
            this.lblInstancia = new System.Windows.Forms.Label();
            this.lblServidor = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.txtDias = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtInteres = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCiudad = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chbPagare = new System.Windows.Forms.CheckBox();
            this.chbRFC = new System.Windows.Forms.CheckBox();
            this.chbRepresentante = new System.Windows.Forms.CheckBox();
            this.chbRF = new System.Windows.Forms.CheckBox();
            this.chbContacto = new System.Windows.Forms.CheckBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chbPrecioMargen = new System.Windows.Forms.CheckBox();
            this.chbEnvioAutomatico = new System.Windows.Forms.CheckBox();
            this.chbDescargaAutomatica = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnChangeImg1 = new System.Windows.Forms.Button();
            this.pblogo = new System.Windows.Forms.PictureBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtClaveEmpresa = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chbVenderNoSaldoPendiente = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chbSoloConExistencia = new System.Windows.Forms.CheckBox();
            this.rbtnVolumen = new System.Windows.Forms.RadioButton();
            this.rbtnCambiarListaPrecios = new System.Windows.Forms.RadioButton();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pblogo)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(315, 438);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnProbar);
            this.tabPage1.Controls.Add(this.tbPass);
            this.tabPage1.Controls.Add(this.tbUsu);
            this.tabPage1.Controls.Add(this.tbDB);
            this.tabPage1.Controls.Add(this.tbInstancia);
            this.tabPage1.Controls.Add(this.tbServidor);
            this.tabPage1.Controls.Add(this.lblPass);
            this.tabPage1.Controls.Add(this.lblUSu);
            this.tabPage1.Controls.Add(this.lblBD);
            this.tabPage1.Controls.Add(this.lblInstancia);
            this.tabPage1.Controls.Add(this.lblServidor);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(307, 409);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Conexión SQL";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnProbar
            // 
            this.btnProbar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnProbar.FlatAppearance.BorderSize = 0;
            this.btnProbar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProbar.ForeColor = System.Drawing.Color.White;
            this.btnProbar.Location = new System.Drawing.Point(158, 162);
            this.btnProbar.Name = "btnProbar";
            this.btnProbar.Size = new System.Drawing.Size(130, 25);
            this.btnProbar.TabIndex = 6;
            this.btnProbar.Text = "Probar &Conexión";
            this.btnProbar.UseVisualStyleBackColor = false;
            this.btnProbar.Click += new System.EventHandler(this.btnProbar_Click);
            // 
            // tbPass
            // 
            this.tbPass.Location = new System.Drawing.Point(117, 133);
            this.tbPass.Name = "tbPass";
            this.tbPass.Size = new System.Drawing.Size(171, 23);
            this.tbPass.TabIndex = 5;
            this.tbPass.Enter += new System.EventHandler(this.tbPass_Enter);
            this.tbPass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPass_KeyDown);
            this.tbPass.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPass_KeyPress);
            this.tbPass.Leave += new System.EventHandler(this.tbPass_Leave);
            // 
            // tbUsu
            // 
            this.tbUsu.Location = new System.Drawing.Point(117, 104);
            this.tbUsu.Name = "tbUsu";
            this.tbUsu.Size = new System.Drawing.Size(171, 23);
            this.tbUsu.TabIndex = 4;
            this.tbUsu.Enter += new System.EventHandler(this.tbUsu_Enter);
            this.tbUsu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbUsu_KeyDown);
            this.tbUsu.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUsu_KeyPress);
            this.tbUsu.Leave += new System.EventHandler(this.tbUsu_Leave);
            // 
            // tbDB
            // 
            this.tbDB.Location = new System.Drawing.Point(117, 75);
            this.tbDB.Name = "tbDB";
            this.tbDB.Size = new System.Drawing.Size(171, 23);
            this.tbDB.TabIndex = 3;
            this.tbDB.Enter += new System.EventHandler(this.tbDB_Enter);
            this.tbDB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDB_KeyDown);
            this.tbDB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDB_KeyPress);
            this.tbDB.Leave += new System.EventHandler(this.tbDB_Leave);
            // 
            // tbInstancia
            // 
            this.tbInstancia.Location = new System.Drawing.Point(117, 46);
            this.tbInstancia.Name = "tbInstancia";
            this.tbInstancia.Size = new System.Drawing.Size(171, 23);
            this.tbInstancia.TabIndex = 2;
            this.tbInstancia.Enter += new System.EventHandler(this.tbInstancia_Enter);
            this.tbInstancia.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbInstancia_KeyDown);
            this.tbInstancia.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbInstancia_KeyPress);
            this.tbInstancia.Leave += new System.EventHandler(this.tbInstancia_Leave);
            // 
            // tbServidor
            // 
            this.tbServidor.Location = new System.Drawing.Point(117, 17);
            this.tbServidor.Name = "tbServidor";
            this.tbServidor.Size = new System.Drawing.Size(171, 23);
            this.tbServidor.TabIndex = 1;
            this.tbServidor.Enter += new System.EventHandler(this.tbServidor_Enter);
            this.tbServidor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbServidor_KeyDown);
            this.tbServidor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbServidor_KeyPress);
            this.tbServidor.Leave += new System.EventHandler(this.tbServidor_Leave);
            // 
            // lblPass
            // 
            this.lblPass.AutoSize = true;
            this.lblPass.Location = new System.Drawing.Point(6, 136);
            this.lblPass.Name = "lblPass";
            this.lblPass.Size = new System.Drawing.Size(85, 16);
            this.lblPass.TabIndex = 15;
            this.lblPass.Text = "Contraseña:";
            // 
            // lblUSu
            // 
            this.lblUSu.AutoSize = true;
            this.lblUSu.Location = new System.Drawing.Point(6, 107);
            this.lblUSu.Name = "lblUSu";
            this.lblUSu.Size = new System.Drawing.Size(59, 16);
            this.lblUSu.TabIndex = 13;
            this.lblUSu.Text = "Usuario:";
            // 
            // lblBD
            // 
            this.lblBD.AutoSize = true;
            this.lblBD.Location = new System.Drawing.Point(6, 78);
            this.lblBD.Name = "lblBD";
            this.lblBD.Size = new System.Drawing.Size(104, 16);
            this.lblBD.TabIndex = 11;
            this.lblBD.Text = "Base de Datos:";
            // 
            // lblInstancia
            // 
            this.lblInstancia.AutoSize = true;
            this.lblInstancia.Location = new System.Drawing.Point(6, 49);
            this.lblInstancia.Name = "lblInstancia";
            this.lblInstancia.Size = new System.Drawing.Size(67, 16);
            this.lblInstancia.TabIndex = 9;
            this.lblInstancia.Text = "Instancia:";
            // 
            // lblServidor
            // 
            this.lblServidor.AutoSize = true;
            this.lblServidor.Location = new System.Drawing.Point(6, 20);
            this.lblServidor.Name = "lblServidor";
            this.lblServidor.Size = new System.Drawing.Size(64, 16);
            this.lblServidor.TabIndex = 7;
            this.lblServidor.Text = "Servidor:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox9);
            this.tabPage3.Controls.Add(this.groupBox8);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(307, 409);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Formato";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.txtDias);
            this.groupBox9.Controls.Add(this.label11);
            this.groupBox9.Controls.Add(this.txtInteres);
            this.groupBox9.Controls.Add(this.label10);
            this.groupBox9.Controls.Add(this.txtCiudad);
            this.groupBox9.Controls.Add(this.label9);
            this.groupBox9.Location = new System.Drawing.Point(3, 116);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(295, 112);
            this.groupBox9.TabIndex = 15;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Pagaré";
            // 
            // txtDias
            // 
            this.txtDias.Location = new System.Drawing.Point(152, 77);
            this.txtDias.Name = "txtDias";
            this.txtDias.Size = new System.Drawing.Size(131, 23);
            this.txtDias.TabIndex = 8;
            this.txtDias.Enter += new System.EventHandler(this.txtDias_Enter);
            this.txtDias.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDias_KeyDown);
            this.txtDias.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDias_KeyPress);
            this.txtDias.Leave += new System.EventHandler(this.txtDias_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 80);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(139, 16);
            this.label11.TabIndex = 9;
            this.label11.Text = "Días de vencimiento:";
            // 
            // txtInteres
            // 
            this.txtInteres.Location = new System.Drawing.Point(117, 48);
            this.txtInteres.Name = "txtInteres";
            this.txtInteres.Size = new System.Drawing.Size(166, 23);
            this.txtInteres.TabIndex = 7;
            this.txtInteres.Enter += new System.EventHandler(this.txtInteres_Enter);
            this.txtInteres.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInteres_KeyDown);
            this.txtInteres.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInteres_KeyPress);
            this.txtInteres.Leave += new System.EventHandler(this.txtInteres_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 51);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(54, 16);
            this.label10.TabIndex = 7;
            this.label10.Text = "Interes:";
            // 
            // txtCiudad
            // 
            this.txtCiudad.Location = new System.Drawing.Point(117, 16);
            this.txtCiudad.Name = "txtCiudad";
            this.txtCiudad.Size = new System.Drawing.Size(166, 23);
            this.txtCiudad.TabIndex = 6;
            this.txtCiudad.Enter += new System.EventHandler(this.txtCiudad_Enter);
            this.txtCiudad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCiudad_KeyDown);
            this.txtCiudad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCiudad_KeyPress);
            this.txtCiudad.Leave += new System.EventHandler(this.txtCiudad_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(104, 16);
            this.label9.TabIndex = 5;
            this.label9.Text = "Lugar de pago:";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.chbPagare);
            this.groupBox8.Controls.Add(this.chbRFC);
            this.groupBox8.Controls.Add(this.chbRepresentante);
            this.groupBox8.Controls.Add(this.chbRF);
            this.groupBox8.Controls.Add(this.chbContacto);
            this.groupBox8.Location = new System.Drawing.Point(3, 12);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(301, 98);
            this.groupBox8.TabIndex = 12;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Formato";
            // 
            // chbPagare
            // 
            this.chbPagare.AutoSize = true;
            this.chbPagare.Location = new System.Drawing.Point(126, 48);
            this.chbPagare.Name = "chbPagare";
            this.chbPagare.Size = new System.Drawing.Size(99, 20);
            this.chbPagare.TabIndex = 4;
            this.chbPagare.Text = "Usa pagaré";
            this.chbPagare.UseVisualStyleBackColor = true;
            this.chbPagare.CheckedChanged += new System.EventHandler(this.chbPagare_CheckedChanged);
            this.chbPagare.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chbPagare_KeyDown);
            // 
            // chbRFC
            // 
            this.chbRFC.AutoSize = true;
            this.chbRFC.Location = new System.Drawing.Point(11, 47);
            this.chbRFC.Name = "chbRFC";
            this.chbRFC.Size = new System.Drawing.Size(89, 20);
            this.chbRFC.TabIndex = 1;
            this.chbRFC.Text = "Usa R.F.C";
            this.chbRFC.UseVisualStyleBackColor = true;
            this.chbRFC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chbRFC_KeyDown);
            // 
            // chbRepresentante
            // 
            this.chbRepresentante.AutoSize = true;
            this.chbRepresentante.Location = new System.Drawing.Point(11, 72);
            this.chbRepresentante.Name = "chbRepresentante";
            this.chbRepresentante.Size = new System.Drawing.Size(148, 20);
            this.chbRepresentante.TabIndex = 2;
            this.chbRepresentante.Text = "Usa Representante";
            this.chbRepresentante.UseVisualStyleBackColor = true;
            this.chbRepresentante.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chbRepresentante_KeyDown);
            // 
            // chbRF
            // 
            this.chbRF.AutoSize = true;
            this.chbRF.Location = new System.Drawing.Point(126, 22);
            this.chbRF.Name = "chbRF";
            this.chbRF.Size = new System.Drawing.Size(151, 20);
            this.chbRF.TabIndex = 3;
            this.chbRF.Text = "Usa Régimen Fiscal";
            this.chbRF.UseVisualStyleBackColor = true;
            this.chbRF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chbRF_KeyDown);
            // 
            // chbContacto
            // 
            this.chbContacto.AutoSize = true;
            this.chbContacto.Location = new System.Drawing.Point(11, 22);
            this.chbContacto.Name = "chbContacto";
            this.chbContacto.Size = new System.Drawing.Size(111, 20);
            this.chbContacto.TabIndex = 0;
            this.chbContacto.Text = "Usa Contacto";
            this.chbContacto.UseVisualStyleBackColor = true;
            this.chbContacto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chbContacto_KeyDown);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox4);
            this.tabPage5.Controls.Add(this.groupBox7);
            this.tabPage5.Controls.Add(this.groupBox6);
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(307, 409);
            this.tabPage5.TabIndex = 5;
            this.tabPage5.Text = "Empresa";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chbPrecioMargen);
            this.groupBox4.Controls.Add(this.chbEnvioAutomatico);
            this.groupBox4.Controls.Add(this.chbDescargaAutomatica);
            this.groupBox4.Location = new System.Drawing.Point(3, 188);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(295, 103);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Automatizar";
            // 
            // chbPrecioMargen
            // 
            this.chbPrecioMargen.AutoSize = true;
            this.chbPrecioMargen.Location = new System.Drawing.Point(11, 48);
            this.chbPrecioMargen.Name = "chbPrecioMargen";
            this.chbPrecioMargen.Size = new System.Drawing.Size(198, 20);
            this.chbPrecioMargen.TabIndex = 3;
            this.chbPrecioMargen.Text = "Validar precios con margen";
            this.chbPrecioMargen.UseVisualStyleBackColor = true;
            // 
            // chbEnvioAutomatico
            // 
            this.chbEnvioAutomatico.AutoSize = true;
            this.chbEnvioAutomatico.Location = new System.Drawing.Point(11, 22);
            this.chbEnvioAutomatico.Name = "chbEnvioAutomatico";
            this.chbEnvioAutomatico.Size = new System.Drawing.Size(211, 20);
            this.chbEnvioAutomatico.TabIndex = 0;
            this.chbEnvioAutomatico.Text = "Envío automático a comercial";
            this.chbEnvioAutomatico.UseVisualStyleBackColor = true;
            // 
            // chbDescargaAutomatica
            // 
            this.chbDescargaAutomatica.AutoSize = true;
            this.chbDescargaAutomatica.Location = new System.Drawing.Point(11, 74);
            this.chbDescargaAutomatica.Name = "chbDescargaAutomatica";
            this.chbDescargaAutomatica.Size = new System.Drawing.Size(211, 20);
            this.chbDescargaAutomatica.TabIndex = 4;
            this.chbDescargaAutomatica.Text = "Descarga automática";
            this.chbDescargaAutomatica.UseVisualStyleBackColor = true;
            this.chbDescargaAutomatica.CheckedChanged += new System.EventHandler(this.chbDescargaAutomatica_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnChangeImg1);
            this.groupBox7.Controls.Add(this.pblogo);
            this.groupBox7.Location = new System.Drawing.Point(3, 92);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(295, 90);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Logo";
            // 
            // btnChangeImg1
            // 
            this.btnChangeImg1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnChangeImg1.FlatAppearance.BorderSize = 0;
            this.btnChangeImg1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChangeImg1.Font = new System.Drawing.Font("Arial", 10F);
            this.btnChangeImg1.ForeColor = System.Drawing.Color.White;
            this.btnChangeImg1.Location = new System.Drawing.Point(211, 58);
            this.btnChangeImg1.Name = "btnChangeImg1";
            this.btnChangeImg1.Size = new System.Drawing.Size(78, 25);
            this.btnChangeImg1.TabIndex = 52;
            this.btnChangeImg1.Text = "Adjuntar";
            this.btnChangeImg1.UseVisualStyleBackColor = false;
            this.btnChangeImg1.Click += new System.EventHandler(this.btnChangeImg1_Click);
            // 
            // pblogo
            // 
            this.pblogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pblogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pblogo.Cursor = System.Windows.Forms.Cursors.Default;
            this.pblogo.Location = new System.Drawing.Point(11, 22);
            this.pblogo.Name = "pblogo";
            this.pblogo.Size = new System.Drawing.Size(186, 61);
            this.pblogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pblogo.TabIndex = 51;
            this.pblogo.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtClaveEmpresa);
            this.groupBox6.Controls.Add(this.label8);
            this.groupBox6.Location = new System.Drawing.Point(3, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(295, 83);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Empresa";
            // 
            // txtClaveEmpresa
            // 
            this.txtClaveEmpresa.Location = new System.Drawing.Point(87, 22);
            this.txtClaveEmpresa.Name = "txtClaveEmpresa";
            this.txtClaveEmpresa.ReadOnly = true;
            this.txtClaveEmpresa.Size = new System.Drawing.Size(198, 23);
            this.txtClaveEmpresa.TabIndex = 4;
            this.txtClaveEmpresa.Enter += new System.EventHandler(this.txtClaveEmpresa_Enter);
            this.txtClaveEmpresa.Leave += new System.EventHandler(this.txtClaveEmpresa_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 16);
            this.label8.TabIndex = 2;
            this.label8.Text = "Clave:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(307, 409);
            this.tabPage2.TabIndex = 6;
            this.tabPage2.Text = "Permisos";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chbVenderNoSaldoPendiente);
            this.groupBox2.Location = new System.Drawing.Point(6, 112);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(295, 88);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Ventas";
            // 
            // chbVenderNoSaldoPendiente
            // 
            this.chbVenderNoSaldoPendiente.AutoSize = true;
            this.chbVenderNoSaldoPendiente.Location = new System.Drawing.Point(11, 36);
            this.chbVenderNoSaldoPendiente.Name = "chbVenderNoSaldoPendiente";
            this.chbVenderNoSaldoPendiente.Size = new System.Drawing.Size(203, 20);
            this.chbVenderNoSaldoPendiente.TabIndex = 11;
            this.chbVenderNoSaldoPendiente.Text = "Vender con saldo pendiente";
            this.chbVenderNoSaldoPendiente.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbSoloConExistencia);
            this.groupBox1.Controls.Add(this.rbtnVolumen);
            this.groupBox1.Controls.Add(this.rbtnCambiarListaPrecios);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(295, 100);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Precios y productos";
            // 
            // chbSoloConExistencia
            // 
            this.chbSoloConExistencia.AutoSize = true;
            this.chbSoloConExistencia.Location = new System.Drawing.Point(11, 74);
            this.chbSoloConExistencia.Name = "chbSoloConExistencia";
            this.chbSoloConExistencia.Size = new System.Drawing.Size(200, 20);
            this.chbSoloConExistencia.TabIndex = 4;
            this.chbSoloConExistencia.Text = "Agregar solo con existencia";
            this.chbSoloConExistencia.UseVisualStyleBackColor = true;
            // 
            // rbtnVolumen
            // 
            this.rbtnVolumen.AutoSize = true;
            this.rbtnVolumen.Location = new System.Drawing.Point(11, 48);
            this.rbtnVolumen.Name = "rbtnVolumen";
            this.rbtnVolumen.Size = new System.Drawing.Size(79, 20);
            this.rbtnVolumen.TabIndex = 3;
            this.rbtnVolumen.Text = "Volumen";
            this.rbtnVolumen.UseVisualStyleBackColor = true;
            // 
            // rbtnCambiarListaPrecios
            // 
            this.rbtnCambiarListaPrecios.AutoSize = true;
            this.rbtnCambiarListaPrecios.Checked = true;
            this.rbtnCambiarListaPrecios.Location = new System.Drawing.Point(11, 22);
            this.rbtnCambiarListaPrecios.Name = "rbtnCambiarListaPrecios";
            this.rbtnCambiarListaPrecios.Size = new System.Drawing.Size(226, 20);
            this.rbtnCambiarListaPrecios.TabIndex = 2;
            this.rbtnCambiarListaPrecios.TabStop = true;
            this.rbtnCambiarListaPrecios.Text = "Permitir cambiar lista de precios";
            this.rbtnCambiarListaPrecios.UseVisualStyleBackColor = true;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(223, 465);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(100, 28);
            this.btnGuardar.TabIndex = 4;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // frmConfiguraciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(339, 531);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfiguraciones";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuraciones";
            this.Load += new System.EventHandler(this.frmConfiguraciones_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmConfiguraciones_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pblogo)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button btnProbar;
        private System.Windows.Forms.TextBox tbPass;
        private System.Windows.Forms.TextBox tbUsu;
        private System.Windows.Forms.TextBox tbDB;
        private System.Windows.Forms.TextBox tbInstancia;
        private System.Windows.Forms.TextBox tbServidor;
        private System.Windows.Forms.Label lblPass;
        private System.Windows.Forms.Label lblUSu;
        private System.Windows.Forms.Label lblBD;
        private System.Windows.Forms.Label lblInstancia;
        private System.Windows.Forms.Label lblServidor;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox txtClaveEmpresa;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox txtInteres;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtCiudad;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox chbPagare;
        private System.Windows.Forms.CheckBox chbRFC;
        private System.Windows.Forms.CheckBox chbRepresentante;
        private System.Windows.Forms.CheckBox chbRF;
        private System.Windows.Forms.CheckBox chbContacto;
        private System.Windows.Forms.TextBox txtDias;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chbEnvioAutomatico;
        private System.Windows.Forms.CheckBox chbDescargaAutomatica;
        private System.Windows.Forms.CheckBox chbPrecioMargen;
        private System.Windows.Forms.Button btnChangeImg1;
        private System.Windows.Forms.PictureBox pblogo;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox chbVenderNoSaldoPendiente;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chbSoloConExistencia;
        private System.Windows.Forms.RadioButton rbtnVolumen;
        private System.Windows.Forms.RadioButton rbtnCambiarListaPrecios;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
