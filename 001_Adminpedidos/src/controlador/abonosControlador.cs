/*
 * Drives the abonos of an order: it loads and formats the grid, records a new abono and its
 * balance through abonosModelo, and turns the order into a document through the CSInformatica SDK.
 * facturar may first call entradaAlmacen to create an entry document. It then starts the session,
 * opens the company, takes the next folio, creates the document and one movement per order row,
 * records the result with the model and unlocks the document. Depending on the step, an SDK
 * failure either throws or shows a MessageBox and stops.
 */
using Admin_pedidos.modelo;
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CSInformatica.SDKCom;
using CSInformatica.SDKCom.Estructuras;
namespace Admin_pedidos.controlador
{
    class abonosControlador
    {
        private abonosModelo modelo;
        private TextBox _abonos;
        private ComboBox _metodo;
        private DataGridView _datos;
        /// <summary>
        /// campos must hold, in order, the ComboBox for _metodo, the TextBox for _abonos and the
        /// DataGridView; other types throw InvalidCastException.
        /// </summary>
        public abonosControlador(object[] campos)
        {
            _metodo = (ComboBox)campos[0];
            _abonos = (TextBox)campos[1];
            _datos = (DataGridView)campos[2];

            modelo = new abonosModelo();
        }
        /// <summary>
        /// Column indexes are fixed, so the model's table needs at least four columns. Column 3 is
        /// shown as currency in the current culture.
        /// </summary>
        internal void cargarDatos(string id)
        {
            _datos.DataSource = modelo.cargarDatos(id);
            _datos.Columns[3].DefaultCellStyle.Format = "C";
            _datos.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _datos.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        }
        internal bool registrarAbono(string id, double nuevoPen)
        {
            // Fields go in the order nuevoAbono receives them: today as dd/MM/yyyy, id, the
            // usuarioSDK setting, the selected item's text and the raw text of _abonos, which is
            // not checked here. A null SelectedItem throws NullReferenceException.
            object[] datos = { DateTime.Now.ToString("dd/MM/yyyy"), id, Properties.Settings.Default.usuarioSDK, _metodo.SelectedItem.ToString(), _abonos.Text };
            if (modelo.nuevoAbono(datos))
            {
                // The balance and grid change only after nuevoAbono succeeds; nuevoPen is turned
                // into text with the current culture.
                modelo.actualizarSaldo(nuevoPen.ToString(), id);
                cargarDatos(id);
            }
            else
            {
                return false;
            }
            return true;
        }
        public bool facturar(string id, string codCliente, string total)
        {
            // The same table feeds both the entry movements and the invoice movements, so it needs
            // CCODIGOPRODUCTO, cantidad, precio, costo, idUnidad and Producto columns.
            DataTable datos = modelo.datosFactura(id);
            if (validarSalida(id))
            {
                // entradaAlmacen reports its own failures and returns without throwing, so
                // invoicing continues even when the entry was not created.
                entradaAlmacen(datos);
            }

            string ConceptoDC = Properties.Settings.Default.ConceptoFactura;
            string Serie = Properties.Settings.Default.serieFactura;

            int lError = 0;
            double Folio = 0;
            StringBuilder cserie = new StringBuilder(12);

            Sesion.iniciarSesion();

            // A failure opening the company throws. Later failures in folio or document creation
            // show a message and return false.
            lError = Empresas.FAbreEmpresa(Properties.Settings.Default.empresaRuta);
            if (lError != 0)
                throw new Exception(String.Format("Error al abrir empresa: {0}", General.RError(lError)));

            // The series returned in cserie is ignored; the document takes the configured invoice
            // series.
            lError = Documentos.FSiguienteFolio(ConceptoDC, cserie, ref Folio);
            if (lError != 0)
            {
                MessageBox.Show(General.RError(lError));
                return false;
            }


            // The date goes out as MM/dd/yyyy, unlike the dd/MM/yyyy text stored by
            // registrarAbono.
            tDocumento Documento = new tDocumento
            {
                aCodConcepto = ConceptoDC,
                aSerie = Serie,
                aFolio = Folio,
                aFecha = DateTime.Now.ToString("MM/dd/yyyy"),
                aCodigoCteProv = codCliente
            };
            int lIdDocumento = 0;

            lError = Documentos.FAltaDocumento(ref lIdDocumento, ref Documento);
            if (lError != 0)
            {
                MessageBox.Show(General.RError(lError), "Error tipo de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
           
                for (int i = 0; i < datos.Rows.Count; i++)
                {
                    // precio has '$' trimmed from both ends before parsing in the current culture,
                    // so "$125.50" gives 125.5 under a culture with '.' decimals.
                    tMovimiento Movimiento = new tMovimiento
                    {
                        aCodAlmacen = Properties.Settings.Default.codigoAlmacen,
                        aCodProdSer = datos.Rows[i]["CCODIGOPRODUCTO"].ToString(),
                        aUnidades = Convert.ToDouble(datos.Rows[i]["cantidad"].ToString()),
                        aPrecio = Double.Parse(datos.Rows[i]["precio"].ToString().Trim('$'))
                    };
                    int lIdMovimiento = 0;
                    int Error = Movimientos.FAltaMovimiento(lIdDocumento, ref lIdMovimiento, ref Movimiento);
                    if (Error != 0)
                    {
                        // Throwing here leaves the document already created and without the
                        // remaining movements; the document is unlocked first.
                        Documentos.FDesbloqueaDocumento();
                        throw new Exception(String.Format("Error al crear movimiento: {0}", General.RError(Error)));
                    }
                    // Each new movement id is paired with the row's idUnidad so the model can set
                    // its unit.
                    modelo.actualizarUnidadMedida(lIdMovimiento.ToString(), datos.Rows[i]["idUnidad"].ToString());
                }
           
            // The folio text joins the series and number with a space; for example, series "F" and
            // folio 15 give "F 15".
            modelo.ventafacturada(id,lIdDocumento.ToString(),Documento.aSerie+" "+Folio.ToString(), total);
            modelo.movimientoFactura(id);
            MessageBox.Show("Se generó correctamente el documento folio : " + Documento.aSerie + " " + Folio.ToString(),"Exitoso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Documentos.FDesbloqueaDocumento();
            return true;
        }
        /// <summary>
        /// True when the order already has its document in the accounting system (its invoice).
        /// </summary>
        internal bool facturado(string id)
        {
            DataTable pedido = modelo.salidaAlmacen(id);
            // No rows gives false; a NULL comercial value throws InvalidCastException.
            return pedido.Rows.Count > 0 && Convert.ToInt32(pedido.Rows[0]["comercial"]) != 0;
        }
        bool validarSalida(string id)
        {
            DataTable dt_entrada = modelo.salidaAlmacen(id);
            if (dt_entrada.Rows.Count > 0)
            {
                // Returns true only when the first column of the first row reads 1; an empty or
                // non-numeric value throws FormatException.
                if (Convert.ToInt32(dt_entrada.Rows[0][0].ToString()) == 1)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Creates an entry document with the codEntrada concept and serieEntrada series, with one
        /// movement per row that uses costo as the unit cost. Every failure is shown in a
        /// MessageBox and ends the method without throwing.
        /// </summary>
        internal void entradaAlmacen(DataTable dt)////ENTRADA ALMACEN
        {
            int lError = 0;
            int lIdDocumento = 0;
            double Folio = 0;
            StringBuilder cserie = new StringBuilder(12);

            // Iniciamos sesion 
            Sesion.iniciarSesion();

            //Abrimos la Empresa
            lError = Empresas.FAbreEmpresa(Properties.Settings.Default.empresaRuta);
            if (lError != 0)
            {
                MessageBox.Show("Error: No puede abrir la empresa", "Remisión", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //Obtenemos siguiente folio
            lError = Documentos.FSiguienteFolio(Properties.Settings.Default.codEntrada, cserie, ref Folio);
            if (lError != 0)
            {
                MessageBox.Show("Error: " + String.Format(General.RError(lError)), "Remisión Siguente folio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

                //Creamos un objeto para el documento 
                tDocumento Documento = new tDocumento();

                //Datos del documento
                Documento.aCodConcepto = Properties.Settings.Default.codEntrada;
                Documento.aSerie = Properties.Settings.Default.serieEntrada;
                Documento.aFolio = Folio;
                Documento.aFecha = DateTime.Now.ToString("MM/dd/yyyy");

                //Agregamos el documento 

            lError = Documentos.FAltaDocumento(ref lIdDocumento, ref Documento);
            if (lError != 0)
            {
                MessageBox.Show("Error: " + String.Format(General.RError(lError)), "Remisión documento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //Creamos un objeto para los movimientos del documento


            for (int i = 0; i < dt.Rows.Count; i++)
                {

                    tMovimiento Movimiento = new tMovimiento();

                    Movimiento.aCodAlmacen = Properties.Settings.Default.codigoAlmacen;
                    Movimiento.aCodProdSer = dt.Rows[i]["CCODIGOPRODUCTO"].ToString();
                    // Unlike precio in facturar, cantidad and costo are parsed without trimming
                    // '$', so a currency symbol in them throws FormatException.
                    Movimiento.aUnidades = double.Parse(dt.Rows[i]["cantidad"].ToString());
                    Movimiento.aCosto = double.Parse(dt.Rows[i]["costo"].ToString());

                    //Agregamos los movimientos
                    int lIdMovimiento = 0;
                    lError = Movimientos.FAltaMovimiento(lIdDocumento, ref lIdMovimiento, ref Movimiento);
                    if (lError != 0)
                    {
                         StringBuilder mensaje = new StringBuilder(512);
                         // FError writes the SDK's text for the code into the 512-character buffer
                         // that is shown next.
                         CSInformatica.SDKCom.General.FError(lError, mensaje, 512);
                         MessageBox.Show("Error: " + mensaje, "Remisión documento", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    MessageBox.Show("Error: no se puede agregar el producto\n" + dt.Rows[i]["Producto"].ToString(),"Salida Movimiento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning here leaves a partial entry document in place, unlocked.
                    Documentos.FDesbloqueaDocumento();
                    return;
                }
               
                }

            System.Windows.Forms.MessageBox.Show("Se guardo la entrada de almacen","Entrada almacén",MessageBoxButtons.OK,MessageBoxIcon.Information);

            // The document is unlocked after all movements are added.
            Documentos.FDesbloqueaDocumento();
        }

    }
}
