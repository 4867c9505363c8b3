/*
 * Wraps a zip archive in one of two modes. The path constructor opens an existing .zip for Extract
 * and GetFile. The parameterless constructor instead builds a list of file paths, which AddFiles
 * fills and Create writes into a new archive. Each mode only sets up its own field, so AddFiles
 * and Create need the parameterless constructor and GetFile needs the path one. Dispose releases
 * only the opened archive.
 */
using Solmeren.Common;

using Solmeren.Common.Enumerations;

using Solmeren.Common.Logger;

using Solmeren.Common.Responses;

using CommonShared.Extensions;

using Ionic.Zip;

using System;

using System.Collections.Generic;

using System.IO;

using System.Linq;

using System.Text;



namespace DALDADOR.Common

{

    public class LegalActHtmlPackage : IDisposable
    {

        private ZipFile zip;

        private List<string> files;



        /// <summary>

        /// Konstruktor - sprawdza wymagane składowe paczki

        /// </summary>

        /// <param name="filePath">Ścieżka do pliku źródłowego</param>

        public LegalActHtmlPackage(string filePath)
        {

            // The lower-cased extension must contain the description of FileFormats.Zip, so ".ZIP"
            // passes too; a null or empty path, another extension or a missing file all throw.
            if (!string.IsNullOrEmpty(filePath) && Path.GetExtension(filePath).ToLower().Contains(FileFormats.Zip.GetDescription()) && File.Exists(filePath))

            {

                // Entry names are decoded with code page 852, and GetFile and Extract work with
                // names decoded this way.
                this.zip = ZipFile.Read(filePath, new ReadOptions { Encoding = Encoding.GetEncoding(852) });

            }

            else

            {

                throw new Exception($"Brak pliku w podanej lokacji {filePath}!");

            }

        }



        /// <summary>

        /// Tworzy instancję pustej paczki

        /// </summary>

        public LegalActHtmlPackage()

        {

            // Only this constructor creates the list, and AddFiles and Create rely on it.
            this.files = new List<string>();

        }



        /// <summary>

        /// Tworzy paczkę z podanej składowych

        /// </summary>

        /// <param name="destinationFilePath">Ścieżka do pliku docelowego</param>

        /// <returns>Status</returns>

        public ActionResult Create(string destinationFilePath)
        {

            // A null or empty destination returns an error result without touching the disk.
            if (string.IsNullOrEmpty(destinationFilePath))

            {

                return ActionResult.CreateError("Brak ścieżki docelowej pliku!");

            }



            try

            {

                // This local archive hides the zip field, so an archive opened by the path
                // constructor plays no part here.
                using (ZipFile zip = new ZipFile())

                {

                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;



                    // The empty directory path puts every listed file at the archive root,
                    // whatever folder it came from.
                    zip.AddFiles(this.files, string.Empty);



                    zip.Save(destinationFilePath);

                }



                return ActionResult.CreateSuccess();

            }

            catch (Exception ex)

            {

                SolmerenLogger.Log(ErrorLevels.Error, ex);



                // The caller gets only the message; the full exception goes to the log.
                return ActionResult.CreateError(ex.Message);

            }

        }



        /// <summary>

        /// Wypakowuje całą paczkę

        /// </summary>

        /// <param name="directoryPath">Ścieżka do docelowego katalogu</param>

        /// <returns>Status operacji</returns>

        public ActionResult Extract(string directoryPath)
        {

            // The target folder is created up front, so it exists even when nothing is extracted.
            if (!Directory.Exists(directoryPath))

            {

                Directory.CreateDirectory(directoryPath);

            }





            // For an instance from the parameterless constructor zip is null, and the method
            // returns success without writing anything.
            if (this.zip != null)

            {

                foreach (ZipEntry entry in this.zip.Entries)

                {

                    if (entry != null)

                    {

                        // Example: entry "img/a.png" under "C:\out" gives "C:\out\img/a.png",
                        // which GetFullPath later normalises.
                        var pathFiles = Path.Combine(directoryPath, entry.FileName);



                        // An entry such as "../x.html" resolves outside the target and stops the
                        // loop with an error; files written before it stay on disk.
                        if (!IsInsideDirectory(directoryPath, pathFiles))

                        {

                            return ActionResult.CreateError($"Nieprawidłowa nazwa pliku w paczce: {entry.FileName}");

                        }



                        // Directory entries only create their folder and have no data to write.
                        if (entry.IsDirectory)
                        {
                            Directory.CreateDirectory(pathFiles);
                            continue;
                        }

                        Directory.CreateDirectory(Path.GetDirectoryName(pathFiles));

                        // The whole entry is buffered in memory before it is written.
                        using (MemoryStream extractStream = new MemoryStream())

                        {

                            entry.Extract(extractStream);

                            byte[] bytes = extractStream.ToArray();

                            // File.Open does not create missing subdirectories, so the entry's
                            // parent directory is created before this.
                            using (BinaryWriter writer = new BinaryWriter(File.Open(pathFiles, FileMode.Create)))

                            {

                                // FileMode.Create overwrites a file that already exists at that
                                // path.
                                writer.Write(bytes);

                            }

                        }

                    }

                }

            }



            return ActionResult.CreateSuccess();

        }



        /// <summary>

        /// Sprawdza, czy ścieżka pliku leży wewnątrz katalogu docelowego

        /// </summary>

        private static bool IsInsideDirectory(string directoryPath, string path)
        {

            string basePath = Path.GetFullPath(directoryPath);

            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))

            {

                // The trailing separator keeps "C:\out" from matching a sibling such as
                // "C:\outside\x"; the prefix test ignores case.
                basePath += Path.DirectorySeparatorChar;

            }



            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);

        }



        /// <summary>

        /// Dodaje pliki bezpośrednio do katalogu głównego paczki

        /// </summary>

        /// <param name="files">Pliki do dodania</param>

        public void AddFiles(params string[] files)
        {

            foreach (string file in files)

            {

                // Duplicates are skipped by exact string match, so the same file given in another
                // casing or relative form is added twice.
                if (!this.files.Contains(file))

                {

                    this.files.Add(file);

                }

            }

        }



        #region IDisposable Members



        /// <summary>

        /// Zwalnia użyte zasoby

        /// </summary>

        public void Dispose()
        {

            if (this.zip != null)

            {

                this.zip.Dispose();

            }

        }



        #endregion



        /// <summary>

        /// Zwraca plik określony ścieżką i nazwą określonymi w parametrze

        /// null zwraca when nie ma takiego pliku

        /// </summary>

        public ZipEntry GetFile(string fileName)
        {

            // The name must match exactly and with the same case; with no match the result is
            // null. zip must have been opened by the path constructor.
            if (this.zip.Entries.Where(f => f.FileName == fileName).FirstOrDefault() != null)

            {

                return this.zip[fileName];

            }



            return null;

        }

    }

}
