/*
 * Validates the login form against the external system's SDK and keeps the session data in
 * application settings. validarLogin reads the install and data directories from the registry and
 * sets the working directory. It starts the session, selects the product, and on success saves the
 * user, password and data path for later SDK calls. cerrarConexionSDK ends the SDK session.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace Admin_pedidos.controlador
{
    class loginControlador
    {
        private TextBox _edtUsuario;
        private TextBox _edtContrasena;

        /// <summary>
        /// objetos must hold the user TextBox first and the password TextBox second.
        /// </summary>
        public loginControlador(object[] objetos)
        {
            _edtUsuario = (TextBox)objetos[0];
            _edtContrasena = (TextBox)objetos[1];
        }
        internal bool validarLogin()
        {
            // Only an empty user name is rejected here; the password may be empty.
            if (_edtUsuario.Text.Equals(""))
            {
                MessageBox.Show("Por favor, ingrese su nombre de usuario de CONTPAQi Comercial.", "Verificar datos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            int _respuesta = 0;
            string edtUsuario = _edtUsuario.Text;
            string edtContrasena = _edtContrasena.Text;
            string subKeyLocalMachine = @"SOFTWARE\\Computación en Acción, SA CV\\CONTPAQ I COMERCIAL";
            // The registry key and both values must exist, because the code calls ToString on them
            // without a check.
            RegistryKey registryKeyLocalMachine = Registry.LocalMachine.OpenSubKey(subKeyLocalMachine);

            Object objectDB = registryKeyLocalMachine.GetValue("DirectorioBase");
            Object objectDD = registryKeyLocalMachine.GetValue("DIRECTORIODATOS");

            // The working directory is switched to the product's base directory before the session
            // starts.
            CSInformatica.SDKCom.General.SetCurrentDirectory(objectDB.ToString());
            CSInformatica.SDKCom.General.FInicioSesionSDK(edtUsuario, edtContrasena);
            _respuesta = CSInformatica.SDKCom.General.FSetNombrePAQ("CONTPAQ I COMERCIAL");
            // A non-zero code shows the SDK error text and restarts the application.
            if (_respuesta != 0)
            {
                MessageBox.Show(CSInformatica.SDKCom.General.RError(_respuesta), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Application.Restart();
                return false;
            }

            // usuarioSDK and passSDK are reused by the company loading and document deletion code,
            // and RutaDatos keeps the data directory.
            Admin_pedidos.Properties.Settings.Default.usuarioSDK = edtUsuario;
            Admin_pedidos.Properties.Settings.Default.passSDK = edtContrasena;
            Admin_pedidos.Properties.Settings.Default.RutaDatos = objectDD.ToString();
            Admin_pedidos.Properties.Settings.Default.Save();
            return true;
        }

        internal void cerrarConexionSDK()
        {
            try
            {
                // Any exception while ending the SDK is ignored, so closing never fails.
                CSInformatica.SDKCom.General.FTerminaSDK();
            }
            catch
            {
            }
        }
    }
}
