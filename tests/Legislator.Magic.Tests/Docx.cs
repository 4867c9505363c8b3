using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Legislator.Magic.Tests
{
    /// <summary>A Word document with a paragraph of text, such as a user attaches to an act.</summary>
    internal static class Docx
    {
        public static string Write(string path, string text)
        {
            using (var document = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var main = document.AddMainDocumentPart();
                main.Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text(text)))));
            }
            return path;
        }
    }
}
