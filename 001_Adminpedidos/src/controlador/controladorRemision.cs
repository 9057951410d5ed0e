/*
 * Builds an HTML report of remission sales for a date range. The start picker is set to the first
 * day of the current month. cargardatos queries the model for remissions between the two dates,
 * builds one table row per remission plus a total row, and passes the title, range, headers and
 * rows to the inherited exportxhtml for display in the WebBrowser.
 */
using Admin_pedidos.modelo;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using iTextSharp;
using iTextSharp.text;
using System.Web;


namespace Admin_pedidos.controlador
{
    class controladorRemision : HtmlConvert
    {
        modeloReporteRemision modelo;
        DateTimePicker _dtpInicio;
        DateTimePicker _dtpFin;
        WebBrowser _wbDatos;

        public controladorRemision(Object[] values) {
            this.modelo = new modeloReporteRemision();

            _dtpInicio=values[0] as DateTimePicker;
            _dtpFin=values[1] as DateTimePicker;
            _wbDatos = values[2]as WebBrowser;
            // For example, opening the report on any day of a month starts the range on day 1 of
            // that month; the end picker keeps its value.
            _dtpInicio.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        }
        /// <summary>
        /// hilos
        /// </summary>
        /// <returns></returns>
        public async Task cargardatos()

        {
            // Both dates in the range text use dd/MM/yyyy, for example "DEL 01/03/2024 AL
            // 15/03/2024".
            string rango = "DEL "+_dtpInicio.Value.Date.ToString("dd/MM/yyyy")+" AL "+ _dtpFin.Value.Date.ToString("dd/MM/yyyy");
            string titulo = "";

            StringBuilder contenido = new StringBuilder();
            double total=0;
            string[] titulos = { "<th>Fecha</th>",
                                     "<th>Folio</th>",
                                     "<th>Comercial</th>",
                                     "<th>Código</th>",
                                     "<th>Cliente</th>",
                                     "<th style='text-align: right;'>Total</th>"};
           
            DataTable dt = new DataTable();
            titulo = "Reporte de ventas a remisión de clientes";
            // The query runs on the calling thread; only the row building is moved to Task.Run.
            dt = modelo.getallremisiones(_dtpInicio.Value.Date, _dtpFin.Value.Date);

            await Task.Run(() =>
            {
                foreach (DataRow li in dt.Rows)
                {
                    // Columns are read by position: 0 date, 1 folio, 2 comercial, 3 code, 4
                    // client, 5 total. The total is parsed with the current culture, both for the
                    // sum and for the currency-formatted cell.
                    total += double.Parse(li[5].ToString());
                    contenido.Append(
                        "<tr>" +
                        "  <td>" + DateTime.Parse(li[0].ToString()).ToString("dd/MM/yyyy") + "</td>" +
                        "  <td>" + li[1].ToString() + "</td>" +
                        " <td>" + li[2].ToString() + "</td>" +
                        " <td>" + li[3].ToString() + "</td>" +
                        " <td>" + li[4].ToString() + "</td>" +
                        " <td style='text-align: right;'>" + double.Parse(li[5].ToString()).ToString("C") + "</td>" +
                        "</tr>");

                }
            });
            // The total row is appended after the awaited loop, so the sum is complete. A colspan
            // of 4 plus two cells makes six columns, matching the six headers.
            contenido.Append(
                        "<tr>" +
                        "<td colspan='4'></td>" +
                        "<td style='border-top: 1px solid black;padding-top: 10px;'><b>Total de facturas</b></td>" +
                        "<td style='border-top: 1px solid black;text-align: right;padding-top: 10px;'>" + total.ToString("C") + "</td>" +
                        "</tr>"); ;

            // The header cells are joined with spaces into a single string for the table head.
            await base.exportxhtml(_wbDatos, titulo, rango, String.Join(" ",titulos), contenido);
        }
    }
}
