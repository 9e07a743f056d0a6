using System.Linq;
using System.IO;
using iTextSharp.tool.xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Valvilio.DNN.Modules.BillingMgr 
{
    public class PDFUtility
    {
         
        /// <summary>
        /// Renders XHTML to a Letter-size PDF; input must be well-formed for the XML parser.
        /// </summary>
        public byte[] GetPDFFromHtml(string htmlText)
        {
            MemoryStream msOutput = new MemoryStream();
            TextReader reader = new StringReader(htmlText);

            // step 1: creation of a document-object
            Document document = new Document(PageSize.Letter);

            // step 2:
            // we create a writer that listens to the document
            // and directs a PDF-stream to the output stream
            PdfWriter writer = PdfWriter.GetInstance(document, msOutput);

            // step 3: we open the document
            document.Open();

            // step 4: parse the html into the document
             XMLWorkerHelper.GetInstance().ParseXHtml(writer, document, reader);

            // step 5: close the document
            document.Close();

            // ToArray still works after the document is closed, which also closes the writer and
            // stream.
            return msOutput.ToArray();
        }
   
    }
}
