/*
 * Connects two Windows Forms screens to preciosRangoModelo: it copies the DataTables the model
 * returns into text boxes, labels and grids, and sends what the user typed back as one model call
 * per price list, for lists 1 to 10. The constructor that is used decides which controls exist.
 * The 35-element constructor serves the single-product screen, with its search grid, ten min/max
 * pairs and ten list-name labels. The six-argument constructor serves the code-range screen, with
 * its first and last codes. Only the progress bar and label are set by both constructors, so only
 * the Excel export and import work with either instance. Every method runs synchronously on the
 * caller's thread, including the two that return Task.
 */
using Admin_pedidos.modelo;
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.controlador
{
    class preciosRangoControlador
    {
        /// <summary>
        /// Single model instance created by each constructor; every database read and write in this
        /// class goes through it.
        /// </summary>
        private preciosRangoModelo modelo;
        /// <summary>
        /// _tbN1 and _tbN2 hold the minimum and maximum of list N; obtenerRangos fills them, and
        /// actualizarRango and guardarRango read them back, always paired by list number with
        /// _idPro.Text as the product key.
        /// </summary>
        private TextBox _tbCodPro, _idPro, _tb11, _tb12, _tb21, _tb22, _tb31, _tb32, _tb41, _tb42, _tb51, _tb52, _tb61, _tb62, _tb71, _tb72, _tb81, _tb82, _tb91, _tb92, _tb101, _tb102;
        private DataGridView _dgvProducSu;
        private ProgressBar _pbProgreso;
        private Label _lblProgreso;
        /// <summary>
        /// Receive the ten list names from nombreLista, in column order 0 to 9 of the model's first
        /// row.
        /// </summary>
        private Label _lista1, _lista2, _lista3, _lista4, _lista5, _lista6, _lista7, _lista8, _lista9, _lista10;
        /// <summary>
        /// Set only by the second constructor and used by cargar and cargarAlmacen; with the first
        /// constructor they stay null.
        /// </summary>
        private TextBox _tbCodI, _tbCodF;
        private DataGridView _dgvProSuI, _dgvProSuF;
        /// <summary>
        /// campos is positional. Elements 0 to 34 must be, in order, the search box, the product
        /// grid, the id box, twenty min/max boxes from list 1 to 10, the progress bar, the progress
        /// label and ten list labels. A shorter array throws IndexOutOfRangeException and a control
        /// of the wrong type throws InvalidCastException. Fields used only by the second
        /// constructor remain null here.
        /// </summary>
        public preciosRangoControlador(Object[] campos)
        {
            _tbCodPro = (TextBox)campos[0];
            _dgvProducSu = (DataGridView)campos[1];
            _idPro = (TextBox)campos[2];
            _tb11 = (TextBox)campos[3];
            _tb12 = (TextBox)campos[4];
            _tb21 = (TextBox)campos[5];
            _tb22 = (TextBox)campos[6];
            _tb31 = (TextBox)campos[7];
            _tb32 = (TextBox)campos[8];
            _tb41 = (TextBox)campos[9];
            _tb42 = (TextBox)campos[10];
            _tb51 = (TextBox)campos[11];
            _tb52 = (TextBox)campos[12];
            _tb61 = (TextBox)campos[13];
            _tb62 = (TextBox)campos[14];
            _tb71 = (TextBox)campos[15];
            _tb72 = (TextBox)campos[16];
            _tb81 = (TextBox)campos[17];
            _tb82 = (TextBox)campos[18];
            _tb91 = (TextBox)campos[19];
            _tb92 = (TextBox)campos[20];
            _tb101 = (TextBox)campos[21];
            _tb102 = (TextBox)campos[22];
            _pbProgreso = (ProgressBar)campos[23];
            _lblProgreso = (Label)campos[24];
            _lista1 = (Label)campos[25];
            _lista2 = (Label)campos[26];
            _lista3 = (Label)campos[27];
            _lista4 = (Label)campos[28];
            _lista5 = (Label)campos[29];
            _lista6 = (Label)campos[30];
            _lista7 = (Label)campos[31];
            _lista8 = (Label)campos[32];
            _lista9 = (Label)campos[33];
            _lista10 = (Label)campos[34];
            modelo = new preciosRangoModelo();
        }
        /// <summary>
        /// Leaves the product-screen fields null, so nombreLista, obtenerRangos, actualizarRango,
        /// guardarRango and the single-argument obtenerProducto throw NullReferenceException on an
        /// instance built this way.
        /// </summary>
        public preciosRangoControlador(ProgressBar pbProgreso, Label lblProgreso, TextBox tbCodI, DataGridView dgvProSuI, TextBox tbCodF, DataGridView dgvProSuF)
        {
            _pbProgreso = pbProgreso;
            _lblProgreso = lblProgreso;
            _tbCodI = tbCodI;
            _dgvProSuI = dgvProSuI;
            _tbCodF = tbCodF;
            _dgvProSuF = dgvProSuF;
            modelo = new preciosRangoModelo();
        }
        /// <summary>
        /// Reads only row 0, which must have at least ten columns. When the model returns no rows
        /// the labels keep their current text. The returned task is already completed and is true
        /// in both cases.
        /// </summary>
        internal Task<bool> nombreLista()
        {
            var Lista = modelo.nombreLista();
            if (Lista.Rows.Count > 0)
            {
                _lista1.Text = Lista.Rows[0][0].ToString();
                _lista2.Text = Lista.Rows[0][1].ToString();
                _lista3.Text = Lista.Rows[0][2].ToString();
                _lista4.Text = Lista.Rows[0][3].ToString();
                _lista5.Text = Lista.Rows[0][4].ToString();
                _lista6.Text = Lista.Rows[0][5].ToString();
                _lista7.Text = Lista.Rows[0][6].ToString();
                _lista8.Text = Lista.Rows[0][7].ToString();
                _lista9.Text = Lista.Rows[0][8].ToString();
                _lista10.Text = Lista.Rows[0][9].ToString();
            }
            return Task.FromResult(true);
        }
        /// <summary>
        /// Binds the search result for _tbCodPro.Text to the grid and hides columns 0, 3 and 4, so
        /// the table must have at least five columns. Column 2 takes the remaining width. The table
        /// is also returned so the caller can read the hidden columns, which the grid does not
        /// show.
        /// </summary>
        public System.Data.DataTable obtenerProducto()
        {
            System.Data.DataTable proSuCa = modelo.obtenerProducto(_tbCodPro.Text);
            _dgvProducSu.DataSource = proSuCa;
            _dgvProducSu.Columns[0].Visible = false;
            _dgvProducSu.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            _dgvProducSu.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            _dgvProducSu.Columns[3].Visible = false;
            _dgvProducSu.Columns[4].Visible = false;
            _dgvProducSu.RowHeadersVisible = false;
            return proSuCa;
        }
        /// <summary>
        /// The model table must have at least two rows: row 0 supplies the initial code and row 1
        /// the final code. With fewer rows the indexer throws. Both search grids are hidden so only
        /// the prefilled codes show.
        /// </summary>
        public void cargar()
        {
            var productos = modelo.getfirstandlastproduct();
            _tbCodI.Text = productos.Rows[0][0].ToString();
            _tbCodF.Text = productos.Rows[1][0].ToString();
            _dgvProSuI.Visible = false;
            _dgvProSuF.Visible = false;
        }
        /// <summary>
        /// Same as cargar but with the stock query, and the codes are trimmed because surrounding
        /// spaces would otherwise be copied into the text boxes.
        /// </summary>
        public void cargarAlmacen()
        {
            var productos = modelo.getfirstandlaststock();
            _tbCodI.Text = productos.Rows[0][0].ToString().Trim();
            _tbCodF.Text = productos.Rows[1][0].ToString().Trim();
            _dgvProSuI.Visible = false;
            _dgvProSuF.Visible = false;
        }

        /// <summary>
        /// Same grid setup as the parameterless overload, but with any search text and any grid, so
        /// both code-range grids can share it.
        /// </summary>
        public System.Data.DataTable obtenerProducto(string nombre, DataGridView dgv)
        {
            System.Data.DataTable proSuCa = modelo.obtenerProducto(nombre);
            dgv.DataSource = proSuCa;
            dgv.Columns[0].Visible = false;
            dgv.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgv.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv.Columns[3].Visible = false;
            dgv.Columns[4].Visible = false;
            dgv.RowHeadersVisible = false;
            return proSuCa;
        }
        /// <summary>
        /// The return value is inverted: true means the product has no ranges and nothing was
        /// loaded, and false means at least one row was loaded. Each row's lista value chooses the
        /// text box pair. Values other than "1" to "10" are ignored, and pairs without a row keep
        /// whatever text they held before.
        /// </summary>
        public bool obtenerRangos()
        {
            var rango = modelo.obtenerRango(_idPro.Text);
            if (rango.Rows.Count > 0)
            {
                for (int i = 0; i < rango.Rows.Count; i++)
                {
                    switch (rango.Rows[i]["lista"].ToString())
                    {
                        case "1":
                            // minimo and maximo are parsed with the current culture and rewritten
                            // with "N3", which adds group separators and three decimals. For
                            // example, 1500 becomes "1,500.000" under en-US. That formatted text
                            // is what actualizarRango later sends to the model.
                            _tb11.Text = double.Parse(rango.Rows[i]["minimo"].ToString()).ToString("N3");
                            _tb12.Text = double.Parse(rango.Rows[i]["maximo"].ToString()).ToString("N3");
                            break;
                        case "2":
                            _tb21.Text = double.Parse(rango.Rows[i]["minimo"].ToString()).ToString("N3");
                            _tb22.Text = double.Parse(rango.Rows[i]["maximo"].ToString()).ToString("N3");
                            break;
                        case "3":
                            _tb31.Text = double.Parse(rango.Rows[i]["minimo"].ToString()).ToString("N3");
                            _tb32.Text = double.Parse(rango.Rows[i]["maximo"].ToString()).ToString("N3");
                            break;
                        case "4":
                            _tb41.Text = double.Parse(rango.Rows[i]["minimo"].ToString()).ToString("N3");
                            _tb42.Text = double.Parse(rango.Rows[i]["maximo"].ToString()).ToString("N3");
                            break;
                        case "5":
                            _tb51.Text = double.Parse(rango.Rows[i]["minimo"].ToString()).ToString("N3");
                            _tb52.Text = double.Parse(rango.Rows[i]["maximo"].ToString()).ToString("N3");
                            break;
                        case "6":
                            _tb61.Text = double.Parse(rango.Rows[i]["minimo"].ToString()).ToString("N3");
                            _tb62.Text = double.Parse(rango.Rows[i]["maximo"].ToString()).ToString("N3");
                            break;
                        case "7":
                            _tb71.Text = double.Parse(rango.Rows[i]["minimo"].ToString()).ToString("N3");
                            _tb72.Text = double.Parse(rango.Rows[i]["maximo"].ToString()).ToString("N3");
                            break;
                        case "8":
                            _tb81.Text = double.Parse(rango.Rows[i]["minimo"].ToString()).ToString("N3");
                            _tb82.Text = double.Parse(rango.Rows[i]["maximo"].ToString()).ToString("N3");
                            break;
                        case "9":
                            _tb91.Text = double.Parse(rango.Rows[i]["minimo"].ToString()).ToString("N3");
                            _tb92.Text = double.Parse(rango.Rows[i]["maximo"].ToString()).ToString("N3");
                            break;
                        case "10":
                            _tb101.Text = double.Parse(rango.Rows[i]["minimo"].ToString()).ToString("N3");
                            _tb102.Text = double.Parse(rango.Rows[i]["maximo"].ToString()).ToString("N3");
                            break;
                    }
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For each list in order 1 to 10, a complete pair is updated, and any pair with an empty
        /// side is deleted for that product. Clearing just the minimum of list 3 therefore removes
        /// list 3's range. Always returns true; a model exception stops the loop, leaving the
        /// earlier lists already written.
        /// </summary>
        public bool actualizarRango()
        {
            if (!string.IsNullOrEmpty(_tb11.Text) && !string.IsNullOrEmpty(_tb12.Text))
            {
                modelo.actualizarRango(_tb11.Text, _tb12.Text, _idPro.Text, "1");
            }
            else
            {
                modelo.eliminarRango(_idPro.Text, "1");
            }
            if (!string.IsNullOrEmpty(_tb21.Text) && !string.IsNullOrEmpty(_tb22.Text))
            {
                modelo.actualizarRango(_tb21.Text, _tb22.Text, _idPro.Text, "2");
            }
            else
            {
                modelo.eliminarRango(_idPro.Text, "2");
            }
            if (!string.IsNullOrEmpty(_tb31.Text) && !string.IsNullOrEmpty(_tb32.Text))
            {
                modelo.actualizarRango(_tb31.Text, _tb32.Text, _idPro.Text, "3");
            }
            else
            {
                modelo.eliminarRango(_idPro.Text, "3");
            }
            if (!string.IsNullOrEmpty(_tb41.Text) && !string.IsNullOrEmpty(_tb42.Text))
            {
                modelo.actualizarRango(_tb41.Text, _tb42.Text, _idPro.Text, "4");
            }
            else
            {
                modelo.eliminarRango(_idPro.Text, "4");
            }
            if (!string.IsNullOrEmpty(_tb51.Text) && !string.IsNullOrEmpty(_tb52.Text))
            {
                modelo.actualizarRango(_tb51.Text, _tb52.Text, _idPro.Text, "5");
            }
            else
            {
                modelo.eliminarRango(_idPro.Text, "5");
            }
            if (!string.IsNullOrEmpty(_tb61.Text) && !string.IsNullOrEmpty(_tb62.Text))
            {
                modelo.actualizarRango(_tb61.Text, _tb62.Text, _idPro.Text, "6");
            }
            else
            {
                modelo.eliminarRango(_idPro.Text, "6");
            }
            if (!string.IsNullOrEmpty(_tb71.Text) && !string.IsNullOrEmpty(_tb72.Text))
            {
                modelo.actualizarRango(_tb71.Text, _tb72.Text, _idPro.Text, "7");
            }
            else
            {
                modelo.eliminarRango(_idPro.Text, "7");
            }
            if (!string.IsNullOrEmpty(_tb81.Text) && !string.IsNullOrEmpty(_tb82.Text))
            {
                modelo.actualizarRango(_tb81.Text, _tb82.Text, _idPro.Text, "8");
            }
            else
            {
                modelo.eliminarRango(_idPro.Text, "8");
            }
            if (!string.IsNullOrEmpty(_tb91.Text) && !string.IsNullOrEmpty(_tb92.Text))
            {
                modelo.actualizarRango(_tb91.Text, _tb92.Text, _idPro.Text, "9");
            }
            else
            {
                modelo.eliminarRango(_idPro.Text, "9");
            }
            if (!string.IsNullOrEmpty(_tb101.Text) && !string.IsNullOrEmpty(_tb102.Text))
            {
                modelo.actualizarRango(_tb101.Text, _tb102.Text, _idPro.Text, "10");
            }
            else
            {
                modelo.eliminarRango(_idPro.Text, "10");
            }
            return true;
        }
        /// <summary>
        /// Only inserts complete pairs. Incomplete pairs are skipped and, unlike actualizarRango,
        /// nothing is deleted. Always returns true.
        /// </summary>
        public bool guardarRango()
        {
            if (!string.IsNullOrEmpty(_tb11.Text) && !string.IsNullOrEmpty(_tb12.Text))
            {
                modelo.guardarRango(_tb11.Text, _tb12.Text, _idPro.Text, "1");
            }
            if (!string.IsNullOrEmpty(_tb21.Text) && !string.IsNullOrEmpty(_tb22.Text))
            {
                modelo.guardarRango(_tb21.Text, _tb22.Text, _idPro.Text, "2");
            }
            if (!string.IsNullOrEmpty(_tb31.Text) && !string.IsNullOrEmpty(_tb32.Text))
            {
                modelo.guardarRango(_tb31.Text, _tb32.Text, _idPro.Text, "3");
            }
            if (!string.IsNullOrEmpty(_tb41.Text) && !string.IsNullOrEmpty(_tb42.Text))
            {
                modelo.guardarRango(_tb41.Text, _tb42.Text, _idPro.Text, "4");
            }
            if (!string.IsNullOrEmpty(_tb51.Text) && !string.IsNullOrEmpty(_tb52.Text))
            {
                modelo.guardarRango(_tb51.Text, _tb52.Text, _idPro.Text, "5");
            }
            if (!string.IsNullOrEmpty(_tb61.Text) && !string.IsNullOrEmpty(_tb62.Text))
            {
                modelo.guardarRango(_tb61.Text, _tb62.Text, _idPro.Text, "6");
            }
            if (!string.IsNullOrEmpty(_tb71.Text) && !string.IsNullOrEmpty(_tb72.Text))
            {
                modelo.guardarRango(_tb71.Text, _tb72.Text, _idPro.Text, "7");
            }
            if (!string.IsNullOrEmpty(_tb81.Text) && !string.IsNullOrEmpty(_tb82.Text))
            {
                modelo.guardarRango(_tb81.Text, _tb82.Text, _idPro.Text, "8");
            }
            if (!string.IsNullOrEmpty(_tb91.Text) && !string.IsNullOrEmpty(_tb92.Text))
            {
                modelo.guardarRango(_tb91.Text, _tb92.Text, _idPro.Text, "9");
            }
            if (!string.IsNullOrEmpty(_tb101.Text) && !string.IsNullOrEmpty(_tb102.Text))
            {
                modelo.guardarRango(_tb101.Text, _tb102.Text, _idPro.Text, "10");
            }
            return true;
        }

        /// <summary>
        /// Exporta a un libro nuevo los productos del filtro con sus diez precios y rangos
        /// (productoRangosExcel): una fila de encabezados con los nombres de las columnas y una fila por
        /// producto. El formulario espera la tarea con Wait en su propio hilo, así que el trabajo se hace
        /// aquí mismo, sin await, y la barra se repinta a mano.
        /// </summary>
        internal Task<bool> productosExcel(string rutaArchivo, string filtros)
        {
            // Runs before the try, so an exception from the query reaches the caller instead of
            // the message box, and the finally block does not run. The progress bar has not been
            // shown yet at that point.
            var tabla = modelo.productoRangosExcel(filtros);
            try
            {
                iniciarProgreso("Exportando productos", tabla.Rows.Count);
                using (var libro = new XLWorkbook())
                {
                    var hoja = libro.Worksheets.Add("Productos");
                    // Row 1 holds the column names. procesarExcel finds its columns by these
                    // headers, so the names returned by the model define the import format.
                    for (int c = 0; c < tabla.Columns.Count; c++)
                        hoja.Cell(1, c + 1).Value = tabla.Columns[c].ColumnName;
                    for (int r = 0; r < tabla.Rows.Count; r++)
                    {
                        for (int c = 0; c < tabla.Columns.Count; c++)
                            hoja.Cell(r + 2, c + 1).Value = XLCellValue.FromObject(tabla.Rows[r][c] is DBNull ? null : tabla.Rows[r][c]);
                        // Passing r + 1 makes the bar reach exactly Maximum after the last row.
                        // For example, 10 rows end at "10 de 10".
                        avanzarProgreso(r + 1);
                    }
                    libro.SaveAs(rutaArchivo);
                }
                return Task.FromResult(true);
            }
            catch (Exception ex)
            {
                // Errors while building or saving the workbook end as a message box and a false
                // result instead of an exception, and the file may not have been written.
                MessageBox.Show("Error: " + ex.Message, "Error productosExcel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return Task.FromResult(false);
            }
            finally
            {
                // Runs on both success and failure, so the progress controls never stay visible
                // after the export.
                _pbProgreso.Visible = false;
                _lblProgreso.Visible = false;
            }
        }

        /// <summary>
        /// Importa los rangos de un libro con las columnas que escribe productosExcel (se buscan por su
        /// encabezado: CCODIGOPRODUCTO, min1..min10, max1..max10). Cada par se guarda por código de
        /// producto con guardarActualizarRango; el par 0-0 es el que la exportación escribe para las listas
        /// sin rango y se omite. Los precios (l1..l10) no se importan. Igual que la exportación, corre en
        /// el hilo que la espera.
        /// </summary>
        internal Task<bool> procesarExcel(string rutaArchivo)
        {
            try
            {
                using (var libro = new XLWorkbook(rutaArchivo))
                {
                    // Only the first worksheet is read, whatever its name.
                    var hoja = libro.Worksheet(1);
                    var columnas = new Dictionary<string, int>();
                    // Maps trimmed header text to its column number. If a header repeats, the
                    // later column wins. A missing header makes columnas[...] throw
                    // KeyNotFoundException at the first data row, which is caught below.
                    foreach (var celda in hoja.Row(1).CellsUsed())
                        columnas[celda.GetString().Trim()] = celda.Address.ColumnNumber;
                    // Skip(1) drops the header. RowsUsed leaves out blank rows, so the progress
                    // total counts only non-empty data rows.
                    var filas = hoja.RowsUsed().Skip(1).ToList();
                    iniciarProgreso("Procesando productos", filas.Count);
                    for (int r = 0; r < filas.Count; r++)
                    {
                        // If an error occurs on a later row, rows already processed stay saved,
                        // because each range is written immediately.
                        string codigo = filas[r].Cell(columnas["CCODIGOPRODUCTO"]).GetString().Trim();
                        for (int lista = 1; lista <= 10; lista++)
                        {
                            // When a cell is empty or not numeric, TryGetValue leaves the out
                            // value at 0. A blank minimum with a maximum of 5 is therefore saved
                            // as "0" and "5". Only a pair where both sides are 0 is skipped.
                            filas[r].Cell(columnas["min" + lista]).TryGetValue(out decimal minimo);
                            filas[r].Cell(columnas["max" + lista]).TryGetValue(out decimal maximo);
                            if (minimo == 0 && maximo == 0)
                                continue;
                            // InvariantCulture keeps the decimal point as "." whatever the system
                            // culture is. For example, 12.5 is sent as "12.5", not "12,5".
                            modelo.guardarActualizarRango(codigo, lista.ToString(), minimo.ToString(CultureInfo.InvariantCulture), maximo.ToString(CultureInfo.InvariantCulture));
                        }
                        avanzarProgreso(r + 1);
                    }
                }
                return Task.FromResult(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Error procesarExcel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return Task.FromResult(false);
            }
            finally
            {
                _pbProgreso.Visible = false;
                _lblProgreso.Visible = false;
            }
        }

        private void iniciarProgreso(string texto, int total)
        {
            _pbProgreso.Value = 0;
            // Math.Max keeps Maximum at least 1 when there are no rows; an empty run then shows
            // the bar at 0 of 1.
            _pbProgreso.Maximum = Math.Max(total, 1);
            _pbProgreso.Visible = true;
            _lblProgreso.Text = texto;
            _lblProgreso.Visible = true;
            // Explicit Refresh is needed because the export and import loops keep the calling
            // thread busy, so the controls would otherwise not repaint until the work ends.
            _lblProgreso.Refresh();
        }

        /// <summary>
        /// hechos must not exceed Maximum, or setting Value throws ArgumentOutOfRangeException.
        /// Callers pass r + 1, which never exceeds the row count used for Maximum. The label shows
        /// progress such as "3 de 10".
        /// </summary>
        private void avanzarProgreso(int hechos)
        {
            _pbProgreso.Value = hechos;
            _lblProgreso.Text = hechos + " de " + _pbProgreso.Maximum;
            _pbProgreso.Refresh();
            _lblProgreso.Refresh();
        }
    }
}
