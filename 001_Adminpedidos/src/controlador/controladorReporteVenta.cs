/*
 * Builds sales reports as HTML table rows from tables returned by modeloReportesVentas and passes
 * them to the inherited exportxhtml together with the WebBrowser control. The form passes its
 * controls to the constructor in a fixed order. cargar sets the default product code range and the
 * start date. The ListBox helpers move classification values between lists. calcularDatos reads
 * the controls, turns the chosen classification values into an SQL fragment and a caption, picks
 * one of six report builders by radio button and renders the result. The grouped builders write a
 * header for each group, a subtotal whenever the key changes, and grand totals at the end.
 */
using Admin_pedidos.modelo;
using Admin_pedidos.modelo.Entities;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.controlador
{
    class controladorReporteVenta : HtmlConvert
    {

        /// <summary>
        /// Source of every DataTable this class shows or reports on; it is created once per
        /// controller.
        /// </summary>
        private modeloReportesVentas modelo;

        /// <summary>
        /// Item type for the classification ListBoxes. generatesql casts items back with "as", so
        /// any item added to those lists by other means becomes null there and its field access
        /// throws.
        /// </summary>
        private class clasificaciones
        {
            public string CVALORCLASIFICACION { get; set; }
            public string CIDVALORCLASIFICACION { get; set; }
        }

        private TextBox _tbCodI;
        private TextBox _tbCodF;

        private DataGridView _dgvProSuI;
        private DataGridView _dgvProSuF;

        private DateTimePicker _dtpInicio;
        private DateTimePicker _dtpFin;

        private RadioButton _rbDetallada;
        private RadioButton _rbResumida;
        private RadioButton _rbProducto;
        private RadioButton _rbCliente;
        private RadioButton _rbAgente;

        private WebBrowser _wbDatos;

        private Label _lbPidI;
        private Label _lbPidF;


        /// <summary>
        /// The array is read by position, from index 0 to index 13, in the same order as the fields
        /// below. An element of the wrong type becomes null through "as" and only fails later, when
        /// that control is used.
        /// </summary>
        public controladorReporteVenta(object[] values) {
            modelo = new modeloReportesVentas();
            _tbCodI = values[0] as TextBox;
            _dgvProSuI = values[1] as DataGridView;
            _tbCodF = values[2] as TextBox;
            _dgvProSuF = values[3] as DataGridView;
            _dtpInicio = values[4] as DateTimePicker;
            _dtpFin = values[5] as DateTimePicker;
            _rbDetallada = values[6] as RadioButton;
            _rbResumida = values[7] as RadioButton;
            _rbProducto = values[8] as RadioButton;
            _rbCliente = values[9] as RadioButton;
            _rbAgente = values[10] as RadioButton;
            _wbDatos = values[11] as WebBrowser;
            _lbPidI = values[12] as Label;
            _lbPidF = values[13] as Label;
        }


        /// <summary>
        /// Assumes the model returns at least two rows: row 0 gives the default starting product
        /// code and row 1 gives the ending code. With fewer rows, Rows[1] throws.
        /// </summary>
        public void cargar() {
            DataTable productoList = modelo.getfirstandlastproduct();
            _tbCodI.Text = productoList.Rows[0][0].ToString();
            _tbCodF.Text = productoList.Rows[1][0].ToString();

            _dgvProSuI.Visible = false;
            _dgvProSuF.Visible = false;

            // Only the start date is reset, to day 1 of the current month. The end date keeps
            // whatever value the picker already has.
            _dtpInicio.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        }

        public DataTable getclasificaciones() {
            return modelo.getclasificacionesProducto();
        }

        /// <summary>
        /// Binds the search result to the given grid and hides its first and fourth columns, so the
        /// returned table must have at least four columns. The same table is also returned to the
        /// caller.
        /// </summary>
        public DataTable obtenerProducto(string nombre, DataGridView dgv) {
            DataTable source = modelo.obtenerProducto(nombre);

            dgv.DataSource = source;
            dgv.Columns[0].Visible = false;
            dgv.Columns[3].Visible = false;
            dgv.RowHeadersVisible = false;
            return source;
        }


        public DataTable obtenerclasificacion() {
            return modelo.obtenerClasificador();
        }


        /// <summary>
        /// Adds the rows of dt whose CIDCLASIFICACION matches valor to the list. Column 1 is the
        /// display text and column 0 is the id. Items are appended, so calling this twice on the
        /// same list adds the values twice.
        /// </summary>
        public void establecerdatos(ListBox list, DataTable dt, int valor) {
            // The value is compared as quoted text; for example, valor 3 gives the filter
            // CIDCLASIFICACION='3'.
            string filter = "CIDCLASIFICACION='" + valor + "'";
            DataTable dataTable = new DataView(dt, filter, "", DataViewRowState.CurrentRows).ToTable();
            foreach (DataRow datarow in dataTable.Rows) {
                list.Items.Add(new clasificaciones() {
                    CVALORCLASIFICACION = datarow[1].ToString(),
                    CIDVALORCLASIFICACION = datarow[0].ToString(),
                });
            }
            // Display and value members are set after the items are added. They name properties of
            // clasificaciones, so the ListBox shows CVALORCLASIFICACION for each item.
            list.DisplayMember = "CVALORCLASIFICACION";
            list.ValueMember = "CIDVALORCLASIFICACION";
        }


        /// <summary>
        /// Moves the selected item from lis to the end of lisd. When nothing is selected, nothing
        /// happens.
        /// </summary>
        public void changeelement(ListBox lis, ListBox lisd) {
            if (lis.SelectedItem == null) return;
            lisd.Items.Add(lis.SelectedItem);
            // The item is added to the target first and then removed by index. SelectedIndex still
            // points at it at that moment, because the source list has not changed yet.
            lis.Items.RemoveAt(lis.SelectedIndex);
        }


        /// <summary>
        /// Copies every item of lis to lisd in order and then empties lis. Clearing after the loop
        /// keeps the indices stable while copying.
        /// </summary>
        public void claneallclasification(ListBox lis, ListBox lisd) {
            for (int i = 0; i < lis.Items.Count; i++) {
                lisd.Items.Add(lis.Items[i]);
            }
            lis.Items.Clear();
        }

        /// <summary>
        /// Appends one list's items to the caption and to the WHERE fragment that are shared across
        /// calls. The first list with items opens "AND ( col IN (" and each later list adds " OR
        /// col IN (". For example, list 1 with ids 5 and 7 gives "AND ( p.CIDVALORCLASIFICACION1 IN
        /// (5, 7)". A later list 2 with id 9 then adds " OR p.CIDVALORCLASIFICACION2 IN (9)". An
        /// empty list changes neither string.
        /// </summary>
        private void generatesql(ListBox list, string columna, string titulo, ref string clasificadores, ref string consulta) {
            if (list.Items.Count > 0) {
                for (int i = 0; i < list.Items.Count; i++) {

                    clasificaciones item = list.Items[i] as clasificaciones;

                    // The opening form is chosen by whether the caption is still empty, not by the
                    // SQL string. Both strings are always extended together, so the two stay in
                    // step.
                    if (clasificadores == "" && i == 0) {
                        clasificadores = titulo + ": " + item.CVALORCLASIFICACION;
                        consulta = "AND ( " + columna + " IN (" + item.CIDVALORCLASIFICACION;
                    } else if (i == 0) {
                        clasificadores = clasificadores + " " + titulo + ": " + item.CVALORCLASIFICACION;
                        consulta = consulta + " OR " + columna + " IN (" + item.CIDVALORCLASIFICACION;
                    } else {
                        clasificadores = clasificadores + ", " + item.CVALORCLASIFICACION;
                        consulta = consulta + ", " + item.CIDVALORCLASIFICACION;

                    }

                }

                // Closes this list's IN parenthesis only. The outer "AND (" is closed once by
                // calcularDatos after all six lists are processed.
                if (consulta != "") {
                    consulta = consulta + ")";
                }
            }


        }


        /// <summary>
        /// The six lists hold the selected values for classifiers 1 to 6, in that order. The
        /// product code range, dates, report kind and browser come from the fields set in the
        /// constructor.
        /// </summary>
        public async Task calcularDatos(ListBox lt1, ListBox lt2, ListBox lt3, ListBox lt4, ListBox lt5, ListBox lt6) {


            // The method stops when string.Compare returns 1, that is, when the starting code
            // sorts after the ending code under culture-sensitive comparison, for example "B"
            // against "A". Equal codes are allowed.
            if (string.Compare(_tbCodI.Text, _tbCodF.Text) == 1) {
                MessageBox.Show("El producto inicial no puede ser mayor al final", "Calcular", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Only the date parts of the pickers are used, each formatted as day/month/four-digit
            // year. This header text goes to exportxhtml as it is.
            string encabezado = "Del " + _dtpInicio.Value.Date.ToString("dd/MM/yyyy") + " al " + _dtpFin.Value.Date.ToString("dd/MM/yyyy") + " ";


            string reporte;
            string[] columnasDatos;
            StringBuilder filasDatos = new StringBuilder();
            string clasificadores = "";
            string consulta = "";

            // The order of these calls sets the order of the classifiers in both the caption and
            // the OR chain. Both strings are passed by ref so that each call continues where the
            // previous one stopped.
            generatesql(lt1, "p.CIDVALORCLASIFICACION1", "CLASIFICADOR 1", ref clasificadores, ref consulta);
            generatesql(lt2, "p.CIDVALORCLASIFICACION2", "CLASIFICADOR 2", ref clasificadores, ref consulta);
            generatesql(lt3, "p.CIDVALORCLASIFICACION3", "CLASIFICADOR 3", ref clasificadores, ref consulta);
            generatesql(lt4, "p.CIDVALORCLASIFICACION4", "CLASIFICADOR 4", ref clasificadores, ref consulta);
            generatesql(lt5, "p.CIDVALORCLASIFICACION5", "CLASIFICADOR 5", ref clasificadores, ref consulta);
            generatesql(lt6, "p.CIDVALORCLASIFICACION6", "CLASIFICADOR 6", ref clasificadores, ref consulta);

            // Closes the outer "AND (" opened by the first non-empty list. When no list had items,
            // the fragment stays empty and no classification filter is sent.
            if (consulta != "") {
                consulta = consulta + ")";
            }


            // Only _rbDetallada is read to choose between the detailed and summary forms; the
            // summary branch runs whenever it is unchecked. Within each form, product is checked
            // first, then client, and agent is the fallback.
            if (_rbDetallada.Checked) {
                if (_rbProducto.Checked) {
                    reporte = "Reporte de ventas de productos detallado";
                    columnasDatos = new string[] { "<th>Fecha</th>", "<th>Folio</th>", "<th>Cliente</th>", "<th style='text-align: right;'>Precio</th>", "<th style='text-align: right;'>Cantidad</th>", "<th style='text-align: right;'>Total</th>" };
                    reporteDetalladoProductos(ref filasDatos, consulta);

                } else if (_rbCliente.Checked) {
                    reporte = "Reporte de ventas por cliente detallado";
                    columnasDatos = new string[] { "<th>Fecha</th>", "<th>Folio</th>", "<th>Agente</th>", "<th>Código</th>", "<th>Producto</th>", "<th style='text-align: right;'>Precio</th>", "<th style='text-align: right;'>Cantidad</th>", "<th style='text-align: right;'>Total</th>" };
                    reporteDetalladoCliente(ref filasDatos, consulta);

                } else {
                    reporte = "Reporte de ventas por agente detallado";
                    columnasDatos = new string[] { "<th>Fecha</th>", "<th>Folio</th>", "<th>Cliente</th>", "<th>Código</th>", "<th>Producto</th>", "<th style='text-align: right;'>Precio</th>", "<th style='text-align: right;'>Cantidad</th>", "<th style='text-align: right;'>Total</th>" };
                    reporteDetalladoAgente(ref filasDatos, consulta);
                }

            } else {
                if (_rbProducto.Checked) {
                    reporte = "Reporte de ventas de productos resumido";
                    columnasDatos = new string[] { "<th>Código</th>", "<th>Producto</th>", "<th style='text-align: right;'>Cantidad</th>", "<th style='text-align: right;'>Precio</th>", "<th style='text-align: right;'>Total</th>" };
                    reporteResumidoProductos(ref filasDatos, consulta);
                } else if (_rbCliente.Checked) {
                    reporte = "Reporte de ventas por cliente resumido";
                    columnasDatos = new string[] { "<th>Fecha</th>", "<th>Folio</th>", "<th>Agente</th>", "<th style='text-align: right;'>Total</th>" };
                    reporteResumidoCliente(ref filasDatos, consulta);
                } else {
                    reporte = "Reporte de ventas por agente resumido";
                    columnasDatos = new string[] { "<th>Fecha</th>", "<th>Folio</th>", "<th>Cliente</th>", "<th style='text-align: right;'>Total</th>" };
                    reporteResumidoAgente(ref filasDatos, consulta);
                }
            }

            // The column headers are joined with spaces into a single string. The row HTML built
            // above is passed together with the title, header and classifier caption.
            await exportxhtml(_wbDatos, reporte, encabezado, string.Join(" ", columnasDatos), filasDatos, clasificadores);
        }

        #region resumidos

        /// <summary>
        /// Writes one row per record, using column 0 as code, 1 as name, 2 as quantity, 3 as price
        /// and 4 as total. After the loop it adds a single totals row, which is written even when
        /// there are no records and then shows zeros.
        /// </summary>
        private void reporteResumidoProductos(ref StringBuilder contenido, string consulta) {


            // Kind 1 is passed here, as in the other product report. Client reports pass 2 and
            // agent reports pass 3.
            DataTable dtCurso = modelo.getReporteResumido(1, _dtpInicio.Value.Date, _dtpFin.Value.Date, _tbCodI.Text, _tbCodF.Text, consulta);

            double total = 0;
            double cantidadPro = 0;

            foreach (DataRow rowData in dtCurso.Rows) {
                contenido.Append("<tr> <td>" + rowData[0].ToString() + "</td> <td>" + rowData[1].ToString() + "</td> <td style='text-align: right;' >" + double.Parse(rowData[2].ToString()).ToString("N2") + "</td> <td style='text-align: right;'>" + double.Parse(rowData[3].ToString()).ToString("C") +
                        "</td> <td style='text-align: right;'>" + double.Parse(rowData[4].ToString()).ToString("C") + "</td> </tr>");
                // The cell text is parsed with double.Parse under the current culture. An empty or
                // non-numeric cell throws, so the whole report is not produced.
                cantidadPro += double.Parse(rowData[2].ToString());
                total += double.Parse(rowData[4].ToString());

            }

            // Only quantity and amount are summed. The price column of the totals row is left
            // blank, because adding prices together would have no meaning.
            contenido.Append("<tr><td colspan='1'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de producto</b></td><td style='border-top: 1px solid black;padding-top: 10px;'>" + cantidadPro.ToString("N2") + "</td>" +
               "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'></td><td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td></tr>");
        }

        /// <summary>
        /// Groups the records by product code in column 3. A header is written when the code
        /// changes, a subtotal closes the previous group, and grand totals close the report. A code
        /// that comes back after another code starts a new group, so records are expected to arrive
        /// already grouped.
        /// </summary>
        private void reporteDetalladoProductos(ref StringBuilder contenido, string consulta) {

            // Columns used: 0 date, 1 folio, 2 client, 3 code, 4 name, 5 price, 6 quantity and 7
            // total.
            DataTable dtData = modelo.getReporteDetallado(1, _dtpInicio.Value.Date, _dtpFin.Value.Date, _tbCodI.Text, _tbCodF.Text, consulta);

            string nProducto = "";
            double total = 0;
            double cantidadPro = 0;
            double cantidadTotal = 0;
            double totalTotal = 0;


            foreach (DataRow rowData in dtData.Rows) {

                // When the key changes, the totals of the previous group are written before the
                // new header, and the per-group sums are then reset. For example, codes A, A, B
                // with totals 10, 20 and 5 produce a subtotal of 30 when B starts, 5 at the end,
                // and a grand total of 35.
                if (nProducto != "" && nProducto != rowData[3].ToString()) {
                    contenido.Append("<tr><td colspan='3'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de producto</b></td><td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + cantidadPro.ToString("N2") + "</td>" +
                   "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td></tr>");
                    contenido.Append("<tr><td colspan='5'><b>Codigo: " + rowData[3].ToString() + "<br/>Producto: " + rowData[4].ToString() + "</b></td></tr>");

                    nProducto = rowData[3].ToString();
                    total = 0;
                    cantidadPro = 0;
                } else if (nProducto == "") {
                    contenido.Append("<tr><td colspan='9'><b>Codigo: " + rowData[3].ToString() + "<br/>Producto: " + rowData[4].ToString() + "</b></td></tr>");
                    nProducto = rowData[3].ToString();
                }

                // Column 0 goes through DateTime.Parse before being formatted as day/month/year,
                // so a value that cannot be parsed throws.
                contenido.Append("<tr> <td>" + DateTime.Parse(rowData[0].ToString()).ToString("dd/MM/yyyy") + "</td> <td>" + rowData[1].ToString() + "</td> <td>" + rowData[2].ToString() +
                    "</td> <td style='text-align: right;'>" + double.Parse(rowData[5].ToString()).ToString("C") +
                    "</td> <td style='text-align: right;'>" + double.Parse(rowData[6].ToString()).ToString("N2") + "</td> <td style='text-align: right;'>" + double.Parse(rowData[7].ToString()).ToString("C") + "</td> </tr>");
                // Each quantity and total is added to both the group sums and the grand sums. Only
                // the group sums are reset when the key changes.
                cantidadPro += double.Parse(rowData[6].ToString());
                cantidadTotal += double.Parse(rowData[6].ToString());
                total += double.Parse(rowData[7].ToString());
                totalTotal += double.Parse(rowData[7].ToString());

            }

            // Closes the last group. This row is written even when there are no records, and then
            // shows zeros.
            contenido.Append("<tr><td colspan='3'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de producto</b></td><td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + cantidadPro.ToString("N2") + "</td>" +
               "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td></tr>");

            // The grand totals cover every record in the table, whichever group it belongs to.
            contenido.Append("<tr><td colspan='3'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total General</b></td><td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + cantidadTotal.ToString("N2") + "</td>" +
              "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + totalTotal.ToString("C") + "</td></tr>");

        }

        /// <summary>
        /// Summary by agent: records are grouped on column 1, and column 2 is shown as the agent
        /// name in each header. Every record writes date, columns 3 and 4, and the amount in column
        /// 5.
        /// </summary>
        private void reporteResumidoAgente(ref StringBuilder contenido, string consulta) {

            // Kind 3 is passed, the same value used by the detailed agent report.
            DataTable dt = modelo.getReporteResumido(3, _dtpInicio.Value.Date, _dtpFin.Value.Date, _tbCodI.Text, _tbCodF.Text, consulta);

            string nProducto = "";
            double total = 0;
            double totalGeneral = 0;

            foreach (DataRow rowData in dt.Rows) {

                // The same change-of-key scheme as the product report. Only an amount is summed
                // here, since these rows carry no quantity.
                if (nProducto != "" && nProducto != rowData[1].ToString()) {
                    contenido.Append("<tr><td colspan='2'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de producto</b></td>" +
                   "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td></tr>");
                    contenido.Append("<tr><td colspan='4'><b>Codigo: " + rowData[1].ToString() + "<br/>Agente: " + rowData[2].ToString() + "</b></td></tr>");

                    nProducto = rowData[1].ToString();
                    total = 0;

                } else if (nProducto == "") {
                    contenido.Append("<tr><td colspan='11'><b>Codigo: " + rowData[1].ToString() + "<br/>Agente: " + rowData[2].ToString() + "</b></td></tr>");
                    nProducto = rowData[1].ToString();
                }
                // Each record's row is written in two appends. The amount cell and the closing tag
                // are added after this line.
                contenido.Append("<tr> <td>" + DateTime.Parse(rowData[0].ToString()).ToString("dd/MM/yyyy") + "</td> <td>" + rowData[3].ToString() + "</td> <td>" + rowData[4].ToString() + "</td> ");

                contenido.Append("<td style='text-align: right;'>" + double.Parse(rowData[5].ToString()).ToString("C") +
                   "</td> </tr>");
                total += double.Parse(rowData[5].ToString());
                totalGeneral += double.Parse(rowData[5].ToString());
            }

            // Closes the last agent group. The grand total that follows sums column 5 over every
            // record.
            contenido.Append("<tr><td colspan='2'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de producto</b></td>" +
               "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td></tr>");

            contenido.Append("<tr><td colspan='2'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de ventas General</b></td>" +
              "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + totalGeneral.ToString("C") + "</td></tr>");
        }

        /// <summary>
        /// Detailed by agent: records are grouped on column 1 with column 2 as the name. Each row
        /// shows date, columns 3 to 6, price in 7, quantity in 8 and total in 9.
        /// </summary>
        private void reporteDetalladoAgente(ref StringBuilder contenido, string consulta) {


            // Kind 3 again. The detailed query returns more columns than the summary one, so the
            // column indices here differ from reporteResumidoAgente.
            DataTable dtData = modelo.getReporteDetallado(3, _dtpInicio.Value.Date, _dtpFin.Value.Date, _tbCodI.Text, _tbCodF.Text, consulta);

            string nProducto = "";
            double total = 0;
            double cantidadPro = 0;
            double cantidadTotal = 0;
            double totalTotal = 0;


            foreach (DataRow rowData in dtData.Rows) {

                // The first header and every later header use the same colspan. Apart from that,
                // the subtotal and reset logic matches reporteDetalladoProductos.
                if (nProducto != "" && nProducto != rowData[1].ToString()) {
                    contenido.Append("<tr><td colspan='5'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de producto</b></td><td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + cantidadPro.ToString("N2") + "</td>" +
                   "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td></tr>");
                    contenido.Append("<tr><td colspan='7'><b>Codigo: " + rowData[1].ToString() + "<br/>Agente: " + rowData[2].ToString() + "</b></td></tr>");

                    nProducto = rowData[1].ToString();
                    total = 0;
                    cantidadPro = 0;
                } else if (nProducto == "") {
                    contenido.Append("<tr><td colspan='7'><b>Codigo: " + rowData[1].ToString() + "<br/>Agente: " + rowData[2].ToString() + "</b></td></tr>");
                    nProducto = rowData[1].ToString();
                }

                // Only columns 7 to 9 are parsed as numbers. Columns 3 to 6 are written as raw
                // text, without HTML encoding.
                contenido.Append("<tr> <td>" + DateTime.Parse(rowData[0].ToString()).ToString("dd/MM/yyyy") + "</td> <td>" + rowData[3].ToString() + "</td> <td>" + rowData[4].ToString() + "</td> <td>" + rowData[5].ToString() + "</td> <td>" + rowData[6].ToString() +
                    "</td> <td style='text-align: right;'>" + double.Parse(rowData[7].ToString()).ToString("C") +
                    "</td> <td style='text-align: right;'>" + double.Parse(rowData[8].ToString()).ToString("N2") + "</td> <td style='text-align: right;'>" + double.Parse(rowData[9].ToString()).ToString("C") + "</td> </tr>");
                // Quantities come from column 8 and amounts from column 9. Each value feeds both
                // the group sums and the grand sums.
                cantidadPro += double.Parse(rowData[8].ToString());
                cantidadTotal += double.Parse(rowData[8].ToString());
                total += double.Parse(rowData[9].ToString());
                totalTotal += double.Parse(rowData[9].ToString());

            }

            // Closes the last group. It is written even when the table is empty.
            contenido.Append("<tr><td colspan='5'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de producto</b></td><td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + cantidadPro.ToString("N2") + "</td>" +
             "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td></tr>");

            contenido.Append("<tr><td colspan='5'></td><td style='border-top: 1px solid black;padding-top: 10px;padding-top: 10px;'><b>Total General</b></td><td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + cantidadTotal.ToString("N2") + "</td>" +
            "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + totalTotal.ToString("C") + "</td></tr>");
        }


        /// <summary>
        /// Summary by client: the same layout and grouping as reporteResumidoAgente, but it passes
        /// kind 2 and labels column 2 as the client.
        /// </summary>
        private void reporteResumidoCliente(ref StringBuilder contenido, string consulta) {

            // Columns used: 0 date, 1 group code, 2 client name, 3 and 4 shown as text, 5 amount.
            DataTable dt = modelo.getReporteResumido(2, _dtpInicio.Value.Date, _dtpFin.Value.Date, _tbCodI.Text, _tbCodF.Text, consulta);

            string nProducto = "";
            double total = 0;
            double totalGeneral = 0;

            foreach (DataRow rowData in dt.Rows) {

                if (nProducto != "" && nProducto != rowData[1].ToString()) {
                    contenido.Append("<tr><td colspan='2'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de producto</b></td>" +
                   "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td></tr>");
                    contenido.Append("<tr><td colspan='4'><b>Codigo: " + rowData[1].ToString() + "<br/>Cliente: " + rowData[2].ToString() + "</b></td></tr>");

                    nProducto = rowData[1].ToString();
                    total = 0;

                } else if (nProducto == "") {
                    contenido.Append("<tr><td colspan='11'><b>Codigo: " + rowData[1].ToString() + "<br/>Cliente: " + rowData[2].ToString() + "</b></td></tr>");
                    nProducto = rowData[1].ToString();
                }
                contenido.Append("<tr> <td>" + DateTime.Parse(rowData[0].ToString()).ToString("dd/MM/yyyy") + "</td> <td>" + rowData[3].ToString() + "</td> <td>" + rowData[4].ToString() + "</td> ");

                contenido.Append("<td style='text-align: right;'>" + double.Parse(rowData[5].ToString()).ToString("C") +
                   "</td> </tr>");
                total += double.Parse(rowData[5].ToString());
                totalGeneral += double.Parse(rowData[5].ToString());
            }

            contenido.Append("<tr><td colspan='2'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de producto</b></td>" +
              "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td></tr>");

            contenido.Append("<tr><td colspan='2'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de ventas General</b></td>" +
              "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + totalGeneral.ToString("C") + "</td></tr>");
        }


        /// <summary>
        /// Detailed by client: the same column positions and grouping as reporteDetalladoAgente,
        /// but it passes kind 2 and labels column 2 as the client.
        /// </summary>
        private void reporteDetalladoCliente(ref StringBuilder contenido, string consulta) {

            // Records are grouped on column 1, so records with the same client code must arrive
            // together to form a single group.
            DataTable dtData = modelo.getReporteDetallado(2, _dtpInicio.Value.Date, _dtpFin.Value.Date, _tbCodI.Text, _tbCodF.Text, consulta);

            string nProducto = "";
            double total = 0;
            double cantidadPro = 0;
            double cantidadTotal = 0;
            double totalTotal = 0;


            foreach (DataRow rowData in dtData.Rows) {

                // On a key change, the previous client's quantity and amount subtotals are
                // written, then the new header, then both group sums are reset to zero.
                if (nProducto != "" && nProducto != rowData[1].ToString()) {
                    contenido.Append("<tr><td colspan='5'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de producto</b></td><td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + cantidadPro.ToString("N2") + "</td>" +
                   "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td></tr>");
                    contenido.Append("<tr><td colspan='7'><b>Codigo: " + rowData[1].ToString() + "<br/>Cliente: " + rowData[2].ToString() + "</b></td></tr>");

                    nProducto = rowData[1].ToString();
                    total = 0;
                    cantidadPro = 0;
                } else if (nProducto == "") {
                    contenido.Append("<tr><td colspan='7'><b>Codigo: " + rowData[1].ToString() + "<br/>Cliente: " + rowData[2].ToString() + "</b></td></tr>");
                    nProducto = rowData[1].ToString();
                }

                contenido.Append("<tr> <td>" + DateTime.Parse(rowData[0].ToString()).ToString("dd/MM/yyyy") + "</td> <td>" + rowData[3].ToString() + "</td> <td>" + rowData[4].ToString() + "</td> <td>" + rowData[5].ToString() + "</td> <td>" + rowData[6].ToString() +
                    "</td> <td style='text-align: right;'>" + double.Parse(rowData[7].ToString()).ToString("C") +
                    "</td> <td style='text-align: right;'>" + double.Parse(rowData[8].ToString()).ToString("N2") + "</td> <td style='text-align: right;'>" + double.Parse(rowData[9].ToString()).ToString("C") + "</td> </tr>");
                cantidadPro += double.Parse(rowData[8].ToString());
                cantidadTotal += double.Parse(rowData[8].ToString());
                total += double.Parse(rowData[9].ToString());
                totalTotal += double.Parse(rowData[9].ToString());

            }

            // The last client's subtotal is followed by the grand totals of quantity and amount
            // over all records.
            contenido.Append("<tr><td colspan='5'></td><td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de producto</b></td><td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + cantidadPro.ToString("N2") + "</td>" +
               "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td></tr>");

            contenido.Append("<tr><td colspan='5'></td><td style='border-top: 1px solid black;padding-top: 10px;padding-top: 10px;'><b>Total General</b></td><td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + cantidadTotal.ToString("N2") + "</td>" +
            "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + totalTotal.ToString("C") + "</td></tr>");

        }



        #endregion





    }
}
