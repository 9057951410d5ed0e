namespace Admin_pedidos.vistas
{
    partial class frmExportarProductos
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportarProductos));
            this.dgvProSuF = new System.Windows.Forms.DataGridView();
            this.dgvProSuI = new System.Windows.Forms.DataGridView();
            this.lbPidF = new System.Windows.Forms.Label();
            this.lbPidI = new System.Windows.Forms.Label();
            this.btnProductoFinalF3 = new System.Windows.Forms.Button();
            this.btnProductoInicialF3 = new System.Windows.Forms.Button();
            this.tbCodF = new System.Windows.Forms.TextBox();
            this.tbCodI = new System.Windows.Forms.TextBox();
            this.lblProSuF = new System.Windows.Forms.Label();
            this.lblProF = new System.Windows.Forms.Label();
            this.lblProdSuI = new System.Windows.Forms.Label();
            this.lblProI = new System.Windows.Forms.Label();
            this.lblProgreso = new System.Windows.Forms.Label();
            this.pbProgreso = new System.Windows.Forms.ProgressBar();
            this.btnClasf6RemoveAll = new System.Windows.Forms.Button();
            this.btnClasf6Add = new System.Windows.Forms.Button();
            this.lbClasif6Pool = new System.Windows.Forms.ListBox();
            this.lbClasif6Selected = new System.Windows.Forms.ListBox();
            this.btnClasf6AddAll = new System.Windows.Forms.Button();
            this.lblClasificacion6 = new System.Windows.Forms.Label();
            this.btnClasf6Remove = new System.Windows.Forms.Button();
            this.btnClasf5RemoveAll = new System.Windows.Forms.Button();
            this.btnClasf5Add = new System.Windows.Forms.Button();
            this.lbClasif5Pool = new System.Windows.Forms.ListBox();
            this.lbClasif5Selected = new System.Windows.Forms.ListBox();
            this.btnClasf5AddAll = new System.Windows.Forms.Button();
            this.lblClasificacion5 = new System.Windows.Forms.Label();
            this.btnClasf5Remove = new System.Windows.Forms.Button();
            this.btnClasf4RemoveAll = new System.Windows.Forms.Button();
            this.btnClasf4Add = new System.Windows.Forms.Button();
            this.lbClasif4Pool = new System.Windows.Forms.ListBox();
            this.lbClasif4Selected = new System.Windows.Forms.ListBox();
            this.btnClasf4AddAll = new System.Windows.Forms.Button();
            this.lblClasificacion4 = new System.Windows.Forms.Label();
            this.btnClasf4Remove = new System.Windows.Forms.Button();
            this.btnClasf3RemoveAll = new System.Windows.Forms.Button();
            this.btnClasf3Add = new System.Windows.Forms.Button();
            this.lbClasif3Pool = new System.Windows.Forms.ListBox();
            this.lbClasif3Selected = new System.Windows.Forms.ListBox();
            this.btnClasf3AddAll = new System.Windows.Forms.Button();
            this.lblClasificacion3 = new System.Windows.Forms.Label();
            this.btnClasf3Remove = new System.Windows.Forms.Button();
            this.btnClasf2RemoveAll = new System.Windows.Forms.Button();
            this.btnClasf2Add = new System.Windows.Forms.Button();
            this.lbClasif2Pool = new System.Windows.Forms.ListBox();
            this.lbClasif2Selected = new System.Windows.Forms.ListBox();
            this.btnClasf2AddAll = new System.Windows.Forms.Button();
            this.lblClasificacion2 = new System.Windows.Forms.Label();
            this.btnClasf2Remove = new System.Windows.Forms.Button();
            this.btnClasf1RemoveAll = new System.Windows.Forms.Button();
            this.btnClasf1Add = new System.Windows.Forms.Button();
            this.btnExportar = new System.Windows.Forms.Button();
            this.lbClasif1Pool = new System.Windows.Forms.ListBox();
            this.lbClasif1Selected = new System.Windows.Forms.ListBox();
            this.btnClasf1AddAll = new System.Windows.Forms.Button();
            this.lblClasificacion1 = new System.Windows.Forms.Label();
            this.btnClasf1Remove = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSuF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSuI)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvProSuF
            // 
            this.dgvProSuF.AllowUserToAddRows = false;
            this.dgvProSuF.AllowUserToDeleteRows = false;
            this.dgvProSuF.AllowUserToResizeColumns = false;
            this.dgvProSuF.AllowUserToResizeRows = false;
            this.dgvProSuF.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProSuF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProSuF.Location = new System.Drawing.Point(388, 38);
            this.dgvProSuF.Name = "dgvProSuF";
            this.dgvProSuF.ReadOnly = true;
            this.dgvProSuF.RowHeadersVisible = false;
            this.dgvProSuF.Size = new System.Drawing.Size(320, 14);
            this.dgvProSuF.TabIndex = 169;
            this.dgvProSuF.Visible = false;
            this.dgvProSuF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProSuF_KeyDown);
            // 
            // dgvProSuI
            // 
            this.dgvProSuI.AllowUserToAddRows = false;
            this.dgvProSuI.AllowUserToDeleteRows = false;
            this.dgvProSuI.AllowUserToResizeColumns = false;
            this.dgvProSuI.AllowUserToResizeRows = false;
            this.dgvProSuI.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProSuI.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProSuI.Location = new System.Drawing.Point(107, 38);
            this.dgvProSuI.Name = "dgvProSuI";
            this.dgvProSuI.ReadOnly = true;
            this.dgvProSuI.RowHeadersVisible = false;
            this.dgvProSuI.Size = new System.Drawing.Size(320, 14);
            this.dgvProSuI.TabIndex = 167;
            this.dgvProSuI.Visible = false;
            this.dgvProSuI.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProSuI_KeyDown);
            // 
            // lbPidF
            // 
            this.lbPidF.AutoSize = true;
            this.lbPidF.BackColor = System.Drawing.Color.Transparent;
            this.lbPidF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPidF.Location = new System.Drawing.Point(373, 38);
            this.lbPidF.Name = "lbPidF";
            this.lbPidF.Size = new System.Drawing.Size(2, 15);
            this.lbPidF.TabIndex = 170;
            this.lbPidF.Visible = false;
            // 
            // lbPidI
            // 
            this.lbPidI.AutoSize = true;
            this.lbPidI.BackColor = System.Drawing.Color.Transparent;
            this.lbPidI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPidI.Location = new System.Drawing.Point(21, 37);
            this.lbPidI.Name = "lbPidI";
            this.lbPidI.Size = new System.Drawing.Size(2, 15);
            this.lbPidI.TabIndex = 168;
            this.lbPidI.Visible = false;
            // 
            // btnProductoFinalF3
            // 
            this.btnProductoFinalF3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnProductoFinalF3.FlatAppearance.BorderSize = 0;
            this.btnProductoFinalF3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProductoFinalF3.ForeColor = System.Drawing.Color.White;
            this.btnProductoFinalF3.Location = new System.Drawing.Point(529, 13);
            this.btnProductoFinalF3.Name = "btnProductoFinalF3";
            this.btnProductoFinalF3.Size = new System.Drawing.Size(34, 21);
            this.btnProductoFinalF3.TabIndex = 166;
            this.btnProductoFinalF3.TabStop = false;
            this.btnProductoFinalF3.Text = "F3";
            this.btnProductoFinalF3.UseVisualStyleBackColor = false;
            this.btnProductoFinalF3.Click += new System.EventHandler(this.btnProductoFinalF3_Click);
            // 
            // btnProductoInicialF3
            // 
            this.btnProductoInicialF3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnProductoInicialF3.FlatAppearance.BorderSize = 0;
            this.btnProductoInicialF3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProductoInicialF3.ForeColor = System.Drawing.Color.White;
            this.btnProductoInicialF3.Location = new System.Drawing.Point(248, 12);
            this.btnProductoInicialF3.Name = "btnProductoInicialF3";
            this.btnProductoInicialF3.Size = new System.Drawing.Size(34, 21);
            this.btnProductoInicialF3.TabIndex = 165;
            this.btnProductoInicialF3.TabStop = false;
            this.btnProductoInicialF3.Text = "F3";
            this.btnProductoInicialF3.UseVisualStyleBackColor = false;
            this.btnProductoInicialF3.Click += new System.EventHandler(this.btnProductoInicialF3_Click);
            // 
            // tbCodF
            // 
            this.tbCodF.Location = new System.Drawing.Point(388, 13);
            this.tbCodF.Name = "tbCodF";
            this.tbCodF.Size = new System.Drawing.Size(175, 20);
            this.tbCodF.TabIndex = 164;
            this.tbCodF.TextChanged += new System.EventHandler(this.tbCodF_TextChanged);
            this.tbCodF.Enter += new System.EventHandler(this.tbCodF_Enter);
            this.tbCodF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodF_KeyDown);
            this.tbCodF.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCodF_KeyPress);
            this.tbCodF.Leave += new System.EventHandler(this.tbCodF_Leave);
            // 
            // tbCodI
            // 
            this.tbCodI.Location = new System.Drawing.Point(107, 12);
            this.tbCodI.Name = "tbCodI";
            this.tbCodI.Size = new System.Drawing.Size(175, 20);
            this.tbCodI.TabIndex = 163;
            this.tbCodI.TextChanged += new System.EventHandler(this.tbCodI_TextChanged);
            this.tbCodI.Enter += new System.EventHandler(this.tbCodI_Enter);
            this.tbCodI.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCodI_KeyDown);
            this.tbCodI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCodI_KeyPress);
            this.tbCodI.Leave += new System.EventHandler(this.tbCodI_Leave);
            // 
            // lblProSuF
            // 
            this.lblProSuF.AutoSize = true;
            this.lblProSuF.Location = new System.Drawing.Point(385, 36);
            this.lblProSuF.Name = "lblProSuF";
            this.lblProSuF.Size = new System.Drawing.Size(35, 13);
            this.lblProSuF.TabIndex = 162;
            this.lblProSuF.Text = "label4";
            // 
            // lblProF
            // 
            this.lblProF.AutoSize = true;
            this.lblProF.Location = new System.Drawing.Point(304, 13);
            this.lblProF.Name = "lblProF";
            this.lblProF.Size = new System.Drawing.Size(78, 13);
            this.lblProF.TabIndex = 161;
            this.lblProF.Text = "Producto Final:";
            // 
            // lblProdSuI
            // 
            this.lblProdSuI.AutoSize = true;
            this.lblProdSuI.Location = new System.Drawing.Point(104, 35);
            this.lblProdSuI.Name = "lblProdSuI";
            this.lblProdSuI.Size = new System.Drawing.Size(35, 13);
            this.lblProdSuI.TabIndex = 160;
            this.lblProdSuI.Text = "label2";
            // 
            // lblProI
            // 
            this.lblProI.AutoSize = true;
            this.lblProI.Location = new System.Drawing.Point(18, 15);
            this.lblProI.Name = "lblProI";
            this.lblProI.Size = new System.Drawing.Size(83, 13);
            this.lblProI.TabIndex = 159;
            this.lblProI.Text = "Producto Inicial:";
            // 
            // lblProgreso
            // 
            this.lblProgreso.AutoSize = true;
            this.lblProgreso.Location = new System.Drawing.Point(15, 493);
            this.lblProgreso.Name = "lblProgreso";
            this.lblProgreso.Size = new System.Drawing.Size(0, 13);
            this.lblProgreso.TabIndex = 158;
            // 
            // pbProgreso
            // 
            this.pbProgreso.Location = new System.Drawing.Point(18, 467);
            this.pbProgreso.Name = "pbProgreso";
            this.pbProgreso.Size = new System.Drawing.Size(494, 23);
            this.pbProgreso.TabIndex = 157;
            this.pbProgreso.Visible = false;
            // 
            // btnClasf6RemoveAll
            // 
            this.btnClasf6RemoveAll.Location = new System.Drawing.Point(518, 426);
            this.btnClasf6RemoveAll.Name = "btnClasf6RemoveAll";
            this.btnClasf6RemoveAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf6RemoveAll.TabIndex = 156;
            this.btnClasf6RemoveAll.Text = "<<";
            this.btnClasf6RemoveAll.UseVisualStyleBackColor = true;
            this.btnClasf6RemoveAll.Click += new System.EventHandler(this.btnClasf6RemoveAll_Click);
            // 
            // btnClasf6Add
            // 
            this.btnClasf6Add.Location = new System.Drawing.Point(518, 368);
            this.btnClasf6Add.Name = "btnClasf6Add";
            this.btnClasf6Add.Size = new System.Drawing.Size(31, 23);
            this.btnClasf6Add.TabIndex = 155;
            this.btnClasf6Add.Text = ">";
            this.btnClasf6Add.UseVisualStyleBackColor = true;
            this.btnClasf6Add.Click += new System.EventHandler(this.btnClasf6Add_Click);
            // 
            // lbClasif6Pool
            // 
            this.lbClasif6Pool.FormattingEnabled = true;
            this.lbClasif6Pool.HorizontalScrollbar = true;
            this.lbClasif6Pool.Location = new System.Drawing.Point(372, 339);
            this.lbClasif6Pool.Name = "lbClasif6Pool";
            this.lbClasif6Pool.Size = new System.Drawing.Size(140, 108);
            this.lbClasif6Pool.TabIndex = 150;
            // 
            // lbClasif6Selected
            // 
            this.lbClasif6Selected.FormattingEnabled = true;
            this.lbClasif6Selected.HorizontalScrollbar = true;
            this.lbClasif6Selected.Location = new System.Drawing.Point(555, 339);
            this.lbClasif6Selected.Name = "lbClasif6Selected";
            this.lbClasif6Selected.Size = new System.Drawing.Size(140, 108);
            this.lbClasif6Selected.TabIndex = 151;
            // 
            // btnClasf6AddAll
            // 
            this.btnClasf6AddAll.Location = new System.Drawing.Point(518, 339);
            this.btnClasf6AddAll.Name = "btnClasf6AddAll";
            this.btnClasf6AddAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf6AddAll.TabIndex = 152;
            this.btnClasf6AddAll.Text = ">>";
            this.btnClasf6AddAll.UseVisualStyleBackColor = true;
            this.btnClasf6AddAll.Click += new System.EventHandler(this.btnClasf6AddAll_Click);
            // 
            // lblClasificacion6
            // 
            this.lblClasificacion6.AutoSize = true;
            this.lblClasificacion6.Location = new System.Drawing.Point(369, 323);
            this.lblClasificacion6.Name = "lblClasificacion6";
            this.lblClasificacion6.Size = new System.Drawing.Size(70, 13);
            this.lblClasificacion6.TabIndex = 154;
            this.lblClasificacion6.Text = "Clasificador 6";
            // 
            // btnClasf6Remove
            // 
            this.btnClasf6Remove.Location = new System.Drawing.Point(518, 397);
            this.btnClasf6Remove.Name = "btnClasf6Remove";
            this.btnClasf6Remove.Size = new System.Drawing.Size(31, 23);
            this.btnClasf6Remove.TabIndex = 153;
            this.btnClasf6Remove.Text = "<";
            this.btnClasf6Remove.UseVisualStyleBackColor = true;
            this.btnClasf6Remove.Click += new System.EventHandler(this.btnClasf6Remove_Click);
            // 
            // btnClasf5RemoveAll
            // 
            this.btnClasf5RemoveAll.Location = new System.Drawing.Point(163, 426);
            this.btnClasf5RemoveAll.Name = "btnClasf5RemoveAll";
            this.btnClasf5RemoveAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf5RemoveAll.TabIndex = 149;
            this.btnClasf5RemoveAll.Text = "<<";
            this.btnClasf5RemoveAll.UseVisualStyleBackColor = true;
            this.btnClasf5RemoveAll.Click += new System.EventHandler(this.btnClasf5RemoveAll_Click);
            // 
            // btnClasf5Add
            // 
            this.btnClasf5Add.Location = new System.Drawing.Point(163, 368);
            this.btnClasf5Add.Name = "btnClasf5Add";
            this.btnClasf5Add.Size = new System.Drawing.Size(31, 23);
            this.btnClasf5Add.TabIndex = 148;
            this.btnClasf5Add.Text = ">";
            this.btnClasf5Add.UseVisualStyleBackColor = true;
            this.btnClasf5Add.Click += new System.EventHandler(this.btnClasf5Add_Click);
            // 
            // lbClasif5Pool
            // 
            this.lbClasif5Pool.FormattingEnabled = true;
            this.lbClasif5Pool.HorizontalScrollbar = true;
            this.lbClasif5Pool.Location = new System.Drawing.Point(17, 339);
            this.lbClasif5Pool.Name = "lbClasif5Pool";
            this.lbClasif5Pool.Size = new System.Drawing.Size(140, 108);
            this.lbClasif5Pool.TabIndex = 143;
            // 
            // lbClasif5Selected
            // 
            this.lbClasif5Selected.FormattingEnabled = true;
            this.lbClasif5Selected.HorizontalScrollbar = true;
            this.lbClasif5Selected.Location = new System.Drawing.Point(200, 339);
            this.lbClasif5Selected.Name = "lbClasif5Selected";
            this.lbClasif5Selected.Size = new System.Drawing.Size(140, 108);
            this.lbClasif5Selected.TabIndex = 144;
            // 
            // btnClasf5AddAll
            // 
            this.btnClasf5AddAll.Location = new System.Drawing.Point(163, 339);
            this.btnClasf5AddAll.Name = "btnClasf5AddAll";
            this.btnClasf5AddAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf5AddAll.TabIndex = 145;
            this.btnClasf5AddAll.Text = ">>";
            this.btnClasf5AddAll.UseVisualStyleBackColor = true;
            this.btnClasf5AddAll.Click += new System.EventHandler(this.btnClasf5AddAll_Click);
            // 
            // lblClasificacion5
            // 
            this.lblClasificacion5.AutoSize = true;
            this.lblClasificacion5.Location = new System.Drawing.Point(14, 323);
            this.lblClasificacion5.Name = "lblClasificacion5";
            this.lblClasificacion5.Size = new System.Drawing.Size(70, 13);
            this.lblClasificacion5.TabIndex = 147;
            this.lblClasificacion5.Text = "Clasificador 5";
            // 
            // btnClasf5Remove
            // 
            this.btnClasf5Remove.Location = new System.Drawing.Point(163, 397);
            this.btnClasf5Remove.Name = "btnClasf5Remove";
            this.btnClasf5Remove.Size = new System.Drawing.Size(31, 23);
            this.btnClasf5Remove.TabIndex = 146;
            this.btnClasf5Remove.Text = "<";
            this.btnClasf5Remove.UseVisualStyleBackColor = true;
            this.btnClasf5Remove.Click += new System.EventHandler(this.btnClasf5Remove_Click);
            // 
            // btnClasf4RemoveAll
            // 
            this.btnClasf4RemoveAll.Location = new System.Drawing.Point(519, 296);
            this.btnClasf4RemoveAll.Name = "btnClasf4RemoveAll";
            this.btnClasf4RemoveAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf4RemoveAll.TabIndex = 142;
            this.btnClasf4RemoveAll.Text = "<<";
            this.btnClasf4RemoveAll.UseVisualStyleBackColor = true;
            this.btnClasf4RemoveAll.Click += new System.EventHandler(this.btnClasf4RemoveAll_Click);
            // 
            // btnClasf4Add
            // 
            this.btnClasf4Add.Location = new System.Drawing.Point(519, 238);
            this.btnClasf4Add.Name = "btnClasf4Add";
            this.btnClasf4Add.Size = new System.Drawing.Size(31, 23);
            this.btnClasf4Add.TabIndex = 141;
            this.btnClasf4Add.Text = ">";
            this.btnClasf4Add.UseVisualStyleBackColor = true;
            this.btnClasf4Add.Click += new System.EventHandler(this.btnClasf4Add_Click);
            // 
            // lbClasif4Pool
            // 
            this.lbClasif4Pool.FormattingEnabled = true;
            this.lbClasif4Pool.HorizontalScrollbar = true;
            this.lbClasif4Pool.Location = new System.Drawing.Point(373, 209);
            this.lbClasif4Pool.Name = "lbClasif4Pool";
            this.lbClasif4Pool.Size = new System.Drawing.Size(140, 108);
            this.lbClasif4Pool.TabIndex = 136;
            // 
            // lbClasif4Selected
            // 
            this.lbClasif4Selected.FormattingEnabled = true;
            this.lbClasif4Selected.HorizontalScrollbar = true;
            this.lbClasif4Selected.Location = new System.Drawing.Point(556, 209);
            this.lbClasif4Selected.Name = "lbClasif4Selected";
            this.lbClasif4Selected.Size = new System.Drawing.Size(140, 108);
            this.lbClasif4Selected.TabIndex = 137;
            // 
            // btnClasf4AddAll
            // 
            this.btnClasf4AddAll.Location = new System.Drawing.Point(519, 209);
            this.btnClasf4AddAll.Name = "btnClasf4AddAll";
            this.btnClasf4AddAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf4AddAll.TabIndex = 138;
            this.btnClasf4AddAll.Text = ">>";
            this.btnClasf4AddAll.UseVisualStyleBackColor = true;
            this.btnClasf4AddAll.Click += new System.EventHandler(this.btnClasf4AddAll_Click);
            // 
            // lblClasificacion4
            // 
            this.lblClasificacion4.AutoSize = true;
            this.lblClasificacion4.Location = new System.Drawing.Point(370, 193);
            this.lblClasificacion4.Name = "lblClasificacion4";
            this.lblClasificacion4.Size = new System.Drawing.Size(70, 13);
            this.lblClasificacion4.TabIndex = 140;
            this.lblClasificacion4.Text = "Clasificador 4";
            // 
            // btnClasf4Remove
            // 
            this.btnClasf4Remove.Location = new System.Drawing.Point(519, 267);
            this.btnClasf4Remove.Name = "btnClasf4Remove";
            this.btnClasf4Remove.Size = new System.Drawing.Size(31, 23);
            this.btnClasf4Remove.TabIndex = 139;
            this.btnClasf4Remove.Text = "<";
            this.btnClasf4Remove.UseVisualStyleBackColor = true;
            this.btnClasf4Remove.Click += new System.EventHandler(this.btnClasf4Remove_Click);
            // 
            // btnClasf3RemoveAll
            // 
            this.btnClasf3RemoveAll.Location = new System.Drawing.Point(164, 296);
            this.btnClasf3RemoveAll.Name = "btnClasf3RemoveAll";
            this.btnClasf3RemoveAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf3RemoveAll.TabIndex = 135;
            this.btnClasf3RemoveAll.Text = "<<";
            this.btnClasf3RemoveAll.UseVisualStyleBackColor = true;
            this.btnClasf3RemoveAll.Click += new System.EventHandler(this.btnClasf3RemoveAll_Click);
            // 
            // btnClasf3Add
            // 
            this.btnClasf3Add.Location = new System.Drawing.Point(164, 238);
            this.btnClasf3Add.Name = "btnClasf3Add";
            this.btnClasf3Add.Size = new System.Drawing.Size(31, 23);
            this.btnClasf3Add.TabIndex = 134;
            this.btnClasf3Add.Text = ">";
            this.btnClasf3Add.UseVisualStyleBackColor = true;
            this.btnClasf3Add.Click += new System.EventHandler(this.btnClasf3Add_Click);
            // 
            // lbClasif3Pool
            // 
            this.lbClasif3Pool.FormattingEnabled = true;
            this.lbClasif3Pool.HorizontalScrollbar = true;
            this.lbClasif3Pool.Location = new System.Drawing.Point(18, 209);
            this.lbClasif3Pool.Name = "lbClasif3Pool";
            this.lbClasif3Pool.Size = new System.Drawing.Size(140, 108);
            this.lbClasif3Pool.TabIndex = 129;
            // 
            // lbClasif3Selected
            // 
            this.lbClasif3Selected.FormattingEnabled = true;
            this.lbClasif3Selected.HorizontalScrollbar = true;
            this.lbClasif3Selected.Location = new System.Drawing.Point(201, 209);
            this.lbClasif3Selected.Name = "lbClasif3Selected";
            this.lbClasif3Selected.Size = new System.Drawing.Size(140, 108);
            this.lbClasif3Selected.TabIndex = 130;
            // 
            // btnClasf3AddAll
            // 
            this.btnClasf3AddAll.Location = new System.Drawing.Point(164, 209);
            this.btnClasf3AddAll.Name = "btnClasf3AddAll";
            this.btnClasf3AddAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf3AddAll.TabIndex = 131;
            this.btnClasf3AddAll.Text = ">>";
            this.btnClasf3AddAll.UseVisualStyleBackColor = true;
            this.btnClasf3AddAll.Click += new System.EventHandler(this.btnClasf3AddAll_Click);
            // 
            // lblClasificacion3
            // 
            this.lblClasificacion3.AutoSize = true;
            this.lblClasificacion3.Location = new System.Drawing.Point(15, 193);
            this.lblClasificacion3.Name = "lblClasificacion3";
            this.lblClasificacion3.Size = new System.Drawing.Size(70, 13);
            this.lblClasificacion3.TabIndex = 133;
            this.lblClasificacion3.Text = "Clasificador 3";
            // 
            // btnClasf3Remove
            // 
            this.btnClasf3Remove.Location = new System.Drawing.Point(164, 267);
            this.btnClasf3Remove.Name = "btnClasf3Remove";
            this.btnClasf3Remove.Size = new System.Drawing.Size(31, 23);
            this.btnClasf3Remove.TabIndex = 132;
            this.btnClasf3Remove.Text = "<";
            this.btnClasf3Remove.UseVisualStyleBackColor = true;
            this.btnClasf3Remove.Click += new System.EventHandler(this.btnClasf3Remove_Click);
            // 
            // btnClasf2RemoveAll
            // 
            this.btnClasf2RemoveAll.Location = new System.Drawing.Point(518, 168);
            this.btnClasf2RemoveAll.Name = "btnClasf2RemoveAll";
            this.btnClasf2RemoveAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf2RemoveAll.TabIndex = 128;
            this.btnClasf2RemoveAll.Text = "<<";
            this.btnClasf2RemoveAll.UseVisualStyleBackColor = true;
            this.btnClasf2RemoveAll.Click += new System.EventHandler(this.btnClasf2RemoveAll_Click);
            // 
            // btnClasf2Add
            // 
            this.btnClasf2Add.Location = new System.Drawing.Point(518, 110);
            this.btnClasf2Add.Name = "btnClasf2Add";
            this.btnClasf2Add.Size = new System.Drawing.Size(31, 23);
            this.btnClasf2Add.TabIndex = 127;
            this.btnClasf2Add.Text = ">";
            this.btnClasf2Add.UseVisualStyleBackColor = true;
            this.btnClasf2Add.Click += new System.EventHandler(this.btnClasf2Add_Click);
            // 
            // lbClasif2Pool
            // 
            this.lbClasif2Pool.FormattingEnabled = true;
            this.lbClasif2Pool.HorizontalScrollbar = true;
            this.lbClasif2Pool.Location = new System.Drawing.Point(372, 81);
            this.lbClasif2Pool.Name = "lbClasif2Pool";
            this.lbClasif2Pool.Size = new System.Drawing.Size(140, 108);
            this.lbClasif2Pool.TabIndex = 122;
            // 
            // lbClasif2Selected
            // 
            this.lbClasif2Selected.FormattingEnabled = true;
            this.lbClasif2Selected.HorizontalScrollbar = true;
            this.lbClasif2Selected.Location = new System.Drawing.Point(555, 81);
            this.lbClasif2Selected.Name = "lbClasif2Selected";
            this.lbClasif2Selected.Size = new System.Drawing.Size(140, 108);
            this.lbClasif2Selected.TabIndex = 123;
            // 
            // btnClasf2AddAll
            // 
            this.btnClasf2AddAll.Location = new System.Drawing.Point(518, 81);
            this.btnClasf2AddAll.Name = "btnClasf2AddAll";
            this.btnClasf2AddAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf2AddAll.TabIndex = 124;
            this.btnClasf2AddAll.Text = ">>";
            this.btnClasf2AddAll.UseVisualStyleBackColor = true;
            this.btnClasf2AddAll.Click += new System.EventHandler(this.btnClasf2AddAll_Click);
            // 
            // lblClasificacion2
            // 
            this.lblClasificacion2.AutoSize = true;
            this.lblClasificacion2.Location = new System.Drawing.Point(369, 65);
            this.lblClasificacion2.Name = "lblClasificacion2";
            this.lblClasificacion2.Size = new System.Drawing.Size(70, 13);
            this.lblClasificacion2.TabIndex = 126;
            this.lblClasificacion2.Text = "Clasificador 2";
            // 
            // btnClasf2Remove
            // 
            this.btnClasf2Remove.Location = new System.Drawing.Point(518, 139);
            this.btnClasf2Remove.Name = "btnClasf2Remove";
            this.btnClasf2Remove.Size = new System.Drawing.Size(31, 23);
            this.btnClasf2Remove.TabIndex = 125;
            this.btnClasf2Remove.Text = "<";
            this.btnClasf2Remove.UseVisualStyleBackColor = true;
            this.btnClasf2Remove.Click += new System.EventHandler(this.btnClasf2Remove_Click);
            // 
            // btnClasf1RemoveAll
            // 
            this.btnClasf1RemoveAll.Location = new System.Drawing.Point(163, 168);
            this.btnClasf1RemoveAll.Name = "btnClasf1RemoveAll";
            this.btnClasf1RemoveAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf1RemoveAll.TabIndex = 121;
            this.btnClasf1RemoveAll.Text = "<<";
            this.btnClasf1RemoveAll.UseVisualStyleBackColor = true;
            this.btnClasf1RemoveAll.Click += new System.EventHandler(this.btnClasf1RemoveAll_Click);
            // 
            // btnClasf1Add
            // 
            this.btnClasf1Add.Location = new System.Drawing.Point(163, 110);
            this.btnClasf1Add.Name = "btnClasf1Add";
            this.btnClasf1Add.Size = new System.Drawing.Size(31, 23);
            this.btnClasf1Add.TabIndex = 120;
            this.btnClasf1Add.Text = ">";
            this.btnClasf1Add.UseVisualStyleBackColor = true;
            this.btnClasf1Add.Click += new System.EventHandler(this.btnClasf1Add_Click);
            // 
            // btnExportar
            // 
            this.btnExportar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnExportar.FlatAppearance.BorderSize = 0;
            this.btnExportar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportar.ForeColor = System.Drawing.Color.White;
            this.btnExportar.Location = new System.Drawing.Point(556, 466);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Size = new System.Drawing.Size(140, 24);
            this.btnExportar.TabIndex = 119;
            this.btnExportar.TabStop = false;
            this.btnExportar.Text = "&Exportar";
            this.btnExportar.UseVisualStyleBackColor = false;
            this.btnExportar.Click += new System.EventHandler(this.btnExportar_Click);
            // 
            // lbClasif1Pool
            // 
            this.lbClasif1Pool.FormattingEnabled = true;
            this.lbClasif1Pool.HorizontalScrollbar = true;
            this.lbClasif1Pool.Location = new System.Drawing.Point(17, 81);
            this.lbClasif1Pool.Name = "lbClasif1Pool";
            this.lbClasif1Pool.Size = new System.Drawing.Size(140, 108);
            this.lbClasif1Pool.TabIndex = 114;
            // 
            // lbClasif1Selected
            // 
            this.lbClasif1Selected.FormattingEnabled = true;
            this.lbClasif1Selected.HorizontalScrollbar = true;
            this.lbClasif1Selected.Location = new System.Drawing.Point(200, 81);
            this.lbClasif1Selected.Name = "lbClasif1Selected";
            this.lbClasif1Selected.Size = new System.Drawing.Size(140, 108);
            this.lbClasif1Selected.TabIndex = 115;
            // 
            // btnClasf1AddAll
            // 
            this.btnClasf1AddAll.Location = new System.Drawing.Point(163, 81);
            this.btnClasf1AddAll.Name = "btnClasf1AddAll";
            this.btnClasf1AddAll.Size = new System.Drawing.Size(31, 23);
            this.btnClasf1AddAll.TabIndex = 116;
            this.btnClasf1AddAll.Text = ">>";
            this.btnClasf1AddAll.UseVisualStyleBackColor = true;
            this.btnClasf1AddAll.Click += new System.EventHandler(this.btnClasf1AddAll_Click);
            // 
            // lblClasificacion1
            // 
            this.lblClasificacion1.AutoSize = true;
            this.lblClasificacion1.Location = new System.Drawing.Point(14, 65);
            this.lblClasificacion1.Name = "lblClasificacion1";
            this.lblClasificacion1.Size = new System.Drawing.Size(70, 13);
            this.lblClasificacion1.TabIndex = 118;
            this.lblClasificacion1.Text = "Clasificador 1";
            // 
            // btnClasf1Remove
            // 
            this.btnClasf1Remove.Location = new System.Drawing.Point(163, 139);
            this.btnClasf1Remove.Name = "btnClasf1Remove";
            this.btnClasf1Remove.Size = new System.Drawing.Size(31, 23);
            this.btnClasf1Remove.TabIndex = 117;
            this.btnClasf1Remove.Text = "<";
            this.btnClasf1Remove.UseVisualStyleBackColor = true;
            this.btnClasf1Remove.Click += new System.EventHandler(this.btnClasf1Remove_Click);
            // 
            // frmExportarProductos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(723, 518);
            this.Controls.Add(this.dgvProSuF);
            this.Controls.Add(this.dgvProSuI);
            this.Controls.Add(this.lbPidF);
            this.Controls.Add(this.lbPidI);
            this.Controls.Add(this.btnProductoFinalF3);
            this.Controls.Add(this.btnProductoInicialF3);
            this.Controls.Add(this.tbCodF);
            this.Controls.Add(this.tbCodI);
            this.Controls.Add(this.lblProSuF);
            this.Controls.Add(this.lblProF);
            this.Controls.Add(this.lblProdSuI);
            this.Controls.Add(this.lblProI);
            this.Controls.Add(this.lblProgreso);
            this.Controls.Add(this.pbProgreso);
            this.Controls.Add(this.btnClasf6RemoveAll);
            this.Controls.Add(this.btnClasf6Add);
            this.Controls.Add(this.lbClasif6Pool);
            this.Controls.Add(this.lbClasif6Selected);
            this.Controls.Add(this.btnClasf6AddAll);
            this.Controls.Add(this.lblClasificacion6);
            this.Controls.Add(this.btnClasf6Remove);
            this.Controls.Add(this.btnClasf5RemoveAll);
            this.Controls.Add(this.btnClasf5Add);
            this.Controls.Add(this.lbClasif5Pool);
            this.Controls.Add(this.lbClasif5Selected);
            this.Controls.Add(this.btnClasf5AddAll);
            this.Controls.Add(this.lblClasificacion5);
            this.Controls.Add(this.btnClasf5Remove);
            this.Controls.Add(this.btnClasf4RemoveAll);
            this.Controls.Add(this.btnClasf4Add);
            this.Controls.Add(this.lbClasif4Pool);
            this.Controls.Add(this.lbClasif4Selected);
            this.Controls.Add(this.btnClasf4AddAll);
            this.Controls.Add(this.lblClasificacion4);
            this.Controls.Add(this.btnClasf4Remove);
            this.Controls.Add(this.btnClasf3RemoveAll);
            this.Controls.Add(this.btnClasf3Add);
            this.Controls.Add(this.lbClasif3Pool);
            this.Controls.Add(this.lbClasif3Selected);
            this.Controls.Add(this.btnClasf3AddAll);
            this.Controls.Add(this.lblClasificacion3);
            this.Controls.Add(this.btnClasf3Remove);
            this.Controls.Add(this.btnClasf2RemoveAll);
            this.Controls.Add(this.btnClasf2Add);
            this.Controls.Add(this.lbClasif2Pool);
            this.Controls.Add(this.lbClasif2Selected);
            this.Controls.Add(this.btnClasf2AddAll);
            this.Controls.Add(this.lblClasificacion2);
            this.Controls.Add(this.btnClasf2Remove);
            this.Controls.Add(this.btnClasf1RemoveAll);
            this.Controls.Add(this.btnClasf1Add);
            this.Controls.Add(this.btnExportar);
            this.Controls.Add(this.lbClasif1Pool);
            this.Controls.Add(this.lbClasif1Selected);
            this.Controls.Add(this.btnClasf1AddAll);
            this.Controls.Add(this.lblClasificacion1);
            this.Controls.Add(this.btnClasf1Remove);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportarProductos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exportar";
            this.Load += new System.EventHandler(this.frmExportarProductos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSuF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProSuI)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgvProSuF;
        private System.Windows.Forms.DataGridView dgvProSuI;
        private System.Windows.Forms.Label lbPidF;
        private System.Windows.Forms.Label lbPidI;
        private System.Windows.Forms.Button btnProductoFinalF3;
        private System.Windows.Forms.Button btnProductoInicialF3;
        private System.Windows.Forms.TextBox tbCodF;
        private System.Windows.Forms.TextBox tbCodI;
        private System.Windows.Forms.Label lblProSuF;
        private System.Windows.Forms.Label lblProF;
        private System.Windows.Forms.Label lblProdSuI;
        private System.Windows.Forms.Label lblProI;
        private System.Windows.Forms.Label lblProgreso;
        private System.Windows.Forms.ProgressBar pbProgreso;
        private System.Windows.Forms.Button btnClasf6RemoveAll;
        private System.Windows.Forms.Button btnClasf6Add;
        private System.Windows.Forms.ListBox lbClasif6Pool;
        private System.Windows.Forms.ListBox lbClasif6Selected;
        private System.Windows.Forms.Button btnClasf6AddAll;
        private System.Windows.Forms.Label lblClasificacion6;
        private System.Windows.Forms.Button btnClasf6Remove;
        private System.Windows.Forms.Button btnClasf5RemoveAll;
        private System.Windows.Forms.Button btnClasf5Add;
        private System.Windows.Forms.ListBox lbClasif5Pool;
        private System.Windows.Forms.ListBox lbClasif5Selected;
        private System.Windows.Forms.Button btnClasf5AddAll;
        private System.Windows.Forms.Label lblClasificacion5;
        private System.Windows.Forms.Button btnClasf5Remove;
        private System.Windows.Forms.Button btnClasf4RemoveAll;
        private System.Windows.Forms.Button btnClasf4Add;
        private System.Windows.Forms.ListBox lbClasif4Pool;
        private System.Windows.Forms.ListBox lbClasif4Selected;
        private System.Windows.Forms.Button btnClasf4AddAll;
        private System.Windows.Forms.Label lblClasificacion4;
        private System.Windows.Forms.Button btnClasf4Remove;
        private System.Windows.Forms.Button btnClasf3RemoveAll;
        private System.Windows.Forms.Button btnClasf3Add;
        private System.Windows.Forms.ListBox lbClasif3Pool;
        private System.Windows.Forms.ListBox lbClasif3Selected;
        private System.Windows.Forms.Button btnClasf3AddAll;
        private System.Windows.Forms.Label lblClasificacion3;
        private System.Windows.Forms.Button btnClasf3Remove;
        private System.Windows.Forms.Button btnClasf2RemoveAll;
        private System.Windows.Forms.Button btnClasf2Add;
        private System.Windows.Forms.ListBox lbClasif2Pool;
        private System.Windows.Forms.ListBox lbClasif2Selected;
        private System.Windows.Forms.Button btnClasf2AddAll;
        private System.Windows.Forms.Label lblClasificacion2;
        private System.Windows.Forms.Button btnClasf2Remove;
        private System.Windows.Forms.Button btnClasf1RemoveAll;
        private System.Windows.Forms.Button btnClasf1Add;
        private System.Windows.Forms.Button btnExportar;
        private System.Windows.Forms.ListBox lbClasif1Pool;
        private System.Windows.Forms.ListBox lbClasif1Selected;
        private System.Windows.Forms.Button btnClasf1AddAll;
        private System.Windows.Forms.Label lblClasificacion1;
        private System.Windows.Forms.Button btnClasf1Remove;
    }
}
