namespace Admin_pedidos.vistas
{
    partial class frmRemision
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
            this.dgvRemisiones = new System.Windows.Forms.DataGridView();
            this.pbEnvio = new System.Windows.Forms.ProgressBar();
            this.lblProceso = new System.Windows.Forms.Label();
            this.btnEnviar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRemisiones)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvRemisiones
            // 
            this.dgvRemisiones.AllowUserToAddRows = false;
            this.dgvRemisiones.AllowUserToDeleteRows = false;
            this.dgvRemisiones.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.dgvRemisiones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRemisiones.RowHeadersVisible = false;
            this.dgvRemisiones.Location = new System.Drawing.Point(12, 12);
            this.dgvRemisiones.Name = "dgvRemisiones";
            this.dgvRemisiones.Size = new System.Drawing.Size(760, 380);
            this.dgvRemisiones.TabIndex = 0;
            // 
            // pbEnvio
            // 
            this.pbEnvio.Visible = false;
            this.pbEnvio.Location = new System.Drawing.Point(12, 402);
            this.pbEnvio.Name = "pbEnvio";
            this.pbEnvio.Size = new System.Drawing.Size(300, 23);
            this.pbEnvio.TabIndex = 1;
            // 
            // lblProceso
            // 
            this.lblProceso.AutoSize = true;
            this.lblProceso.Visible = false;
            this.lblProceso.Location = new System.Drawing.Point(320, 405);
            this.lblProceso.Name = "lblProceso";
            this.lblProceso.Size = new System.Drawing.Size(200, 16);
            this.lblProceso.TabIndex = 2;
            this.lblProceso.Text = "";
            // 
            // btnEnviar
            // 
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Location = new System.Drawing.Point(612, 398);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(160, 30);
            this.btnEnviar.TabIndex = 3;
            this.btnEnviar.Text = "Enviar a comercial";
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // frmRemision
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(784, 440);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.lblProceso);
            this.Controls.Add(this.pbEnvio);
            this.Controls.Add(this.dgvRemisiones);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "frmRemision";
            this.Text = "Remisión de pedidos terminados";
            this.Load += new System.EventHandler(this.frmRemision_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRemision_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRemisiones)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvRemisiones;
        private System.Windows.Forms.ProgressBar pbEnvio;
        private System.Windows.Forms.Label lblProceso;
        private System.Windows.Forms.Button btnEnviar;
    }
}
