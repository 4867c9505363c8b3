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

        /// <summary>
        /// Closes the empty document that Word opens at start (never saved, unchanged, with no
        /// text), so that a document the add-in opens or creates does not stand beside it.
        /// </summary>
        public static void CloseBlankDocument(this Microsoft.Office.Interop.Word.Application application) {
            foreach (Microsoft.Office.Interop.Word.Document document in application.Documents) {
                if (string.IsNullOrEmpty(document.Path) && document.Saved && string.IsNullOrWhiteSpace(document.Content.Text)) {
                    object saveChanges = WdSaveOptions.wdDoNotSaveChanges;
                    document.Close(ref saveChanges);
                }
            }
        }
    }
}
