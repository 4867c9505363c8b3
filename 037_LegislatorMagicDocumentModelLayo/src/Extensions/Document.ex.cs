using Microsoft.Office.Interop.Word;
using System.IO;

namespace Legislator.Magic.Document.Model.LayoutAPI.Extensions {
    public static class DocumentExtensions {
        /// <summary>
        /// Document.Name has no folder, so "Act.docx" gives "Act".
        /// </summary>
        public static string GetDocumentNameWithoutExtension(this Microsoft.Office.Interop.Word.Document document) {
            return Path.GetFileNameWithoutExtension(document.Name);
        }
    }
}
