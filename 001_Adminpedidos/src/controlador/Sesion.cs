using CSInformatica.SDKCom;

namespace Admin_pedidos.controlador
{
    /// <summary>
    /// Starts the SDK session with the user and password saved at login, as the other controllers do
    /// before opening the company.
    /// </summary>
    static class Sesion
    {
        internal static void iniciarSesion()
        {
            General.FInicioSesionSDKCONTPAQi(Properties.Settings.Default.usuarioSDK, Properties.Settings.Default.passSDK);
        }
    }
}
