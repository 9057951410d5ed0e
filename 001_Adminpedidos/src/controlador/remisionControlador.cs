/*
 * Lists invoices from remisionModelo in a grid, lets the user tick rows, and posts the ticked ones
 * as documents through the CSInformatica SDK. cargarDatos has to run first, because it adds the
 * cCheck column and the hidden id and code columns that the other methods read. enviarComercial
 * turns the ticked rows into Documento objects with converted movements and keeps a running
 * per-product total for stock checks. generar then posts each document and its movements, writes
 * the SDK ids back through the model, and calls validarDocumentos to compare what was stored with
 * what was sent. The grid, progress bar, label and model are shared by all the methods.
 */
using Admin_pedidos.controlador;
using Admin_pedidos.modelo;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.Properties;
using Admin_pedidos.vistas;
using CSInformatica.SDKCom;
using CSInformatica.SDKCom.Estructuras;
using CSInformatica.SDKCom.Modelos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.controlador
{
    /// <summary>
    /// Drives the remission workflow for one form: the grid supplies the selection and the progress
    /// bar and label show how far posting has got.
    /// </summary>
    class remisionControlador
    {
        /// <summary>
        /// Handles every data read and write-back: invoices, movements, stock, conversion factors,
        /// and error details for orders and movements.
        /// </summary>
        remisionModelo modelo;
        ProgressBar _progreso;
        Label _lpro;
        DataGridView _datos;
        /// <summary>
        /// campos must hold the grid, the progress bar and the label in that order; any other type
        /// at a position throws InvalidCastException on the cast.
        /// </summary>
        public remisionControlador(Object[] campos)
        {
            _datos = (DataGridView)campos[0];
            _progreso = (ProgressBar)campos[1];
            _lpro = (Label)campos[2];

            modelo = new remisionModelo();
        }
        public void cargarDatos()
        {
            // Clearing the columns first removes the cCheck column from an earlier load, so
            // reloading does not add a second checkbox column.
            _datos.Columns.Clear();
            // Each column named below must come back in this data; if one is missing, the indexer
            // returns null and the property access throws.
            _datos.DataSource = modelo.obtenerFacturas();


            // The checkbox column is unbound, so the ticks live only in the grid and are lost when
            // cargarDatos rebinds.
            var datagridviewCheckBoxColumn = new DataGridViewCheckBoxColumn();
            datagridviewCheckBoxColumn.ValueType = typeof(bool);
            datagridviewCheckBoxColumn.Name = "cCheck";
            datagridviewCheckBoxColumn.HeaderText = "Seleccionar";
            _datos.Columns.Add(datagridviewCheckBoxColumn);

            // These hidden columns still carry the ids, agent, client and reference that
            // enviarComercial reads from each ticked row.
            _datos.Columns["idSql"].Visible = false;
            _datos.Columns["CCODIGOAGENTE"].Visible = false;
            _datos.Columns["CCODIGOCLIENTE"].Visible = false;
            _datos.Columns["idPedido"].Visible = false;
            _datos.Columns["idAgente"].Visible = false;
            _datos.Columns["referencia"].Visible = false;
            _datos.Columns["Serie"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Folio"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Fecha"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Total"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // Format "C" shows Total as currency in the current culture; the cell value itself
            // stays numeric for the later Convert.ToDecimal.
            _datos.Columns["Total"].DefaultCellStyle.Format = "C";
            _datos.Columns["Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _datos.Columns["cCheck"].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
        }
        /// <summary>
        /// Returns true only when the model reports no inactive product among the ticked invoices
        /// in the configured warehouse; a null answer returns false without a message.
        /// </summary>
        public bool validarProductos()
        {
            List<int> listaFacturas = new List<int>();

            for (int i = 0; i < _datos.Rows.Count; i++)
            {
                // EditedFormattedValue is read so a checkbox still being edited counts as ticked
                // before its value is committed.
                if (Convert.ToBoolean(_datos.Rows[i].Cells["cCheck"].EditedFormattedValue))
                {
                    listaFacturas.Add(Convert.ToInt32(_datos.Rows[i].Cells["idSql"].Value.ToString()));
                }
            }
            // The ids go to the model as one comma-separated string, e.g. invoices 12 and 15
            // become "12,15"; with nothing ticked the string is empty.
            List<Producto> productosActivos = this.modelo.getProductoInactivos(string.Join(",", listaFacturas), Settings.Default.codigoAlmacen);
            if (productosActivos == null) return false;
            if (productosActivos.Count > 0)
            {
                // Each reported product appears by name on its own line under the heading text.
                string mensaje = string.Join("\n", productosActivos.Select(x => x.Nombre));
                MessageBox.Show("Los siguientes productos se encuentran inactivos: \n" + mensaje, "Existen productos inactivos");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds all documents first and returns false before any posting if a warehouse check or
        /// a stock check fails; only then does it call generar, whose result it returns.
        /// </summary>
        public async Task<bool> enviarComercial()
        {
            // The document kind sets two things later on: kind 3 can swap in the public client
            // code, and kind 2 skips the consumption stock check.
            int docDe = this.documentoModelo();
            _progreso.Visible = true;
            // The maximum is the total row count, not the number of ticked rows, and generar sets
            // the value once per document.
            _progreso.Maximum = _datos.Rows.Count;
            _lpro.Visible = true;
            _lpro.Text = "Enviando documentos";
            // Refresh repaints the label right away, because the loop below runs on the UI thread
            // without yielding.
            _lpro.Refresh();
            // When this flag is true, every stock check below is skipped and movs999 stays empty.
            bool vender_sin_existencia = this.salidaSinExists();
            List<Documento> documentos = new List<Documento>();
            List<Movimiento> movs999 = new List<Movimiento>();
            for (int i = 0; i < _datos.Rows.Count; i++)
            {
                if (Convert.ToBoolean(_datos.Rows[i].Cells["cCheck"].EditedFormattedValue))
                {
                    string codCliente;
                    // For kind 3 the row's own client is used only when clientOrder is set;
                    // otherwise every document gets the public client code from settings.
                    if (docDe == 3)
                    {
                        if (Settings.Default.clientOrder)
                            codCliente = _datos.Rows[i].Cells["CCODIGOCLIENTE"].Value.ToString();
                        else
                            codCliente = Settings.Default.codClientePublico;
                    }
                    else
                        codCliente = _datos.Rows[i].Cells["CCODIGOCLIENTE"].Value.ToString();

                    string idFactura = _datos.Rows[i].Cells["idSql"].Value.ToString();
                    // This is the warehouse of the remission concept, and every movement of every
                    // ticked invoice has to match it.
                    string almConcepto = this.modelo.getAlmacenConcepto(Settings.Default.codRemision);
                    DataTable movs = this.modelo.obtenerMovimiento(idFactura);
                    List<Movimiento> movimientos = new List<Movimiento>();
                    for (int j = 0; j < movs.Rows.Count; j++)
                    {
                        // A movement with an empty warehouse falls back to the configured
                        // warehouse code before the comparison.
                        string codAlm = movs.Rows[j]["almacen"].ToString() == "" ? Settings.Default.codigoAlmacen : movs.Rows[j]["almacen"].ToString();

                        // Both codes are trimmed before comparing. A mismatch ends the whole send
                        // at this point, and nothing has been posted yet.
                        if (almConcepto.Trim() != codAlm.Trim())
                        {
                            MessageBox.Show("EL almacén del movimiento es diferente al configurado en el concepto.", "Enviar a comercial", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        int idProducto = Convert.ToInt32(movs.Rows[j]["idProducto"].ToString());
                        string codProducto = movs.Rows[j]["CCODIGOPRODUCTO"].ToString();
                        decimal unidades = Convert.ToDecimal(movs.Rows[j]["cantidad"].ToString());
                        decimal existencia = Convert.ToDecimal(movs.Rows[j]["existencia"].ToString());
                        decimal existencia999 = Convert.ToDecimal(movs.Rows[j]["existencia999"].ToString());
                        decimal precio = Convert.ToDecimal(movs.Rows[j]["precio"].ToString());
                        // Quantity and price are moved into the product's base unit so the line
                        // total stays the same: 2 boxes at 120 with factor 12 become 24 units at
                        // 10. A factor of zero makes the decimal division throw.
                        decimal factorConversion = this.modelo.GetFactorConversion(codProducto, movs.Rows[j]["idUnidad"].ToString());
                        unidades *= factorConversion;
                        precio = precio / factorConversion;

                        movimientos.Add(new Movimiento()
                        {
                            Id = Convert.ToInt32(movs.Rows[j]["idSql"].ToString()),
                            IdProducto = idProducto,
                            CodProducto = codProducto,
                            CodAlmacen = codAlm,
                            NomProducto = movs.Rows[j]["CNOMBREPRODUCTO"].ToString(),
                            Unidades = unidades,
                            Existencia = existencia,
                            Existencia999 = existencia999,
                            Precio = precio,
                            UltCosto = Convert.ToDecimal(movs.Rows[j]["UltCosto"].ToString()),
                            Neto = Convert.ToDecimal(movs.Rows[j]["precioNeto"].ToString()),
                            Total = Convert.ToDecimal(movs.Rows[j]["total"].ToString()),
                            Fecha = DateTime.Now
                        });

                        // validación de existencias

                        if (!vender_sin_existencia && !Settings.Default.CrearConsignas)
                        {
                            // movs999 holds one entry per product across all ticked invoices, so
                            // stock is checked against the combined quantity and not against each
                            // invoice on its own.
                            var lstMov = movs999.Where(x => x.IdProducto == idProducto).ToList();
                            if (lstMov.Count == 0)
                            {
                                // The first entry for a product is a copy of the invoice's line,
                                // so adding units to it later leaves what that invoice sends alone.
                                lstMov.Add(new Movimiento() { IdProducto = idProducto, CodProducto = codProducto, NomProducto = movimientos[j].NomProducto, Unidades = unidades });
                                // Stock values are overwritten by the latest row of the product,
                                // so the entry keeps the last figures read.
                                lstMov[0].Existencia = existencia;
                                lstMov[0].Existencia999 = existencia999;
                                movs999.Add(lstMov[0]);
                            }
                            else
                            {
                                // The same object is removed and added back with more units, so it
                                // moves to the end of the list: 5 units on one invoice plus 3 on
                                // another give one entry of 8.
                                movs999.Remove(lstMov[0]);
                                lstMov[0].Unidades += unidades;
                                lstMov[0].Existencia = existencia;
                                lstMov[0].Existencia999 = existencia999;
                                movs999.Add(lstMov[0]);
                            }
                        }
                    }

                    // Folio and Total are parsed from the grid's display values, and each document
                    // keeps its own list of converted movements.
                    documentos.Add(new Documento()
                    {
                        Id = Convert.ToInt32(idFactura),
                        DocumentoDe = docDe,
                        CodConcepto = Settings.Default.codRemision,
                        CodAgente = _datos.Rows[i].Cells["CCODIGOAGENTE"].Value.ToString(),
                        Serie = _datos.Rows[i].Cells["Serie"].Value.ToString(),
                        Folio = Convert.ToDouble(_datos.Rows[i].Cells["Folio"].Value.ToString()),
                        Fecha = DateTime.Now,
                        CodClienteProv = codCliente,
                        Total = Convert.ToDecimal(_datos.Rows[i].Cells["Total"].Value.ToString()),
                        Observaciones = _datos.Rows[i].Cells["referencia"].Value.ToString(),
                        movimientos = movimientos
                    });
                }
            }

            // Validar Existencias en 999

            bool esConsumo = true;
            // Both flags start true, so skipping the checks (selling without stock or creating
            // consignments) lets every document through.
            bool existenciaSuficiente = true;
            if (!vender_sin_existencia && !Settings.Default.CrearConsignas)
            {
                // Concept code "2" skips the warehouse-999 check, and the consumption check runs
                // only after the 999 check has passed.
                if (Settings.Default.codRemision != "2")
                    existenciaSuficiente = this.validarExistencias(movs999, true);

                if (existenciaSuficiente)
                    esConsumo = this.validarExistencias(movs999, false);
            }

            // A 999 failure shows one table of all accumulated products with a per-product flag,
            // then stops.
            if (!existenciaSuficiente)
            {
                this.mostrarExistenciasProductos(movs999);
                return false;
            }
            // documento que se esta generando. No puede ser Orden de Venta, y debe tener 
            // existencias
            if (docDe != 2 && !esConsumo)
            {
                // The form receives both the documents and the accumulated product totals, so the
                // user can see which invoices the shortfall affects.
                this.mostrarExistencias(documentos, movs999);
                return false;
            }
            // The success message appears only when generar returns true; generar shows its own
            // messages on failure.
            bool estado = generar(documentos);
            if (estado)
            {
                MessageBox.Show("Documento realizado con éxito",
                    "Enviar a comercial", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return estado;
        }
        /// <summary>
        /// In 999 mode a product fails only when its Existencia999 is negative, whatever its units;
        /// in the other mode it fails when its units exceed Existencia, e.g. 8 against 5. The loop
        /// stops at the first failure, and an empty list returns true.
        /// </summary>
        private bool validarExistencias(List<Movimiento> movs, bool esAlmacen999 = false)
        {
            bool esConsumo = true;
            for (int i = 0; i < movs.Count; i++)
            {
                decimal existencia = esAlmacen999 ? movs[i].Existencia999 : movs[i].Existencia;

                if (!esAlmacen999)
                {
                    if (movs[i].Unidades > existencia)
                    {
                        esConsumo = false;
                        break;
                    }
                }
                else
                {
                    if (existencia < 0)
                    {
                        esConsumo = false;
                        break;
                    }
                }
            }
            return esConsumo;
        }
        /// <summary>
        /// Starts an SDK session, opens the company, then posts the documents in order and returns
        /// false at the first failure. Documents posted in earlier passes of the loop are not
        /// undone here.
        /// </summary>
        private bool generar(List<Documento> docs)
        {
            int lError = 0;
            General.FInicioSesionSDKCONTPAQi(Settings.Default.usuarioSDK,
                Settings.Default.passSDK);
            lError = Empresas.FAbreEmpresa(Settings.Default.empresaRuta);
            double lUltFolio = 0;
            // This buffer of capacity 12 receives text from FSiguienteFolio and appears later in
            // the verification error message.
            StringBuilder msError = new StringBuilder(12);

            if (lError != 0)
            {
                MessageBox.Show("Error: No puede abrir la empresa",
                    "Documentos",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            for (int i = 0; i < docs.Count; i++)
            {
                // The value is the zero-based index of the document about to be posted, so the bar
                // never reaches its maximum.
                _progreso.Value = i;
                _progreso.Refresh();

                // Solo se hace consignación si está habilitada y no es Orden de Venta

                if (Settings.Default.CrearConsignas && docs[i].DocumentoDe != 2)
                {
                    // The shortfall consignment document is created before the remission, and the
                    // company is opened again afterwards; a failure there stops the batch.
                    this.consignacion(docs[i].movimientos);
                    lError = Empresas.FAbreEmpresa(Settings.Default.empresaRuta);
                    if (lError != 0)
                    {
                        MessageBox.Show("Error: No puede abrir la empresa",
                            "Documentos",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                // Each document gets the next folio of the remission concept, and that folio is
                // paired with the serie from settings.
                lError = Documentos.FSiguienteFolio(Settings.Default.codRemision, msError, ref lUltFolio);
                if (lError != 0)
                {
                    MessageBox.Show("Error: " + String.Format(General.RError(lError)),
                       "Documento Siguente folio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                tDocumento lDocto = new tDocumento()
                {
                    aCodConcepto = Settings.Default.codRemision,
                    aSerie = Settings.Default.serieRemision,
                    aFolio = lUltFolio,
                    aFecha = docs[i].Fecha.ToString("MM/dd/yyyy"),
                    aCodigoCteProv = docs[i].CodClienteProv,
                    aCodigoAgente = docs[i].CodAgente,
                };
                Console.WriteLine("Cliente: " + docs[i].CodClienteProv);
                Int32 aIDDocumento = 0;
                lError = Documentos.FAltaDocumento(ref aIDDocumento, ref lDocto);
                if (lError != 0)
                {
                    MessageBox.Show("Error: " + String.Format(General.RError(lError)),
                       "Documento", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                // Setting the observations works on the document FAltaDocumento just created. A
                // failure throws instead of returning false, so the exception leaves
                // enviarComercial without a message box.
                lError = Documentos.FSetDatoDocumento("COBSERVACIONES", docs[i].Observaciones);
                if (lError != 0)
                {
                    throw new Exception($"Error: {General.RError(lError)}");
                }
                for (int j = 0; j < docs[i].movimientos.Count; j++)
                {
                    // Units and price are the base-unit values from enviarComercial, converted
                    // from decimal to double for the SDK structure.
                    tMovimiento lMovto = new tMovimiento()
                    {
                        aCodAlmacen = docs[i].movimientos[j].CodAlmacen,
                        aCodProdSer = docs[i].movimientos[j].CodProducto,
                        aUnidades = Convert.ToDouble(docs[i].movimientos[j].Unidades),
                        aPrecio = Convert.ToDouble(docs[i].movimientos[j].Precio)
                    };
                    int ultIdMov = 0;

                    lError = Movimientos.FAltaMovimiento(aIDDocumento, ref ultIdMov, ref lMovto);
                    if (lError != 0)
                    {
                        MessageBox.Show("Error: no se puede agregar el producto\n" +
                                   docs[i].movimientos[j].CodProducto, "Movimiento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The document is unlocked before the early return, so a failed line does
                        // not leave it locked.
                        Documentos.FDesbloqueaDocumento();
                        return false;
                    }
                    // actualizar movimiento
                    this.modelo.actualizarVenta(docs[i].Id.ToString(), aIDDocumento.ToString(),
                        lDocto.aSerie + " " + lDocto.aFolio.ToString(), aIDDocumento,
                     Settings.Default.serieRemision, lUltFolio, docs[i].DocumentoDe.ToString());

                    // The SDK movement id is kept so validarDocumentos can match each line by
                    // position and id.
                    docs[i].movimientos[j].IdComercial = ultIdMov;
                }
                Documentos.FDesbloqueaDocumento();
                // The document id is stored after unlocking because validarDocumentos reads the
                // posted document back by this id.
                docs[i].IdComercial = aIDDocumento;
                // realizar revision de documento
                string mensaje = "";
                // A failed check shows the document id, the folio buffer, the folio and the
                // reason, marks the order as having an error, and stops before the next document.
                lError = this.validarDocumentos(docs[i], ref mensaje);
                if (lError != 0)
                {
                    MessageBox.Show("Error en la creación documento " +
                        docs[i].IdComercial +"\nDocumento: "+msError +" "+ lUltFolio+"\n" +mensaje, "Creación de documentos",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.modelo.pedidoConError(docs[i].IdComercial);
                    return false;
                }
            }
            return true;

        }
        private void mostrarExistencias(List<Documento> docs, List<Movimiento> productos)
        {
            // The form is built before the warning and shown modally after it closes.
            frmDocumentoSinExistencia frm =
                new frmDocumentoSinExistencia(docs, productos);
            MessageBox.Show("No se pudo mandar a comercial por falta de existencia " +
                "en los siguientes productos.", "Falta de existencia",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            frm.ShowDialog();
        }
        /// <summary>
        /// Builds a table from the accumulated per-product totals for the warehouse-999 warning; a
        /// row is flagged sufficient when Existencia999 is zero or more, the same rule as
        /// validarExistencias in 999 mode.
        /// </summary>
        private void mostrarExistenciasProductos(List<Movimiento> productos)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("CCODIGOPRODUCTO");
            dt.Columns.Add("CNOMBREPRODUCTO");
            dt.Columns.Add("cantidad");
            dt.Columns.Add("existencia");
            dt.Columns.Add("existenciaSuficiente", typeof(bool));

            for (int i = 0; i < productos.Count; i++)
            {
                decimal existencia = productos[i].Existencia999;
                decimal unidades = productos[i].Unidades;
                bool existenciaSuficiente = existencia >= 0;
                DataRow row = dt.NewRow();
                row["CCODIGOPRODUCTO"] = productos[i].CodProducto;
                row["CNOMBREPRODUCTO"] = productos[i].NomProducto;
                row["cantidad"] = unidades;
                row["existencia"] = existencia;
                row["existenciaSuficiente"] = existenciaSuficiente;
                dt.Rows.Add(row);
            }
            frmProductoExistencia frm = new frmProductoExistencia(dt);
            MessageBox.Show("No se pudo mandar a comercial por falta de existencia " +
                "de los siguientes productos en el almacén de mercancia en consignación.", "Falta de existencia almacén 999",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            frm.ShowDialog();

        }
        /// <summary>
        /// Reads the posted document back and compares it with what was sent, line by line by
        /// position. It writes a detail for every bad line, and returns 1 if any line is bad or the
        /// counts differ, otherwise 0.
        /// </summary>
        private int validarDocumentos(Documento doc, ref string mensaje)
        {
            Documento newDoc = this.modelo.RevisarDocumento(doc.IdComercial.ToString());
            int error = 0;
            string detalle = "";
            int cont1 = doc.movimientos.Count;
            int cont2 = 0;
            // With no sent movements the loop never runs and the result is 0, whatever the
            // read-back document holds.
            while (cont1 != cont2)
            {
                // The counts do not change inside the loop, so a mismatch is caught on the first
                // pass, recorded at order level, and returned at once.
                if (cont1 != newDoc.movimientos.Count)
                {
                    mensaje = "No se registraron la misma cantidad de movimientos";
                    error = 1;
                    detalle = "Enviado con error: No se registraron la misma cantidad de movimientos.";
                    this.modelo.detallePedido(doc.Id, detalle);
                    return error;
                }

                Movimiento mov = doc.movimientos[cont2];
                Movimiento newMov = newDoc.movimientos[cont2];
                cont2++;
                if (mov.IdComercial == newMov.IdComercial)
                {
                    // The price check uses the sent base-unit price against UltCosto, and only
                    // when it passes is the total compared; the detail text shows the sent and
                    // stored values.
                    if (mov.Precio < mov.UltCosto)
                    {
                        mensaje = "El precio del producto " + mov.CodProducto + " es menor al último costo";
                        error = 1;
                        detalle = $"Enviado con error: El precio del producto fue cambiado (${mov.Precio} -> ${newMov.Precio}) porque estaba debajo del Margen de Utilidad.";
                        this.modelo.detalleMovimiento(mov.Id, detalle);
                    }
                    else if (mov.Total != newMov.Total)
                    {
                        mensaje = $"El total del producto {mov.CodProducto} no es el correcto";
                        error = 1;
                        detalle = $"Enviado con error: El movimiento se registró con un total diferente (${mov.Total} -> ${newMov.Total}).";
                        this.modelo.detalleMovimiento(mov.Id, detalle);
                    }
                }
                else
                {
                    // A different id at the same position means the line is treated as not
                    // registered, and the remaining lines are still checked.
                    mensaje = "No se registró el movimiento con el producto " + mov.CodProducto;
                    error = 1;
                    detalle = $"Enviado con error: El movimiento no se registró en comercial.";
                    this.modelo.detalleMovimiento(mov.Id, detalle);
                }
            }
            if (error == 1)
                return error;
            
            return 0;

        }

        #region Consignación
        /// <summary>
        /// For each movement, compares the units with the current stock in its warehouse and
        /// collects the shortfall for a consignment document at the last cost. A missing stock row
        /// counts as 0 and negative stock is raised to 0: 10 needed with 4 in stock gives 6, and
        /// with -3 in stock gives 10.
        /// </summary>
        public void consignacion(List<Movimiento> movs)
        {
            List<listaConsigna> listaProdConsignar = new List<listaConsigna>();

            for (int i = 0; i < movs.Count; i++)
            {
                decimal cantidad = movs[i].Unidades;
                string codProducto = movs[i].CodProducto;
                string codAlmacen = movs[i].CodAlmacen;

                DataTable dtex = this.modelo.obtenerExistenciaActual(codProducto, codAlmacen);
                decimal existencia;
                existencia = 0;
                if (dtex.Rows.Count != 0)
                {
                    existencia = Convert.ToDecimal(dtex.Rows[0]["existencia"].ToString());
                }
                existencia = existencia < 0 ? 0 : existencia;
                if (cantidad > existencia)
                {
                    try
                    {
                        listaProdConsignar.Add(new listaConsigna()
                        {
                            codProducto = codProducto,
                            codAlmacen = codAlmacen,
                            cantidad = Convert.ToDecimal(cantidad - existencia),
                            precio = movs[i].UltCosto
                        });
                    }
                    catch (Exception e)
                    {
                        // Any exception while building the list shows its message and returns
                        // before a consignment is created.
                        MessageBox.Show("Error 275: " + e.Message);
                        return;
                    }
                }
            }
            // Nothing is created when every movement is covered by stock.
            if (listaProdConsignar.Count > 0)
            {
                this.crearConsigna(listaProdConsignar);
            }
        }
        /// <summary>
        /// Creates one document under the consignment concept and serie for the configured
        /// supplier, with one movement per shortfall. It returns false if the concept is blank or
        /// the folio or document call fails.
        /// </summary>
        private bool crearConsigna(List<listaConsigna> lista)
        {
            string docModelo = Settings.Default.codConceptoCons;
            string serie = Settings.Default.serieConceptoCons;
            string codProveedor = Settings.Default.codProveedor;
            if (docModelo.Trim() == "")
            {
                MessageBox.Show("Concepto para consignación no configurado", "Consignación",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            int lError = 0;
            double lUltFolio = 0;
            StringBuilder msError = new StringBuilder(12);
            if (lError != 0)
            {
                MessageBox.Show("Error: No puede abrir la empresa",
                    "Consignación",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // The folio comes from the consignment concept, not the remission concept.
            lError = Documentos.FSiguienteFolio(docModelo, msError, ref lUltFolio);
            if (lError != 0)
            {
                MessageBox.Show("Error: " + String.Format(General.RError(lError)),
                   "Consignación. Siguente folio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            tDocumento lDocto = new tDocumento()
            {
                aCodConcepto = docModelo,
                aSerie = serie,
                aFolio = lUltFolio,
                aFecha = DateTime.Now.ToString("MM/dd/yyyy"),
                aCodigoCteProv = codProveedor,
                aSistemaOrigen = 0,
                aNumMoneda = 1,
                aTipoCambio = 1,
                aImporte = 0,
                aDescuentoDoc1 = 0,
                aDescuentoDoc2 = 0,
                aAfecta = 0
            };

            Int32 aIDDocumento = 0;
            lError = Documentos.FAltaDocumento(ref aIDDocumento, ref lDocto);
            if (lError != 0)
            {
                MessageBox.Show("Error: " + String.Format(General.RError(lError)),
                   "Consignación documento", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            foreach (var p in lista)
            {
                tMovimiento lMovto = new tMovimiento()
                {
                    aCodAlmacen = p.codAlmacen,
                    aCodProdSer = p.codProducto,
                    aUnidades = Convert.ToDouble(p.cantidad),
                    aPrecio = Convert.ToDouble(p.precio),
                };
                int ultIdMov = 0;

                lError = Movimientos.FAltaMovimiento(aIDDocumento, ref ultIdMov, ref lMovto);
                // A failed line shows the SDK error text, and the loop goes on with the remaining
                // products; the method still returns true.
                if (lError != 0)
                {
                    MessageBox.Show("Error: no se puede agregar el producto \"" + p.codProducto
                        + "\"\n, Error SDK: " + General.RError(lError), "Consignación Movimiento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            Documentos.FDesbloqueaDocumento();
            return true;
        }
        #endregion
        /// <summary>
        /// Turns the model's value for the remission concept into an int; enviarComercial compares
        /// it with 2 and 3.
        /// </summary>
        public int documentoModelo()
        {
            return Convert.ToInt32(this.modelo.obtenerDocumentoModelo(Settings.Default.codRemision));
        }
        /// <summary>
        /// When the model reports true, enviarComercial skips every stock validation.
        /// </summary>
        public bool salidaSinExists()
        {
            return this.modelo.obtenerVenderSinExistencia();
        }
    }
}
