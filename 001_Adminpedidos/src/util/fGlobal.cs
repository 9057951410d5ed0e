/*
 * Holds static helpers that talk to the company web service, whose URLs come from the API class: a
 * version check, a connectivity probe and company key lookups. A lookup treats an answer body of
 * exactly "[]" as no match.
 */
using Admin_pedidos.Properties;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.util
{
    class fGlobal
    {

        public fGlobal()
        {
        }

        /// <summary>
        /// Compared against the version the server reports for the company in IsValidVersion.
        /// </summary>
        public static int VERSION_SYSTEM = 2042;

        public void lblColor(bool valor, Label lbl)
        {
            // Shows the label in blue when valor is true, otherwise black.
            lbl.ForeColor = valor == true ? Color.FromArgb(0, 120, 215) : Color.FromArgb(0, 0, 0);
        }
        /// <summary>
        /// Fetches the company list for the key in Settings and reads version from the first object
        /// only. If the request or parsing throws, or the array is empty, version stays 0 and the
        /// check returns true. With a server version of 2050 it returns false.
        /// </summary>
        public static async Task<bool> IsValidVersion()
        {
            JArray jsonPreservar;
            int version = 0;
            var cliente = new HttpClient();
            try
            {
                var url = $"{API.GET_SHOW_EMPRESAS}{Settings.Default.claveEmpresa}";
                var respuesta = await cliente.GetStringAsync(url);
                jsonPreservar = JArray.Parse(respuesta);
                await Task.Run(() =>
                {
                    foreach (var c in jsonPreservar.Children<JObject>())
                    {
                        version = (int)c["version"];
                        break;
                    }
                });

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }


            return VERSION_SYSTEM >= version ? true : false;
        }
        /// <summary>
        /// Reports true only when a network interface is up and a stream to URL_CONEXION can be
        /// opened. Any exception counts as offline.
        /// </summary>
        public static bool NetworkAvailable()
        {
            var Conectado = false;
            if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                try
                {
                    using (var client = new WebClient())
                    using (client.OpenRead(API.URL_CONEXION))
                    {
                        Conectado = true;
                    }
                }
                catch
                {
                    Conectado = false;
                }
            }
            else
            {
                Conectado = false;
            }

            return Conectado;
        }
        /// <summary>
        /// Any response body other than exactly "[]" counts as an existing key.
        /// </summary>
        public static bool EsClaveExistente(string clave)
        {
            var client = new RestClient(API.GET_SHOW_EMPRESAS + clave);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
           
            var response = client.Execute(request);
            return response.Content == "[]" ? false : true;
        }
        /// <summary>
        /// Null becomes "" and each single quote is doubled, so O'Brien becomes O''Brien inside the
        /// quoted literal.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }
        /// <summary>
        /// The query text is appended to the validation URL with both values passed through
        /// EscaparSql.
        /// </summary>
        public static bool EsClaveDeEmpresa(string clave, string rfc)
        {
            var client = new RestClient(API.GET_VALIDAR_EMPRESA_CLAVE + "select * from empresas where rfc = '" + EscaparSql(rfc) + "' and clave_empresa = '" + EscaparSql(clave) + "'");
        
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);

            var response = client.Execute(request);
            // A failed request (no answer, or an error status) does not prove the company is registered.
            return response.IsSuccessful && response.Content != "[]";
        }
        /// <summary>
        /// Performs the request synchronously and wraps the result in a completed task. It returns
        /// false only when the body is exactly "[]".
        /// </summary>
        public static Task<bool> EsClaveDeEmpresaAsync(string clave, string rfc)
        {
            var client = new RestClient(API.GET_VALIDAR_EMPRESA_CLAVE + "select * from empresas where rfc = '" + EscaparSql(rfc) + "' and clave_empresa = '" + EscaparSql(clave) + "'");

            client.Timeout = -1;
            var request = new RestRequest(Method.GET);

            var response = client.Execute(request);
            return Task.FromResult(response.Content == "[]" ? false : true);
        }
    }
}
