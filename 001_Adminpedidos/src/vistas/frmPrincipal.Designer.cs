namespace Admin_pedidos.vistas
{
    partial class frmPrincipal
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrincipal));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.empresaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pedidosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historicoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraciónToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.configuracionesCajaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preciosPorVolumenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liberarSeriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reporteDeVentasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remisiónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estadoDeCuentaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sincronizarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utileríasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.servicioDeExistenciasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sincronizaciónForzadaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ayudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlPrincipal = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lUsuario = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.empresaToolStripMenuItem,
            this.pedidosToolStripMenuItem,
            this.historicoToolStripMenuItem,
            this.configuraciónToolStripMenuItem,
            this.reportesToolStripMenuItem,
            this.sincronizarToolStripMenuItem,
            this.utileríasToolStripMenuItem,
            this.ayudaToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // empresaToolStripMenuItem
            // 
            this.empresaToolStripMenuItem.Name = "empresaToolStripMenuItem";
            resources.ApplyResources(this.empresaToolStripMenuItem, "empresaToolStripMenuItem");
            this.empresaToolStripMenuItem.Click += new System.EventHandler(this.empresaToolStripMenuItem_Click);
            // 
            // pedidosToolStripMenuItem
            // 
            this.pedidosToolStripMenuItem.Name = "pedidosToolStripMenuItem";
            resources.ApplyResources(this.pedidosToolStripMenuItem, "pedidosToolStripMenuItem");
            this.pedidosToolStripMenuItem.Click += new System.EventHandler(this.pedidosToolStripMenuItem_Click);
            // 
            // historicoToolStripMenuItem
            // 
            this.historicoToolStripMenuItem.Name = "historicoToolStripMenuItem";
            resources.ApplyResources(this.historicoToolStripMenuItem, "historicoToolStripMenuItem");
            this.historicoToolStripMenuItem.Click += new System.EventHandler(this.creditoToolStripMenuItem_Click);
            // 
            // configuraciónToolStripMenuItem
            // 
            this.configuraciónToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuraciónToolStripMenuItem1,
            this.configuracionesCajaToolStripMenuItem,
            this.preciosPorVolumenToolStripMenuItem,
            this.liberarSeriesToolStripMenuItem});
            this.configuraciónToolStripMenuItem.Name = "configuraciónToolStripMenuItem";
            resources.ApplyResources(this.configuraciónToolStripMenuItem, "configuraciónToolStripMenuItem");
            // 
            // configuraciónToolStripMenuItem1
            // 
            this.configuraciónToolStripMenuItem1.Name = "configuraciónToolStripMenuItem1";
            resources.ApplyResources(this.configuraciónToolStripMenuItem1, "configuraciónToolStripMenuItem1");
            this.configuraciónToolStripMenuItem1.Click += new System.EventHandler(this.configuraciónToolStripMenuItem_Click);
            // 
            // configuracionesCajaToolStripMenuItem
            // 
            this.configuracionesCajaToolStripMenuItem.Name = "configuracionesCajaToolStripMenuItem";
            resources.ApplyResources(this.configuracionesCajaToolStripMenuItem, "configuracionesCajaToolStripMenuItem");
            this.configuracionesCajaToolStripMenuItem.Click += new System.EventHandler(this.configuracionesCajaToolStripMenuItem_Click);
            // 
            // preciosPorVolumenToolStripMenuItem
            // 
            this.preciosPorVolumenToolStripMenuItem.Name = "preciosPorVolumenToolStripMenuItem";
            resources.ApplyResources(this.preciosPorVolumenToolStripMenuItem, "preciosPorVolumenToolStripMenuItem");
            this.preciosPorVolumenToolStripMenuItem.Click += new System.EventHandler(this.preciosPorVolumenToolStripMenuItem_Click);
            // 
            // liberarSeriesToolStripMenuItem
            // 
            this.liberarSeriesToolStripMenuItem.Name = "liberarSeriesToolStripMenuItem";
            resources.ApplyResources(this.liberarSeriesToolStripMenuItem, "liberarSeriesToolStripMenuItem");
            this.liberarSeriesToolStripMenuItem.Click += new System.EventHandler(this.liberarSeriesToolStripMenuItem_Click);
            // 
            // reportesToolStripMenuItem
            // 
            this.reportesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reporteDeVentasToolStripMenuItem,
            this.remisiónToolStripMenuItem,
            this.estadoDeCuentaToolStripMenuItem});
            this.reportesToolStripMenuItem.Name = "reportesToolStripMenuItem";
            resources.ApplyResources(this.reportesToolStripMenuItem, "reportesToolStripMenuItem");
            // 
            // reporteDeVentasToolStripMenuItem
            // 
            this.reporteDeVentasToolStripMenuItem.Name = "reporteDeVentasToolStripMenuItem";
            resources.ApplyResources(this.reporteDeVentasToolStripMenuItem, "reporteDeVentasToolStripMenuItem");
            this.reporteDeVentasToolStripMenuItem.Click += new System.EventHandler(this.reporteDeVentasToolStripMenuItem_Click);
            // 
            // remisiónToolStripMenuItem
            // 
            this.remisiónToolStripMenuItem.Name = "remisiónToolStripMenuItem";
            resources.ApplyResources(this.remisiónToolStripMenuItem, "remisiónToolStripMenuItem");
            this.remisiónToolStripMenuItem.Click += new System.EventHandler(this.remisiónToolStripMenuItem_Click);
            // 
            // estadoDeCuentaToolStripMenuItem
            // 
            this.estadoDeCuentaToolStripMenuItem.Name = "estadoDeCuentaToolStripMenuItem";
            resources.ApplyResources(this.estadoDeCuentaToolStripMenuItem, "estadoDeCuentaToolStripMenuItem");
            this.estadoDeCuentaToolStripMenuItem.Click += new System.EventHandler(this.estadoDeCuentaToolStripMenuItem_Click);
            // 
            // sincronizarToolStripMenuItem
            // 
            this.sincronizarToolStripMenuItem.Name = "sincronizarToolStripMenuItem";
            resources.ApplyResources(this.sincronizarToolStripMenuItem, "sincronizarToolStripMenuItem");
            this.sincronizarToolStripMenuItem.Click += new System.EventHandler(this.sincronizarToolStripMenuItem_Click);
            // 
            // utileríasToolStripMenuItem
            // 
            this.utileríasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.servicioDeExistenciasToolStripMenuItem,
            this.sincronizaciónForzadaToolStripMenuItem});
            this.utileríasToolStripMenuItem.Name = "utileríasToolStripMenuItem";
            resources.ApplyResources(this.utileríasToolStripMenuItem, "utileríasToolStripMenuItem");
            // 
            // servicioDeExistenciasToolStripMenuItem
            // 
            this.servicioDeExistenciasToolStripMenuItem.Name = "servicioDeExistenciasToolStripMenuItem";
            resources.ApplyResources(this.servicioDeExistenciasToolStripMenuItem, "servicioDeExistenciasToolStripMenuItem");
            this.servicioDeExistenciasToolStripMenuItem.Click += new System.EventHandler(this.servicioDeExistenciasToolStripMenuItem_Click);
            // 
            // sincronizaciónForzadaToolStripMenuItem
            // 
            this.sincronizaciónForzadaToolStripMenuItem.Name = "sincronizaciónForzadaToolStripMenuItem";
            resources.ApplyResources(this.sincronizaciónForzadaToolStripMenuItem, "sincronizaciónForzadaToolStripMenuItem");
            this.sincronizaciónForzadaToolStripMenuItem.Click += new System.EventHandler(this.sincronizaciónForzadaToolStripMenuItem_Click);
            // 
            // ayudaToolStripMenuItem
            // 
            this.ayudaToolStripMenuItem.Name = "ayudaToolStripMenuItem";
            resources.ApplyResources(this.ayudaToolStripMenuItem, "ayudaToolStripMenuItem");
            this.ayudaToolStripMenuItem.Click += new System.EventHandler(this.ayudaToolStripMenuItem_Click);
            // 
            // pnlPrincipal
            // 
            resources.ApplyResources(this.pnlPrincipal, "pnlPrincipal");
            this.pnlPrincipal.Controls.Add(this.pictureBox1);
            this.pnlPrincipal.Name = "pnlPrincipal";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel1.Controls.Add(this.lUsuario);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lUsuario
            // 
            resources.ApplyResources(this.lUsuario, "lUsuario");
            this.lUsuario.Name = "lUsuario";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // timer1
            // 
            this.timer1.Interval = 300000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmPrincipal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmPrincipal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrincipal_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPrincipal_FormClosed);
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            this.Resize += new System.EventHandler(this.frmPrincipal_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Panel pnlPrincipal;
        private System.Windows.Forms.ToolStripMenuItem empresaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pedidosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem historicoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraciónToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ayudaToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lUsuario;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem sincronizarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reporteDeVentasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remisiónToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem estadoDeCuentaToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem preciosPorVolumenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraciónToolStripMenuItem1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem liberarSeriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuracionesCajaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem utileríasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem servicioDeExistenciasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sincronizaciónForzadaToolStripMenuItem;
    }
}
