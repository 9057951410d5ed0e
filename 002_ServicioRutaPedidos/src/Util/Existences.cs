/*
 * Pushes changed stock levels for one company to a remote API as SQL text. SendExistences first
 * has the model save new stock and merge it with a mirror, and stops after logging if nothing
 * changed. Otherwise it pages through the changed products of every warehouse, plus an extra
 * warehouse with code "0". For each page it sends a delete statement and then an insert statement
 * through SendRequest, and after a successful insert it asks the model to reset the sent rows.
 */
using System;
using System.Net;
using System.Threading;
using System.Text;
using System.IO;

using Newtonsoft.Json.Linq;

using ServicioRuta_Pedidos.Model.Entity;
using ServicioRuta_Pedidos.Model.Data;
using Admin_pedidos.Properties;
using System.Collections.Generic;

namespace ServicioRuta_Pedidos.Util
{
    class Existences
    {
        readonly configuracion json = new configuracion();
        readonly RutaService service = new RutaService();
        readonly Model.ServiceModel model = new Model.ServiceModel();

        internal void SendExistences(Model.Entity.Company company)
        {
            string database = company.CompanyDB;
            if (!UpdateExistences(company.CompanyDB))
            {
                service.WriteLog("No se encontraron cambios en " + company.CompanyName);
                return;
            }

            int j;
            bool ShouldContinue;
            string lastCode; 
            StringBuilder insertQuery = new StringBuilder();
            StringBuilder deleteQuery = new StringBuilder();
            List<Warehouses> warehouses = model.GetWarehouses(database);
            // With this extra entry, the loop also fetches products filed under warehouse code
            // "0". Each delete below also clears rows for code "0".
            warehouses.Add(new Warehouses()
            {
                IdAlmacen = 0,
                Codigo = "0",
                Nombre = "0",
                UltimaModificacion = DateTime.UtcNow.ToString("yyyy-MM-dd hh:mm:ss"),
            });

            for (int k = 0; k < warehouses.Count; k++)
            {
                ShouldContinue = true;
                // The while loop ends only when GetProducts_Existences returns no products.
                // lastCode holds the Codigo of the last product on each page and is passed back as
                // the cursor for the next page.
                lastCode = "";
                string codeWarehouse = warehouses[k].Codigo.Trim();
                while (ShouldContinue)
                {
                    j = 0;
                    var Products = model.GetProducts_Existences(database, lastCode, codeWarehouse);
                    List<int> Ids = new List<int>(Products.Count);
                    service.WriteLog(string.Format("{0}: Se encontraron cambios en {1} productos para el almacén con código {2}", company.CompanyName, Products.Count, codeWarehouse));
                    if (Products.Count > 0)
                    {
                        for (int i = 0; i < Products.Count; i++)
                        {
                            var product = Products[i];
                            Ids.Add(product.IdProducto);
                            // The first row carries the insert prefix and later rows are appended
                            // as comma-separated tuples. For example, three products give "insert
                            // into existenciaProductos_KEY values (...) ,(...) ,(...)".
                            if (j == 0) 
                            { 
                                insertQuery.Append(string.Format("insert into existenciaProductos_" + company.CompanyKey + " values ({0}, '{1}', '{2}', {3}, '{4}', '{5}')", product.IdProducto, EscapeValue(product.Codigo), EscapeValue(product.Nombre), product.Existencia, DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"), EscapeValue(product.Almacen)));
                            } 
                            else 
                            { 
                                insertQuery.Append(string.Format(" ,({0}, '{1}', '{2}', {3}, '{4}', '{5}')", product.IdProducto, EscapeValue(product.Codigo), EscapeValue(product.Nombre), product.Existencia, DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"), EscapeValue(product.Almacen)));
                            }
                            j++;
                        }
                        // This branch only runs for a non-empty page, and Ids gets one entry per
                        // product, so ids is always a list such as "(12,15,40)".
                        string ids = Ids.Count > 0 ? "(" + string.Join(",", Ids) + ")" : "";
                        deleteQuery.Append(string.Format("delete from existenciaProductos_{0} where idProducto in {1} and (almacen = '{2}' or almacen = '0');", company.CompanyKey, ids, EscapeValue(codeWarehouse))); 
                        lastCode = Products[Products.Count - 1].Codigo;
                        // The delete runs first so that old rows for these products, in this
                        // warehouse or in "0", are gone before the new rows arrive. If the delete
                        // request fails, the insert is skipped. Each request is followed by a 3.6
                        // second pause.
                        string response2 = SendRequest(deleteQuery.ToString(), out bool err);
                        service.WriteLog(company.CompanyName + ": Borrado de existencias afectadas en la API. Respuesta del servidor: " + response2);
                        deleteQuery.Clear();
                        Thread.Sleep(3600);
                        
                        if (!err && !string.IsNullOrWhiteSpace(insertQuery.ToString()))
                        {
                            string response = SendRequest(insertQuery.ToString(), out bool error);
                            service.WriteLog(company.CompanyName + ": Registro de existencias actualizadas en la API. Respuesta del servidor: " + response);
                            Thread.Sleep(3600);

                            // EditToCero runs only when the insert request raised no exception,
                            // and it uses the same id list and warehouse code.
                            if (!error)
                            {
                                model.EditToCero(database, ids, codeWarehouse);
                            }
                        }
                        insertQuery.Clear();
                    }
                    else 
                    { 
                        ShouldContinue = false; 
                    }
                }
            }
        }

        private static string EscapeValue(string value)
        {
            if (value == null) { return ""; }
            // Backslashes are doubled first so that the backslashes added later are not doubled
            // again. Single quotes become double quotes, which are then backslash-escaped, and
            // ampersands are dropped. For example, O'Neil & Co becomes O\"Neil  Co.
            return value.Replace("\\", "\\\\").Replace('\'', '"').Replace("\"", "\\\"").Replace("&", "");
        }

        private bool UpdateExistences(string database)
        {
            if (!model.SaveNewExistences(database))
            {
                return false;
            }
            else 
            { 
                model.MergeWithMirror(database); 
                return true;
            }
        }

        private string SendRequest(string query, out bool error)
        {
            error = false;
            // An empty query returns "" with error false, so callers treat it as a success.
            if (query == "") { return ""; }

            string res = "";
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            try
            {
                // Both delete and insert statements travel in the same JSON shape, {"insertQuery":
                // ...}.
                JObject jo = new JObject(new JProperty("insertQuery", query));
                byte[] byteData = Encoding.UTF8.GetBytes(jo.ToString());
                var request = (HttpWebRequest)WebRequest.Create(API.PRODUCTS);
                request.Method = "POST";
                request.ContentType = "application/json";
                request.ContentLength = byteData.Length;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(byteData, 0, byteData.Length);
                    stream.Close();
                }
                using (var response = request.GetResponse())
                {
                    var stream = response.GetResponseStream();
                    var readStream = new StreamReader(stream);
                    res = readStream.ReadToEnd();
                    readStream.Close();
                    stream.Close();
                    response.Close();
                }
                return res;
            }
            catch (Exception ex)
            {
                // Any exception, including the WebException that GetResponse throws for HTTP error
                // statuses, sets error and returns "" after the query and message are logged.
                error = true;
                json.guardarError("SendRequest query: " + query);
                json.guardarError("SendRequest error: " + ex.Message);
                service.WriteLog("No se pudo actualizar existencias en el servidor: " + ex.Message);
                return "";
            }
        }
    }
}
