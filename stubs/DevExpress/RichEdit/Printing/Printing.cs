// Stand-in for DevExpress XtraPrinting: a link that turns a printable component (a worksheet) into a document and
// exports it to PDF through iTextSharp (the LGPL port). Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using DevExpress.Office.Utils;

namespace DevExpress.XtraPrinting
{
    /// <summary>A component that can be printed.</summary>
    public interface IPrintable { }

    /// <summary>How a printable component writes itself into a PDF.</summary>
    internal interface IPdfPrintable
    {
        void WritePdf(iTextSharp.text.Document document);
        PaperKind PaperKind { get; }
        bool Landscape { get; }
    }

    public class PrintingSystem : IDisposable
    {
        public void Dispose() { }
    }

    public class PrintableComponentLink : IDisposable
    {
        private bool created;

        public PrintableComponentLink(PrintingSystem printingSystem) { }

        public IPrintable Component { get; set; }

        public void CreateDocument()
        {
            if (!(Component is IPdfPrintable)) throw new InvalidOperationException("The component cannot be printed.");
            created = true;
        }

        public void ExportToPdf(string fileName)
        {
            if (!created) CreateDocument();
            using (var stream = File.Create(fileName)) WritePdf(new[] { Component }, stream);
        }

        /// <summary>Each component on pages of its own paper size, one after the other.</summary>
        internal static void WritePdf(IEnumerable<IPrintable> components, Stream stream)
        {
            var printables = components.OfType<IPdfPrintable>().ToList();
            iTextSharp.text.Rectangle PageOf(IPdfPrintable p)
            {
                var size = PaperSizes.GetSize(p.PaperKind);
                if (size.IsEmpty) size = PaperSizes.GetSize(PaperKind.A4);
                var page = new iTextSharp.text.Rectangle(size.Width, size.Height);
                return p.Landscape ? page.Rotate() : page;
            }
            var document = new iTextSharp.text.Document(printables.Count > 0 ? PageOf(printables[0]) : iTextSharp.text.PageSize.A4, 36, 36, 36, 36);
            var writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, stream);
            writer.CloseStream = false;
            document.Open();
            for (int i = 0; i < printables.Count; i++)
            {
                if (i > 0)
                {
                    document.SetPageSize(PageOf(printables[i]));
                    document.NewPage();
                }
                printables[i].WritePdf(document);
            }
            if (printables.Count == 0) document.Add(new iTextSharp.text.Paragraph(" "));
            document.Close();
        }

        public void Dispose() { }
    }
}
