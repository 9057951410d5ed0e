/*
 * Drives a terminal settings form. Combo boxes are filled from the model or from the installed
 * printers, then preselect the value saved in application settings. The obtener methods search
 * clients, suppliers and agents by the text in their code boxes and bind the results to grids.
 * validarSerie checks an agent series against a remote series API and registers or updates it
 * through registrarActualizarSerie. guardarConfiguraciones stores the settings through the model,
 * and configuracionCompleta reports whether every required setting is filled.
 */
using Admin_pedidos.modelo;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Data;
using System.Drawing.Printing;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace Admin_pedidos.controlador
{
    public class configuracionCajaControlador
    {
        private ComboBox _cmbImpresora;
        private ComboBox _cmbRemision;
        private ComboBox _cmbAlmacen;
        private ComboBox _cmbConsignacion;

        private TextBox _tbCodAgente;
        private TextBox _tbSerie;
        private TextBox _tbCodCliente;
        private TextBox _tbCodProveedor;

        private DataGridView _dgvClienteSu;
        private DataGridView _dgvProveedorSu;
        private DataGridView _dgvAgenteSu;

        private configuracionCajaModelo modelo;
        /// <summary>
        /// campos is positional: 0 printer combo, 1 agent code box, 2 series box, 3 remission
        /// combo, 4 client code box, 5 warehouse combo, 6 supplier code box, 7 consignment combo, 8
        /// client grid, 9 agent grid, 10 supplier grid. An element of the wrong type makes its cast
        /// throw InvalidCastException.
        /// </summary>
        public configuracionCajaControlador(object[] campos)
        {
            _cmbImpresora = (ComboBox)campos[0];
            _tbCodAgente = (TextBox)campos[1];
            _tbSerie = (TextBox)campos[2];
            _cmbRemision = (ComboBox)campos[3];
            _tbCodCliente = (TextBox)campos[4];
            _cmbAlmacen = (ComboBox)campos[5];

            _tbCodProveedor = (TextBox)campos[6];
            _cmbConsignacion = (ComboBox)campos[7];

            //Dgvs
            _dgvClienteSu = (DataGridView)campos[8];
            _dgvAgenteSu = (DataGridView)campos[9];
            _dgvProveedorSu = (DataGridView)campos[10];

            //inicializar instancia del modelo método anterior
            this.modelo = new configuracionCajaModelo();
        }

        public async Task llenarImpresoras()
        {
            // The placeholder text is index 0, and the installed printers follow in enumeration
            // order.
            _cmbImpresora.Items.Add("Seleccionar Impresora");
            foreach (String impresora in PrinterSettings.InstalledPrinters)
            {
                _cmbImpresora.Items.Add(impresora);
            }
            // Index 0 is selected first so the placeholder is the starting choice. The saved
            // printer name is applied on the next line.
            _cmbImpresora.SelectedIndex = 0;
            _cmbImpresora.SelectedItem = Properties.Settings.Default.impresora;
        }

        public async Task llenarAlmacen()
        {
            DataTable table = await this.modelo.almacen();
            // The table is bound before ValueMember and DisplayMember are set; the warehouse code
            // is the value and the name is the display text. The saved code is selected last.
            _cmbAlmacen.DataSource = table;
            _cmbAlmacen.ValueMember = "CCODIGOALMACEN";
            _cmbAlmacen.DisplayMember = "CNOMBREALMACEN";
            _cmbAlmacen.SelectedValue = Properties.Settings.Default.codigoAlmacen;
        }

        public async Task llenarRemision()
        {
            // Same binding as the warehouse list, using remission concepts: the concept code is
            // the value and the concept name is the text, and the saved remission code is
            // preselected.
            DataTable table = await this.modelo.conceptosRemisionPedido();
            _cmbRemision.DataSource = table;
            _cmbRemision.ValueMember = "CCODIGOCONCEPTO";
            _cmbRemision.DisplayMember = "CNOMBRECONCEPTO"; 
            _cmbRemision.SelectedValue = Properties.Settings.Default.codRemision;
        }

        internal async Task llenarConceptoCons()
        {
            // Consignment concepts use the same code and name columns. The saved consignment
            // concept code is preselected.
            DataTable dt = await this.modelo.conceptosCons();
            _cmbConsignacion.DataSource = dt;
            _cmbConsignacion.ValueMember = "CCODIGOCONCEPTO";
            _cmbConsignacion.DisplayMember = "CNOMBRECONCEPTO"; 
            _cmbConsignacion.SelectedValue = Properties.Settings.Default.codConceptoCons;
        }

        public async Task<DataTable> obtenerCliente()
        {
            // The client code box text is the search filter. The grid is resized only for columns
            // that exist: Código is fixed at 60 pixels and Cliente fills the rest. The caller also
            // receives the bound table.
            DataTable table = await this.modelo.obtenerClientes(_tbCodCliente.Text);
            _dgvClienteSu.DataSource = table;
            if (_dgvClienteSu.Columns["Código"] != null)
            {
                _dgvClienteSu.Columns["Código"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                _dgvClienteSu.Columns["Código"].Width = 60;
            }
            if (_dgvClienteSu.Columns["Cliente"] != null)
            {
                _dgvClienteSu.Columns["Cliente"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            return table;
        }

        public async Task<DataTable> obtenerProveedor()
        {
            // Mirrors obtenerCliente for suppliers: Código is fixed at 60 pixels and Proveedor
            // fills the remaining width.
            DataTable table = await this.modelo.obtenerProveedores(_tbCodProveedor.Text);
            _dgvProveedorSu.DataSource = table;
            if (_dgvProveedorSu.Columns["Código"] != null)
            {
                _dgvProveedorSu.Columns["Código"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                _dgvProveedorSu.Columns["Código"].Width = 60;
            }
            if (_dgvProveedorSu.Columns["Proveedor"] != null)
            {
                _dgvProveedorSu.Columns["Proveedor"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            return table;
        }

        public async Task<DataTable> obtenerAgente()
        {
            // Column positions are used here, so the result must have at least two columns: the
            // first is hidden and the second is sized to its displayed cells.
            DataTable table = await this.modelo.obtenerAgente(_tbCodAgente.Text);
            _dgvAgenteSu.DataSource = table;
            _dgvAgenteSu.Columns[0].Visible = false;
            _dgvAgenteSu.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            return table;
        }

        /// <summary>
        /// valoresAgente holds the series at 0, the agent code at 1 and the agent name at 2. The
        /// URL is API.SERIE plus "/series_", the company key and the series.
        /// </summary>
        public async Task<bool> validarSerie(Object[] valoresAgente)
        {
            HttpClient client = new HttpClient();
            String url = API.SERIE + "/series_" + Properties.Settings.Default.claveEmpresa + "/" + (String)valoresAgente[0];

            String responseString = await client.GetStringAsync(url);

            // An empty JSON array means no record exists for this series. It is inserted with POST
            // and accepted.
            if (responseString == "[]")
            {
                await Task.Run(() => registrarActualizarSerie(valoresAgente, true));                
                return true;
            }

            JArray jsonArray = JArray.Parse(responseString);

            Object[] datos = new Object[6];

            // Only the first record is copied into datos; the loop breaks after one pass.
            foreach (JObject indice in jsonArray.Children<JObject>())
            {
                datos[0] = indice["serie"];
                datos[1] = indice["codAgente"];
                datos[2] = indice["agente"];
                datos[3] = indice["escritorio"];
                datos[4] = indice["movil"];
                datos[5] = indice["ultActualizacion"];
                break;
            }

            // A series owned by a different agent code is rejected, and the warning names the
            // agent who holds it.
            if (datos[1].ToString() != (String)valoresAgente[1])
            {
                MessageBox.Show($"La serie que intenta usar ya está en uso por '{datos[2]}'", "Serie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // An escritorio of "0" means this agent owns the series but has no desktop use
            // recorded. The record is updated with PUT, which sets escritorio to "1", and the
            // series is accepted.
            if (datos[3].ToString() == "0")
            {
                await Task.Run(() => registrarActualizarSerie(valoresAgente)); 
                return true;
            }

            // Otherwise the series is already marked for desktop use. It is accepted only when it
            // equals the locally stored series from the first row; a null table rejects, and an
            // empty table leaves serie empty.
            DataTable dt = await this.modelo.obtenerSerieLocal();

            if (dt == null)
                return false;

            String serie = "";
            if (dt.Rows.Count > 0)
            {
                serie = dt.Rows[0]["serieAgente"].ToString();
            }

            // Example: the remote record has codAgente matching valoresAgente[1] and escritorio
            // "1", and the local serieAgente equals the remote serie, so the result is true.
            if (serie == datos[0].ToString())
            {
                return true;
            }
            else
            {
                MessageBox.Show($"La serie ya está en uso", "Serie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        public void registrarActualizarSerie(Object[] valoresAgente, bool insert = false)
        {
            var clientPut = new RestClient(API.SERIE);
            clientPut.Timeout = -1;
            // insert picks POST for a new series and PUT for an update of an existing one.
            var requestPut = new RestRequest(insert ? Method.POST : Method.PUT);
            // The body always sends escritorio "1" and the current local time as ultActualizacion,
            // formatted yyyy/MM/dd HH:mm:ss.
            var param = new
            {
                database = "series_" + Properties.Settings.Default.claveEmpresa,
                serie = (String)valoresAgente[0],
                codAgente = (String)valoresAgente[1],
                agente = (String)valoresAgente[2],
                escritorio = "1",
                ultActualizacion = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
            };
            requestPut.AddJsonBody(param);
            var responsePut = clientPut.Execute(requestPut);
        }

        public async Task<bool> guardarConfiguraciones(Object[] parametros)
        {
            try
            {
                // Mail settings from parametros are updated before the configuration row is
                // written. An exception in either step is written to the console and returns
                // false.
                await this.modelo.updateCorreo(parametros);
                
                Configuraciones cfg = new Configuraciones
                {
                    Usuario = Environment.UserName,
                    Impresora = Properties.Settings.Default.impresora,
                    Agente = Properties.Settings.Default.codAgente,
                    Almacen = Properties.Settings.Default.codigoAlmacen,
                    Cliente = Properties.Settings.Default.codClientePublico,
                    Consignacion = Properties.Settings.Default.codConceptoCons,
                    CrearConsigna = Properties.Settings.Default.CrearConsignas,
                    NoCopias = Properties.Settings.Default.NoCopias,
                    Proveedor = Properties.Settings.Default.codProveedor,
                    Remision = Properties.Settings.Default.codRemision,
                    SerieAgente = Properties.Settings.Default.SerieAgente,
                    ClientOrder = Properties.Settings.Default.clientOrder ? 0 : 1
                };
                return await this.modelo.InsertUpdateConfiguracion(cfg);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error al guardar configuraciones: " + ex.Message);
                return false;
            }
        }

        public bool configuracionCompleta()
        {
            // The literal text "null" counts as an unset company database, not only an empty
            // value.
            if (Properties.Settings.Default.empresaBd == "null")
                return false;

            if (string.IsNullOrEmpty(Properties.Settings.Default.impresora))
                return false;

            if (string.IsNullOrEmpty(Properties.Settings.Default.codigoAlmacen))
                return false;
            if (string.IsNullOrEmpty(Properties.Settings.Default.codAgente))
                return false;
            // An idAgente of "0" counts as missing, the same as empty.
            if (string.IsNullOrEmpty(Properties.Settings.Default.idAgente) || Properties.Settings.Default.idAgente == "0")
                return false;
            if (string.IsNullOrEmpty(Properties.Settings.Default.SerieAgente))
                return false;
            if (string.IsNullOrEmpty(Properties.Settings.Default.codClientePublico))
                return false;
            // The supplier and consignment concept are required only when CrearConsignas is on.
            if (Properties.Settings.Default.CrearConsignas)
            {
                if (string.IsNullOrEmpty(Properties.Settings.Default.codProveedor))
                    return false;

                if (string.IsNullOrEmpty(Properties.Settings.Default.codConceptoCons))
                    return false;
            }
            if (string.IsNullOrEmpty(Properties.Settings.Default.codRemision))
                return false;

            return true;
        }

        // Nuevo método usando el modelo para validar configuración de almacén
        public async Task<bool> getWarehouseValidated(string almacen, string codAlmacen)
        {
            // Reutilizamos la instancia/patrón del proyecto
            return await this.modelo.getWarehouseValidated(almacen, codAlmacen);
        }
    }
}
