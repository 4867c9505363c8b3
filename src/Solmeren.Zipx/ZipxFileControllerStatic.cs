using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.MarkElements;
using CommonShared.Extensions;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Solmeren.Zipx
{
    /// <summary>
    /// Klasa służy do otwierania i zapisywania plików ZIPX
    /// </summary>
    /// <remarks>Nie należy stosować konstruktora, do tworzenia obiektu służy metoda: ZipxController.Open</remarks>
    public partial class ZipxFileController : IZipxFileController
    {
        /// <summary>
        /// Lista otwartych plików w formie lista plik - hasło
        /// </summary>
        private static List<ZipxWithPassword> Passwords = new List<ZipxWithPassword>();

        /// <summary>
        /// Konwertuje plik do formatu ZIPX
        /// </summary>
        /// <param name="filePath">Ścieżka do konwertowanego pliku</param>
        /// <param name="internalFilesController">Kontroler wewnętrzny</param>
        /// <returns>Ścieżka do nowego pliku Zipx</returns>
        public static string ConvertToZipx(string filePath, IInternalFilesController internalFilesController)
        {
            using (var zip = ZipxController.ConvertToZipx(filePath, internalFilesController))
            {
                filePath = zip.FileName;
            }

            return filePath;
        }

        /// <summary>
        /// Konwertuje plik do formatu ZIPX
        /// </summary>
        /// <param name="filePath">Ścieżka do konwertowanego pliku</param>
        /// <param name="zipxFilePath">Ścieżka do tworzonego pliku Zipx</param>
        /// <param name="controller">Kontroler wewnętrzny</param>
        /// <returns>Ścieżka do nowego pliku Zipx</returns>
        public static string ConvertToZipx(string filePath, string zipxFilePath, IInternalFilesController controller, string logPath = null)
        {
            using (var zip = ZipxController.ConvertToZipx(filePath, zipxFilePath, controller))
            {
                filePath = zip.FileName;
            }

            return filePath;
        }

        /// <summary>
        /// Usuwa wskazane pliki z archiwum ZIPX
        /// </summary>
        /// <param name="filePath">Ścieżka do zipx-a</param>
        /// <param name="files">Pliki do usunięcia</param>
        public static void DeleteFilesFromZipx(string filePath, params ZipxFileInfo[] files)
        {
            using (var zipx = ZipxController.Open(filePath, false, false))
            {
                foreach (var file in files)
                {
                    zipx.DeleteFile(file);
                }
            }
        }

        /// <summary>
        /// Usuwa podpisy, blokadę i ustawia nagłówek w Zipx-ie
        /// </summary>
        /// <param name="filePath">Ścieżka do zipx-a</param>
        /// <param name="legislativeBody">Organ prawodawczy</param>
        public static void ClearDownloadedZipx(string filePath, MarkLegislativeBody legislativeBody, DocumentOptionsData formatting)
        {
            using (var zipx = ZipxController.Open(filePath, false, false))
            {
                // Żadne podpisy nei sa przypisywane do pliku zipx aktu uchwalonego
                zipx.RemoveSignatures(true);

                // W zipx nie może być żadnej blokady nagłówka aktu uchwalonego
                zipx.UnlockFile();

                ZipxConfigurationBase zipxConf = new ZipxConfigurationBase(null);
                zipxConf.LoadFromZipx(zipx);
                // Example: after this the title keeps exactly one authority and one empty default
                // number, and its date is DateTime.MinValue.
                zipxConf.Mark.FullTitle.LegislativeBodies.Clear();
                zipxConf.Mark.FullTitle.LegislativeBodies.Add(legislativeBody);
                zipxConf.Mark.FullTitle.Numbers.Clear();
                zipxConf.Mark.FullTitle.Numbers.Add(new MarkNumber() { Number = string.Empty, Type = MarkNumberType.Default });
                zipxConf.Mark.FullTitle.Date = DateTime.MinValue;
                zipxConf.DocumentOptions = formatting;
                zipxConf.AddToZipx(zipx);
            }
        }

        /// <summary>
        /// Sprawdza czy plik ma strukturę ZIP
        /// </summary>
        /// <param name="filePath">Ścieżka do sprawdzanego pliku</param>
        /// <returns>Zwraca true, jeżeli plik ma strukturę ZIP, w przeciwnym razie false.</returns>
        public static bool IsZipFile(string filePath)
        {
            return File.Exists(filePath) && ZipFile.IsZipFile(filePath);
        }

        /// <summary>
        /// Sprawdza czy plik ma strukturę ZIPX
        /// </summary>
        /// <param name="filePath">Ścieżka do pliku sprawdzanego pliku</param>
        /// <returns>Zwraca true, jeżeli plik ma strukturę akceptowaną przez ZIPX, w przeciwnym razie false.</returns>
        public static bool IsZipxFile(string filePath)
        {
            // Only the presence of "akt.xml" is checked besides the ZIP structure.
            return IsZipFile(filePath) && ArchiveHelper.FileExists(filePath, "akt.xml");
        }

        /// <summary>
        /// Sprawdza czy jest Zipx Edycji tekstu Worda
        /// </summary>
        /// <param name="filePath">Ścieżka do pliku sprawdzanego pliku</param>
        /// <returns>Zwraca true, jeżeli plik ma strukturę ZIPX, w przeciwnym razie false.</returns>
        public static bool IsWordZipx(string filePath)
        {
            using (var zip = ZipxController.Open(filePath, false, false))
            {
                return zip.IsWordZipx();
            }
        }

        /// <summary>
        /// Sprawdza czy jest Zipx Edycji tekstu Worda
        /// </summary>
        /// <param name="filePath">Ścieżka do pliku sprawdzanego pliku</param>
        /// <returns>Zwraca true, jeżeli plik ma strukturę ZIPX, w przeciwnym razie false.</returns>
        public static bool IsJaltavelWordZipx(string filePath)
        {
            try
            {
                // Any failure to open or read the mark is reported as false.
                using (var zip = ZipxController.Open(filePath, false, false))
                {
                    return zip.GetMark().DocType == LegalActDocumentType.JaltavelDocument;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Zapisuje wszystko pod inną nazwą.
        /// ZWRACA ID NOWEGO PLIKU W KODOWANIU HEX
        /// </summary>
        /// <param name="sourceFileName">Ścieżka bieżącego pliku</param>
        /// <param name="destinationFileName">Ścieżka docelowa</param>
        public static string SaveAllAs(string sourceFileName, string destinationFileName)
        {
            var id = CommonSharedStringExtensions.GenerateId(string.Empty);
            if (sourceFileName.FileExists() && sourceFileName != destinationFileName)
            {
                string prevDir = string.Empty;
                using (IZipxFileController zipxSource = Open(sourceFileName))
                {
                    prevDir = zipxSource.Directory.GetDirectory();
                    ArchiveHelper.DirectoryToArchive(destinationFileName, zipxSource.Directory);
                }

                string newWorkingDirectory = Path.Combine(prevDir, id);
                using (IZipxFileController zipxDestination = Open(destinationFileName, dir: newWorkingDirectory))
                {
                    var zipxConf = new ZipxConfigurationBase(null).LoadConfigurationFromZipx(zipxDestination);
                    zipxConf.SetId(zipxDestination, id);
                    zipxConf.AddToZipx(zipxDestination, false);

                    zipxDestination.SaveAll();
                }
            }
            return id;
        }

        /// <summary>
        /// Kopiuje pliki zawarte w internalNames pomiędzy archiwami.
        /// </summary>
        /// <param name="fromZipx">Archiwum, z którego będą kopiowane pliki</param>
        /// <param name="toZipx">Archiwum, do którego będą kopiowane pliki.</param>
        /// <param name="internalNames">Nazwy plików, które mają być kopiowane</param>
        /// <param name="saveToZipx">Zapisuje plik do archiwum.</param>
        /// <param name="copyAllFiles">Określa, czy mają być kopiowane wszystkie pliki, jeżeli <paramref name="internalNames"/> 
        /// jest równe null, lub brak elementów, to wszystkie pliki będą skopiowane.</param>
        public static void CopyFilesBetweenTwoArchives(IZipxFileController fromZipx, IZipxFileController toZipx, IEnumerable<string> internalNames = null,
            bool saveToZipx = false, bool copyAllFiles = true)
        {
            //ścieżki wsm, będa przekazywane
            if ((internalNames.IsNull() || !internalNames.Any()) && copyAllFiles)
            {
                // ".+" matches every file by regex, giving all relative names.
                internalNames = fromZipx.GetFileNames(".+");
            }

            foreach (var internalName in internalNames)
            {
                // Names are resolved through GetFileNames in the source, so each one must match an
                // existing file there.
                var sourceFilePath = fromZipx.GetFilePath(internalName);
                var destFilePath = Path.Combine(toZipx.Directory, internalName);
                sourceFilePath.FileCopy(destFilePath);
            }

            if (saveToZipx)
            {
                // Without saveToZipx, the copies stay only in the target working folder.
                toZipx.SaveAll();
            }
        }

        /// <summary>
        /// Określa czy zipx jest zabezpieczony hasłem
        /// </summary>
        /// <param name="filePath">Ścieżka do pliku</param>
        /// <returns>Wpis z hasłem lub null, jeżeli plik nie jest zabezpieczony</returns>
        public static ZipxWithPassword IsProtected(string filePath)
        {
            if (Passwords.IsNotNull())
                return Passwords.Where(x => x.FileName == filePath).FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Usuwa hasło dla chronionego pliku
        /// </summary>
        /// <param name="e">Wpis do usunięcia</param>
        public static void RemoveFromPasswordsList(ZipxWithPassword e)
        {
            Passwords.Remove(e);
        }
    }
}
