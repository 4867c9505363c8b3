using Legislator.Extensions;
using System;
using System.IO;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    /// <summary>
    /// Klasa umożliwia utworzenie pliku PDF.
    /// </summary>
    public class ShowPdfFromXmlZipxController : IDisposable
    {
        public void Dispose()
        {
        }

        //Akcja utworzenia pliku PDF
        /// <summary>
        /// Funkcja umożliwia zapisanie pliku pdf. Dokument Word musi zostać wcześniej zapisany.
        /// Jeżeli pliku pdf nie można utworzyć, wyświetli się okno interfejsu podający informacje o niemożliwości utworzenia pliku pdf. 
        /// </summary>
        /// <param name="legislatorPath">Ścieżka dostępu, gdzie zainstalowany jest eLegislator.</param>
        /// <param name="zipxFilePath">Ścieżka dostępu do pliku Zipx z aktem, na podstawie którego ma zostać zwrócony plik PDF.</param>
        /// <param name="outPdfFilePath">Ścieżka dostępu gdzie ma zostać zapisany plik PDF.</param>
        public System.Diagnostics.Process Execute(string legislatorPath, string zipxFilePath, string outPdfFilePath)
        {
            var path = Path.Combine(legislatorPath, "VELVENEX.ZipxSigner.UI.exe");

            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo = new System.Diagnostics.ProcessStartInfo()
            {
                FileName = path,
                Arguments = "-pdf " + "\"" + zipxFilePath + "\" " + "\"" + outPdfFilePath + "\""
            };
            process.Start();
            process.WaitForExit();

            return process;
        }
    }
}
