using Admin_pedidos.Properties;
using Admin_pedidos.vistas;
using System;
using System.Windows.Forms;

namespace Admin_pedidos
{
    static class Program
    {
        /// <summary>
        /// Creates the connection file, clears what the last run left behind (the open-screen flags and
        /// the chosen company), asks for the accounting system's user and then opens the main window;
        /// the SDK session ends once the main window is closed.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new configuracion().cargar();

            Settings.Default.frmPedido = false;
            Settings.Default.frmCredito = false;
            Settings.Default.empresaBd = "null";
            Settings.Default.Save();

            frmLogin login = new frmLogin();
            if (login.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new frmPrincipal());
            }
            login.controlador.cerrarConexionSDK();
        }
    }
}
