// Stand-in for iTextSharp.tool.xml.XMLWorkerHelper (itextsharp.xmlworker 5, not served here): the one member the
// desktop app calls, handing the HTML to the served port's HtmlWorker so that its elements go into the document.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;

namespace iTextSharp.tool.xml
{
    public class XMLWorkerHelper
    {
        static readonly XMLWorkerHelper instancia = new XMLWorkerHelper();

        public static XMLWorkerHelper GetInstance() => instancia;

        /// <summary>Adds the elements of the HTML in reader to the open document. A style sheet is applied by
        /// XMLWorker, not printed: HtmlWorker does not know the tag, so its block is dropped first.</summary>
        public void ParseXHtml(PdfWriter writer, Document doc, TextReader reader)
        {
            string html = Regex.Replace(reader.ReadToEnd(), "<style.*?</style>", "", opciones);
            foreach (IElement elemento in HtmlWorker.ParseToList(new StringReader(completarFilas(html)), null))
                doc.Add(elemento);
        }

        const RegexOptions opciones = RegexOptions.Singleline | RegexOptions.IgnoreCase;

        /// <summary>XMLWorker sizes a table to its widest row (colspans counted) and completes the other rows with
        /// empty cells. HtmlWorker takes the first row's width and drops a row left incomplete, so each row is padded
        /// here to the widest.</summary>
        static string completarFilas(string html)
        {
            return Regex.Replace(html, "<table.*?</table>", tabla =>
            {
                int ancho = Regex.Matches(tabla.Value, "<tr.*?</tr>", opciones).Cast<Match>().Select(f => celdas(f.Value)).DefaultIfEmpty(0).Max();
                return Regex.Replace(tabla.Value, "(<tr.*?)(</tr>)", fila => fila.Groups[1].Value
                    + string.Concat(Enumerable.Repeat("<td></td>", ancho - celdas(fila.Value))) + fila.Groups[2].Value, opciones);
            }, opciones);
        }

        /// <summary>Columns a row takes: one per cell, or its colspan.</summary>
        static int celdas(string fila)
        {
            return Regex.Matches(fila, "<t[dh]\\b[^>]*>", opciones).Cast<Match>()
                .Sum(c => Regex.Match(c.Value, "colspan\\s*=\\s*['\"]?(\\d+)", opciones) is Match m && m.Success ? int.Parse(m.Groups[1].Value) : 1);
        }
    }
}
