namespace Admin_pedidos.vistas
{
    partial class frmPedidoDetalle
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
            this.gbDatos = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSerie = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFolio = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblFecha = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCodCliente = new System.Windows.Forms.Label();
            this.lblCliente = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblDireccion = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblTel1 = new System.Windows.Forms.Label();
            this.lblTel2 = new System.Windows.Forms.Label();
            this.lblTel3 = new System.Windows.Forms.Label();
            this.lblTel4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblCorreo = new System.Windows.Forms.Label();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.btnEditar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.dgvMovimientos = new System.Windows.Forms.DataGridView();
            this.label8 = new System.Windows.Forms.Label();
            this.lblCantidad = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbReferencia = new System.Windows.Forms.TextBox();
            this.gbEstatus = new System.Windows.Forms.GroupBox();
            this.cmbEstatus = new System.Windows.Forms.ComboBox();
            this.btnEstatus = new System.Windows.Forms.Button();
            this.gbTerminar = new System.Windows.Forms.GroupBox();
            this.rbContado = new System.Windows.Forms.RadioButton();
            this.rbCredito = new System.Windows.Forms.RadioButton();
            this.chkFacturar = new System.Windows.Forms.CheckBox();
            this.tbMontoFactura = new System.Windows.Forms.TextBox();
            this.btnTerminar = new System.Windows.Forms.Button();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.btnFacturar = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnAbonos = new System.Windows.Forms.Button();
            this.tbEstatus = new System.Windows.Forms.TextBox();
            this.tbIdCliente = new System.Windows.Forms.TextBox();
            this.tbContado = new System.Windows.Forms.TextBox();
            this.tbFactura = new System.Windows.Forms.TextBox();
            this.tbIdSql = new System.Windows.Forms.TextBox();
            this.tbListaCliente = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovimientos)).BeginInit();
            this.gbDatos.SuspendLayout();
            this.gbEstatus.SuspendLayout();
            this.gbTerminar.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDatos
            // 
            this.gbDatos.Controls.Add(this.lblCorreo);
            this.gbDatos.Controls.Add(this.label7);
            this.gbDatos.Controls.Add(this.lblTel4);
            this.gbDatos.Controls.Add(this.lblTel3);
            this.gbDatos.Controls.Add(this.lblTel2);
            this.gbDatos.Controls.Add(this.lblTel1);
            this.gbDatos.Controls.Add(this.label6);
            this.gbDatos.Controls.Add(this.lblDireccion);
            this.gbDatos.Controls.Add(this.label5);
            this.gbDatos.Controls.Add(this.lblCliente);
            this.gbDatos.Controls.Add(this.lblCodCliente);
            this.gbDatos.Controls.Add(this.label4);
            this.gbDatos.Controls.Add(this.lblFecha);
            this.gbDatos.Controls.Add(this.label3);
            this.gbDatos.Controls.Add(this.lblFolio);
            this.gbDatos.Controls.Add(this.label2);
            this.gbDatos.Controls.Add(this.lblSerie);
            this.gbDatos.Controls.Add(this.label1);
            this.gbDatos.Location = new System.Drawing.Point(12, 12);
            this.gbDatos.Name = "gbDatos";
            this.gbDatos.Size = new System.Drawing.Size(876, 152);
            this.gbDatos.TabIndex = 0;
            this.gbDatos.Text = "Datos del pedido";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Serie:";
            // 
            // lblSerie
            // 
            this.lblSerie.AutoSize = true;
            this.lblSerie.Location = new System.Drawing.Point(65, 25);
            this.lblSerie.Name = "lblSerie";
            this.lblSerie.Size = new System.Drawing.Size(40, 16);
            this.lblSerie.TabIndex = 2;
            this.lblSerie.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(130, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Folio:";
            // 
            // lblFolio
            // 
            this.lblFolio.AutoSize = true;
            this.lblFolio.Location = new System.Drawing.Point(175, 25);
            this.lblFolio.Name = "lblFolio";
            this.lblFolio.Size = new System.Drawing.Size(60, 16);
            this.lblFolio.TabIndex = 4;
            this.lblFolio.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(290, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Fecha:";
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new System.Drawing.Point(340, 25);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(160, 16);
            this.lblFecha.TabIndex = 6;
            this.lblFecha.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "Cliente:";
            // 
            // lblCodCliente
            // 
            this.lblCodCliente.AutoSize = true;
            this.lblCodCliente.Location = new System.Drawing.Point(75, 50);
            this.lblCodCliente.Name = "lblCodCliente";
            this.lblCodCliente.Size = new System.Drawing.Size(80, 16);
            this.lblCodCliente.TabIndex = 8;
            this.lblCodCliente.Text = "";
            // 
            // lblCliente
            // 
            this.lblCliente.AutoSize = true;
            this.lblCliente.Location = new System.Drawing.Point(165, 50);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(500, 16);
            this.lblCliente.TabIndex = 9;
            this.lblCliente.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 75);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 16);
            this.label5.TabIndex = 10;
            this.label5.Text = "Dirección:";
            // 
            // lblDireccion
            // 
            this.lblDireccion.AutoSize = true;
            this.lblDireccion.Location = new System.Drawing.Point(90, 75);
            this.lblDireccion.Name = "lblDireccion";
            this.lblDireccion.Size = new System.Drawing.Size(700, 16);
            this.lblDireccion.TabIndex = 11;
            this.lblDireccion.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 100);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 16);
            this.label6.TabIndex = 12;
            this.label6.Text = "Teléfonos:";
            // 
            // lblTel1
            // 
            this.lblTel1.AutoSize = true;
            this.lblTel1.Location = new System.Drawing.Point(95, 100);
            this.lblTel1.Name = "lblTel1";
            this.lblTel1.Size = new System.Drawing.Size(110, 16);
            this.lblTel1.TabIndex = 13;
            this.lblTel1.Text = "";
            // 
            // lblTel2
            // 
            this.lblTel2.AutoSize = true;
            this.lblTel2.Location = new System.Drawing.Point(215, 100);
            this.lblTel2.Name = "lblTel2";
            this.lblTel2.Size = new System.Drawing.Size(110, 16);
            this.lblTel2.TabIndex = 14;
            this.lblTel2.Text = "";
            // 
            // lblTel3
            // 
            this.lblTel3.AutoSize = true;
            this.lblTel3.Location = new System.Drawing.Point(335, 100);
            this.lblTel3.Name = "lblTel3";
            this.lblTel3.Size = new System.Drawing.Size(110, 16);
            this.lblTel3.TabIndex = 15;
            this.lblTel3.Text = "";
            // 
            // lblTel4
            // 
            this.lblTel4.AutoSize = true;
            this.lblTel4.Location = new System.Drawing.Point(455, 100);
            this.lblTel4.Name = "lblTel4";
            this.lblTel4.Size = new System.Drawing.Size(110, 16);
            this.lblTel4.TabIndex = 16;
            this.lblTel4.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 125);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 16);
            this.label7.TabIndex = 17;
            this.label7.Text = "Correo:";
            // 
            // lblCorreo
            // 
            this.lblCorreo.AutoSize = true;
            this.lblCorreo.Location = new System.Drawing.Point(75, 125);
            this.lblCorreo.Name = "lblCorreo";
            this.lblCorreo.Size = new System.Drawing.Size(400, 16);
            this.lblCorreo.TabIndex = 18;
            this.lblCorreo.Text = "";
            // 
            // btnAgregar
            // 
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Location = new System.Drawing.Point(12, 172);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(110, 30);
            this.btnAgregar.TabIndex = 19;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // btnEditar
            // 
            this.btnEditar.UseVisualStyleBackColor = true;
            this.btnEditar.Location = new System.Drawing.Point(128, 172);
            this.btnEditar.Name = "btnEditar";
            this.btnEditar.Size = new System.Drawing.Size(110, 30);
            this.btnEditar.TabIndex = 20;
            this.btnEditar.Text = "Editar";
            this.btnEditar.Click += new System.EventHandler(this.btnEditar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Location = new System.Drawing.Point(244, 172);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(110, 30);
            this.btnEliminar.TabIndex = 21;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // dgvMovimientos
            // 
            this.dgvMovimientos.AllowUserToAddRows = false;
            this.dgvMovimientos.AllowUserToDeleteRows = false;
            this.dgvMovimientos.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.dgvMovimientos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMovimientos.MultiSelect = false;
            this.dgvMovimientos.ReadOnly = true;
            this.dgvMovimientos.RowHeadersVisible = false;
            this.dgvMovimientos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMovimientos.Location = new System.Drawing.Point(12, 208);
            this.dgvMovimientos.Name = "dgvMovimientos";
            this.dgvMovimientos.Size = new System.Drawing.Size(876, 250);
            this.dgvMovimientos.TabIndex = 22;
            this.dgvMovimientos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMovimientos_CellDoubleClick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 466);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(70, 16);
            this.label8.TabIndex = 23;
            this.label8.Text = "Artículos:";
            // 
            // lblCantidad
            // 
            this.lblCantidad.AutoSize = true;
            this.lblCantidad.Location = new System.Drawing.Point(85, 466);
            this.lblCantidad.Name = "lblCantidad";
            this.lblCantidad.Size = new System.Drawing.Size(80, 16);
            this.lblCantidad.TabIndex = 24;
            this.lblCantidad.Text = "";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(700, 466);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 16);
            this.label9.TabIndex = 25;
            this.label9.Text = "Total:";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblTotal.Location = new System.Drawing.Point(750, 466);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(120, 16);
            this.lblTotal.TabIndex = 26;
            this.lblTotal.Text = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 496);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(105, 16);
            this.label10.TabIndex = 27;
            this.label10.Text = "Observaciones:";
            // 
            // tbReferencia
            // 
            this.tbReferencia.Location = new System.Drawing.Point(120, 493);
            this.tbReferencia.Name = "tbReferencia";
            this.tbReferencia.Size = new System.Drawing.Size(530, 23);
            this.tbReferencia.TabIndex = 28;
            // 
            // gbEstatus
            // 
            this.gbEstatus.Controls.Add(this.btnEstatus);
            this.gbEstatus.Controls.Add(this.cmbEstatus);
            this.gbEstatus.Location = new System.Drawing.Point(12, 525);
            this.gbEstatus.Name = "gbEstatus";
            this.gbEstatus.Size = new System.Drawing.Size(300, 90);
            this.gbEstatus.TabIndex = 29;
            this.gbEstatus.Text = "Estatus";
            // 
            // cmbEstatus
            // 
            this.cmbEstatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEstatus.Location = new System.Drawing.Point(15, 30);
            this.cmbEstatus.Name = "cmbEstatus";
            this.cmbEstatus.Size = new System.Drawing.Size(170, 24);
            this.cmbEstatus.TabIndex = 30;
            this.cmbEstatus.Items.AddRange(new object[] {
            "Pendiente por surtir",
            "Surtiendo",
            "Finalizado",
            "Cancelado"});
            // 
            // btnEstatus
            // 
            this.btnEstatus.UseVisualStyleBackColor = true;
            this.btnEstatus.Location = new System.Drawing.Point(195, 27);
            this.btnEstatus.Name = "btnEstatus";
            this.btnEstatus.Size = new System.Drawing.Size(95, 30);
            this.btnEstatus.TabIndex = 31;
            this.btnEstatus.Text = "Cambiar";
            this.btnEstatus.Click += new System.EventHandler(this.btnEstatus_Click);
            // 
            // gbTerminar
            // 
            this.gbTerminar.Controls.Add(this.btnTerminar);
            this.gbTerminar.Controls.Add(this.tbMontoFactura);
            this.gbTerminar.Controls.Add(this.chkFacturar);
            this.gbTerminar.Controls.Add(this.rbCredito);
            this.gbTerminar.Controls.Add(this.rbContado);
            this.gbTerminar.Location = new System.Drawing.Point(320, 525);
            this.gbTerminar.Name = "gbTerminar";
            this.gbTerminar.Size = new System.Drawing.Size(330, 90);
            this.gbTerminar.TabIndex = 32;
            this.gbTerminar.Text = "Terminar pedido";
            // 
            // rbContado
            // 
            this.rbContado.AutoSize = true;
            this.rbContado.Checked = true;
            this.rbContado.Location = new System.Drawing.Point(15, 25);
            this.rbContado.Name = "rbContado";
            this.rbContado.Size = new System.Drawing.Size(85, 20);
            this.rbContado.TabIndex = 33;
            this.rbContado.Text = "Contado";
            // 
            // rbCredito
            // 
            this.rbCredito.AutoSize = true;
            this.rbCredito.Location = new System.Drawing.Point(110, 25);
            this.rbCredito.Name = "rbCredito";
            this.rbCredito.Size = new System.Drawing.Size(75, 20);
            this.rbCredito.TabIndex = 34;
            this.rbCredito.Text = "Crédito";
            // 
            // chkFacturar
            // 
            this.chkFacturar.AutoSize = true;
            this.chkFacturar.Location = new System.Drawing.Point(15, 56);
            this.chkFacturar.Name = "chkFacturar";
            this.chkFacturar.Size = new System.Drawing.Size(85, 20);
            this.chkFacturar.TabIndex = 35;
            this.chkFacturar.Text = "Facturar";
            // 
            // tbMontoFactura
            // 
            this.tbMontoFactura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbMontoFactura.Location = new System.Drawing.Point(110, 53);
            this.tbMontoFactura.Name = "tbMontoFactura";
            this.tbMontoFactura.Size = new System.Drawing.Size(100, 23);
            this.tbMontoFactura.TabIndex = 36;
            this.tbMontoFactura.Text = "0";
            // 
            // btnTerminar
            // 
            this.btnTerminar.UseVisualStyleBackColor = true;
            this.btnTerminar.Location = new System.Drawing.Point(220, 45);
            this.btnTerminar.Name = "btnTerminar";
            this.btnTerminar.Size = new System.Drawing.Size(100, 30);
            this.btnTerminar.TabIndex = 37;
            this.btnTerminar.Text = "Terminar";
            this.btnTerminar.Click += new System.EventHandler(this.btnTerminar_Click);
            // 
            // btnEnviar
            // 
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Location = new System.Drawing.Point(660, 530);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(228, 28);
            this.btnEnviar.TabIndex = 38;
            this.btnEnviar.Text = "Enviar a comercial";
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // btnFacturar
            // 
            this.btnFacturar.UseVisualStyleBackColor = true;
            this.btnFacturar.Location = new System.Drawing.Point(660, 562);
            this.btnFacturar.Name = "btnFacturar";
            this.btnFacturar.Size = new System.Drawing.Size(110, 28);
            this.btnFacturar.TabIndex = 39;
            this.btnFacturar.Text = "Facturar monto";
            this.btnFacturar.Click += new System.EventHandler(this.btnFacturar_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Location = new System.Drawing.Point(778, 562);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(110, 28);
            this.btnImprimir.TabIndex = 40;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnAbonos
            // 
            this.btnAbonos.UseVisualStyleBackColor = true;
            this.btnAbonos.Location = new System.Drawing.Point(660, 594);
            this.btnAbonos.Name = "btnAbonos";
            this.btnAbonos.Size = new System.Drawing.Size(228, 28);
            this.btnAbonos.TabIndex = 41;
            this.btnAbonos.Text = "Abonos";
            this.btnAbonos.Click += new System.EventHandler(this.btnAbonos_Click);
            // 
            // tbEstatus
            // 
            this.tbEstatus.Visible = false;
            this.tbEstatus.Location = new System.Drawing.Point(12, 630);
            this.tbEstatus.Name = "tbEstatus";
            this.tbEstatus.Size = new System.Drawing.Size(40, 23);
            this.tbEstatus.TabIndex = 42;
            // 
            // tbIdCliente
            // 
            this.tbIdCliente.Visible = false;
            this.tbIdCliente.Location = new System.Drawing.Point(57, 630);
            this.tbIdCliente.Name = "tbIdCliente";
            this.tbIdCliente.Size = new System.Drawing.Size(40, 23);
            this.tbIdCliente.TabIndex = 43;
            // 
            // tbContado
            // 
            this.tbContado.Visible = false;
            this.tbContado.Location = new System.Drawing.Point(102, 630);
            this.tbContado.Name = "tbContado";
            this.tbContado.Size = new System.Drawing.Size(40, 23);
            this.tbContado.TabIndex = 44;
            // 
            // tbFactura
            // 
            this.tbFactura.Visible = false;
            this.tbFactura.Location = new System.Drawing.Point(147, 630);
            this.tbFactura.Name = "tbFactura";
            this.tbFactura.Size = new System.Drawing.Size(40, 23);
            this.tbFactura.TabIndex = 45;
            // 
            // tbIdSql
            // 
            this.tbIdSql.Visible = false;
            this.tbIdSql.Location = new System.Drawing.Point(192, 630);
            this.tbIdSql.Name = "tbIdSql";
            this.tbIdSql.Size = new System.Drawing.Size(40, 23);
            this.tbIdSql.TabIndex = 46;
            // 
            // tbListaCliente
            // 
            this.tbListaCliente.Visible = false;
            this.tbListaCliente.Location = new System.Drawing.Point(237, 630);
            this.tbListaCliente.Name = "tbListaCliente";
            this.tbListaCliente.Size = new System.Drawing.Size(40, 23);
            this.tbListaCliente.TabIndex = 47;
            // 
            // frmPedidoDetalle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(900, 632);
            this.Controls.Add(this.tbListaCliente);
            this.Controls.Add(this.tbIdSql);
            this.Controls.Add(this.tbFactura);
            this.Controls.Add(this.tbContado);
            this.Controls.Add(this.tbIdCliente);
            this.Controls.Add(this.tbEstatus);
            this.Controls.Add(this.btnAbonos);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnFacturar);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.gbTerminar);
            this.Controls.Add(this.gbEstatus);
            this.Controls.Add(this.tbReferencia);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblCantidad);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dgvMovimientos);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnEditar);
            this.Controls.Add(this.btnAgregar);
            this.Controls.Add(this.gbDatos);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "frmPedidoDetalle";
            this.Text = "Detalle del pedido";
            this.Load += new System.EventHandler(this.frmPedidoDetalle_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPedidoDetalle_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovimientos)).EndInit();
            this.gbDatos.ResumeLayout(false);
            this.gbDatos.PerformLayout();
            this.gbEstatus.ResumeLayout(false);
            this.gbEstatus.PerformLayout();
            this.gbTerminar.ResumeLayout(false);
            this.gbTerminar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbDatos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSerie;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblFolio;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblCodCliente;
        private System.Windows.Forms.Label lblCliente;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblDireccion;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblTel1;
        private System.Windows.Forms.Label lblTel2;
        private System.Windows.Forms.Label lblTel3;
        private System.Windows.Forms.Label lblTel4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblCorreo;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Button btnEditar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.DataGridView dgvMovimientos;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblCantidad;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbReferencia;
        private System.Windows.Forms.GroupBox gbEstatus;
        private System.Windows.Forms.ComboBox cmbEstatus;
        private System.Windows.Forms.Button btnEstatus;
        private System.Windows.Forms.GroupBox gbTerminar;
        private System.Windows.Forms.RadioButton rbContado;
        private System.Windows.Forms.RadioButton rbCredito;
        private System.Windows.Forms.CheckBox chkFacturar;
        private System.Windows.Forms.TextBox tbMontoFactura;
        private System.Windows.Forms.Button btnTerminar;
        private System.Windows.Forms.Button btnEnviar;
        private System.Windows.Forms.Button btnFacturar;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnAbonos;
        private System.Windows.Forms.TextBox tbEstatus;
        private System.Windows.Forms.TextBox tbIdCliente;
        private System.Windows.Forms.TextBox tbContado;
        private System.Windows.Forms.TextBox tbFactura;
        private System.Windows.Forms.TextBox tbIdSql;
        private System.Windows.Forms.TextBox tbListaCliente;
    }
}
