/*
 * Builds an HTML report page inside a WinForms WebBrowser and can then save that page as a
 * landscape A4 PDF. The two exportxhtml overloads produce the same layout. A header table holds
 * the logo, a centred block with the active company, report name, range and optional subtitle, and
 * today's date. A second table follows with a header row and the caller's row markup. htmlToPdf
 * does not take the HTML as a parameter: it reads it back from the WebBrowser's DocumentText, so
 * an exportxhtml call must come first on the same control.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using iTextSharp.text;
using System.Text;
using System.Threading.Tasks;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.tool.xml;
using Admin_pedidos.Properties;

namespace Admin_pedidos.controlador
{
    class HtmlConvert
    {

        /// <summary>
        /// Overload for headers that are already markup: titulos is inserted unchanged inside the
        /// header row, so it must hold cells such as
        /// "&lt;th&gt;Folio&lt;/th&gt;&lt;th&gt;Total&lt;/th&gt;". The only awaited thing is an
        /// already-completed task, so the whole page is built synchronously and the method always
        /// yields true.
        /// </summary>
        public async Task<bool> exportxhtml(WebBrowser wbDatos, string nombre, string rango, string titulos, StringBuilder contenido, string subtitulo = null)
        {
            // The logo is referenced by absolute path in the application's startup folder, and
            // that path is written straight into the img src.
            string rutaLogotipo = Application.StartupPath + "\\Logotipo.png";
            // Keeps the browser control from showing script error dialogs while it renders the
            // generated page.
            wbDatos.ScriptErrorsSuppressed = true;
            string stringHtml = @" <meta http-equiv='X - UA - Compatible' content='IE = 11'>                 <style>                                         h1{                          text-align: center;                      }                      img{                         float: left;                          top: 0;                          left: 0;                          z - index: -1;                       }                     p.date{                          float: right;                          right: 0;                          top: 0;                      }                      table{                          padding-top: 2em;                          width: 100 %;                          border-collapse: collapse;                      }                      th{                          border-top: 1px solid black;                          border-bottom: 1px solid black;                          text-align: left;                      }              </style>        <table width=""90%"" style='padding-bottom:10px;'>    <tr>     <td width=""10%""> <img src=""" + rutaLogotipo + @""" width=""100""/> </td>";

            // With a subtitle the centre cell has four lines separated by <br/> (company, nombre,
            // rango, subtitulo); without one it has three.
            if (subtitulo != null)
            {
                stringHtml += @"     <td width=""70%"" align=""center""> " + Settings.Default.empresaActiva + @"<br/>" + nombre + @"<br/> " + rango + @"<br/>" + subtitulo + @" </td>";
            }
            else
            {
                stringHtml += @"     <td width=""70%"" align=""center""> " + Settings.Default.empresaActiva + @"<br/>" + nombre + @"<br/> " + rango + @" </td>";
            }

            // The right-hand cell shows the current date as dd/MM/yyyy. The data table then opens
            // with its header row, whose id is "tofixed".
            stringHtml +=
                    @"     <td width=""10%""> " + DateTime.Now.ToString("dd/MM/yyyy") + @" </td>                </tr>  </table>      <table id='table'>               <tr id='tofixed' class='border'> ";

            stringHtml += "                  " + titulos + " ";
            // contenido goes after the header row closes and before the table closes, so it must
            // already be complete <tr> row markup.
            stringHtml += @"</tr>" + contenido.ToString() + @"     </table>  ";
            // Assigning DocumentText is the method's only output; htmlToPdf later reads this same
            // text back.
            wbDatos.DocumentText = stringHtml;
            return await Task.FromResult(true);
        }

        /// <summary>
        /// Same page as the async overload, but each title is wrapped in its own &lt;th&gt;. Its
        /// style block leaves out the left text-align rule for th, and it returns nothing.
        /// </summary>
        public void exportxhtml(WebBrowser wbDatos, string nombre, string rango, string[] titulos, StringBuilder contenido, string subtitulo = null)
        {
            string rutaLogotipo = Application.StartupPath + "\\Logotipo.png";
            wbDatos.ScriptErrorsSuppressed = true;
            string stringHtml = @" <meta http-equiv='X - UA - Compatible' content='IE = 11'>                 <style>                                         h1{                          text-align: center;                      }                      img{                         float: left;                          top: 0;                          left: 0;                          z - index: -1;                       }                     p.date{                          float: right;                          right: 0;                          top: 0;                      }                      table{                          padding-top: 2em;                          width: 100 %;                          border-collapse: collapse;                      }                      th{                          border-top: 1px solid black;                          border-bottom: 1px solid black;                      }              </style>        <table width=""90%"" style='padding-bottom:10px;'>    <tr>     <td width=""10%""> <img src=""" + rutaLogotipo + @""" width=""100""/> </td>";

            if (subtitulo != null)
            {
                stringHtml += @"     <td width=""70%"" align=""center""> " + Settings.Default.empresaActiva + @"<br/>" + nombre + @"<br/> " + rango + @"<br/>" + subtitulo + @" </td>";
            }
            else
            {
                stringHtml += @"     <td width=""70%"" align=""center""> " + Settings.Default.empresaActiva + @"<br/>" + nombre + @"<br/> " + rango + @" </td>";
            }

            stringHtml +=
                    @"     <td width=""10%""> " + DateTime.Now.ToString("dd/MM/yyyy") + @" </td>                </tr>  </table>      <table id='table'>               <tr id='tofixed' class='border'> ";
            // Example: titulos {"Serie", "Total"} adds "<th>Serie</th>" and then "<th>Total</th>"
            // to the header row.
            foreach (string str in titulos)
            {
                stringHtml += @"                  <th>" + str + @"</th> ";
            }
            stringHtml += @"</tr>" + contenido.ToString() + @"     </table>  ";
            wbDatos.DocumentText = stringHtml;
        }

        /// <summary>
        /// Converts whatever HTML the WebBrowser currently holds into a PDF at the path the user
        /// picks, then offers to open it.
        /// </summary>
        public void htmlToPdf(SaveFileDialog saveFileDialog, WebBrowser wbDatos)
        {
            // An empty page is refused with a warning before any dialog opens.
            if (wbDatos.DocumentText == "")
            {
                MessageBox.Show("No se puede exportar a un archivo PDF un documento vacio.", "Documento vacio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // FileMode.Create overwrites any existing file at the chosen path.
                    using (Stream fileStream = new FileStream(saveFileDialog.FileName.ToString(), System.IO.FileMode.Create))
                    {
                        using (Document document = new Document(iTextSharp.text.PageSize.A4))
                        {
                            // The document starts as A4 and is switched to the rotated, landscape
                            // A4 before it is opened.
                            document.SetPageSize(PageSize.A4.Rotate());
                            PdfWriter writer = PdfWriter.GetInstance(document, fileStream);
                            document.Open();
                            // A paragraph holding one space is added before the parsed content, so
                            // the output begins with one blank line.
                            document.Add(new Paragraph(" "));
                            using (StringReader sr = new StringReader(wbDatos.DocumentText))
                            {
                                // The page text is parsed as XHTML by XMLWorker and written into
                                // the open document.
                                XMLWorkerHelper.GetInstance().ParseXHtml(writer, document, sr);
                            }

                            document.Close();
                            Cursor.Current = Cursors.Default;
                            // The file is opened with Process.Start only if the user answers Yes.
                            if (MessageBox.Show("¿Desea abrir el archivo generado?", "Abrir archivo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                Process.Start(saveFileDialog.FileName.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure (dialog, file, parsing or opening) shows the exception message first
                // and then a generic error box.
                MessageBox.Show(ex.Message);
                MessageBox.Show("No se pudo generar o abrir el archivo", "Error al generar o abrir archivo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
