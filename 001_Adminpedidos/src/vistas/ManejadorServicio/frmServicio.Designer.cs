namespace Admin_pedidos.vistas.ManejadorServicio
{
    partial class frmServicio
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
            this.lblNombreServicio = new System.Windows.Forms.Label();
            this.txtNombreServicio = new System.Windows.Forms.TextBox();
            this.lblRutaServicio = new System.Windows.Forms.Label();
            this.txtRutaServicio = new System.Windows.Forms.TextBox();
            this.lblRutaNET = new System.Windows.Forms.Label();
            this.txtRutaNET = new System.Windows.Forms.TextBox();
            this.lblEmpresas = new System.Windows.Forms.Label();
            this.lstEmpresas = new System.Windows.Forms.ListBox();
            this.btnEmpresas = new System.Windows.Forms.Button();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.lblEstatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblNombreServicio
            // 
            this.lblNombreServicio.AutoSize = true;
            this.lblNombreServicio.Location = new System.Drawing.Point(12, 15);
            this.lblNombreServicio.Name = "lblNombreServicio";
            this.lblNombreServicio.Size = new System.Drawing.Size(129, 16);
            this.lblNombreServicio.TabIndex = 0;
            this.lblNombreServicio.Text = "Nombre del servicio:";
            // 
            // txtNombreServicio
            // 
            this.txtNombreServicio.Location = new System.Drawing.Point(150, 12);
            this.txtNombreServicio.Name = "txtNombreServicio";
            this.txtNombreServicio.Size = new System.Drawing.Size(300, 22);
            this.txtNombreServicio.TabIndex = 1;
            // 
            // lblRutaServicio
            // 
            this.lblRutaServicio.AutoSize = true;
            this.lblRutaServicio.Location = new System.Drawing.Point(12, 43);
            this.lblRutaServicio.Name = "lblRutaServicio";
            this.lblRutaServicio.Size = new System.Drawing.Size(113, 16);
            this.lblRutaServicio.TabIndex = 2;
            this.lblRutaServicio.Text = "Ruta del servicio:";
            // 
            // txtRutaServicio
            // 
            this.txtRutaServicio.Location = new System.Drawing.Point(150, 40);
            this.txtRutaServicio.Name = "txtRutaServicio";
            this.txtRutaServicio.Size = new System.Drawing.Size(300, 22);
            this.txtRutaServicio.TabIndex = 3;
            // 
            // lblRutaNET
            // 
            this.lblRutaNET.AutoSize = true;
            this.lblRutaNET.Location = new System.Drawing.Point(12, 71);
            this.lblRutaNET.Name = "lblRutaNET";
            this.lblRutaNET.Size = new System.Drawing.Size(95, 16);
            this.lblRutaNET.TabIndex = 4;
            this.lblRutaNET.Text = "Ruta de .NET:";
            // 
            // txtRutaNET
            // 
            this.txtRutaNET.Location = new System.Drawing.Point(150, 68);
            this.txtRutaNET.Name = "txtRutaNET";
            this.txtRutaNET.Size = new System.Drawing.Size(300, 22);
            this.txtRutaNET.TabIndex = 5;
            // 
            // lblEmpresas
            // 
            this.lblEmpresas.AutoSize = true;
            this.lblEmpresas.Location = new System.Drawing.Point(12, 103);
            this.lblEmpresas.Name = "lblEmpresas";
            this.lblEmpresas.Size = new System.Drawing.Size(150, 16);
            this.lblEmpresas.TabIndex = 6;
            this.lblEmpresas.Text = "Empresas configuradas:";
            // 
            // lstEmpresas
            // 
            this.lstEmpresas.FormattingEnabled = true;
            this.lstEmpresas.ItemHeight = 16;
            this.lstEmpresas.Location = new System.Drawing.Point(15, 122);
            this.lstEmpresas.Name = "lstEmpresas";
            this.lstEmpresas.Size = new System.Drawing.Size(435, 116);
            this.lstEmpresas.TabIndex = 7;
            // 
            // btnEmpresas
            // 
            this.btnEmpresas.Location = new System.Drawing.Point(15, 248);
            this.btnEmpresas.Name = "btnEmpresas";
            this.btnEmpresas.Size = new System.Drawing.Size(100, 28);
            this.btnEmpresas.TabIndex = 8;
            this.btnEmpresas.Text = "&Empresas...";
            this.btnEmpresas.UseVisualStyleBackColor = true;
            this.btnEmpresas.Click += new System.EventHandler(this.btnEmpresas_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(350, 248);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(100, 28);
            this.btnGuardar.TabIndex = 9;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // lblEstatus
            // 
            this.lblEstatus.AutoSize = true;
            this.lblEstatus.Location = new System.Drawing.Point(12, 286);
            this.lblEstatus.Name = "lblEstatus";
            this.lblEstatus.Size = new System.Drawing.Size(0, 16);
            this.lblEstatus.TabIndex = 10;
            // 
            // frmServicio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 311);
            this.Controls.Add(this.lblNombreServicio);
            this.Controls.Add(this.txtNombreServicio);
            this.Controls.Add(this.lblRutaServicio);
            this.Controls.Add(this.txtRutaServicio);
            this.Controls.Add(this.lblRutaNET);
            this.Controls.Add(this.txtRutaNET);
            this.Controls.Add(this.lblEmpresas);
            this.Controls.Add(this.lstEmpresas);
            this.Controls.Add(this.btnEmpresas);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.lblEstatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmServicio";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Servicio de existencias";
            this.Load += new System.EventHandler(this.frmServicio_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblNombreServicio;
        private System.Windows.Forms.TextBox txtNombreServicio;
        private System.Windows.Forms.Label lblRutaServicio;
        private System.Windows.Forms.TextBox txtRutaServicio;
        private System.Windows.Forms.Label lblRutaNET;
        private System.Windows.Forms.TextBox txtRutaNET;
        private System.Windows.Forms.Label lblEmpresas;
        private System.Windows.Forms.ListBox lstEmpresas;
        private System.Windows.Forms.Button btnEmpresas;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Label lblEstatus;
    }
}
