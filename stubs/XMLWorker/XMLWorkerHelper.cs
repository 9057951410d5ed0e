// Stand-in for iTextSharp.tool.xml.XMLWorkerHelper (itextsharp.xmlworker 5, not served here): the one member the
// desktop app calls, handing the HTML to the served port's HtmlWorker so that its elements go into the document.
using System.IO;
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
            string html = Regex.Replace(reader.ReadToEnd(), "<style.*?</style>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            foreach (IElement elemento in HtmlWorker.ParseToList(new StringReader(html), null))
                doc.Add(elemento);
        }
    }
}
