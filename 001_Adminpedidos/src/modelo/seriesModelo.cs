using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using RestSharp;

namespace Admin_pedidos.modelo
{
    /// <summary>
    /// Lists agent series from the web service and frees a series in the local configuration.
    /// </summary>
    class seriesModelo
    {
        private string conexionString = "";
        private string sql = "";
        private Properties.configuracion json = new Properties.configuracion();

        public seriesModelo()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresa = Properties.Settings.Default.empresaBd;
            string us = json.usuarioSql;
            string pas = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + empresa + "; Uid=" + us + "; Pwd=" + pas + "; Integrated Security=false";
        }

        //Metodo asyncronico que regesa un task al llamar
        public async Task<DataTable> obtenerSeries()
        {
            //Instanciamos la clase
            DataTable dtSeries = new DataTable();

            //Creaeamos las columnas que necesitamo boleanos y cadenas
            dtSeries.Columns.Add("Serie", typeof(string));
            // These column names are the keys used to fill each row, so renaming one requires
            // changing the assignment below to match.
            dtSeries.Columns.Add("Código", typeof(string));
            dtSeries.Columns.Add("Agente", typeof(string));
            dtSeries.Columns.Add("Escritorio", typeof(bool));
            dtSeries.Columns.Add("Móvil", typeof(bool));

            //Client para hacer la consulta
            HttpClient client = new HttpClient();
            //Esperamos los datos
            JArray serVendedor = JArray.Parse(await client.GetStringAsync(util.API.SERIE + "/series_" + Properties.Settings.Default.claveEmpresa));

            //Si es que tiene datos los datos entra para hacer el for
            if (Convert.ToInt32(serVendedor.Count.ToString()) > 0)
            {
                // Items in the array that are not JSON objects are skipped. A missing property
                // fails the assignment to the bool columns, and the exception is not caught here,
                // so it reaches the awaiting caller.
                foreach (JObject serie in serVendedor.Children<JObject>())
                {
                    //Aqui es donde se esta llenando la tabla cada vez recorriendose cada item
                    //Es decir que en la posision serie que elejimos es la que tomo para llenar la tabla
                    DataRow dr;
                    dr = dtSeries.NewRow();
                    dr["Serie"] = serie["serie"];
                    dr["Código"] = serie["codAgente"];
                    dr["Agente"] = serie["agente"];
                    dr["Escritorio"] = serie["escritorio"];
                    dr["Móvil"] = serie["movil"];
                    //Agregamos el nuevo row a la tabla
                    dtSeries.Rows.Add(dr);
                }
            }
            //Retornamos la tabla llenada
            return dtSeries;
        }
        /// <summary>
        /// Clears the series from any configuration that uses it. This runs synchronously and
        /// returns an already completed task, and on error it shows a message and still reports
        /// completion.
        /// </summary>
        public Task updateSerie(string serie)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlConn = new SqlConnection(conexionString);
            try
            {
                sql = "UPDATE CSI_Configuraciones_ADME SET SerieAgente = '' WHERE SerieAgente = @serie";

                sqlConn.Open();
                da.InsertCommand = new SqlCommand(sql, sqlConn);
                da.InsertCommand.Parameters.AddWithValue("@serie", serie ?? "");
                da.InsertCommand.ExecuteNonQuery();
                sqlConn.Close();
                return Task.FromResult(0);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error updateSerie", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return Task.FromResult(0);
            }
        }

        /// <summary>
        /// Frees the series on the web service: no desktop holds it any more (escritorio = 0), so
        /// configuracionCajaControlador.validarSerie lets its agent claim it again from any desktop.
        /// The response is ignored, as in registrarActualizarSerie.
        /// </summary>
        public Task liberarSerie(string serie)
        {
            var client = new RestClient(util.API.SERIE);
            client.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            request.AddJsonBody(new
            {
                database = "series_" + Properties.Settings.Default.claveEmpresa,
                serie = serie,
                escritorio = 0,
                ultActualizacion = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
            });
            client.Execute(request);
            return Task.CompletedTask;
        }
    }
}
