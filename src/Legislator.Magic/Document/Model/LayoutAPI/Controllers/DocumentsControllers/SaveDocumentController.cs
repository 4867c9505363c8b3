using Legislator.Extensions;
using Legislator.Magic.Document.Model.LayoutAPI.Extensions;
using System;
using System.IO;
using Word = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    /// <summary>
    /// Kontroler zapisujący dokument.
    /// </summary>
    public class SaveDocumentController : IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Funkcja umożliwia zapisanie dokument.
        /// </summary>
        /// <param name="document">Dokument do zapisania.</param>
        /// <param name="fileName">Nazwa pliku z pełną ścieżką dostępu.</param>
        /// <param name="zipxFileName">Nazwa pliku Zipx z pełną ścieżką dostępu.</param>
        /// <returns>Podpisany dokument Word.</returns>
        public Word.Document SaveDocument(Word.Document document, string fileName, string zipxFileName = null)
        {
            // A signed document is never saved or renamed, since saving would change the signed
            // content; only the caption is updated.
            if (document.Signatures.Count == 0)
            {
                // Saved in place only if the file already exists and its name matches the Zipx
                // name, e.g. "akt.docx" with "akt.zipx"; then it is copied to fileName.
                if (document.FullName.FileExists() && zipxFileName.IsNotNullOrEmpty() && Path.GetFileNameWithoutExtension(zipxFileName).Equals(Path.GetFileNameWithoutExtension(document.FullName), StringComparison.OrdinalIgnoreCase))
                {
                    //Zapisanie dokumentu
                    document.Save();

                    if (document.FullName.PathsCompare(fileName)==false)
                        document.FullName.FileCopy(fileName);
                }
                else if (fileName.IsNotNullOrEmpty())
                {
                    // Otherwise the document is saved under the new name and kept out of Word's
                    // recent files.
                    document.SaveAs2(fileName, AddToRecentFiles: false);
                }
            }

            // The window caption is set even when nothing was saved.
            document.ActiveWindow.Caption = document.GetDocumentNameWithoutExtension();

            return document;
        }
    }
}
