/*
 * Shows one stored order, identified by its idSql, in labels, a text box and a line grid on the
 * form, and lets it be released or deleted in the external system through the SDK. cargarDatos
 * first loads the header, then the lines, and then sums the quantities. cargarPedido also records
 * the order's system name and serie-folio label. liberarDocumento relies on those values, so it
 * needs cargarDatos to have run. The documentoConError flag is set from the order's Detalle text.
 */
using Admin_pedidos.Properties;
using Admin_pedidos.modelo;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.controlador
{
    class historicoDetalleControlador
    {
        //ATRIBUTOS
        historicoDetalleModelo modelo;

        private Label _fecha;
        private Label _cliente;
        private Label _folio;
        private Label _cantidadM;
        private Label _total;
        private Label _codCliente;
        private Label _serieFolioComercial;
        private Label _serie;
        private DataGridView _datos;
        private TextBox _detalle;
        private string _idSql;
        private string _comercial;

        /// <summary>
        /// Starts with the value passed by the caller and is overwritten by cargarPedido from the
        /// loaded data.
        /// </summary>
        bool _documentoConError;
        public bool documentoConError => _documentoConError;
        //CONSTRUCTOR

        public historicoDetalleControlador(object[] campos)
        {
            // campos order matters: idSql string, date, client, client code, folio, quantity and
            // total labels, grid, detail TextBox, serie-folio label, error flag, serie label.
            _idSql = (string)campos[0];
            _fecha = (Label)campos[1];
            _cliente = (Label)campos[2];
            _codCliente = (Label)campos[3];
            _folio = (Label)campos[4];
            _cantidadM = (Label)campos[5];
            _total = (Label)campos[6];
            _datos = (DataGridView)campos[7];
            _detalle = (TextBox)campos[8];
            _serieFolioComercial = (Label)campos[9];
            _documentoConError = (bool)campos[10];
            _serie = (Label)campos[11];

            modelo = new historicoDetalleModelo();
        }
        //METODOS
        public async Task cargarDatos()
        {
            // The header loads before the lines, and the quantity total is computed only after the
            // grid is bound.
            await cargarPedido();
            await cargarMovimientos();

            double cantidad = 0;
            // Every grid row's Cantidad value is converted to double and added. For example, rows
            // with 2 and 3.5 give 5.5, which is then shown in the quantity label.
            await Task.Run(() =>
            {
                foreach (DataGridViewRow row in _datos.Rows)
                {
                    cantidad += Convert.ToDouble(row.Cells["Cantidad"].Value.ToString());
                }
            });
            _cantidadM.Text = cantidad.ToString();
        }


        private async Task cargarPedido()
        {
            // Reads only the first row, so the model must return at least one row for this idSql.
            DataTable _datosPedido = await modelo.cargarPedido(_idSql);
            // Keeps the text before the first space, so a date-time value shows only its date
            // part.
            _fecha.Text = ((String[])_datosPedido.Rows[0]["fecha"].ToString().Split(' ')).First();
            _folio.Text = _datosPedido.Rows[0]["folio"].ToString();
            _serie.Text = _datosPedido.Rows[0]["serie"].ToString();
            _codCliente.Text = _datosPedido.Rows[0]["CCODIGOCLIENTE"].ToString();
            _cliente.Text = _datosPedido.Rows[0]["CRAZONSOCIAL"].ToString();
            _total.Text = _datosPedido.Rows[0]["total"].ToString();
            _serieFolioComercial.Text = _datosPedido.Rows[0]["serieFolio"].ToString();
            // Any non-empty Detalle marks the order as having an error, and the same text is shown
            // in the detail box.
            _documentoConError = _datosPedido.Rows[0]["Detalle"].ToString() != "";
            _detalle.Text = _datosPedido.Rows[0]["Detalle"].ToString();
            // Stored for liberarDocumento, which passes it to the model together with the
            // serie-folio label.
            _comercial = _datosPedido.Rows[0]["comercial"].ToString();
        }
        private async Task cargarMovimientos()
        {
            DataTable datos = await modelo.cargarMovimientos(_idSql);
            _datos.DataSource = datos;
            _datos.Columns["idSql"].Visible = false;
            _datos.Columns["clista"].Visible = false;
            _datos.Columns["idUnidad"].Visible = false;
            // precio1 stays visible but is relabelled below, while the column originally named
            // Precio is renamed Importe.
            _datos.Columns["precio1"].Visible = true;
            _datos.Columns["Agente"].Visible = false;
            _datos.Columns["Costo"].Visible = false;
            _datos.Columns["CIDPRODUCTO"].Visible = false;
            _datos.Columns["Detalle"].Visible = false;

            _datos.Columns["precio1"].HeaderText = "Precio";
            _datos.Columns["Precio"].HeaderText = "Importe";

            _datos.Columns["Código"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Cantidad"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Unidad"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["precio1"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Precio"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Impuesto"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Total"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;


            // Cantidad uses number format; the money columns use currency format, and all of them
            // are right-aligned.
            _datos.Columns["Cantidad"].DefaultCellStyle.Format = "N";
            _datos.Columns["Cantidad"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _datos.Columns["Impuesto"].DefaultCellStyle.Format = "C";
            _datos.Columns["Impuesto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _datos.Columns["Precio"].DefaultCellStyle.Format = "C";
            _datos.Columns["Precio"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _datos.Columns["precio1"].DefaultCellStyle.Format = "C";
            _datos.Columns["precio1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _datos.Columns["Total"].DefaultCellStyle.Format = "C";
            _datos.Columns["Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        public async Task<bool> liberarDocumento()
        {
            // If the model finds the document for this serie-folio, the user is asked to check it
            // in the external system, and the order is not released.
            if (await modelo.existeDocumento(_comercial, _serieFolioComercial.Text))//CONTABILIZADO O CANCELADO
            {
                MessageBox.Show("Por favor verifique que el documento con serie y folio " + _serieFolioComercial.Text + " no exista en comercial o esté cancelado para liberar el pedido.", "Liberar pedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else
            {
                // Otherwise the result of resetting the order in the model is returned.
                return await modelo.restablecerPedido(_idSql);
            }
        }
        /// <summary>
        /// Deletes the matching document through the SDK and reports the outcome as an
        /// already-completed task.
        /// </summary>
        Task<bool> borrarDocumento()
        {
            int respuesta = 0;
            // The label text is split on spaces: "A 15" gives serie "A" and folio 15, while "15"
            // alone gives an empty serie and folio 15. A non-numeric folio makes double.Parse
            // throw.
            string[] folioySerie = _serieFolioComercial.Text.Trim().Split(' ');
            string serie = "";
            double folio = 0;
            if (folioySerie.Length == 1)
            {
                folio = double.Parse(folioySerie[0]);
            }
            else
            {
                serie = folioySerie[0];
                folio = double.Parse(folioySerie[1]);
            }

            // Starts an SDK session with the stored user and password, then opens the company at
            // the configured path; a non-zero code stops with an error.
            CSInformatica.SDKCom.General.FInicioSesionSDKCONTPAQi(Admin_pedidos.Properties.Settings.Default.usuarioSDK, Admin_pedidos.Properties.Settings.Default.passSDK);
            respuesta = CSInformatica.SDKCom.Empresas.FAbreEmpresa(Settings.Default.empresaRuta);//Abrir EmpresaActiva
            if (respuesta != 0)
            {
                MessageBox.Show("Error: No puede abrir la empresa", "Documento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return Task.FromResult(false);
            }
            // The document key combines the concept code from settings with the parsed serie and
            // folio.
            CSInformatica.SDKCom.Estructuras.RegLlaveDocto _llaveDocto = new CSInformatica.SDKCom.Estructuras.RegLlaveDocto
            {
                aCodConcepto = Settings.Default.codRemision,
                aSerie = serie,
                afolio = folio
            };
            respuesta = CSInformatica.SDKCom.Documentos.fBuscaDocumento(ref _llaveDocto);
            if (respuesta != 0)
            {
                MessageBox.Show("Error: No se encontró documento.\n" + CSInformatica.SDKCom.General.RError(respuesta), "Documento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return Task.FromResult(false);
            }

            // Returns true once the delete call has been made.
            CSInformatica.SDKCom.Documentos.fBorraDocumento();
            return Task.FromResult(true);
        }
    }
}
