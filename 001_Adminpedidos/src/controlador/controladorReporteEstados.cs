/*
 * Builds an HTML statement-of-account report for a range of customer codes and dates, and shows it
 * in a WebBrowser. The constructor takes the form's controls by position, cargar fills a default
 * customer range, and obtenerCliente fills the customer search grids. cargardatos turns up to six
 * classification lists into a SQL filter through generatesql. It queries movements and opening
 * balances through the model and asks the CSInformatica SDK for each customer's balance. It then
 * writes one block per customer, with a running balance and summary rows, and passes the markup to
 * the inherited exportxhtml.
 */
using Admin_pedidos.modelo;
using Admin_pedidos.modelo.Entities;
using CSInformatica;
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
    /// The base class HtmlConvert supplies exportxhtml, which receives the finished table body at
    /// the end of cargardatos.
    /// </summary>
    class controladorReporteEstados : HtmlConvert
    {
        /// <summary>
        /// Data access for the customer range, the movements, the opening balances and the customer
        /// search; created once in the constructor and reused by every call.
        /// </summary>
        modeloReporteEstado modelo;

        /// <summary>
        /// Form controls held for the life of the controller; the report reads its customer-code
        /// range and date range from them and writes its output to the browser.
        /// </summary>
        TextBox _tbCodI;
        TextBox _tbCodF;
        DateTimePicker _dtpInicio;
        DateTimePicker _dtpFin;
        DataGridView _dgvCliSuI;
        DataGridView _dgvCliSuF;
        WebBrowser _wbDatos;
        Label _lbCidI;
        Label _lbCidF;

        /// <summary>
        /// The caller must pass the controls in this exact order: two text boxes, two pickers, two
        /// grids, the browser and two labels. A wrong type at a position becomes null through the
        /// as cast, and a null at index 2 makes the next line throw.
        /// </summary>
        public controladorReporteEstados(object[] values)
        {
            modelo = new modeloReporteEstado();
            this._tbCodI = ((values[0] as TextBox));
            this._tbCodF = ((values[1] as TextBox));
            this._dtpInicio = ((values[2] as DateTimePicker));
            this._dtpFin = ((values[3] as DateTimePicker));
            this._dgvCliSuI = ((values[4] as DataGridView));
            this._dgvCliSuF = ((values[5] as DataGridView));
            this._wbDatos = ((values[6] as WebBrowser));
            this._lbCidI = ((values[7] as Label));
            this._lbCidF = ((values[8] as Label));
            // Defaults the start date to day 1 of the current month, so a new report covers the
            // month to date when the end picker keeps its default.
            _dtpInicio.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        }

        /// <summary>
        /// Resets the form to its default state: the full customer range, hidden search grids and
        /// the start of the current month.
        /// </summary>
        public void cargar()
        {
            // The code in row 0 becomes the lower bound and the code in row 1 becomes the upper
            // bound, so the table must hold at least two rows or the indexer throws.
            DataTable dt = modelo.getfirstandlastclient();
            _tbCodI.Text = dt.Rows[0][0].ToString();
            _tbCodF.Text = dt.Rows[1][0].ToString();
            _dgvCliSuI.Visible = false;
            _dgvCliSuF.Visible = false;
            _dtpInicio.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        }

        /// <summary>
        /// Each list holds the chosen values of one of the six customer classifications; an empty
        /// list adds no filter for that classification. The start picker supplies both the query
        /// start date and the date sent to the SDK balance call.
        /// </summary>
        public async Task cargardatos(List<clasificaciones> l1, List<clasificaciones> l2, List<clasificaciones> l3, List<clasificaciones> l4, List<clasificaciones> l5, List<clasificaciones> l6)
        {
            // Subtitle of the report, for example "DEL 01/03/2024 AL 31/03/2024", always in
            // day-first format whatever the culture.
            string datosadd = "DEL " + _dtpInicio.Value.Date.ToString("dd/MM/yyyy") + " AL " + _dtpFin.Value.Date.ToString("dd/MM/yyyy");
            string metadata = "Reporte de estados de cuenta";

            var contenido = new StringBuilder();
            string[] columnas = { "<th>Fecha</th>", "<th>Serie</th>", "<th>Folio</th>", "<th style='text-align: right;'>Cargo</th>", "<th style='text-align: right;'>Abono</th>", "<th style='text-align: right;'>Saldo pendiente</th>" };

            // The report label text and the SQL fragment both build up across the six calls. For
            // example, l1 with ids 5 and 7 and l3 with id 9 give "AND ( cl.CIDVALORCLASIFCLIENTE1
            // IN (5, 7 ) OR cl.CIDVALORCLASIFCLIENTE3 IN (9)", and the next step adds the final
            // parenthesis.
            string clasificadores = "";
            string whereclasificadores = "";
            generatesql(l1, "cl.CIDVALORCLASIFCLIENTE1", "CLASIFICADOR 1",ref clasificadores, ref whereclasificadores);
            generatesql(l2, "cl.CIDVALORCLASIFCLIENTE2", "CLASIFICADOR 2", ref clasificadores, ref whereclasificadores);
            generatesql(l3, "cl.CIDVALORCLASIFCLIENTE3", "CLASIFICADOR 3", ref clasificadores, ref whereclasificadores);
            generatesql(l4, "cl.CIDVALORCLASIFCLIENTE4", "CLASIFICADOR 4", ref clasificadores, ref whereclasificadores);
            generatesql(l5, "cl.CIDVALORCLASIFCLIENTE5", "CLASIFICADOR 5", ref clasificadores, ref whereclasificadores);
            generatesql(l6, "cl.CIDVALORCLASIFCLIENTE6", "CLASIFICADOR 6", ref clasificadores, ref whereclasificadores);
            // Closes the "AND (" opened by the first non-empty list; when no list had values the
            // filter stays empty.
            if (whereclasificadores != "")
            {
                whereclasificadores = whereclasificadores + ")";
            }

            string lastcliente = "";
            // The classification filter is appended as text to the movements query. The movements
            // and the opening balances both take the customer-code range of the text boxes.
            DataTable dt = modelo.getalllabonos(_dtpInicio.Value.Date, _dtpFin.Value.Date, _tbCodI.Text, _tbCodF.Text, whereclasificadores);
            DataTable dtcl = modelo.getsaldosinicialescliente(_tbCodI.Text, _tbCodF.Text, _dtpInicio.Value.Date);

            // Opens an SDK session and the company from the settings before any
            // FInformacionCliente call; the company is closed again after all rows are written.
            CSInformatica.SDKCom.General.FInicioSesionSDKCONTPAQi(Properties.Settings.Default.usuarioSDK, Properties.Settings.Default.passSDK);
            CSInformatica.SDKCom.Empresas.FAbreEmpresa(Properties.Settings.Default.empresaRuta);

            double cargos = 0;
            double abonos = 0;
            double pendiente = 0;
            int aPermiteCredito = 0;
            double aLimiteCredito = 0;
            int aLimiteDoctosVencidos = 0;
            int aPermiteExcederCredito = 0;
            double aSaldo = 0;
            double aSaldoPendiente = 0;
            int aDoctosVencidos = 0;
            double especial = 0;

            // The loop runs on a worker thread but only changes local variables. After the await,
            // the closing block reads the lastcliente and totals that the loop left behind.
            await Task.Run(() =>
            {
                foreach (DataRow row in dt.Rows)
                {
                    // A customer is finished when the code in column 3 changes, so the query must
                    // return each customer's rows together. A code that appears in two separate
                    // runs would produce two blocks.
                    if (lastcliente != "" && lastcliente != row[3].ToString())
                    {
                        // Gets the customer's balance as of the day before the start date; the
                        // date string is month-first, unlike the day-first dates shown in the
                        // report.
                        CSInformatica.SDKCom
                          .ClientesProveedores.FInformacionCliente(lastcliente,
                          ref aPermiteCredito, ref aLimiteCredito,
                          ref aLimiteDoctosVencidos, ref aPermiteExcederCredito,
                          _dtpInicio.Value.Date.AddDays(-1).ToString("MM/dd/yyyy"),
                          ref aSaldo, ref aSaldoPendiente, ref aDoctosVencidos);

                        contenido.Append("<tr><td colspan='3'></td>" +
                           "           <td style='border-top: 1px solid black;padding-top: 10px;text-align: right;'>" + cargos.ToString("C") + "</td>" +
                            "            <td style='border-top: 1px solid black;padding-top: 10px;text-align: right;'>" + abonos.ToString("C") + "</td>" +
                            "            <td style='border-top: 1px solid black;padding-top: 10px;text-align: right;'>" + pendiente.ToString("C") + "</td>" +
                            "            </tr>");

                        // Finds the customer's opening-balance row, doubling any single quote so
                        // the code cannot break the DataTable filter expression.
                        DataRow[] saldoinicial = dtcl.Select("CCODIGOCLIENTE = '" + lastcliente.Replace("'", "''") + "'");
                        if(saldoinicial.Length > 0)
                        {
                            // Adds column 2 of the opening-balance row to the SDK balance. For
                            // example, SDK 1000 plus 200 gives a Saldo inicial of 1200; when no
                            // row matches, the SDK value is shown alone.
                            aSaldo = aSaldo + double.Parse(saldoinicial[0][2].ToString());
                            especial = double.Parse(saldoinicial[0][2].ToString());
                        }

                        contenido.Append("<tr><td colspan='4'></td>" +
                           "           <td style='text-align: right;'><b>Saldo inicial</b></td>" +
                            "            <td style='text-align: right;'>" + aSaldo.ToString("C") + "</td>" +
                            "            </tr>");
                        contenido.Append("<tr><td colspan='4'></td>" +
                           "           <td style='text-align: right;'><b>Cargos</b></td>" +
                            "            <td style='text-align: right;'>" + cargos.ToString("C") + "</td>" +
                            "            </tr>");
                        contenido.Append("<tr><td colspan='4'></td>" +
                           "           <td style='text-align: right;'><b>Abonos</b></td>" +
                            "            <td style='text-align: right;'>" + abonos.ToString("C") + "</td>" +
                            "            </tr>");
                        // Saldo final is the opening balance plus the net of the period. For
                        // example, 1200 + (500 charges − 300 payments) = 1400.
                        contenido.Append("<tr><td colspan='4'></td>" +
                           "           <td style='border-top: 1px solid black;padding-top: 10px;text-align: right;'><b>Saldo final</b></td>" +
                            "            <td style='border-top: 1px solid black;padding-top: 10px;text-align: right;'>" + (aSaldo + pendiente).ToString("C") + "</td>" +
                            "            </tr>");

                        // The current row is the first one of the next customer, so its header is
                        // written here. The counters are then reset before the row's own cells are
                        // added below.
                        contenido.Append("<tr><td colspan='6'><b>Codigo: " + row[3].ToString() + "<br/>Cliente: " + row[4].ToString() + "</b></td></tr>");
                        lastcliente = row[3].ToString();
                        cargos = 0;
                        abonos = 0;
                        pendiente = 0;
                        especial = 0;
                    }
                    else if (lastcliente == "")
                    {
                        contenido.Append("<tr><td colspan='6'><b>Codigo: " + row[3].ToString() + "<br/>Cliente: " + row[4].ToString() + "</b></td></tr>");
                        lastcliente = row[3].ToString();
                    }

                    // Column 0 is parsed with the current culture, then shown as day/month/year;
                    // columns 1 and 2 are shown as they are.
                    contenido.Append("<tr>" +
                          "  <td>" + DateTime.Parse(row[0].ToString()).ToString("dd/MM/yyyy") + "</td>" +
                          "  <td>" + row[1].ToString() + "</td>" +
                         " <td>" + row[2].ToString() + "</td>");

                    // Column 6 chooses the side: 0 is a charge and 1 is a payment. Any other value
                    // leaves the row with only its date, series and folio cells.
                    if (int.Parse(row[6].ToString()) == 0)
                    {
                        // pendiente is a running balance that starts at 0 for each customer and
                        // leaves out the opening balance. For example, a charge of 500 shows 500
                        // and a later payment of 300 shows 200.
                        pendiente = pendiente + double.Parse(row[5].ToString());
                        contenido.Append(" <td style='text-align: right;'>" + double.Parse(row[5].ToString()).ToString("C") + "</td>" +
                         " <td style='text-align: right;'></td>" +
                         " <td style='text-align: right;'>" + pendiente.ToString("C") + "</td>");
                        cargos = cargos + double.Parse(row[5].ToString());
                    }
                    else if (int.Parse(row[6].ToString()) == 1)
                    {
                        pendiente = pendiente - double.Parse(row[5].ToString());
                        contenido.Append(" <td style='text-align: right;'></td>" +
                         " <td style='text-align: right;'>" + double.Parse(row[5].ToString()).ToString("C") + "</td>" +
                         " <td style='text-align: right;'>" + pendiente.ToString("C") + "</td>");
                        abonos = abonos + double.Parse(row[5].ToString());
                    }
                    contenido.Append("   </tr>");
                }
            });

            // The last customer never meets a code change inside the loop, so its totals and
            // summary are written here with the same steps as in the loop.
            if (dt.Rows.Count > 0)
            {
                CSInformatica
                .SDKCom.ClientesProveedores.FInformacionCliente(lastcliente,
                ref aPermiteCredito, ref aLimiteCredito,
                ref aLimiteDoctosVencidos, ref aPermiteExcederCredito,
                _dtpInicio.Value.Date.AddDays(-1).ToString("MM/dd/yyyy"),
                ref aSaldo, ref aSaldoPendiente, ref aDoctosVencidos);

                contenido.Append("<tr><td colspan='3'></td>" +
                        "           <td style='border-top: 1px solid black;padding-top: 10px;text-align: right;'>" + cargos.ToString("C") + "</td>" +
                            "            <td style='border-top: 1px solid black;padding-top: 10px;text-align: right;'>" + abonos.ToString("C") + "</td>" +
                            "            <td style='border-top: 1px solid black;padding-top: 10px;text-align: right;'>" + pendiente.ToString("C") + "</td>" +
                        "            </tr>");

                DataRow[] saldoinicial = dtcl.Select("CCODIGOCLIENTE = '" + lastcliente.Replace("'", "''") + "'");
                if (saldoinicial.Length > 0)
                {
                    aSaldo = aSaldo + double.Parse(saldoinicial[0][2].ToString());
                    especial = double.Parse(saldoinicial[0][2].ToString());
                }

                contenido.Append("<tr><td colspan='4'></td>" +
                        "           <td style='text-align: right;'><b>Saldo inicial</b></td>" +
                        "            <td style='text-align: right;'>" + aSaldo.ToString("C") + "</td>" +
                        "            </tr>");
                contenido.Append("<tr><td colspan='4'></td>" +
                        "           <td style='text-align: right;'><b>Cargos</b></td>" +
                        "            <td style='text-align: right;'>" + cargos.ToString("C") + "</td>" +
                        "            </tr>");
                contenido.Append("<tr><td colspan='4'></td>" +
                    "           <td style='text-align: right;'><b>Abonos</b></td>" +
                    "            <td style='text-align: right;'>" + abonos.ToString("C") + "</td>" +
                    "            </tr>");
                contenido.Append("<tr><td colspan='4'></td>" +
                        "           <td style='border-top: 1px solid black;padding-top: 10px;text-align: right;'><b>Saldo final</b></td>" +
                        "            <td style='border-top: 1px solid black;padding-top: 10px;text-align: right;'>" + (aSaldo + pendiente).ToString("C") + "</td>" +
                        "            </tr>");
            }
            else
            {
                // With no movements, the SDK and the opening balances are never used and the table
                // holds only this message.
                contenido.Append("<tr><td colspan='6'><b>No hay datos que se puedan mostrar</b></td></tr>");
            }

            // Closes the company opened before the loop; the report is exported only after this.
            CSInformatica.SDKCom.Empresas.FCierraEmpresa();
            // The header cells are joined with spaces, and the classification text is passed along
            // so the report shows which filters were applied.
            await exportxhtml(_wbDatos,
                                metadata,
                                datosadd,
                                string.Join(" ", columnas),
                                contenido,
                                clasificadores);
        }

        /// <summary>
        /// Adds one classification's values to both the label text and the SQL fragment, and does
        /// nothing when the list is empty. Each non-empty list opens "IN (" and closes it with ")"
        /// after its last id.
        /// </summary>
        void generatesql(List<clasificaciones> list, string columna, string titulo, ref string clasificadores, ref string consulta)
        {
            if (list.Count > 0)
            {
                int count = 0;
                foreach (clasificaciones lf in list)
                {
                    // The label text, not the SQL, decides whether this is the first
                    // classification overall. The first one starts the fragment with "AND (", and
                    // later ones are joined with " OR ".
                    if (clasificadores == "" && count == 0)
                    {
                        clasificadores = titulo + ": " + lf.CVALORCLASIFICACION;
                        consulta = "AND ( " + columna + " IN (" + lf.CIDVALORCLASIFICACION;
                    }
                    else if (count == 0)
                    {
                        clasificadores = clasificadores + " " + titulo + ": " + lf.CVALORCLASIFICACION;
                        consulta = consulta + " OR " + columna + " IN (" + lf.CIDVALORCLASIFICACION;
                    }
                    else
                    {
                        // Values after the first one in the same list are added to its open IN
                        // list, with commas.
                        clasificadores = clasificadores + ", " + lf.CVALORCLASIFICACION;
                        consulta = consulta + ", " + lf.CIDVALORCLASIFICACION;
                    }
                    count++;
                }
                // When the list is not empty, consulta already holds text at this point, so the IN
                // list is always closed.
                if (consulta != "")
                    consulta = consulta + ")";
            }
        }

        /// <summary>
        /// Loads the customers that match the name into the given grid, shows it without row
        /// headers, and returns the same table to the caller.
        /// </summary>
        public DataTable obtenerCliente(string nombre, DataGridView dgv)
        {
            DataTable dt = modelo.obtenerCliente(nombre);
            dgv.DataSource = dt;
            // Hides the first column of the table returned by the model; the returned DataTable
            // still holds it.
            dgv.Columns[0].Visible = false;
            dgv.RowHeadersVisible = false;
            return dt;
        }
    }
}
