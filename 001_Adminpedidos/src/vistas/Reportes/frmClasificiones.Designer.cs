namespace Admin_pedidos.vistas.Reportes
{
    partial class frmClasificiones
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
            this.button25 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn5AI
            // 
            this.btn5AI.Enabled = false;
            this.btn5AI.Location = new System.Drawing.Point(442, 334);
            this.btn5AI.Name = "btn5AI";
            this.btn5AI.Size = new System.Drawing.Size(50, 23);
            this.btn5AI.TabIndex = 166;
            this.btn5AI.Text = "<<";
            this.btn5AI.UseVisualStyleBackColor = true;
            this.btn5AI.Click += new System.EventHandler(this.btn5AI_Click);
            // 
            // btn4AI
            // 
            this.btn4AI.Enabled = false;
            this.btn4AI.Location = new System.Drawing.Point(131, 334);
            this.btn4AI.Name = "btn4AI";
            this.btn4AI.Size = new System.Drawing.Size(50, 23);
            this.btn4AI.TabIndex = 165;
            this.btn4AI.Text = "<<";
            this.btn4AI.UseVisualStyleBackColor = true;
            this.btn4AI.Click += new System.EventHandler(this.btn4AI_Click);
            // 
            // lbc6
            // 
            this.lbc6.AutoSize = true;
            this.lbc6.Location = new System.Drawing.Point(636, 199);
            this.lbc6.Name = "lbc6";
            this.lbc6.Size = new System.Drawing.Size(70, 13);
            this.lbc6.TabIndex = 164;
            this.lbc6.Text = "Clasificador 6";
            // 
            // lbc5
            // 
            this.lbc5.AutoSize = true;
            this.lbc5.Location = new System.Drawing.Point(319, 199);
            this.lbc5.Name = "lbc5";
            this.lbc5.Size = new System.Drawing.Size(70, 13);
            this.lbc5.TabIndex = 163;
            this.lbc5.Text = "Clasificador 5";
            // 
            // lbc4
            // 
            this.lbc4.AutoSize = true;
            this.lbc4.Location = new System.Drawing.Point(11, 199);
            this.lbc4.Name = "lbc4";
            this.lbc4.Size = new System.Drawing.Size(70, 13);
            this.lbc4.TabIndex = 162;
            this.lbc4.Text = "Clasificador 4";
            // 
            // lbc3
            // 
            this.lbc3.AutoSize = true;
            this.lbc3.Location = new System.Drawing.Point(636, 6);
            this.lbc3.Name = "lbc3";
            this.lbc3.Size = new System.Drawing.Size(70, 13);
            this.lbc3.TabIndex = 161;
            this.lbc3.Text = "Clasificador 3";
            // 
            // lbc2
            // 
            this.lbc2.AutoSize = true;
            this.lbc2.Location = new System.Drawing.Point(319, 6);
            this.lbc2.Name = "lbc2";
            this.lbc2.Size = new System.Drawing.Size(70, 13);
            this.lbc2.TabIndex = 160;
            this.lbc2.Text = "Clasificador 2";
            // 
            // lbc1
            // 
            this.lbc1.AutoSize = true;
            this.lbc1.Location = new System.Drawing.Point(11, 6);
            this.lbc1.Name = "lbc1";
            this.lbc1.Size = new System.Drawing.Size(70, 13);
            this.lbc1.TabIndex = 159;
            this.lbc1.Text = "Clasificador 1";
            // 
            // lbCla6S
            // 
            this.lbCla6S.FormattingEnabled = true;
            this.lbCla6S.Location = new System.Drawing.Point(830, 218);
            this.lbCla6S.Name = "lbCla6S";
            this.lbCla6S.Size = new System.Drawing.Size(114, 160);
            this.lbCla6S.TabIndex = 158;
            this.lbCla6S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla6S_MouseDoubleClick);
            // 
            // btn6AI
            // 
            this.btn6AI.Enabled = false;
            this.btn6AI.Location = new System.Drawing.Point(774, 334);
            this.btn6AI.Name = "btn6AI";
            this.btn6AI.Size = new System.Drawing.Size(50, 23);
            this.btn6AI.TabIndex = 157;
            this.btn6AI.Text = "<<";
            this.btn6AI.UseVisualStyleBackColor = true;
            this.btn6AI.Click += new System.EventHandler(this.btn6AI_Click);
            // 
            // btn6I
            // 
            this.btn6I.Enabled = false;
            this.btn6I.Location = new System.Drawing.Point(774, 305);
            this.btn6I.Name = "btn6I";
            this.btn6I.Size = new System.Drawing.Size(50, 23);
            this.btn6I.TabIndex = 156;
            this.btn6I.Text = "<";
            this.btn6I.UseVisualStyleBackColor = true;
            this.btn6I.Click += new System.EventHandler(this.btn6I_Click);
            // 
            // btn6AD
            // 
            this.btn6AD.Location = new System.Drawing.Point(774, 276);
            this.btn6AD.Name = "btn6AD";
            this.btn6AD.Size = new System.Drawing.Size(50, 23);
            this.btn6AD.TabIndex = 155;
            this.btn6AD.Text = ">>";
            this.btn6AD.UseVisualStyleBackColor = true;
            this.btn6AD.Click += new System.EventHandler(this.btn6AD_Click);
            // 
            // btn6D
            // 
            this.btn6D.Location = new System.Drawing.Point(774, 247);
            this.btn6D.Name = "btn6D";
            this.btn6D.Size = new System.Drawing.Size(50, 23);
            this.btn6D.TabIndex = 154;
            this.btn6D.Text = ">";
            this.btn6D.UseVisualStyleBackColor = true;
            this.btn6D.Click += new System.EventHandler(this.btn6D_Click);
            // 
            // lbCla6
            // 
            this.lbCla6.FormattingEnabled = true;
            this.lbCla6.Location = new System.Drawing.Point(639, 218);
            this.lbCla6.Name = "lbCla6";
            this.lbCla6.Size = new System.Drawing.Size(114, 160);
            this.lbCla6.TabIndex = 153;
            this.lbCla6.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla6_MouseDoubleClick);
            // 
            // lbCla5S
            // 
            this.lbCla5S.FormattingEnabled = true;
            this.lbCla5S.Location = new System.Drawing.Point(498, 218);
            this.lbCla5S.Name = "lbCla5S";
            this.lbCla5S.Size = new System.Drawing.Size(114, 160);
            this.lbCla5S.TabIndex = 152;
            this.lbCla5S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla5S_MouseDoubleClick);
            // 
            // btn5I
            // 
            this.btn5I.Enabled = false;
            this.btn5I.Location = new System.Drawing.Point(442, 305);
            this.btn5I.Name = "btn5I";
            this.btn5I.Size = new System.Drawing.Size(50, 23);
            this.btn5I.TabIndex = 151;
            this.btn5I.Text = "<";
            this.btn5I.UseVisualStyleBackColor = true;
            this.btn5I.Click += new System.EventHandler(this.btn5I_Click);
            // 
            // btn5AD
            // 
            this.btn5AD.Location = new System.Drawing.Point(442, 276);
            this.btn5AD.Name = "btn5AD";
            this.btn5AD.Size = new System.Drawing.Size(50, 23);
            this.btn5AD.TabIndex = 150;
            this.btn5AD.Text = ">>";
            this.btn5AD.UseVisualStyleBackColor = true;
            this.btn5AD.Click += new System.EventHandler(this.btn5AD_Click);
            // 
            // btn5D
            // 
            this.btn5D.Location = new System.Drawing.Point(442, 247);
            this.btn5D.Name = "btn5D";
            this.btn5D.Size = new System.Drawing.Size(50, 23);
            this.btn5D.TabIndex = 149;
            this.btn5D.Text = ">";
            this.btn5D.UseVisualStyleBackColor = true;
            this.btn5D.Click += new System.EventHandler(this.btn5D_Click);
            // 
            // lbCla5
            // 
            this.lbCla5.FormattingEnabled = true;
            this.lbCla5.Location = new System.Drawing.Point(322, 218);
            this.lbCla5.Name = "lbCla5";
            this.lbCla5.Size = new System.Drawing.Size(114, 160);
            this.lbCla5.TabIndex = 148;
            this.lbCla5.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla5_MouseDoubleClick);
            // 
            // lbCla4S
            // 
            this.lbCla4S.FormattingEnabled = true;
            this.lbCla4S.Location = new System.Drawing.Point(187, 218);
            this.lbCla4S.Name = "lbCla4S";
            this.lbCla4S.Size = new System.Drawing.Size(114, 160);
            this.lbCla4S.TabIndex = 147;
            this.lbCla4S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla4S_MouseDoubleClick);
            // 
            // btn4I
            // 
            this.btn4I.Enabled = false;
            this.btn4I.Location = new System.Drawing.Point(131, 305);
            this.btn4I.Name = "btn4I";
            this.btn4I.Size = new System.Drawing.Size(50, 23);
            this.btn4I.TabIndex = 146;
            this.btn4I.Text = "<";
            this.btn4I.UseVisualStyleBackColor = true;
            this.btn4I.Click += new System.EventHandler(this.btn4I_Click);
            // 
            // btn4AD
            // 
            this.btn4AD.Location = new System.Drawing.Point(131, 276);
            this.btn4AD.Name = "btn4AD";
            this.btn4AD.Size = new System.Drawing.Size(50, 23);
            this.btn4AD.TabIndex = 145;
            this.btn4AD.Text = ">>";
            this.btn4AD.UseVisualStyleBackColor = true;
            this.btn4AD.Click += new System.EventHandler(this.btn4AD_Click);
            // 
            // btn4D
            // 
            this.btn4D.Location = new System.Drawing.Point(131, 247);
            this.btn4D.Name = "btn4D";
            this.btn4D.Size = new System.Drawing.Size(50, 23);
            this.btn4D.TabIndex = 144;
            this.btn4D.Text = ">";
            this.btn4D.UseVisualStyleBackColor = true;
            this.btn4D.Click += new System.EventHandler(this.btn4D_Click);
            // 
            // lbCla4
            // 
            this.lbCla4.FormattingEnabled = true;
            this.lbCla4.Location = new System.Drawing.Point(11, 218);
            this.lbCla4.Name = "lbCla4";
            this.lbCla4.Size = new System.Drawing.Size(114, 160);
            this.lbCla4.TabIndex = 143;
            this.lbCla4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla4_MouseDoubleClick);
            // 
            // lbCla3S
            // 
            this.lbCla3S.FormattingEnabled = true;
            this.lbCla3S.Location = new System.Drawing.Point(830, 25);
            this.lbCla3S.Name = "lbCla3S";
            this.lbCla3S.Size = new System.Drawing.Size(114, 160);
            this.lbCla3S.TabIndex = 142;
            this.lbCla3S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla3S_MouseDoubleClick);
            // 
            // btn3AI
            // 
            this.btn3AI.Enabled = false;
            this.btn3AI.Location = new System.Drawing.Point(774, 141);
            this.btn3AI.Name = "btn3AI";
            this.btn3AI.Size = new System.Drawing.Size(50, 23);
            this.btn3AI.TabIndex = 141;
            this.btn3AI.Text = "<<";
            this.btn3AI.UseVisualStyleBackColor = true;
            this.btn3AI.Click += new System.EventHandler(this.btn3AI_Click);
            // 
            // btn3I
            // 
            this.btn3I.Enabled = false;
            this.btn3I.Location = new System.Drawing.Point(774, 112);
            this.btn3I.Name = "btn3I";
            this.btn3I.Size = new System.Drawing.Size(50, 23);
            this.btn3I.TabIndex = 140;
            this.btn3I.Text = "<";
            this.btn3I.UseVisualStyleBackColor = true;
            this.btn3I.Click += new System.EventHandler(this.btn3I_Click);
            // 
            // btn3AD
            // 
            this.btn3AD.Location = new System.Drawing.Point(774, 83);
            this.btn3AD.Name = "btn3AD";
            this.btn3AD.Size = new System.Drawing.Size(50, 23);
            this.btn3AD.TabIndex = 139;
            this.btn3AD.Text = ">>";
            this.btn3AD.UseVisualStyleBackColor = true;
            this.btn3AD.Click += new System.EventHandler(this.btn3AD_Click);
            // 
            // btn3D
            // 
            this.btn3D.Location = new System.Drawing.Point(774, 54);
            this.btn3D.Name = "btn3D";
            this.btn3D.Size = new System.Drawing.Size(50, 23);
            this.btn3D.TabIndex = 138;
            this.btn3D.Text = ">";
            this.btn3D.UseVisualStyleBackColor = true;
            this.btn3D.Click += new System.EventHandler(this.btn3D_Click);
            // 
            // lbCla3
            // 
            this.lbCla3.FormattingEnabled = true;
            this.lbCla3.Location = new System.Drawing.Point(639, 25);
            this.lbCla3.Name = "lbCla3";
            this.lbCla3.Size = new System.Drawing.Size(114, 160);
            this.lbCla3.TabIndex = 137;
            this.lbCla3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla3_MouseDoubleClick);
            // 
            // lbCla2S
            // 
            this.lbCla2S.FormattingEnabled = true;
            this.lbCla2S.Location = new System.Drawing.Point(498, 25);
            this.lbCla2S.Name = "lbCla2S";
            this.lbCla2S.Size = new System.Drawing.Size(114, 160);
            this.lbCla2S.TabIndex = 136;
            this.lbCla2S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla2S_MouseDoubleClick_1);
            // 
            // btn2IA
            // 
            this.btn2IA.Enabled = false;
            this.btn2IA.Location = new System.Drawing.Point(442, 141);
            this.btn2IA.Name = "btn2IA";
            this.btn2IA.Size = new System.Drawing.Size(50, 23);
            this.btn2IA.TabIndex = 135;
            this.btn2IA.Text = "<<";
            this.btn2IA.UseVisualStyleBackColor = true;
            this.btn2IA.Click += new System.EventHandler(this.btn2IA_Click);
            // 
            // btn2I
            // 
            this.btn2I.Enabled = false;
            this.btn2I.Location = new System.Drawing.Point(442, 112);
            this.btn2I.Name = "btn2I";
            this.btn2I.Size = new System.Drawing.Size(50, 23);
            this.btn2I.TabIndex = 134;
            this.btn2I.Text = "<";
            this.btn2I.UseVisualStyleBackColor = true;
            this.btn2I.Click += new System.EventHandler(this.btn2I_Click);
            // 
            // btn2AD
            // 
            this.btn2AD.Location = new System.Drawing.Point(442, 83);
            this.btn2AD.Name = "btn2AD";
            this.btn2AD.Size = new System.Drawing.Size(50, 23);
            this.btn2AD.TabIndex = 133;
            this.btn2AD.Text = ">>";
            this.btn2AD.UseVisualStyleBackColor = true;
            this.btn2AD.Click += new System.EventHandler(this.btn2AD_Click);
            // 
            // btn2D
            // 
            this.btn2D.Location = new System.Drawing.Point(442, 54);
            this.btn2D.Name = "btn2D";
            this.btn2D.Size = new System.Drawing.Size(50, 23);
            this.btn2D.TabIndex = 132;
            this.btn2D.Text = ">";
            this.btn2D.UseVisualStyleBackColor = true;
            this.btn2D.Click += new System.EventHandler(this.btn2D_Click);
            // 
            // lbCla2
            // 
            this.lbCla2.FormattingEnabled = true;
            this.lbCla2.Location = new System.Drawing.Point(322, 25);
            this.lbCla2.Name = "lbCla2";
            this.lbCla2.Size = new System.Drawing.Size(114, 160);
            this.lbCla2.TabIndex = 131;
            this.lbCla2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla2_MouseDoubleClick);
            // 
            // lbCla1S
            // 
            this.lbCla1S.FormattingEnabled = true;
            this.lbCla1S.Location = new System.Drawing.Point(187, 25);
            this.lbCla1S.Name = "lbCla1S";
            this.lbCla1S.Size = new System.Drawing.Size(114, 160);
            this.lbCla1S.TabIndex = 130;
            this.lbCla1S.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla1S_MouseDoubleClick);
            // 
            // btn1AI
            // 
            this.btn1AI.Enabled = false;
            this.btn1AI.Location = new System.Drawing.Point(131, 141);
            this.btn1AI.Name = "btn1AI";
            this.btn1AI.Size = new System.Drawing.Size(50, 23);
            this.btn1AI.TabIndex = 129;
            this.btn1AI.Text = "<<";
            this.btn1AI.UseVisualStyleBackColor = true;
            this.btn1AI.Click += new System.EventHandler(this.btn1AI_Click);
            // 
            // btn1I
            // 
            this.btn1I.Enabled = false;
            this.btn1I.Location = new System.Drawing.Point(131, 112);
            this.btn1I.Name = "btn1I";
            this.btn1I.Size = new System.Drawing.Size(50, 23);
            this.btn1I.TabIndex = 128;
            this.btn1I.Text = "<";
            this.btn1I.UseVisualStyleBackColor = true;
            this.btn1I.Click += new System.EventHandler(this.btn1I_Click);
            // 
            // btn1AD
            // 
            this.btn1AD.Location = new System.Drawing.Point(131, 83);
            this.btn1AD.Name = "btn1AD";
            this.btn1AD.Size = new System.Drawing.Size(50, 23);
            this.btn1AD.TabIndex = 127;
            this.btn1AD.Text = ">>";
            this.btn1AD.UseVisualStyleBackColor = true;
            this.btn1AD.Click += new System.EventHandler(this.btn1AD_Click);
            // 
            // btn1D
            // 
            this.btn1D.Location = new System.Drawing.Point(131, 54);
            this.btn1D.Name = "btn1D";
            this.btn1D.Size = new System.Drawing.Size(50, 23);
            this.btn1D.TabIndex = 126;
            this.btn1D.Text = ">";
            this.btn1D.UseVisualStyleBackColor = true;
            this.btn1D.Click += new System.EventHandler(this.btn1D_Click);
            // 
            // lbCla1
            // 
            this.lbCla1.FormattingEnabled = true;
            this.lbCla1.Location = new System.Drawing.Point(11, 25);
            this.lbCla1.Name = "lbCla1";
            this.lbCla1.Size = new System.Drawing.Size(114, 160);
            this.lbCla1.TabIndex = 125;
            this.lbCla1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCla1_MouseDoubleClick);
            // 
            // button25
            // 
            this.button25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.button25.FlatAppearance.BorderSize = 0;
            this.button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button25.ForeColor = System.Drawing.Color.White;
            this.button25.Location = new System.Drawing.Point(858, 384);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(86, 24);
            this.button25.TabIndex = 167;
            this.button25.Text = "Aceptar";
            this.button25.UseVisualStyleBackColor = false;
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // frmClasificiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(958, 417);
            this.Controls.Add(this.button25);
            this.Controls.Add(this.btn5AI);
            this.Controls.Add(this.btn4AI);
            this.Controls.Add(this.lbc6);
            this.Controls.Add(this.lbc5);
            this.Controls.Add(this.lbc4);
            this.Controls.Add(this.lbc3);
            this.Controls.Add(this.lbc2);
            this.Controls.Add(this.lbc1);
            this.Controls.Add(this.lbCla6S);
            this.Controls.Add(this.btn6AI);
            this.Controls.Add(this.btn6I);
            this.Controls.Add(this.btn6AD);
            this.Controls.Add(this.btn6D);
            this.Controls.Add(this.lbCla6);
            this.Controls.Add(this.lbCla5S);
            this.Controls.Add(this.btn5I);
            this.Controls.Add(this.btn5AD);
            this.Controls.Add(this.btn5D);
            this.Controls.Add(this.lbCla5);
            this.Controls.Add(this.lbCla4S);
            this.Controls.Add(this.btn4I);
            this.Controls.Add(this.btn4AD);
            this.Controls.Add(this.btn4D);
            this.Controls.Add(this.lbCla4);
            this.Controls.Add(this.lbCla3S);
            this.Controls.Add(this.btn3AI);
            this.Controls.Add(this.btn3I);
            this.Controls.Add(this.btn3AD);
            this.Controls.Add(this.btn3D);
            this.Controls.Add(this.lbCla3);
            this.Controls.Add(this.lbCla2S);
            this.Controls.Add(this.btn2IA);
            this.Controls.Add(this.btn2I);
            this.Controls.Add(this.btn2AD);
            this.Controls.Add(this.btn2D);
            this.Controls.Add(this.lbCla2);
            this.Controls.Add(this.lbCla1S);
            this.Controls.Add(this.btn1AI);
            this.Controls.Add(this.btn1I);
            this.Controls.Add(this.btn1AD);
            this.Controls.Add(this.btn1D);
            this.Controls.Add(this.lbCla1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmClasificiones";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmClasificiones";
            this.Load += new System.EventHandler(this.frmClasificiones_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btn5AI;
        private System.Windows.Forms.Button btn4AI;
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
        private System.Windows.Forms.Button button25;
    }
}
