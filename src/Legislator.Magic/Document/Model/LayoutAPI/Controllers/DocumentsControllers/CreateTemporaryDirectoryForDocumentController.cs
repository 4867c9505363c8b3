using Legislator.Extensions;
using System;
using System.IO;
using Word = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    /// <summary>
    /// Klasa umożliwia utworzenie tymczasowego katalogu dla otwartego dokumentu.
    /// </summary>
    public class CreateTemporaryDirectoryForDocumentController : IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Funkcja umożliwia utworzenie tymczasowego katalogu dla otwartego dokumentu.
        /// </summary>
        /// <param name="document">Otwarty dokument Word.</param>
        /// <returns>Ścieżka dostępu do katalogu tymczasowego aplikacji w bieżącym katalogu użytkownika</returns>
        public string Execute(Word.Document document)
        {
            if (document.IsNull())
                throw new ArgumentNullException(nameof(document));

            // One folder per document name under %TEMP%\Legislator; documents with the same name
            // in different folders share it.
            var tempDir = Path.Combine(Path.GetTempPath(), "Legislator", document.FullName.FileGetShortName());

            //Utworzenie katalogu tymczasowego jeżeli nie istnieje
            if (!tempDir.DirectoryExists())
                tempDir.DirectoryCreate();

            return tempDir;
        }
    }
}
