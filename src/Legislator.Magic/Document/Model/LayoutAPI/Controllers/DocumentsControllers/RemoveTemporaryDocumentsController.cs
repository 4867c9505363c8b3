using Legislator.Extensions;
using System;
using System.IO;


namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    /// <summary>
    /// Klasa umożliwia usunięcie katalogu tymczasowego dla otwartych dokumentów.
    /// </summary>
    public class RemoveTemporaryDocumentsController : IDisposable
    {
        public void Dispose()
        {
        }

        //Akcja usunięcia katalogu tymczasowego dla dokumentów
        /// <summary>
        /// Usunięcie katalogu tymczasowego dla dokumentów 
        /// </summary>
        public void Execute()
        {
            var tempDir = Path.Combine(Path.GetTempPath(), "Legislator");
            if (!Directory.Exists(tempDir))
                return;

            // Remove subfolders
            var subfolders = new DirectoryInfo(tempDir).GetDirectories();

            if (subfolders.IsNotNull())
                foreach (var subfolder in subfolders)
                    subfolder.FullName.DirectoryDelete();

            // Remove local files
            tempDir.DirectoryDeleteFiles();
        }
    }
}
