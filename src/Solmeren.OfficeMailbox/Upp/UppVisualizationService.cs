using Aspose.Pdf;
using Solmeren.OfficeMailbox.Upp.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Xsl;

namespace Solmeren.OfficeMailbox.Upp
{
    /// <summary>
    /// Renders each document type by styling its XML with an XSLT resource into HTML, then loading
    /// that HTML as an A4 PDF. Instances share no state beyond the licence applied in the
    /// constructor.
    /// </summary>
    public class UppVisualizationService : IUppVisualizationService
    {
        public UppVisualizationService()
        {
            // The licence is applied at construction, so it is in effect before any Document is
            // built by the methods of this instance.
            InitAsposeLicence();
        }

        /// <summary>
        /// This method sets default page layout for our PDF documents
        /// </summary>
        private void SetDefaultHtmlLoadOptions(HtmlLoadOptions options)
        {
            // The page size has to be set on the load options before the HTML is loaded, because
            // the HTML is laid out into pages of this size while loading.
            options.PageInfo.Width = PageSize.A4.Width;
            options.PageInfo.Height = PageSize.A4.Height;
        }

        /// <summary>
        /// This method function is to check arguments
        /// </summary>
        private void CheckInput(string soureFile, string destFile)
        {
            if (string.IsNullOrEmpty(soureFile))
            {
                throw new ArgumentException("Value cannot be null or empty.", "soureFile");
            }

            if (string.IsNullOrEmpty(destFile))
            {
                throw new ArgumentException("Value cannot be null or empty.", "destFile");
            }

            // This check runs only after both paths are known to be non-empty. The destination is
            // not checked for existence, so an existing file at that path is overwritten by Save.
            if (!File.Exists(soureFile))
            {
                throw new ArgumentException("Source file does not exist.", "soureFile");
            }
        }

        /// <summary>
        /// This method initializes Aspose Licence used for generating PDF documents
        /// </summary>
        private void InitAsposeLicence()
        {
            License l = new License();
            // The stream is disposed right after SetLicense, so the licence has to be fully read
            // during that call.
            using (var ms = new System.IO.MemoryStream(Resources.Aspose_Total))
            {
                l.SetLicense(ms);
            }
        }

        /// <summary>
        /// This method transforms XML input based on the input style with XSLT
        /// </summary>
        /// <param name="inputXml">Input XML</param>
        /// <param name="xsltString">Input XSLT</param>
        /// <returns>Returns transformed XML as MemoryStream.</returns>
        private System.IO.MemoryStream TransformXmltoHtml(string inputXml, string xsltString)
        {
            XslCompiledTransform xslt = new XslCompiledTransform();

            // The stylesheet is parsed and compiled again on every call; nothing is cached between
            // documents.
            using (var xsltReader = System.Xml.XmlReader.Create(new System.IO.StringReader(xsltString)))
            {
                xslt.Load(xsltReader);
            }

            var resultStream = new System.IO.MemoryStream();
            var resultWriter = new System.IO.StreamWriter(resultStream);

            using (var xmlReader = System.Xml.XmlReader.Create(new System.IO.StringReader(inputXml)))
            {
                // Passing null for the argument list means the stylesheet runs with its parameter
                // defaults only.
                xslt.Transform(xmlReader, null, resultWriter);
            }
            // The stream is rewound so the PDF loader reads the HTML from its first byte rather
            // than from the end of what was written.
            resultStream.Position = 0;
            return resultStream;
        }

        /// <summary>
        /// This method creates PDF document from UPO XML
        /// </summary>
        /// <param name="soureFile">/Path to input file (UPO XML)</param>
        /// <param name="destFile">/Path to output PDF file.</param>
        public void GenerateUpoPdf(string soureFile, string destFile)
        {
            CheckInput(soureFile, destFile);

            //Read the xml input file
            string xmlData = File.ReadAllText(soureFile);

            //Create style
            string xsltStyle = Resources.UPO;

            //Transform XML to HTML string.
            HtmlLoadOptions options = new HtmlLoadOptions();
            SetDefaultHtmlLoadOptions(options);

            Document doc = new Document(TransformXmltoHtml(xmlData, xsltStyle), options);
            SetPageSize(doc);
            doc.Save(destFile);
        }

        /// <summary>
        /// This method creates PDF document from UPP XML
        /// </summary>
        /// <param name="soureFile">/Path to input file (UPP XML)</param>
        /// <param name="destFile">/Path to output PDF file.</param>
        public void GenerateUppPdf(string soureFile, string destFile)
        {
            CheckInput(soureFile, destFile);

            string xmlData = File.ReadAllText(soureFile);

            string xsltStyle = Resources.UPP;

            HtmlLoadOptions options = new HtmlLoadOptions();
            SetDefaultHtmlLoadOptions(options);

            Document doc = new Document(TransformXmltoHtml(xmlData, xsltStyle), options);
            SetPageSize(doc);
            doc.Save(destFile);
        }

        /// <summary>
        /// This method creates PDF document from UPP XML
        /// </summary>
        /// <param name="soureFile">/Path to input file (UPP XML)</param>
        /// <returns>Returns PDF file as byte array.</returns>
        public byte[] GenerateUppPdf(string soureFile)
        {
            // Unlike the file-to-file overloads, this one skips CheckInput. A null, empty or
            // missing path fails inside File.ReadAllText with that method's own exception.
            string xmlData = File.ReadAllText(soureFile);

            //Create style
            string xsltStyle = Resources.UPP;

            //Transform XML to HTML string.
            HtmlLoadOptions options = new HtmlLoadOptions();
            SetDefaultHtmlLoadOptions(options);

            var ms = new MemoryStream();
            Document doc = new Document(TransformXmltoHtml(xmlData, xsltStyle), options);
            SetPageSize(doc);
            doc.Save(ms);
            // ToArray copies the whole buffer regardless of Position, so no rewind is needed after
            // Save.
            return ms.ToArray();
        }

        /// <summary>
        /// This method creates PDF document from UPO XML
        /// </summary>
        /// <param name="soureFile">/Path to input file</param>
        /// <returns>Returns PDF file as byte array.</returns>
        public byte[] GenerateUpoPdf(string soureFile)
        {
            string xmlData = File.ReadAllText(soureFile);
            string xsltStyle = Resources.UPO;

            HtmlLoadOptions options = new HtmlLoadOptions();
            SetDefaultHtmlLoadOptions(options);

            var ms = new MemoryStream();

            Document doc = new Document(TransformXmltoHtml(xmlData, xsltStyle), options);
            SetPageSize(doc);
            doc.Save(ms);
            return ms.ToArray();
        }

        private void SetPageSize(Document pdfDocument)
        {
        }

        private string RemoveOrderMarkUtf8(string input)
        {
            var utf8Preamble = Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble());
            // Encoding.UTF8.GetString keeps a leading byte order mark as a character. If it stays,
            // the XmlReader would see it before the XML declaration and reject the input. Ordinal
            // comparison is needed so the match is on that exact character.
            if (input.StartsWith(utf8Preamble, StringComparison.Ordinal))
            {
                input = input.Remove(0, utf8Preamble.Length);
            }

            return input;
        }

        /// <summary>
        /// This method Generate UPP PDF donument from UPP buffer
        /// </summary>
        public byte[] GenerateUppPdf(byte[] xmlBytes)
        {
            // Byte input is always decoded as UTF-8. Input in another encoding is not detected and
            // would be misread.
            string xmlString = RemoveOrderMarkUtf8(Encoding.UTF8.GetString(xmlBytes));

            //Create style
            var xsltStyle = Resources.UPP;

            //Transform XML to HTML string.
            var options = new HtmlLoadOptions();
            SetDefaultHtmlLoadOptions(options);

            var ms = new MemoryStream();
            var doc = new Document(TransformXmltoHtml(xmlString, xsltStyle), options);
            SetPageSize(doc);
            doc.Save(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// This method Generate Upo Pdf donument from UPO buffer
        /// </summary>
        public byte[] GenerateUpoPdf(byte[] xmlBytes)
        {
            string xmlString = RemoveOrderMarkUtf8(Encoding.UTF8.GetString(xmlBytes));
            var xsltStyle = Resources.UPO;

            var options = new HtmlLoadOptions();
            SetDefaultHtmlLoadOptions(options);

            var ms = new MemoryStream();

            var doc = new Document(TransformXmltoHtml(xmlString, xsltStyle), options);
            SetPageSize(doc);
            doc.Save(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// This method Generate Wniosek przesylki PDF document from proposal buffer
        /// </summary>
        public byte[] GenerateEPUAPProposalPdf(byte[] xmlProposalBytes)
        {
            // The same decoding and byte order mark removal is used as in the other byte
            // overloads; only the stylesheet differs.
            string xmlString = RemoveOrderMarkUtf8(Encoding.UTF8.GetString(xmlProposalBytes));

            //Create style
            var xsltStyle = Resources.epuap_proposal_style;

            var options = new HtmlLoadOptions();
            SetDefaultHtmlLoadOptions(options);

            var ms = new MemoryStream();

            var doc = new Document(TransformXmltoHtml(xmlString, xsltStyle), options);
            SetPageSize(doc);
            doc.Save(ms);
            return ms.ToArray();
        }
    }
}
