/*
 * Registers the RutaService Windows service with the installer framework. InitializeComponent sets
 * the service's names, description and automatic start, and adds the service and process
 * installers. The constructor then makes the process run as LocalSystem. When installation
 * finishes, the AfterInstall handler starts the service by name.
 */
using System.Configuration.Install;
using System.ServiceProcess;

namespace ServicioRuta_Pedidos
{
    [System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ServiceInstaller serviceInstaller1;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceController serviceController1;

        public ProjectInstaller()
        {
            InitializeComponent();
            // This must come after InitializeComponent, which is what creates
            // serviceProcessInstaller1.
            serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
        }

        private void serviceInstaller1_AfterInstall(object sender, InstallEventArgs e)
        {
            // The service is looked up by the ServiceName assigned in InitializeComponent.
            using (ServiceController sc = new ServiceController(serviceInstaller1.ServiceName))
            {
                sc.Start();
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceController1 = new System.ServiceProcess.ServiceController();
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.Description = "Servicio para envíar existencias a la API de pedidos";
            this.serviceInstaller1.DisplayName = "RutaService";
            this.serviceInstaller1.ServiceName = "RutaService";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.serviceInstaller1.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.serviceInstaller1_AfterInstall);
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // serviceController1
            // 
            this.serviceController1.ServiceName = "RutaService";
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceInstaller1,
            this.serviceProcessInstaller1});

        }
        #endregion

    }
}
