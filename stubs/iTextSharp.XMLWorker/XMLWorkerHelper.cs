// Stand-in for iTextSharp's XMLWorker (iTextSharp.tool.xml.XMLWorkerHelper): puts (X)HTML into a PDF document through the
// HTML parser of iTextSharp.LGPLv2.Core (iTextSharp.text.html.simpleparser).
using System.IO;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;

namespace iTextSharp.tool.xml
{
    public class XMLWorkerHelper
    {
        private static readonly XMLWorkerHelper Instance = new XMLWorkerHelper();

        public static XMLWorkerHelper GetInstance()
        {
            return Instance;
        }

        /// <summary>Adds the elements of the HTML read from inp to the open document doc (written by writer).</summary>
        public void ParseXHtml(PdfWriter writer, Document doc, TextReader inp)
        {
            foreach (var element in HtmlWorker.ParseToList(inp, new StyleSheet()))
            {
                doc.Add(element);
            }
        }
    }
}
