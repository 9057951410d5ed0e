/*
 * Keeps the application's settings in an encrypted JSON file under the common application data
 * folder, and appends errors to a daily log file beside it. cargar creates the folder and the
 * file, or merges missing default keys into an existing file. Without the file, reads and writes
 * log an error and do nothing useful. Every property get decrypts and parses the whole file
 * through leerValor, and every set reads, changes and re-encrypts it through escribirValor.
 * cs_cifrar and cs_descifrar wrap AES-CBC output in a base64 JSON envelope, and read and write
 * failures go to guardarError instead of being thrown.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace Admin_pedidos.Properties
{
    class configuracion
    {
        /// <summary>
        /// Shared secret used both as the AES key and as the HMAC key in cs_cifrar; changing it
        /// leaves an existing configuracion.json undecryptable, so cargar's read of it would throw.
        /// </summary>
        byte[] Key = Convert.FromBase64String("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=");
        private static readonly Encoding codificacion = Encoding.UTF8;
        /// <summary>
        /// Every setting is a string, even flags such as conexionCorrecta ("false"); a get decrypts
        /// the whole file and a set rewrites it, so assigning several properties costs several full
        /// read-encrypt-write cycles.
        /// </summary>
        public string servidor
        {
            get { return leerValor("servidor"); }
            set { escribirValor("servidor", value); }
        }
        public string instancia
        {
            get { return leerValor("instancia"); }
            set { escribirValor("instancia", value); }
        }
        public string baseDeDatos
        {
            get { return leerValor("baseDeDatos"); }
            set { escribirValor("baseDeDatos", value); }
        }
        public string usuarioSql
        {
            get { return leerValor("usuarioSql"); }
            set { escribirValor("usuarioSql", value); }
        }
        public string contrasenaSql
        {
            get { return leerValor("contrasenaSql"); }
            set { escribirValor("contrasenaSql", value); }
        }
        public string conexionSql
        {
            get { return leerValor("conexionSql"); }
            set { escribirValor("conexionSql", value); }
        }
        public string conexionCorrecta
        {
            get { return leerValor("conexionCorrecta"); }
            set { escribirValor("conexionCorrecta", value); }
        }
        public string preciosMargen
        {
            get { return leerValor("preciosMargen"); }
            set { escribirValor("preciosMargen", value); }
        }
        public string logoPrincipal
        {
            get { return leerValor("logoPrincipal"); }
            set { escribirValor("logoPrincipal", value); }
        }
        public string nombreServicio
        {
            get { return leerValor("nombreServicio"); }
            set { escribirValor("nombreServicio", value); }
        }
        public string rutaNET
        {
            get { return leerValor("rutaNET"); }
            set { escribirValor("rutaNET", value); }
        }
        public string rutaServicio
        {
            get { return leerValor("rutaServicio"); }
            set { escribirValor("rutaServicio", value); }
        }

        /// <summary>
        /// Directory.CreateDirectory does nothing when the folder already exists, so this can run
        /// on every start without harm.
        /// </summary>
        internal void cargar()
        {
            string FolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            Directory.CreateDirectory(FolderPath + "\\NOVASYS");
            string RutaFinal = Path.Combine(FolderPath, "NOVASYS");

            Directory.CreateDirectory(RutaFinal + "\\Admin_pedidos_ME");
            string RutaAppData = Path.Combine(RutaFinal, "Admin_pedidos_ME");

            var appDataPermisos = new DirectoryInfo(RutaAppData);
            try
            {
            DirectorySecurity directorySecurity = appDataPermisos.GetAccessControl();
            SecurityIdentifier identity = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            // Grants the Everyone SID full control, inherited by files and subfolders created
            // directly inside, but not further down because of NoPropagateInherit.
            directorySecurity.AddAccessRule(new FileSystemAccessRule(identity, FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
            appDataPermisos.SetAccessControl(directorySecurity);
            }
            catch (PlatformNotSupportedException) { } // Mono has no directory ACLs

            string ruta = RutaAppData + "\\configuracion.json";

            // Only these seven keys get defaults; the other settings appear in the file only after
            // their setter has run once.
            var defaultValue = new
            {
                servidor = "localhost",
                instancia = "",
                baseDeDatos = "",
                usuarioSql = "",
                contrasenaSql = "",
                conexionSql = "",
                conexionCorrecta = "false"
            };

            // A new file is written already encrypted, so later reads never meet plain JSON.
            if (!File.Exists(ruta))
            {
                File.Create(ruta).Dispose();
                string contenidoCifrado = cs_cifrar(JsonConvert.SerializeObject(defaultValue));
                File.WriteAllText(ruta, contenidoCifrado);
            }
            else
            {
                string contRead = File.ReadAllText(ruta);
                dynamic objRead = JsonConvert.DeserializeObject(cs_descifrar(contRead));
                IDictionary<string, JToken> dictRead = objRead;
                // Round-trips the anonymous defaults through JSON to get a JObject, so both sides
                // are IDictionary<string, JToken> and can be combined.
                dynamic objDefVal = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(defaultValue));
                IDictionary<string, JToken> dictDefVal = objDefVal;
                // Union lists the stored pairs before the defaults and GroupBy keeps the first
                // value per key, so stored values win. Example: a file with servidor=srv1 and
                // preciosMargen=10 merges to servidor=srv1, preciosMargen=10, plus instancia,
                // baseDeDatos and the other defaults.
                var merged = JsonConvert.SerializeObject(dictRead.Union(dictDefVal)
                              .GroupBy(kvp => kvp.Key)
                              .ToDictionary(kvp => kvp.Key, kvp => kvp.First().Value));
                // Re-encrypted with a fresh IV even when no key was added.
                File.WriteAllText(ruta, cs_cifrar(merged));
            }
        }
        /// <summary>
        /// Returns "" after logging when the file can't be read, decrypted or parsed; callers can't
        /// tell that apart from an empty stored value.
        /// </summary>
        private string leerValor(string llave)
        {
            string valor = "";
            try
            {
                string rutaguardado = File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\NOVASYS\\Admin_pedidos_ME\\configuracion.json");
                dynamic respuesta = JsonConvert.DeserializeObject(cs_descifrar(rutaguardado));

                valor = respuesta[llave];
            }
            catch (Exception e)
            {
                guardarError(e.ToString());
            }
            return valor;
        }
        /// <summary>
        /// Any key name is accepted, so a new key is added and an existing one replaced. Exceptions
        /// are logged, not rethrown, so a failed save is silent to the caller.
        /// </summary>
        private void escribirValor(string llave, string valor)
        {
            try
            {
                string rutaguardado = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\NOVASYS\\Admin_pedidos_ME\\configuracion.json";
                string rutaguardadoDecifrado = File.ReadAllText(rutaguardado);
                dynamic respuesta = JsonConvert.DeserializeObject(cs_descifrar(rutaguardadoDecifrado));

                respuesta[llave] = valor;
                // Indented here while cargar writes compact JSON; the layout ends up inside the
                // ciphertext either way.
                string resp = JsonConvert.SerializeObject(respuesta, Formatting.Indented);
                File.WriteAllText(rutaguardado, cs_cifrar(resp));
            }
            catch (Exception e)
            {
                guardarError(e.ToString());
            }
        }
        //cifrado y descifrado 

        public string cs_descifrar(string texto)
        {
            // Empty input returns "" without decryption, matching what cs_cifrar returns for empty
            // text.
            if (texto.Length > 0)
            {
                try
                {
                    //COMENZAR CON LA DESENCRIPTACION
                    Console.WriteLine("TEXTO: " + texto);
                    RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
                    // KeySize 256 requires Key to be 32 bytes; a 128-bit block makes this AES.
                    rijndael.KeySize = 256;
                    rijndael.BlockSize = 128;
                    rijndael.Padding = PaddingMode.PKCS7;
                    rijndael.Mode = CipherMode.CBC;
                    rijndael.Key = Key;

                    //OBTENEMOS EL STRING BASE 64 INTERNO
                    byte[] texto64 = Convert.FromBase64String(texto);
                    // The outer base64 holds the UTF-8 JSON envelope built by cs_cifrar, with iv,
                    // value and mac entries.
                    string textoDecodificado = codificacion.GetString(texto64);

                    //REALIZAMOS LA DESCODIFICACION AES CON LOS VALORES DEL STRING INTERNO
                    var SerializerValue = new System.Web.Script.Serialization.JavaScriptSerializer();
                    Dictionary<string, string> itemValue = SerializerValue.Deserialize<Dictionary<string, string>>(textoDecodificado);

                    // The IV comes from the envelope because cs_cifrar generates a new one on
                    // every call.
                    rijndael.IV = Convert.FromBase64String(itemValue["iv"]);
                    ICryptoTransform criptoTransformacion = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
                    byte[] valueBytes = Convert.FromBase64String(itemValue["value"]);

                    // With PKCS7 padding, a wrong key or altered ciphertext usually raises
                    // CryptographicException here, which the catch turns into a plain Exception
                    // carrying only the message.
                    return codificacion.GetString(criptoTransformacion.TransformFinalBlock(valueBytes, 0, valueBytes.Length));
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error:" + e.Message);
                    throw new Exception("Error:" + e.Message);
                }
            }
            else
            {
                return "";
            }
        }
        public string cs_cifrar(string texto)
        {
            if (texto.Length > 0)
            {
                try
                {
                    RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
                    rijndael.KeySize = 256;
                    rijndael.BlockSize = 128;
                    rijndael.Padding = PaddingMode.PKCS7;
                    rijndael.Mode = CipherMode.CBC;
                    rijndael.Key = Key;
                    // A random IV per call means encrypting the same text twice gives different
                    // output.
                    rijndael.GenerateIV();

                    ICryptoTransform criptoTransformacion = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
                    byte[] entrada = codificacion.GetBytes(texto);
                    string base64Value = Convert.ToBase64String(criptoTransformacion.TransformFinalBlock(entrada, 0, entrada.Length));
                    string valorFinalMac = "";
                    // HMAC-SHA256 over the base64 IV text followed by the base64 ciphertext, keyed
                    // with Key and written as 64 lowercase hex digits once BitConverter's dashes
                    // are removed.
                    valorFinalMac = BitConverter.ToString(HmacSHA256(Convert.ToBase64String(rijndael.IV) + base64Value, Key)).Replace("-", "").ToLower();

                    var keyValues = new Dictionary<string, object>
                    {
                        { "iv", Convert.ToBase64String(rijndael.IV) },
                        { "value", base64Value },
                        { "mac", valorFinalMac }
                    };

                    var multipleKeyValues = new System.Web.Script.Serialization.JavaScriptSerializer();
                    // The envelope JSON is UTF-8 encoded and base64'd again; this string is what
                    // gets stored in the file.
                    string base64String = Convert.ToBase64String(codificacion.GetBytes(multipleKeyValues.Serialize(keyValues)));

                    return base64String;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error:" + e.Message);
                    throw new Exception("Error:" + e.Message);
                }
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Hashes the UTF-8 bytes of data; the using block disposes the HMAC object after the
        /// single hash.
        /// </summary>
        private static byte[] HmacSHA256(String data, byte[] key)
        {
            using (var hash = new System.Security.Cryptography.HMACSHA256(key))
            {
                return hash.ComputeHash(Encoding.UTF8.GetBytes(data));
            }
        }
        /// <summary>
        /// Appends a timestamped entry to a per-day text file in registroErrores, creating the
        /// folders on every call. Nothing here catches exceptions, so an I/O failure leaves
        /// leerValor or escribirValor and reaches their caller.
        /// </summary>
        public void guardarError(string error)
        {

            //CREAMOS LA CARPETA DE LA EMPRESA
            string FolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            Directory.CreateDirectory(FolderPath + "\\NOVASYS");
            string RutaFinal = Path.Combine(FolderPath, "NOVASYS");

            //CREAMOS LA CARPETA DE LA APP
            Directory.CreateDirectory(RutaFinal + "\\Admin_pedidos_ME");
            string RutaAppData = Path.Combine(RutaFinal, "Admin_pedidos_ME");

            // Crear la carpeta para el log
            Directory.CreateDirectory(RutaAppData + "\\registroErrores");
            string carpetaError = Path.Combine(RutaAppData, "registroErrores");

            var appDataPermisos = new DirectoryInfo(carpetaError);
            try
            {
            DirectorySecurity directorySecurity = appDataPermisos.GetAccessControl();
            SecurityIdentifier identity = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            // Same Everyone full-control rule as in cargar, applied to the log folder.
            directorySecurity.AddAccessRule(new FileSystemAccessRule(identity, FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
            appDataPermisos.SetAccessControl(directorySecurity);
            }
            catch (PlatformNotSupportedException) { } // Mono has no directory ACLs

            //BUSCANDO SI EXISTE EL ARCHIVO DEL DIA DE HOY
            string rutaArchivo = carpetaError + "\\" + DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Day.ToString() + ".txt";
            // Month and day go into the name without zero padding, so names vary in length, such
            // as ending in _3_5.txt.
            if (!File.Exists(rutaArchivo))
            {
                File.Create(rutaArchivo).Dispose();
            }
            using (StreamWriter w = new StreamWriter(rutaArchivo, true))
            {
                // Each entry is the time, the error text and a line of asterisks; the inner breaks
                // are \n while WriteLine ends with the platform newline.
                string registro = DateTime.Now.ToString("HH:mm:ss") + "\n" +
                                    error + "\n" +
                                    "******************************************************************************************************************************************************";
                w.WriteLine(registro);
                w.Close();
            }
        }
    }
}
