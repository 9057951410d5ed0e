namespace Admin_pedidos.vistas
{
    partial class frmSincronizacionForzada
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSincronizar = new System.Windows.Forms.Button();
            this.ckbPro = new System.Windows.Forms.CheckBox();
            this.ckbAgentes = new System.Windows.Forms.CheckBox();
            this.ckbClientes = new System.Windows.Forms.CheckBox();
            this.pbProgreso = new System.Windows.Forms.ProgressBar();
            this.tbConsola = new System.Windows.Forms.TextBox();
            this.ckbAlmacenes = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnSincronizar
            // 
            this.btnSincronizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSincronizar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnSincronizar.FlatAppearance.BorderSize = 0;
            this.btnSincronizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSincronizar.ForeColor = System.Drawing.Color.White;
            this.btnSincronizar.Location = new System.Drawing.Point(226, 308);
            this.btnSincronizar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSincronizar.Name = "btnSincronizar";
            this.btnSincronizar.Size = new System.Drawing.Size(100, 28);
            this.btnSincronizar.TabIndex = 0;
            this.btnSincronizar.Text = "&Sincronizar";
            this.btnSincronizar.UseVisualStyleBackColor = false;
            this.btnSincronizar.Click += new System.EventHandler(this.btnSincronizar_Click);
            // 
            // ckbPro
            // 
            this.ckbPro.AutoSize = true;
            this.ckbPro.Checked = true;
            this.ckbPro.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbPro.Location = new System.Drawing.Point(12, 12);
            this.ckbPro.Name = "ckbPro";
            this.ckbPro.Size = new System.Drawing.Size(90, 20);
            this.ckbPro.TabIndex = 2;
            this.ckbPro.Text = "Productos";
            this.ckbPro.UseVisualStyleBackColor = true;
            // 
            // ckbAgentes
            // 
            this.ckbAgentes.AutoSize = true;
            this.ckbAgentes.Checked = true;
            this.ckbAgentes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbAgentes.Location = new System.Drawing.Point(12, 64);
            this.ckbAgentes.Name = "ckbAgentes";
            this.ckbAgentes.Size = new System.Drawing.Size(78, 20);
            this.ckbAgentes.TabIndex = 3;
            this.ckbAgentes.Text = "Agentes";
            this.ckbAgentes.UseVisualStyleBackColor = true;
            // 
            // ckbClientes
            // 
            this.ckbClientes.AutoSize = true;
            this.ckbClientes.Checked = true;
            this.ckbClientes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbClientes.Location = new System.Drawing.Point(12, 38);
            this.ckbClientes.Name = "ckbClientes";
            this.ckbClientes.Size = new System.Drawing.Size(77, 20);
            this.ckbClientes.TabIndex = 4;
            this.ckbClientes.Text = "Clientes";
            this.ckbClientes.UseVisualStyleBackColor = true;
            // 
            // pbProgreso
            // 
            this.pbProgreso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pbProgreso.Location = new System.Drawing.Point(12, 278);
            this.pbProgreso.Name = "pbProgreso";
            this.pbProgreso.Size = new System.Drawing.Size(314, 23);
            this.pbProgreso.TabIndex = 5;
            this.pbProgreso.Visible = false;
            // 
            // tbConsola
            // 
            this.tbConsola.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbConsola.Location = new System.Drawing.Point(12, 119);
            this.tbConsola.Multiline = true;
            this.tbConsola.Name = "tbConsola";
            this.tbConsola.ReadOnly = true;
            this.tbConsola.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbConsola.Size = new System.Drawing.Size(314, 153);
            this.tbConsola.TabIndex = 6;
            // 
            // ckbAlmacenes
            // 
            this.ckbAlmacenes.AutoSize = true;
            this.ckbAlmacenes.Checked = true;
            this.ckbAlmacenes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbAlmacenes.Location = new System.Drawing.Point(12, 90);
            this.ckbAlmacenes.Name = "ckbAlmacenes";
            this.ckbAlmacenes.Size = new System.Drawing.Size(95, 20);
            this.ckbAlmacenes.TabIndex = 7;
            this.ckbAlmacenes.Text = "Almacenes";
            this.ckbAlmacenes.UseVisualStyleBackColor = true;
            // 
            // frmSincronizacionForzada
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(338, 349);
            this.Controls.Add(this.ckbAlmacenes);
            this.Controls.Add(this.tbConsola);
            this.Controls.Add(this.pbProgreso);
            this.Controls.Add(this.ckbClientes);
            this.Controls.Add(this.ckbAgentes);
            this.Controls.Add(this.ckbPro);
            this.Controls.Add(this.btnSincronizar);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSincronizacionForzada";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sincronización forzada";
            this.Load += new System.EventHandler(this.frmSincronizacionForzada_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSincronizacionForzada_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSincronizacionForzada_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSincronizar;
        private System.Windows.Forms.CheckBox ckbPro;
        private System.Windows.Forms.CheckBox ckbAgentes;
        private System.Windows.Forms.CheckBox ckbClientes;
        private System.Windows.Forms.ProgressBar pbProgreso;
        private System.Windows.Forms.TextBox tbConsola;
        private System.Windows.Forms.CheckBox ckbAlmacenes;
    }
}
