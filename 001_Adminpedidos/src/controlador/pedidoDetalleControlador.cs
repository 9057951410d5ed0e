/*
 * Loads one order, with its lines, client address and contacts, from pedidoDetalleModelo into the
 * form's controls, then turns the grid lines into outside documents or a printout. facturar and
 * enviarComercial both open a company through the SDK and create a document with movements.
 * enviarComercial first checks stock, may raise a consignment document, and afterwards re-reads
 * the created document to compare it. imprimirPDF renders the order as a PDF note and hands it to
 * a printer tool. The grid _datos, the _idSql box and the agente field are shared state, so
 * cargarDatos and cargarProducto must run before the other operations.
 */
using Admin_pedidos.modelo;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.vistas;
using CSInformatica.SDKCom;
using CSInformatica.SDKCom.Estructuras;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace Admin_pedidos.controlador
{
    /// <summary>
    /// Keeps no order data of its own apart from the agent code. Most operations read their values
    /// straight from the form controls at call time, so whatever the screen shows is what gets
    /// invoiced, sent or printed.
    /// </summary>
    class pedidoDetalleControlador
    {
        /// <summary>
        /// One model instance serves every database read and write this controller makes.
        /// </summary>
        pedidoDetalleModelo modelo;
        /// <summary>
        /// Only its logoPrincipal path is read here, as the image file for the PDF header.
        /// </summary>
        Properties.configuracion json;
        /// <summary>
        /// Filled by cargarDatos. _codCliente, _cliente, _folio and _total are read back later when
        /// invoicing, printing or sending, so their text also works as state.
        /// </summary>
        Label _fecha, _cliente, _folio, _cantidadM, _total, _codCliente, _serie, _Tel1, _Tel2, _Tel3, _Tel4, _Direccion, _Correo;
        DataGridView _datos;
        /// <summary>
        /// _idSql holds the key used to load the order, and cargarDatos then overwrites it with the
        /// order's idSql column. _referencia carries the observations that go into both the PDF and
        /// the commercial document.
        /// </summary>
        TextBox _estado, _idCliente, _contado, _tbFactura, _idSql, _listaCliente, _referencia;

        /// <summary>
        /// Agent code of the order. It is set only in cargarDatos and becomes the agent of the
        /// document built in enviarComercial.
        /// </summary>
        private string agente;

        /// <summary>
        /// Expects at least 21 controls in the index order used below, which differs from the field
        /// declaration order; for example index 17 is the client code label and 20 is the series
        /// label. A control of another type throws InvalidCastException at its cast.
        /// </summary>
        public pedidoDetalleControlador(object[] campos)
        {
            _fecha = (Label)campos[0];
            _cliente = (Label)campos[1];
            _folio = (Label)campos[2];
            _Tel1 = (Label)campos[3];
            _Tel2 = (Label)campos[4];
            _Tel3 = (Label)campos[5];
            _Tel4 = (Label)campos[6];
            _Direccion = (Label)campos[7];
            _Correo = (Label)campos[8];
            _cantidadM = (Label)campos[9];
            _total = (Label)campos[10];
            _datos = (DataGridView)campos[11];
            _estado = (TextBox)campos[12];
            _idCliente = (TextBox)campos[13];
            _contado = (TextBox)campos[14];
            _tbFactura = (TextBox)campos[15];
            _idSql = (TextBox)campos[16];
            _codCliente = (Label)campos[17];
            _listaCliente = (TextBox)campos[18];
            _referencia = (TextBox)campos[19];
            _serie = (Label)campos[20];

            // Both collaborators are created here, so each controller instance owns its own model
            // and configuration object.
            modelo = new pedidoDetalleModelo();
            json = new Properties.configuracion();
        }

        /// <summary>
        /// _idSql must hold the order key before the call. Row 0 is read directly, so the order
        /// query must return at least one row.
        /// </summary>
        internal void cargarDatos()
        {
            DataTable tablaPedido = modelo.cargarDatos(_idSql.Text);
            _fecha.Text = tablaPedido.Rows[0]["fecha"].ToString();
            _folio.Text = tablaPedido.Rows[0]["folio"].ToString();
            _serie.Text = tablaPedido.Rows[0]["serie"].ToString();
            _codCliente.Text = tablaPedido.Rows[0]["CCODIGOCLIENTE"].ToString();
            _cliente.Text = tablaPedido.Rows[0]["CRAZONSOCIAL"].ToString();
            _contado.Text = tablaPedido.Rows[0]["contado"].ToString();
            _tbFactura.Text = tablaPedido.Rows[0]["facturado"].ToString();
            agente = tablaPedido.Rows[0]["CCODIGOAGENTE"].ToString();
            // The stored total is parsed and shown in the current culture's currency format; under
            // a peso culture 1234.5 becomes "$1,234.50". enviarComercial later strips the '$' from
            // this same text and parses it back, so changing the format here changes that parse.
            _total.Text = Convert.ToDouble(tablaPedido.Rows[0]["total"].ToString()).ToString("C");
            _estado.Text = tablaPedido.Rows[0]["estatus"].ToString();
            _idCliente.Text = tablaPedido.Rows[0]["idCliente"].ToString();
            // After this line _idSql holds the idSql value from the database row, and every later
            // call uses that value.
            _idSql.Text = tablaPedido.Rows[0]["idSql"].ToString();
            _listaCliente.Text = tablaPedido.Rows[0]["clistapreciocliente"].ToString();
            // Both lookups use the client id assigned a few lines above, so they must stay after
            // the order fields are filled.
            DataTable tablaDireccion =  modelo.direccionCliente(_idCliente.Text);
            DataTable tablaContacto = modelo.contactoCliente(_idCliente.Text);
            // Only the first address row is used, with street and location joined by a space. With
            // no address row the label keeps whatever text it already had.
            if (tablaDireccion.Rows.Count > 0)
            {
                _Direccion.Text = tablaDireccion.Rows[0]["calle"]?.ToString()+" "+ tablaDireccion.Rows[0]["ubicacion"]?.ToString();
            }
            // The first contact row fills the e-mail and the four phone labels. With no contact
            // row these labels are left unchanged.
            if (tablaContacto.Rows.Count > 0)
            {
                _Correo.Text = tablaContacto.Rows[0]["CEMAIL"].ToString();
                _Tel1.Text = tablaContacto.Rows[0]["CTELEFONO1"].ToString();
                _Tel2.Text = tablaContacto.Rows[0]["CTELEFONO2"].ToString();
                _Tel3.Text = tablaContacto.Rows[0]["CTELEFONO3"].ToString();
                _Tel4.Text = tablaContacto.Rows[0]["CTELEFONO4"].ToString();
            }
        }

        /// <summary>
        /// Rebinds the grid to the order lines. With esNuevo the current cell moves to the Código
        /// cell of the last row, which needs at least one row to exist.
        /// </summary>
        internal async Task cargarProducto(bool esNuevo = false)
        {
            DataTable tablaProductos = modelo.cargarProductos(_idSql.Text);
            _datos.DataSource = tablaProductos;
            if (esNuevo)
            {
                _datos.CurrentCell = _datos.Rows[_datos.RowCount - 1].Cells["Código"];
            }
            // Hidden columns stay in the bound table because other methods read them by name.
            // idSql, idUnidad, Agente, Costo, CIDPRODUCTO and Cod. Almacén are all used when
            // invoicing, printing or sending, so the product query must keep returning them.
            _datos.Columns["idSql"].Visible = false;
            _datos.Columns["clista"].Visible = false;
            _datos.Columns["idUnidad"].Visible = false;
            _datos.Columns["precio1"].Visible = true;
            _datos.Columns["Agente"].Visible = false;
            _datos.Columns["Costo"].Visible = false;
            _datos.Columns["CIDPRODUCTO"] .Visible = false;
            _datos.Columns["Cod. Almacén"].Visible = false;

            // Asigna los headers de las columnas.
            _datos.Columns["precio1"].HeaderText = "Precio";
            // precio1 is the unit price, shown as "Precio", and it is the price given to SDK
            // movements. The column actually named Precio holds the net amount and is shown as
            // "Neto". Keep the two apart when editing.
            _datos.Columns["Precio"].HeaderText = "Neto";

            // Ajustar en base a las celdas.
            _datos.Columns["Código"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // Each listed column widens to fit its widest cell, header included.
            _datos.Columns["Cantidad"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Unidad"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["precio1"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Precio"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Impuesto"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Total"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // Da formato a las columnas.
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

            // Adds up the Cantidad cell of every grid row; rows of 2 and 3.5 give 5.5. Each cell
            // must parse as a double. The label is written after the await, once the loop has
            // finished.
            double cantidad = 0;
            await Task.Run(() => {
                foreach (DataGridViewRow row in _datos.Rows)
                {
                    cantidad += Convert.ToDouble(row.Cells["Cantidad"].Value.ToString());
                }
            });
            _cantidadM.Text = cantidad.ToString();
        }

        /// <summary>
        /// Deletes a single order line identified by its idSql and returns the model's result
        /// unchanged.
        /// </summary>
        internal bool eliminarMov(string idSql)
        {
            return modelo.eliminarMovimiento(idSql);
        }

        /// <summary>
        /// Saves the new status code together with its text from obtenerDetalle for the order in
        /// _idSql.
        /// </summary>
        internal void actualizarEstatus(string esta)
        {
            string detalle = obtenerDetalle(esta);
            modelo.actualizarEstatus(_idSql.Text, esta,detalle);
        }

        /// <summary>
        /// Asks the model to recompute the stored value of the order identified by _idSql.
        /// </summary>
        internal void actualizarTotal()
        {
            modelo.actualizarValor(_idSql.Text);
        }

        /// <summary>
        /// Returns the model's company parameter table as is.
        /// </summary>
        internal DataTable parametros()
        {
            return modelo.parametrosEmpresa();
        }

        /// <summary>
        /// valores[3] must be the status code string. Its text is looked up and sent along with the
        /// whole array.
        /// </summary>
        internal void actualizar(object[] valores)
        {
            string detalle = obtenerDetalle((string)valores[3]);
            modelo.terminarPedido(valores,detalle);
        }

        /// <summary>
        /// Maps status codes "1", "2", "4" and "5" to their texts. Any other code, "3" included,
        /// yields an empty text.
        /// </summary>
        private string obtenerDetalle(string estatus)
        {
            string detalle = "";
            switch (estatus)
            {
                case "1":
                    detalle = "Pendiente por surtir";
                    break;
                case "2":
                    detalle = "Surtiendo";
                    break;
                case "4":
                    detalle = "Finalizado";
                    break;
                case "5":
                    detalle = "Pedido cancelado";
                    break;
                default:
                    detalle = "";
                    break;
            }
            return detalle;
        }

        /// <summary>
        /// Invoices the grid lines that fit under montoFactura. The Task result is true when the
        /// method stops before adding movements: no line fits, or the folio or document step fails.
        /// It is false after a document is completed. A failure opening the company or adding a
        /// movement throws instead.
        /// </summary>
        internal Task<bool> facturar(double montoFactura)
        {
            double Total = 0;
            int lError;

            //Necesaria para buscar el total por movimiento y comparar con el monto de la factura.
            for (int i = 0; i < _datos.Rows.Count; i++)
            {
                // Greedy pass in grid order. Each line total is rounded to two decimals and added,
                // then taken back out if the running sum exceeds montoFactura. With totals 100,
                // 250 and 80 and an amount of 200 the sum goes to 100, then 350, which is rejected
                // back to 100, then 180. Lines one and three fit.
                double valorActual = Math.Round(Convert.ToDouble(_datos.Rows[i].Cells["Total"].Value.ToString()), 2);
                Total += Math.Round(Convert.ToDouble(_datos.Rows[i].Cells["Total"].Value.ToString()), 2);

                //El monto es rebasado y elimina el valor extra.
                if (Total > montoFactura)
                    Total -= valorActual;
            }
            // A zero sum means no line fit under the amount, or every line total was zero. The
            // user is told and the method returns before any SDK call.
            if (Total == 0)
            {
                MessageBox.Show("El monto a facturar no puede ser cubierto por ningún movimiento","Factura",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                return Task.FromResult(true);
            }
                

            lError = 0;
            double ultimoFolio = 0;
            string concepto = Properties.Settings.Default.ConceptoFactura;
            string serie = Properties.Settings.Default.serieFactura;
            StringBuilder nuevoFolio = new StringBuilder(12);
            // The SDK session opens with the settings' credentials, then the company at the
            // configured path. Both must come before the folio and document calls.
            General.FInicioSesionSDKCONTPAQi(Properties.Settings.Default.usuarioSDK, Properties.Settings.Default.passSDK);
            lError = Empresas.FAbreEmpresa(Properties.Settings.Default.empresaRuta);
            if (lError != 0)
            {
                throw new Exception(string.Format("Error al abrir empresa: {0}", General.RError(lError)));
            }
            // ultimoFolio receives the next numeric folio of the invoice concept by reference. It
            // becomes the document folio and part of the "serie folio" text stored on the order.
            lError = Documentos.FSiguienteFolio(concepto, nuevoFolio, ref ultimoFolio);
            if (lError != 0)
            {
                MessageBox.Show(General.RError(lError));
                return Task.FromResult(true);
            }
            // Invoice header. Concept and series come from settings, the client code from the
            // label and the date is today, month first. Currency 1 with exchange rate 1 is used,
            // and amount, both discounts and afecta are zero.
            tDocumento t = new tDocumento()
            {
                aCodConcepto = concepto,
                aSerie = serie,
                aFolio = ultimoFolio,
                aFecha = DateTime.Now.ToString("MM/dd/yyyy"),
                aCodigoCteProv = _codCliente.Text,
                aSistemaOrigen = 0,
                aNumMoneda = 1,
                aTipoCambio = 1,
                aImporte = 0,
                aDescuentoDoc1 = 0,
                aDescuentoDoc2 = 0,
                aAfecta = 0
            };
            int iDocG = 0;
            // On success iDocG holds the id of the new document. Every movement below is attached
            // to it, and it is saved on the order.
            lError = Documentos.FAltaDocumento(ref iDocG, ref t);

            if (lError != 0)
            {
                MessageBox.Show(General.RError(lError), "Error tipo de cliente", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return Task.FromResult(true);
            }


            // The sum restarts and the same fitting rule runs again. Because the rule is
            // unchanged, exactly the lines kept in the first pass receive movements here.
            Total = 0;
            string movimientosFacturados = string.Empty;
            bool esPrimeroFacturado = true;

            //Inserción al SDK de movimientos
            for (int i = 0; i < _datos.Rows.Count; i++)
            {
                double valorActual = Math.Round(Convert.ToDouble(_datos.Rows[i].Cells["Total"].Value.ToString()), 2);
                Total += Math.Round(Convert.ToDouble(_datos.Rows[i].Cells["Total"].Value.ToString()), 2);
                if (Total <= montoFactura)
                {
                    // The warehouse comes from the codigoAlmacen setting, not from the line. The
                    // price is precio1 with any leading or trailing '$' removed. The units are the
                    // grid quantity.
                    tMovimiento reg_mov = new tMovimiento()
                    {
                        aCodAlmacen = Properties.Settings.Default.codigoAlmacen,
                        aCodProdSer = _datos.Rows[i].Cells["Código"].Value.ToString(),
                        aUnidades = Convert.ToDouble(_datos.Rows[i].Cells["Cantidad"].Value.ToString()),
                        aPrecio = double.Parse(_datos.Rows[i].Cells["precio1"].Value.ToString().Trim(new char[] { '$' }))
                    };

                    int idMov = 0;
                    // A rejected movement unlocks the document and throws. The unit update, the
                    // list of invoiced lines and the order marking below are then never reached.
                    lError = Movimientos.FAltaMovimiento(iDocG, ref idMov, ref reg_mov);
                    if (lError != 0)
                    {
                        Documentos.FDesbloqueaDocumento();
                        throw new Exception(string.Format("Error al crear movimiento: {0}", General.RError(lError)));
                    }

                    // Records the grid line's unit id against the new SDK movement id through the
                    // model.
                    modelo.actualizarUnidadMedida(idMov.ToString(), _datos.Rows[i].Cells["idUnidad"].Value.ToString());
                    // Builds a comma list of the invoiced lines' idSql values, for example
                    // "12,15,18", with no leading comma.
                    if (esPrimeroFacturado)
                    {
                        movimientosFacturados += _datos.Rows[i].Cells["idSql"].Value.ToString();
                        esPrimeroFacturado = false;
                    }
                    else
                    {
                        movimientosFacturados += "," + _datos.Rows[i].Cells["idSql"].Value.ToString();
                    }

                }
                else
                {
                    Total -= valorActual;
                }

            }

            // The list goes to the model only when at least one line received a movement.
            if (!string.IsNullOrEmpty(movimientosFacturados))
                modelo.movimientosFactura(movimientosFacturados);

            //Indica que el pedido fue facturado o que tiene ya documento en comercial.
            modelo.ventafacturada(_idSql.Text, iDocG.ToString(), t.aSerie + " " + ultimoFolio.ToString());


            // Unlocks the document once all movements are added, then shows series and folio;
            // series "F" and folio 105 give "F 105".
            Documentos.FDesbloqueaDocumento();
            MessageBox.Show("Se generó correctamente el documento folio : " + t.aSerie + " " + ultimoFolio.ToString(), "Exitoso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return Task.FromResult(false);
        }

        /// <summary>
        /// Funcion para la ejecución de los  que ha cumplido la regla de negocio para ser consignados
        /// </summary>
        private bool crearConsigna(List<listaConsigna> lista)
        {
            // Concept, series and supplier code of the consignment document all come from
            // settings. The supplier code is used as the document's client/supplier code.
            string cConcepto = Properties.Settings.Default.codConceptoCons;
            string cSerie = Properties.Settings.Default.serieConceptoCons;
            string cProveedor = Properties.Settings.Default.codProveedor;
            // A blank concept ends the method here with a message and false, before any SDK call.
            if (cConcepto.Trim() == "")
            {
                MessageBox.Show("Concepto para consignación no configurado", "Consignación", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            int lError = 0;
            double cFolio = 0;
            StringBuilder nFolio = new StringBuilder(12);
            // Uses the same session, company and folio steps as the other document methods. Here
            // every failure shows a message and returns false instead of throwing.
            General.FInicioSesionSDKCONTPAQi(Properties.Settings.Default.usuarioSDK, Properties.Settings.Default.passSDK);
            lError = Empresas.FAbreEmpresa(Properties.Settings.Default.empresaRuta);

            if (lError != 0)
            {
                MessageBox.Show("Error: No puede abrir la empresa", "Consignación", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            lError = Documentos.FSiguienteFolio(cConcepto, nFolio, ref cFolio);
            if (lError != 0)
            {
                MessageBox.Show("Error: " + string.Format(General.RError(lError)), "Consignación. Siguente folio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // The header matches the invoice header except for the consignment concept, its series
            // and the supplier code.
            tDocumento doc = new tDocumento()
            {
                aCodConcepto = cConcepto,
                aSerie = cSerie,
                aFolio = cFolio,
                aFecha = DateTime.Now.ToString("MM/dd/yyyy"),
                aCodigoCteProv = cProveedor,
                aSistemaOrigen = 0,
                aNumMoneda = 1,
                aTipoCambio = 1,
                aImporte = 0,
                aDescuentoDoc1 = 0,
                aDescuentoDoc2 = 0,
                aAfecta = 0
            };

            int iDocG = 0;
            lError = Documentos.FAltaDocumento(ref iDocG, ref doc);
            if (lError != 0)
            {
                MessageBox.Show("Error: " + string.Format(General.RError(lError)), "Consignación documento", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }


            //Inserción al SDK de movimientos
            foreach (listaConsigna c in lista)
            {
                // One movement per shortage entry, each with its own warehouse, product, quantity
                // and cost as the price.
                tMovimiento reg_mov = new tMovimiento()
                {
                    aCodAlmacen = c.codAlmacen,
                    aCodProdSer = c.codProducto,
                    aUnidades = Convert.ToDouble(c.cantidad),
                    aPrecio = Convert.ToDouble(c.precio)
                };
                int lIDMov = 0;
                int result = Movimientos.FAltaMovimiento(iDocG, ref lIDMov, ref reg_mov);
                // A rejected movement shows the product code and the SDK error text, and the loop
                // continues with the next entry. The document is still unlocked and true is
                // returned.
                if (result != 0)
                {
                    MessageBox.Show("Error: no se puede agregar el producto \"" + c.codProducto + "\"\n, Error SDK: " + General.RError(result), "Consignación Movimiento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            Documentos.FDesbloqueaDocumento();
            return true;
        }

        /// <summary>
        /// Writes the order note to archivo, then sends it to a printer. The note has a six-column
        /// header with the logo and company data from row 0 of dtParametro, a client block, an
        /// eight-column line table with the total in words, an optional promissory note and a
        /// signature footer. The grid needs at least one row, because the agent is read from the
        /// first row. The RFC lookup must also return a row.
        /// </summary>
        internal void imprimirPDF(string archivo, DataTable dtParametro)
        {

            // Address by client id and RFC by client code. dtParametros holds the print flags and
            // note settings; it is a separate table from the dtParametro argument.
            DataTable dtDireccion =  modelo.direccionCliente(_idCliente.Text);
            DataTable dtRFC = modelo.rfcCliente(_codCliente.Text);
            DataTable dtParametros = obtenerParametros();
            //Tipos de letra con los que aparecera el texto en el pdf
            iTextSharp.text.Font negro = new iTextSharp.text.Font(iTextSharp.text.FontFactory.GetFont("Arial", 12, iTextSharp.text.Font.BOLD));
            iTextSharp.text.Font negroMini = new iTextSharp.text.Font(iTextSharp.text.FontFactory.GetFont("Arial", 10, iTextSharp.text.Font.BOLD));
            iTextSharp.text.Font simple = new iTextSharp.text.Font(iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.NORMAL));
            // Crear el archivo de salida. Si el PDF no se cierra el archivo esta corrupto.
            FileStream fs = new FileStream(archivo, FileMode.Create);
            // Definimos el tamaño del PDF y los espacios en blanco para la izquierda, derecha, arriba (top), abajo (button).
            Document doc = new Document(PageSize.Letter, 40, 40, 20, 20);
            // Liga el documento y el PDF creado para que abrir el documento y posteriormente se pueda imprimir.
            PdfWriter writer = PdfWriter.GetInstance(doc, fs);
            // Inicia el documento y nos da accesos de escritura al PDF.
            doc.Open();
            // Creamos la tabla de a cuerdo a la cantida de columnas, esto es opcional.
            PdfPTable tabla = new PdfPTable(6);
            tabla.WidthPercentage = 100;

            // Creamos nuestros campos de la tabla, donde tenga que tener imagen se le asigna los datos de la imagen.
            Bitmap bmp = (Bitmap)System.Drawing.Image.FromFile(json.logoPrincipal, true);
            iTextSharp.text.Image imagen = iTextSharp.text.Image.GetInstance((byte[])new ImageConverter().ConvertTo(bmp, typeof(byte[])));
            // Each flag column must hold a boolean. Together the flags decide which header rows
            // exist and whether the promissory note is printed.
            bool usaContacto = (bool) dtParametros.Rows[0]["usaContacto"];
            bool usaRepresentante = (bool)dtParametros.Rows[0]["usaRepresentante"];
            bool usaPagare = (bool)dtParametros.Rows[0]["usaPagare"];
            bool usaRegimenFiscal = (bool)dtParametros.Rows[0]["usaRegimenFiscal"];
            bool usaRFC = (bool)dtParametros.Rows[0]["usaRFC"];
            string tel1 = "", tel2 = "", tel3 = "",tel4 = "", combinaciones="";
            int telefonos = 0;
            // Phones come from dtParametro. telefonosExistentes puts the digits of the non-empty
            // phones into combinaciones and returns how many header rows they need.
            if (usaContacto)
            {
             tel1 = dtParametro.Rows[0]["CTELEFONO1"].ToString();
             tel2 = dtParametro.Rows[0]["CTELEFONO2"].ToString();
             tel3 = dtParametro.Rows[0]["CTELEFONO3"].ToString();
             tel4 = dtParametro.Rows[0]["CTELEFONO4"].ToString();
                telefonos = telefonosExistentes(ref combinaciones, tel1, tel2, tel3, tel4);
            }
            // marco counts header rows beyond the four fixed ones (short name, company name,
            // street, location), so the logo cell can span all of them. Phones add their row
            // count, the representative 1, the fiscal regime 2 and the RFC 1. With every flag on
            // and only phones 1 and 3 filled this gives 2+1+2+1 = 6, for a rowspan of 10.
            int marco = 0;
            marco += usaContacto ? telefonos : 0;
            marco += usaRepresentante == true? 1 : 0;
            marco += usaRegimenFiscal == true ? 2 : 0;
            marco += usaRFC == true ? 1 : 0;
            imagen.Alignment = Element.ALIGN_CENTER;
            imagen.ScaleAbsolute(140, 65);
            // Every header row below is a four-column centred text cell plus a one-column side
            // cell. Together with the spanning logo they fill the six columns.
            PdfPCell imagenCell = new PdfPCell(imagen, true);
            imagenCell.Rowspan = 4 + marco;
            imagenCell.PaddingTop = 0;
            imagenCell.PaddingLeft = 0;
            imagenCell.Border = 0;
            imagenCell.PaddingBottom=0;
            tabla.AddCell(imagenCell);
            tabla.AddCell(new PdfPCell(new Phrase(dtParametro.Rows[0]["CNOMBRECORTO"].ToString() + "     ", negro)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
            // The side cells of the first two rows carry today's date, day first, and the order
            // folio from the label.
            tabla.AddCell(new PdfPCell(new Phrase("Fecha: " + DateTime.Now.ToString("dd/MM/yyyy"), simple)) { Colspan = 1, HorizontalAlignment = 0 });
            tabla.AddCell(new PdfPCell(new Phrase(dtParametro.Rows[0]["CNOMBREEMPRESA"].ToString() + "     ", negro)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
            tabla.AddCell(new PdfPCell(new Phrase("Folio: " + _folio.Text, simple)) { Colspan = 1, HorizontalAlignment = 0 });
            // The agent, taken from the Agente cell of the first grid row, is printed once. It
            // goes in the first optional row that exists: representative, else RFC, else fiscal
            // regime, else the street row. Side cells in the remaining rows are blank.
            if (usaRepresentante)
            {
                tabla.AddCell(new PdfPCell(new Phrase(dtParametro.Rows[0]["CREPRESENTANTELEGAL"].ToString() + "     ", negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                tabla.AddCell(new PdfPCell(new Phrase("Agente: " + _datos.Rows[0].Cells["Agente"].Value.ToString(), simple)) { Colspan = 1, HorizontalAlignment = 0 });
            }
            if (usaRFC)
            {
                tabla.AddCell(new PdfPCell(new Phrase("R.F.C. " + dtParametro.Rows[0]["CRFCEMPRESA"].ToString() + "     ", negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                if (!usaRepresentante)
                {
                    tabla.AddCell(new PdfPCell(new Phrase("Agente: " + _datos.Rows[0].Cells["Agente"].Value.ToString(), simple)) { Colspan = 1, HorizontalAlignment = 0 });
                }
                else
                {
                    tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 }); 
                }
               

            }
            // The fiscal regime takes two rows, a heading and then the Valor column of
            // dtParametro. That matches the 2 counted into marco.
            if (usaRegimenFiscal)
            {
                tabla.AddCell(new PdfPCell(new Phrase("Régimen Fiscal:  ", negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                if (!usaRepresentante && !usaRFC)
                {
                    tabla.AddCell(new PdfPCell(new Phrase("Agente: " + _datos.Rows[0].Cells["Agente"].Value.ToString(), simple)) { Colspan = 1, HorizontalAlignment = 0 });
                }
                else
                {
                    tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                }

                tabla.AddCell(new PdfPCell(new Phrase( dtParametro.Rows[0]["Valor"].ToString()+"     ", negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });

            }
            tabla.AddCell(new PdfPCell(new Phrase(dtParametro.Rows[0]["calle"].ToString() + "     ", negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
            if (!usaRepresentante && !usaRFC && !usaRegimenFiscal)
            {
                tabla.AddCell(new PdfPCell(new Phrase("Agente: " + _datos.Rows[0].Cells["Agente"].Value.ToString(), simple)) { Colspan = 1, HorizontalAlignment = 0 });
            }
            else
            {
                tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
            }
            
            tabla.AddCell(new PdfPCell(new Phrase(dtParametro.Rows[0]["ubicacion"].ToString() + "     ", negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
            tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
            // Each combination spreads the phones over the rows counted by telefonosExistentes.
            // Two or three phones use two rows with the e-mail on the second, all four use three
            // rows, and a single phone uses one row shared with the e-mail.
            if (usaContacto)
            {
                switch (combinaciones)
                {
                    case "123":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel1 + ", " + tel2 + ",", negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase(tel3 + "  Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;
                    case "124":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel1 + ", " + tel2 + ",", negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase(tel4 + "  Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;
                    case "134":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel1 + ", " + tel3 + ",", negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase(tel4 + "  Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;
                    case "234":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel2 + ", " + tel3 + ",", negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase(tel4 + "  Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;
                    case "12":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel1 + ", " + tel2 , negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase("Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;
                    case "13":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel1 + ", " + tel3, negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase("Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;
                    case "14":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel1 + ", " + tel4, negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase("Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });

                        break;
                    case "23":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel2 + ", " + tel3 , negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase("Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;
                    case "24":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel2 + ", " + tel4, negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase("Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;
                    case "34":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel3 + ", " + tel4, negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase("Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;
                    case "1234":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel1 + ", " + tel2 + ",", negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase(tel3 + ", " + tel4, negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        tabla.AddCell(new PdfPCell(new Phrase("Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;
                    case "1":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel1 + "  Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;
                    case "2":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel2 + "  Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });

                        break;
                    case "3":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel3 + "  Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });

                        
                        break;
                    case "4":
                        tabla.AddCell(new PdfPCell(new Phrase("TEL. " + tel4 + "  Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });

                        break;
                    // Reached for the "0" combination, meaning no phones: one row with an empty
                    // TEL. label and the e-mail.
                    default:
                        tabla.AddCell(new PdfPCell(new Phrase("TEL.   Correo: " + dtParametro.Rows[0]["CEMAIL"].ToString(), negroMini)) { Colspan = 4, Border = 0, HorizontalAlignment = 1 });
                        tabla.AddCell(new PdfPCell(new Phrase(" ", negroMini)) { Colspan = 1, Border = 0, HorizontalAlignment = 0 });
                        break;

                }
            }
            
            // Full-width rows follow: the title, the client heading and the client block. The
            // client block's top and bottom borders are switched off between its rows so it reads
            // as a single framed box.
            tabla.AddCell(new PdfPCell(new Phrase("NOTA DE PEDIDO", negroMini)) { Colspan = 6, Border = 0, HorizontalAlignment = 1 });
            tabla.AddCell(new PdfPCell(new Phrase("Datos del cliente", negroMini)) { Colspan = 6, Border = 0 });
            tabla.AddCell(new PdfPCell(new Phrase("Cliente: " + _cliente.Text, negroMini)) { Colspan = 6, BorderWidthBottom = 0 });
            // Reads row 0 of the RFC table directly, so the client code must find an RFC row.
            tabla.AddCell(new PdfPCell(new Phrase("R.F.C.: " + dtRFC.Rows[0]["CRFC"].ToString(), simple)) { Colspan = 6, BorderWidthBottom = 0, BorderWidthTop = 0 });
            // Address and phone lines appear only when the client has an address row. The phone
            // printed here is that row's contacto column.
            if (dtDireccion.Rows.Count > 0)
            {
                tabla.AddCell(new PdfPCell(new Phrase("Dirección: " + dtDireccion.Rows[0]["calle"].ToString() + " Colonia: " + dtDireccion.Rows[0]["ubicacion"].ToString(), simple)) { Colspan = 6, BorderWidthBottom = 0, BorderWidthTop = 0 });
                tabla.AddCell(new PdfPCell(new Phrase("Teléfono: " + dtDireccion.Rows[0]["contacto"].ToString(), simple)) { Colspan = 6, BorderWidthBottom = 0, BorderWidthTop = 0 });
            }
            tabla.AddCell(new PdfPCell(new Phrase("Observaciones: " + _referencia.Text, simple)) { Colspan = 6, BorderWidthTop = 0 });
            tabla.AddCell(new PdfPCell(new Phrase("\n\n", simple)) { Colspan = 6, Border = 0 });
            doc.Add(tabla);


            #region ***** Generación del cuerpo del documento
            // Eight columns: code, product across three, quantity, unit, price and total. The
            // header row fills all eight.
            PdfPTable tabla2 = new PdfPTable(8);
            tabla2.WidthPercentage = 100;
            tabla2.AddCell(new PdfPCell(new Phrase("Código", negro)) { HorizontalAlignment = 1 });
            tabla2.AddCell(new PdfPCell(new Phrase("Producto", negro)) { Colspan = 3, HorizontalAlignment = 1 });
            tabla2.AddCell(new PdfPCell(new Phrase("Cant.", negro)) { HorizontalAlignment = 1 });
            tabla2.AddCell(new PdfPCell(new Phrase("Unidad", negro)) { HorizontalAlignment = 1 });
            tabla2.AddCell(new PdfPCell(new Phrase("Precio", negro)) { HorizontalAlignment = 1 });
            tabla2.AddCell(new PdfPCell(new Phrase("Total", negro)) { HorizontalAlignment = 1 });
            double cantTotal = 0, total = 0;
            // In every row, Cantidad, precio1 and Total must parse as plain numbers. Quantities
            // and totals are summed for the lines beneath the table.
            foreach (DataGridViewRow row in _datos.Rows)
            {
                tabla2.AddCell(new PdfPCell(new Phrase(row.Cells["Código"].Value.ToString(), simple)) { HorizontalAlignment = 1 });
                tabla2.AddCell(new PdfPCell(new Phrase(row.Cells["Producto"].Value.ToString(), simple)) { Colspan = 3, HorizontalAlignment = 1 });
                tabla2.AddCell(new PdfPCell(new Phrase(double.Parse(row.Cells["Cantidad"].Value.ToString()).ToString("N2"), simple)) { HorizontalAlignment = 1 });
                tabla2.AddCell(new PdfPCell(new Phrase(row.Cells["Unidad"].Value.ToString(), simple)) { HorizontalAlignment = 1 });
                tabla2.AddCell(new PdfPCell(new Phrase(double.Parse(row.Cells["precio1"].Value.ToString()).ToString("C"), simple)) { HorizontalAlignment = 2 });
                tabla2.AddCell(new PdfPCell(new Phrase(double.Parse(row.Cells["Total"].Value.ToString()).ToString("C"), simple)) { HorizontalAlignment = 2 });
                cantTotal += double.Parse(row.Cells["Cantidad"].Value.ToString());
                total += double.Parse(row.Cells["Total"].Value.ToString());
            }
            tabla2.AddCell(new PdfPCell(new Phrase("\n", simple)) { Colspan = 9, Border = 0 });
            // Two plus six columns. The amount in words comes from enletras; 1234.5 gives "mil
            // doscientos treinta y cuatro pesos 50/100 M.N".
            tabla2.AddCell(new PdfPCell(new Phrase("Total de artículos :" + cantTotal.ToString("N2"), simple)) { Colspan = 2, Border = 0, HorizontalAlignment = 0 });
            tabla2.AddCell(new PdfPCell(new Phrase("TOTAL: " + total.ToString("C"), negro)) { Colspan = 6, Border = 0, HorizontalAlignment = 2 });
            tabla2.AddCell(new PdfPCell(new Phrase("Importe en letra (" + enletras(total.ToString()) + ")", simple)) { Colspan = 8, Border = 0, HorizontalAlignment = 2 });
            doc.Add(tabla2);
            #endregion


            // The promissory note is filled with city, days and monthly late interest from the
            // parameters, the total in digits and in words, and today's date.
            if (usaPagare)
            {
                PdfPTable tabla3 = new PdfPTable(1);
                tabla3.WidthPercentage = 100;
                tabla3.AddCell(new PdfPCell(new Phrase("\n\n\n", simple)) { Border = 0 });
                tabla3.AddCell(new PdfPCell(new Phrase("PAGARÉ", negroMini)) { Border = 0, HorizontalAlignment = 0 });
                tabla3.AddCell(new PdfPCell(new Phrase("EN LA LOCALIDAD DE " + dtParametros.Rows[0]["ciudadPagare"]?.ToString() + " Y EN DONDE SE ME REQUIERA A LOS " + dtParametros.Rows[0]["diasPagare"]?.ToString() + " DÍAS DE EXPEDIDO DICHO PAGARÉ POR LA CANTIDAD " +
                    "DE " + total.ToString("C") + " (" + enletras(total.ToString()) + ") LA MERCANCÍA RECIBIDA Y ENTERA SATISFACCIÓN, ESTE PAGARÉ ES MERCANTIL Y ESTÁ REGIDO POR LA LEY GENERAL DE TÍTULOS Y OPERACIONES DE " +
                    "CRÉDITO EN SU ART. 173 PARTE FINAL Y ART. CORRELATIVOS POR NO SER PAGARE DOMICILIADO.\n\r" +
                    "SI NO SE PAGA ESTE PAGARÉ A SU VENCIMIENTO CAUSARÁ EL " + dtParametros.Rows[0]["interesPagare"]?.ToString() + "% DE INTERÉS MORATORIO MENSUAL\n\r" +
                    "EXPEDIDO: " + DateTime.Now.ToString("dd/MM/yyyy") + "\n" +
                    "NOMBRE Y FIRMA: ", simple)) { Border = 0, HorizontalAlignment = 0 });
                doc.Add(tabla3);
            }

            #region ***** Generación del pie del documento.
            // Seven-column footer: a spacer, then the client name in a five-column cell with only
            // its bottom border, flanked by empty cells, forming a signature line with "Cliente"
            // beneath it.
            PdfPTable tablaF = new PdfPTable(7);
            tablaF.WidthPercentage = 100;
            tablaF.AddCell(new PdfPCell(new Phrase("\n\n\n\n\n", simple)) { Border = 0, Colspan = 8, HorizontalAlignment = 2 });
            tablaF.AddCell(new PdfPCell(new Phrase("", simple)) { Border = 0, Colspan = 1, HorizontalAlignment = 2 });
            tablaF.AddCell(new PdfPCell(new Phrase(_cliente.Text, simple)) { BorderWidthTop = 0, BorderWidthLeft=0, BorderWidthRight=0, Colspan = 5, HorizontalAlignment = 1 });
            tablaF.AddCell(new PdfPCell(new Phrase("", simple)) { Border = 0, Colspan = 1, HorizontalAlignment = 2 });
            tablaF.AddCell(new PdfPCell(new Phrase("", simple)) { Border = 0, Colspan = 1, HorizontalAlignment = 2 });
            tablaF.AddCell(new PdfPCell(new Phrase("Cliente", simple)) { Border = 0, Colspan = 5, HorizontalAlignment = 1 });
            tablaF.AddCell(new PdfPCell(new Phrase("", simple)) { Border = 0, Colspan = 1, HorizontalAlignment = 2 });
            doc.Add(tablaF);
            #endregion



            // Se cierra el documento. Esto propicia el guardado del PDF con los datos ingresados.
            doc.Close();
            // The stream is closed after the document, so the file is complete before the printer
            // tool reads it.
            fs.Close();

            // Generamos el proceso que envía el PDF a la impresora.
            Process p = new Process();

            // Ocultamos la ventana del proceso
            ProcessStartInfo info = new ProcessStartInfo();
            // The tool next to the application receives the quoted file path, the configured
            // printer name and copies=N. It runs without a window, from the company's XML_SDK
            // folder when that folder exists.
            string path = System.IO.Path.Combine(Application.StartupPath, @"PDFtoPrinter.exe");
            string nocop = Properties.Settings.Default.NoCopias.ToString();
            string carpeta = Properties.Settings.Default.empresaRuta + @"\XML_SDK";
            info.FileName = path;
            info.Arguments = "\"" + archivo + "\" \"" + Properties.Settings.Default.impresora + "\" copies=" + nocop;
            if (Directory.Exists(carpeta))
                info.WorkingDirectory = carpeta;
            info.CreateNoWindow = true;
            info.UseShellExecute = false;

            p.StartInfo = info;
            // The tool starts only if its file exists. The process is not waited on, so the
            // message below appears right after the start.
            if (File.Exists(path))
                p.Start();

            MessageBox.Show("Documento impreso", "Impresión", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Collects the digits of the non-empty phones in order; phones "555", "", "777", "" give
        /// "13" and 2 rows. No phones give "0" and 1 row. One phone needs 1 row, two or three need
        /// 2, and four need 3. Only an empty string counts as a missing phone.
        /// </summary>
        int telefonosExistentes(ref string combinaciones, string telefono1, string telefono2, string telefono3, string telefono4)
        {
            combinaciones = (telefono1 == "" ? "" : "1") + (telefono2 == "" ? "" : "2") + (telefono3 == "" ? "" : "3") + (telefono4 == "" ? "" : "4");
            if (combinaciones == "")
                combinaciones = "0";
            switch (combinaciones.Length)
            {
                case 1:
                    return 1;
                case 2:
                    return 2;
                case 3:
                    return 2;
            }
            return 3;
        }
        //Metodo para convertir de numérico a moneda.
        public string enletras(string num)
        {
            //Declara variables de tipo cadena.
            string res = "";

            // A value that does not parse as a double returns an empty string instead of throwing.
            try
            {
                double numeroRaw = Convert.ToDouble(num);
            }
            catch
            {
                return "";
            }

            //Calcula la parte entera en letra.
            long entero = Convert.ToInt64(Math.Truncate(Convert.ToDouble(num)));
            //Evalúa si tiene valores decimales.
            int decimales = Convert.ToInt32(Math.Round((Convert.ToDouble(num) - entero) * 100, 2));
            //Evalúa los decimales.
            if (decimales > 0)
            {
                // Cents come from the fractional part times 100, rounded; 1234.5 gives 50, shown
                // as "50/100". A cent value under ten is written with one digit, so 10.05 gives
                // "5/100", while no cents give "00/100". The integer part is spelled by toText.
                res = " pesos " + decimales.ToString() + "/100 M.N";
            }
            else
            {
                res = " pesos 00/100 M.N";
            }

            //Devuelve la cadena.
            return toText(Convert.ToDouble(entero)) + res;
        }
        /// <summary>
        /// Convierte el valor numérico a texto.
        /// </summary>
        /// <param name="value">Valor numérico para pasarlo a texto.</param>
        /// <returns>Devuelve el número en letra.</returns>
        private string toText(double value)
        {
            //Instancia la variable que regresará el texto.
            string Num2Text = "";
            //Convierte el valor a entero.
            value = Math.Truncate(value);
            //Evalúa el valor.
            if (value == 0)
                Num2Text = "cero";
            else if (value == 1)
                Num2Text = "uno";
            else if (value == 2)
                Num2Text = "dos";
            else if (value == 3)
                Num2Text = "tres";
            else if (value == 4)
                Num2Text = "cuatro";
            else if (value == 5)
                Num2Text = "cinco";
            else if (value == 6)
                Num2Text = "seis";
            else if (value == 7)
                Num2Text = "siete";
            else if (value == 8)
                Num2Text = "ocho";
            else if (value == 9)
                Num2Text = "nueve";
            else if (value == 10)
                Num2Text = "diez";
            else if (value == 11)
                Num2Text = "once";
            else if (value == 12)
                Num2Text = "doce";
            else if (value == 13)
                Num2Text = "trece";
            else if (value == 14)
                Num2Text = "catorce";
            else if (value == 15)
                Num2Text = "quince";
            else if (value < 20)
                Num2Text = "dieci" + toText(value - 10);
            else if (value == 20)
                Num2Text = "veinte";
            else if (value < 30)
                Num2Text = "veinti" + toText(value - 20);
            else if (value == 30)
                Num2Text = "treinta";
            else if (value == 40)
                Num2Text = "cuarenta";
            else if (value == 50)
                Num2Text = "cincuenta";
            else if (value == 60)
                Num2Text = "sesenta";
            else if (value == 70)
                Num2Text = "setenta";
            else if (value == 80)
                Num2Text = "ochenta";
            else if (value == 90)
                Num2Text = "noventa";
            else if (value < 100)
                Num2Text = toText(Math.Truncate(value / 10) * 10) + " y " + toText(value % 10);
            else if (value == 100)
                Num2Text = "cien";
            else if (value < 200)
                Num2Text = "ciento " + toText(value - 100);
            else if (value == 200 || value == 300 || value == 400 || value == 600 || value == 800)
                Num2Text = toText(Math.Truncate(value / 100)) + "cientos";
            else if (value == 500)
                Num2Text = "quinientos";
            else if (value == 700)
                Num2Text = "setecientos";
            else if (value == 900)
                Num2Text = "novecientos";
            else if (value < 1000)
                Num2Text = toText(Math.Truncate(value / 100) * 100) + " " + toText(value % 100);
            else if (value == 1000)
                Num2Text = "mil";
            else if (value < 2000)
                Num2Text = "mil " + toText(value % 1000);
            else if (value < 1000000)
            {
                // Thousands. The leading part is spelled recursively, and the remainder is
                // appended only when non-zero. 25300 becomes "veinticinco" + " mil" +
                // "trescientos", that is "veinticinco mil trescientos".
                Num2Text = toText(Math.Truncate(value / 1000)) + " mil";
                if ((value % 1000) > 0) Num2Text = Num2Text + " " + toText(value % 1000);
            }
            else if (value == 1000000)
                Num2Text = "un millon";
            else if (value < 2000000)
                Num2Text = "un millon " + toText(value % 1000000);
            else if (value < 1000000000000)
            {
                // Millions split the same way on 1000000. 3500000 spells 3 as "tres", adds
                // "millones", then appends the remainder 500000 spelled as "quinientos mil".
                Num2Text = toText(Math.Truncate(value / 1000000)) + " millones ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0) Num2Text = Num2Text + " " + toText((value - Math.Truncate(value / 1000000) * 1000000));
            }
            else if (value == 1000000000000)
                Num2Text = "un billon";
            else if (value < 2000000000000)
                Num2Text = "un billon " + toText((value - Math.Truncate(value / 1000000000000) * 1000000000000));
            else
            {
                // From 2·10^12 upward the split is made on 10^12 with "billones", again appending
                // a non-zero remainder.
                Num2Text = toText(Math.Truncate(value / 1000000000000)) + " billones";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0) Num2Text = Num2Text + " " + toText((value - Math.Truncate(value / 1000000000000) * 1000000000000));
            }
            return Num2Text;
        }
        /// <summary>
        /// Print flags and promissory note settings used by imprimirPDF.
        /// </summary>
        public DataTable obtenerParametros()
        {
            return modelo.obtenerParametros();
        }

        public void cargarReferencia()
        {
            // Reads the observations of the order in _idSql.
            DataTable dt = modelo.obtenerReferencia(_idSql.Text);
            // With no row, the indexing exception is caught and shown with the method name as
            // caption, and the box keeps its previous text.
            try
            {
                _referencia.Text = dt.Rows[0]["referencia"].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cargarReferencia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Sends the order to the commercial system as a document of the remission concept. It
        /// returns false when a warehouse or stock check fails or document creation fails, and true
        /// when generar succeeds.
        /// </summary>
        public async Task<bool> enviarComercial()
        {
            var docDe = documentoModelo();
            string codCliente = "";
            // For document type 3 the client is either the order's client or the configured public
            // client, depending on the clientOrder setting. Any other type uses the order's
            // client.
            if (docDe == 3)
            {
                if (Properties.Settings.Default.clientOrder)
                    codCliente = _codCliente.Text;
                else
                    codCliente = Properties.Settings.Default.codClientePublico;
            }
            else
                codCliente = _codCliente.Text;

            // When the model's flag is true, the stock checks further down are skipped entirely.
            var sinExist = salidaSinExists();
            // Warehouse configured on the remission concept. Every line's warehouse must equal it
            // after trimming.
            var AlmacenConcepto = modelo.getAlmacenConcepto(Properties.Settings.Default.codRemision);
            List<Movimiento> movimientos = new List<Movimiento>();

            for (int i = 0; i < _datos.Rows.Count; i++)
            {
                DataGridViewRow dr = _datos.Rows[i];
                // A blank Cod. Almacén cell falls back to the codigoAlmacen setting.
                var codAlmacen = dr.Cells["Cod. Almacén"].Value.ToString() == ""? Properties.Settings.Default.codigoAlmacen: dr.Cells["Cod. Almacén"].Value.ToString();

                string codigo = dr.Cells["Código"].Value.ToString();
                decimal cantidad = Convert.ToDecimal(dr.Cells["Cantidad"].Value.ToString());
                decimal precioActual = Convert.ToDecimal(dr.Cells["precio1"].Value.ToString());
                
                // The first mismatching line aborts before any stock query or SDK call.
                if (AlmacenConcepto.Trim() != codAlmacen.Trim())
                {
                    MessageBox.Show("EL almacén del movimiento es diferente al configurado en el concepto.", "Enviar a comercial", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Converts the line to base units and keeps the line amount unchanged: 2 units
                // with factor 12 at 240 become 24 units at 20, still 480. A zero factor makes the
                // decimal division throw.
                var factor = modelo.GetFactorConversion(codigo, dr.Cells["idUnidad"].Value.ToString());
                cantidad *= factor;
                precioActual /= factor;
                // Neto, Total and UltCosto are kept for validarDocumentos and consignacion. The
                // stock fields are filled later by validarExistencias.
                movimientos.Add(new Movimiento()
                {
                    Id = Convert.ToInt32(dr.Cells["idSql"].Value.ToString()),
                    IdProducto = Convert.ToInt32(dr.Cells["CIDPRODUCTO"].Value.ToString()),
                    CodProducto = codigo,
                    NomProducto = dr.Cells["Producto"].Value.ToString(),
                    Fecha = DateTime.Now,
                    Precio = precioActual,
                    Neto = Convert.ToDecimal(dr.Cells["Precio"].Value.ToString()),
                    Total = Convert.ToDecimal(dr.Cells["Total"].Value.ToString()),
                    UltCosto = Convert.ToDecimal(dr.Cells["Costo"].Value.ToString()),
                    Unidades = cantidad,
                    CodAlmacen = codAlmacen,
                });
            }

            // The total is parsed from the label by turning '$' into a space and trimming;
            // "$1,234.50" becomes 1234.50, group separator included.
            Documento doc = new Documento()
            {
                Id = Convert.ToInt32(_idSql.Text),
                CodAgente = agente, //Si el pedido se recupera en comercial antes que se cargue la información del contacto esto fallará.
                CodClienteProv = codCliente,
                CodConcepto = Properties.Settings.Default.codRemision,
                DocumentoDe = docDe,
                Fecha = DateTime.Now,
                Total = Convert.ToDecimal(_total.Text.Replace('$',' ').Trim()),
                Observaciones = _referencia.Text,
                Serie = Properties.Settings.Default.serieRemision,
                movimientos = movimientos
            };

            // Stock is checked only when the selling-without-stock flag is false and consignments
            // are not being created. Otherwise both results stay true.
            bool notConsigna = true , notTodo = true;
            if (!sinExist && !Properties.Settings.Default.CrearConsignas)
            {
                // For any remission concept other than "2", warehouse 999 is checked first. The
                // general check runs only if that one passes.
                if (Properties.Settings.Default.codRemision != "2") {
                    notConsigna = validarExistencias(ref movimientos, true);
                }
                if (notConsigna)
                {
                    notTodo = validarExistencias(ref movimientos);
                }
            }
            // A failed 999 check blocks the send for every document type.
            if (!notConsigna)
            {
                mostrarExistencias(movimientos, true);//Mostrar esta ventana de lso producto sin existencias
                return false;
            }
            // A failed general check blocks the send unless the document type is 2.
            if (docDe != 2 && !notTodo)
            {
                mostrarExistencias(movimientos);
                return false;
            }
            

            // All checks passed, so the document is created and verified.
            return await generar(doc);
        }
        /// <summary>
        /// Shows the products of movs in a dialog with quantity and stock. For warehouse 999 a
        /// product counts as sufficient when its stock is not negative; otherwise when stock is at
        /// least the quantity. The stock shown is the one validarExistencias read for each
        /// movement.
        /// </summary>
        private void mostrarExistencias(List<Movimiento> movs,bool esAlmacen999=false)
        {
            DataTable dtExist = new DataTable();
            dtExist.Columns.Add("CCODIGOPRODUCTO");
            dtExist.Columns.Add("CNOMBREPRODUCTO");
            dtExist.Columns.Add("cantidad");
            dtExist.Columns.Add("existencia");
            dtExist.Columns.Add("existenciaSuficiente",typeof(Boolean));

            for (int i = 0; i < movs.Count; i++)
            {
                // Shows the stock that validarExistencias stored on the movement in the matching
                // mode.
                decimal existencia = esAlmacen999? movs[i].Existencia999 : movs[i].Existencia;
                decimal cant = movs[i].Unidades;
                string cod = movs[i].CodProducto;
                // Runs one product-name query per movement.
                string nombre = modelo.obtenerProducto(cod);
                DataRow drEx = dtExist.NewRow();
                drEx["CCODIGOPRODUCTO"] = cod;
                drEx["CNOMBREPRODUCTO"] = nombre;
                drEx["cantidad"] = cant;
                drEx["existencia"] = existencia;
                // Uses the same rule as validarExistencias: non-negative stock in 999 mode,
                // otherwise stock at least equal to the quantity.
                drEx["existenciaSuficiente"] = esAlmacen999? existencia >= 0: existencia >= cant;
                dtExist.Rows.Add(drEx);
            }
            var frmEx = new frmProductoExistencia(dtExist);
            // The warning appears before the modal dialog listing the products.
            if (esAlmacen999)
                MessageBox.Show("No se pudo mandar a comercial por falta de existencia de los siguientes productos en el almacén de mercancia en consignación.", "Falta de existencia almacén 999", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("No se pudo mandar a comercial por falta de existencia en los siguientes productos.", "Falta de existencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            frmEx.ShowDialog();
        }

        /// <summary>
        /// Returns false if any movement fails. In the general check a movement fails when its
        /// units exceed current stock; with warehouse 999 it fails when stock there is negative. A
        /// product with no stock row counts as zero stock. The stock read is written into every
        /// movement, whether it fails or not.
        /// </summary>
        private bool validarExistencias(ref List<Movimiento> movs, bool esAlmacen999 = false)
        {
            bool todoBien = true;
            string AlmacenFilter = "";
            // "999" limits the stock query to that warehouse. The general check passes an empty
            // filter.
            if (esAlmacen999)
                AlmacenFilter = "999";
            for (int i = 0; i < movs.Count; i++)
            {
                // The loop goes on after a failure, so every movement gets its stock value for the
                // dialog.
                var dtExist = modelo.obtenerExistenciaActual(movs[i].CodProducto, AlmacenFilter);
                decimal existActual = 0;
                if (dtExist.Rows.Count > 0)
                {
                    // Only the first stock row is used, and no row counts as zero stock.
                    existActual = Convert.ToDecimal(dtExist.Rows[0]["existencia"].ToString());
                }
                decimal cantiMov = movs[i].Unidades;
                // The value is written onto the Movimiento objects that the caller's list shares,
                // so mostrarExistencias sees it afterwards.
                if (!esAlmacen999)
                {
                    movs[i].Existencia = existActual;
                    if (cantiMov > existActual)
                    {
                        todoBien = false;
                    }
                }
                else
                {
                    movs[i].Existencia999 = existActual;
                    if (existActual < 0)
                    {
                        todoBien = false;
                    }
                }
                

            }
            return todoBien;
        }

        private bool salidaSinExists()
        {
            // The model's selling-without-stock flag.
            return modelo.obtenerVenderSinExistencia();
        }

        /// <summary>
        /// Creates the remission document and its movements from doc, marks the order and then
        /// verifies the result. Returns false on any shown failure; a failure setting the
        /// observations throws.
        /// </summary>
        private async Task<bool> generar(Documento doc)
        {
            // Shortages are raised as a separate consignment document before the remission, except
            // for document type 2.
            if (Properties.Settings.Default.CrearConsignas && doc.DocumentoDe != 2)
            {
                consignacion(doc.movimientos);
            }

            int lError = 0;
            General.FInicioSesionSDKCONTPAQi(Properties.Settings.Default.usuarioSDK, Properties.Settings.Default.passSDK);
            lError = Empresas.FAbreEmpresa(Properties.Settings.Default.empresaRuta);
            double aFolioNuevo = 0;
            StringBuilder nFolio = new StringBuilder(12);

            if (lError != 0)
            {
                MessageBox.Show("Error: No puede abrir la empresa", "Documento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // The folio comes from the remission concept's sequence.
            lError = Documentos.FSiguienteFolio(Properties.Settings.Default.codRemision, nFolio, ref aFolioNuevo);
            if (lError != 0)
            {
                MessageBox.Show("Error: " + string.Format(General.RError(lError)), "Documento Siguente folio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // This header sets only concept, series, folio, date, client and agent.
            tDocumento aDocRec = new tDocumento()
            {
                aCodConcepto = doc.CodConcepto,
                aSerie = doc.Serie,
                aFolio = aFolioNuevo,
                aFecha = doc.Fecha.ToString("MM/dd/yyyy"),
                aCodigoCteProv = doc.CodClienteProv,
                aCodigoAgente = doc.CodAgente
            };
            int iDocRec = 0;
            lError = Documentos.FAltaDocumento(ref iDocRec, ref aDocRec);
            if (lError != 0)
            {
                MessageBox.Show("Error: " + string.Format(General.RError(lError)), "Documento", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }


            // Writes the observations to the COBSERVACIONES field. A nonzero result throws rather
            // than returning false.
            lError = Documentos.FSetDatoDocumento("COBSERVACIONES", doc.Observaciones);
            if (lError != 0)
            {
                throw new Exception(string.Format("Error: {0}", General.RError(lError)));
            }

            for (int i = 0; i < doc.movimientos.Count; i++)
            {
                tMovimiento aMovimiento = new tMovimiento()
                {
                    aCodAlmacen = doc.movimientos[i].CodAlmacen,
                    aCodProdSer = doc.movimientos[i].CodProducto,
                    aUnidades = Convert.ToDouble(doc.movimientos[i].Unidades),
                    aPrecio = Convert.ToDouble(doc.movimientos[i].Precio)
                };
                int iMovimiento = 0;
                // On the first rejected movement the document is unlocked and false is returned.
                // Later movements are not added.
                if (Movimientos.FAltaMovimiento(iDocRec, ref iMovimiento, ref aMovimiento) != 0)
                {
                    MessageBox.Show("Error: no se puede agregar el producto\n" + doc.movimientos[i].CodProducto, "Documento Movimiento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Documentos.FDesbloqueaDocumento();
                    return false;
                }
                // Keeps the SDK movement id so that validarDocumentos can match it against the
                // stored document.
                doc.movimientos[i].IdComercial = iMovimiento;
            }

            Documentos.FDesbloqueaDocumento();

            // The order is marked with the document id, "serie folio" text, series, folio and type
            // before verification, so an order that fails verification is still marked.
            modelo.actualizarVenta(_idSql.Text, iDocRec.ToString(), aDocRec.aSerie + " " + aFolioNuevo.ToString(), iDocRec, Properties.Settings.Default.serieRemision, aFolioNuevo, doc.DocumentoDe.ToString());
            doc.IdComercial = iDocRec;
            string mensaje = "";
            // A mismatch shows the message set by validarDocumentos and flags the order through
            // pedidoConError.
            lError = validarDocumentos(doc, ref mensaje);
            if (lError != 0)
            {
                MessageBox.Show("Error en la creación documento " + doc.IdComercial + "\nDocumento: " + nFolio + " " + aFolioNuevo + "\n" + mensaje, "Creación de documentos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                modelo.pedidoConError(doc.IdComercial);
                return false;
            }
            MessageBox.Show("Documento con serie y folio " + aDocRec.aSerie + " " + aFolioNuevo.ToString() + " realizado con éxito", "Documento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return true;
        }

        /// <summary>
        /// Returns 1 when the stored document differs from what was sent, otherwise 0. Details go
        /// to the order or to each movement through the model, and mensaje keeps the last message.
        /// </summary>
        private int validarDocumentos(Documento doc, ref string mensaje)
        {
            // Re-reads the created document from the commercial side by its id.
            Documento docTemp = modelo.RevisarDocumento(doc.IdComercial.ToString());
            int returnValue = 0;
            string EstadoPedido = "";

            #region VALIDACIÓMN DE MOVIMIENTOS
            int i1 = 0;
            while (doc.movimientos.Count != i1)
            {
                // A different movement count ends the check at once and records the error on the
                // order. With no movements the loop never runs and 0 is returned.
                if (doc.movimientos.Count != docTemp.movimientos.Count)
                {
                    mensaje = "No se registraron la misma cantidad de movimientos";
                    returnValue = 1;
                    EstadoPedido = "Enviado con error: No se registraron la misma cantidad de movimientos.";
                    modelo.detallePedido(doc.Id, EstadoPedido);
                    return returnValue;
                }

                Movimiento m = doc.movimientos[i1];
                Movimiento mTemp = docTemp.movimientos[i1];
                i1++;
                // Movements are paired by position. Equal ids then compare prices and totals;
                // different ids mean this movement was not registered.
                if (m.IdComercial == mTemp.IdComercial)
                {
                    // The price check uses the sent converted price against the line's last cost.
                    // The recorded text also shows the stored price.
                    if (m.Precio < m.UltCosto)
                    {
                        mensaje = "El precio del producto " + m.CodProducto + " es menor al último costo";
                        returnValue = 1;
                        EstadoPedido = $"Enviado con error: El precio del producto fue cambiado (${m.Precio} -> ${mTemp.Precio}) porque estaba debajo del Margen de Utilidad.";
                        modelo.detalleMovimiento(m.Id, EstadoPedido);
                    }
                    else if(m.Total != mTemp.Total)
                    {
                        mensaje = "El total del producto " + m.CodProducto + " no es el correcto";
                        returnValue = 1;
                        EstadoPedido = $"Enviado con error: El movimiento se registró con un total diferente (${m.Total} -> ${mTemp.Total}).";
                        modelo.detalleMovimiento(m.Id, EstadoPedido);
                    }
                }
                else
                {
                    // The loop continues after each error, so every movement gets its own detail.
                    mensaje = "No se registró el movimiento con el producto " + m.CodProducto;
                    returnValue = 1;
                    EstadoPedido = "Enviado con error: El movimiento no se registró en comercial.";
                    modelo.detalleMovimiento(m.Id, EstadoPedido);
                }
            }
            // Returns 1 if any movement failed.
            if (returnValue == 1)
                return returnValue;
            #endregion
            return 0;
        }

        /// <summary>
        /// For each movement, any quantity beyond the stock in its warehouse is collected for
        /// consignment, at its last cost. Negative stock counts as zero.
        /// </summary>
        private void consignacion(List<Movimiento> movs)
        {
            List<listaConsigna> aConsigna = new List<listaConsigna>();

            for (int i = 0; i < movs.Count; i++)
            {
                decimal cant = movs[i].Unidades;
                string cod = movs[i].CodProducto;
                string codAlmacen = movs[i].CodAlmacen;
                DataTable dtExist = modelo.obtenerExistenciaActual(cod,codAlmacen);
                decimal exists;
                // 10 units against stock 4 consign 6. Against stock -3 the stock is taken as 0, so
                // all 10 are consigned.
                exists = 0;
                if (dtExist.Rows.Count != 0)
                    exists = decimal.Parse(dtExist.Rows[0]["existencia"].ToString());
                exists = exists < 0 ? 0 : exists;
                if (cant > exists)
                {
                    try
                    {
                        aConsigna.Add(new listaConsigna()
                        {
                            codProducto = cod,
                            codAlmacen = codAlmacen,
                            cantidad = Convert.ToDecimal(cant - exists),
                            precio = movs[i].UltCosto
                        });
                    }
                    catch (Exception ex)
                    {
                        // If an entry cannot be built, the message is shown and the method returns
                        // without creating any consignment.
                        MessageBox.Show("Error 275: " + ex.Message);
                        return;
                    }
                }
            }
            // The consignment document is created only when some line falls short.
            if (aConsigna.Count > 0)
            {
                crearConsigna(aConsigna);
            }
        }

        public int documentoModelo()
        {
            // Document type of the remission concept, converted to int for the branches in
            // enviarComercial and generar.
            var docDe =  modelo.obtenerDocumentoModelo(Properties.Settings.Default.codRemision);
            return Convert.ToInt32(docDe);
        }
    }
}
