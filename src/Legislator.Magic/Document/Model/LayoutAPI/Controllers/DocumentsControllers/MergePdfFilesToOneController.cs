using Legislator.Extensions;
using System;
using System.Collections.Generic;
using System.IO;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    /// <summary>
    /// Klasa umożliwia utworzenie pliku PDF.
    /// </summary>
    public class MergePdfFilesToOneController : IDisposable
    {
        public void Dispose()
        {
        }

        //Akcja utworzenia pliku PDF
        /// <summary>
        /// Funkcja umożliwia zapisanie pliku pdf. Dokument Word musi zostać wcześniej zapisany.
        /// Wszystkie podane pliki PDF zostaną złączone w jeden plik o nazwie zapisanej w ostatnim elemencie fileNames
        /// </summary>
        /// <param name="legislatorPath">Ścieżka dostępu, gdzie zainstalowany jest eLegislator.</param>
        /// <param name="fileNames">Lista przechowująca ścieżki do plików pdf w kolejności zgodnej z docelową kolejnością.</param>
        public System.Diagnostics.Process Execute(string legislatorPath, List<string> fileNames)
        {
            string files = string.Empty;

            foreach (string fileName in fileNames)
            {
                // Each path is quoted and followed by a space, so the list order is the merge
                // order.
                files += "\"" + fileName + "\" ";
            }

            // The tool's existence is not checked, so Process.Start throws if it is missing.
            var path = Path.Combine(legislatorPath, "VELVENEX.ZipxSigner.UI.exe");

            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo = new System.Diagnostics.ProcessStartInfo()
            {
                FileName = path,
                Arguments = "-mergePdf " + files
            };
            process.Start();
            // The finished process is returned so the caller can read its exit code; it is not
            // disposed here.
            process.WaitForExit();

            return process;
        }
    }
}
