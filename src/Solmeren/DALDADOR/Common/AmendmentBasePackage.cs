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

    /// <summary>
    /// A package is either opened from an existing file (read mode) or built empty and filled
    /// (create mode); each mode uses only the fields its constructor sets.
    /// </summary>
    public class AmendmentBasePackage : IDisposable
    {

        private ZipFile zip;

        private List<string> rootFilesPath;

        private Dictionary<string, List<string>> folderFilesPath;



        /// <summary>

        /// Konstruktor - sprawdza wymagane składowe paczki

        /// </summary>

        /// <param name="filePath">Ścieżka do pliku źródłowego</param>

        public AmendmentBasePackage(string filePath)
        {

            // The extension check is a substring match, so any extension containing the package
            // format text passes, not only an exact match.
            if (!string.IsNullOrEmpty(filePath) && Path.GetExtension(filePath).ToLower().Contains(FileFormats.Zip.GetDescription()) && File.Exists(filePath))

            {

                // Entry names are decoded with code page 852, so archives written with another
                // name encoding can show wrong characters in file names.
                zip = ZipFile.Read(filePath, new ReadOptions { Encoding = Encoding.GetEncoding(852) });

            }

            else

            {

                throw new Exception($"Brak pliku w podanej lokacji {filePath}!");

            }

        }



        /// <summary>

        /// Tworzy instancję pustej paczki

        /// </summary>

        public AmendmentBasePackage()

        {

            // In read mode these lists stay null, so AddRootFiles, AddFolderFiles and Create throw
            // on an instance opened from a file.
            this.rootFilesPath = new List<string>();

            this.folderFilesPath = new Dictionary<string, List<string>>();

        }



        /// <summary>

        /// Tworzy paczkę z podanej składowych

        /// </summary>

        /// <param name="destinationFilePath">Ścieżka do pliku docelowego</param>

        /// <returns>Status</returns>

        public ActionResult Create(string destinationFilePath)
        {

            if (string.IsNullOrEmpty(destinationFilePath))

            {

                return ActionResult.CreateError("Brak ścieżki docelowej pliku!");

            }



            try

            {

                using (ZipFile zip = new ZipFile())

                {

                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;



                    // Root files go to the archive root because the directory path in the archive
                    // is empty.
                    zip.AddFiles(this.rootFilesPath, string.Empty);



                    foreach (var folderWithFiles in this.folderFilesPath)

                    {

                        // The dictionary key becomes the folder name inside the archive, so files
                        // from different disk folders can share one archive folder.
                        zip.AddFiles(folderWithFiles.Value, folderWithFiles.Key);

                    }



                    // Save overwrites an existing file at the destination path.
                    zip.Save(destinationFilePath);

                }



                return ActionResult.CreateSuccess();

            }

            catch (Exception ex)

            {

                SolmerenLogger.Log(ErrorLevels.Error, ex);



                return ActionResult.CreateError(ex.Message);

            }

        }



        /// <summary>

        /// Wypakowuje wskazaną część paczki

        /// </summary>

        /// <param name="directoryPath">Ścieżka do docelowego katalogu</param>

        /// <param name="partName">Nazwa katalogu w paczce</param>

        /// <returns>Status operacji</returns>

        public ActionResult Extract(string directoryPath, string partName)
        {

            // The target directory is created before the archive is checked, so it exists even
            // when nothing is extracted.
            if (!Directory.Exists(directoryPath))

            {

                Directory.CreateDirectory(directoryPath);

            }





            if (this.zip != null)

            {

                // Only entries under "partName/" are taken; the trailing slash keeps a part named
                // "a" from matching "ab/".
                foreach (ZipEntry entry in this.zip.Entries.Where(f => f.FileName.StartsWith(partName + "/")))

                {

                    if (entry != null && !entry.IsDirectory)

                    {

                        // The part folder segment is dropped, so "part/x.xml" lands as "x.xml"
                        // and deeper nesting keeps its subfolders; directory entries are skipped.
                        string[] fileName = entry.FileName.Split('/');

                        var pathFiles = Path.Combine(directoryPath, string.Join(Path.DirectorySeparatorChar.ToString(), fileName.Skip(1).ToArray()));



                        // Stops at the first entry that would resolve outside the target
                        // directory; files written before it remain on disk.
                        if (!IsInsideDirectory(directoryPath, pathFiles))

                        {

                            return ActionResult.CreateError($"Nieprawidłowa nazwa pliku w paczce: {entry.FileName}");

                        }



                        using (MemoryStream extractStream = new MemoryStream())

                        {

                            entry.Extract(extractStream);

                            byte[] bytes = extractStream.ToArray();

                            Directory.CreateDirectory(Path.GetDirectoryName(pathFiles));

                            // FileMode.Create replaces any existing file of the same name.
                            using (BinaryWriter writer = new BinaryWriter(File.Open(pathFiles, FileMode.Create)))

                            {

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

                // The trailing separator stops a sibling such as "C:\outX" from passing as inside
                // "C:\out".
                basePath += Path.DirectorySeparatorChar;

            }



            // The comparison ignores case, matching Windows path rules.
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);

        }



        /// <summary>

        /// Dodaje pliki bezpośrednio do katalogu głównego paczki

        /// </summary>

        /// <param name="files">Pliki do dodania</param>

        public void AddRootFiles(params string[] files)
        {

            foreach (string file in files)

            {

                // Duplicate paths are skipped, so adding the same file twice puts it in the
                // archive once.
                if (!this.rootFilesPath.Contains(file))

                {

                    this.rootFilesPath.Add(file);

                }

            }

        }



        /// <summary>

        /// Dodaje folder o podanej nazwie do paczki razem z plikami

        /// </summary>

        /// <param name="folderName">Nazwa katalogu</param>

        /// <param name="files">Pliki do dodania</param>

        public void AddFolderFiles(string folderName, params string[] files)
        {

            foreach (string file in files)

            {

                // The folder entry is created lazily, so a call with no files adds no folder.
                if (!this.folderFilesPath.ContainsKey(folderName))

                {

                    this.folderFilesPath.Add(folderName, new List<string>());

                }



                if (!this.folderFilesPath[folderName].Contains(file))

                {

                    this.folderFilesPath[folderName].Add(file);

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

            // Names are compared exactly and case-sensitively, with the '/' separator used inside
            // the archive, e.g. "part/file.xml".
            if (this.zip.Entries.Where(f => f.FileName == fileName).FirstOrDefault() != null)

            {

                return this.zip[fileName];

            }



            return null;

        }

    }

}
