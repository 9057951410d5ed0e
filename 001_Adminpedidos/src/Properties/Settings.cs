namespace Admin_pedidos.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// The accounting system's password of this session. Login sets it, and it stays in memory:
        /// it is no setting, so Save never writes it to the user settings file.
        /// </summary>
        public string passSDK { get; set; } = "";
    }
}
