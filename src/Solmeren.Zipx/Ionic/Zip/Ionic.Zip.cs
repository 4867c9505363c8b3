/*
 * Wraps the DotNetZip ZipFile type in static helpers that create archives, add files or byte
 * arrays, remove single entries or whole folder subtrees, list or search entry names, and extract
 * entries to disk or to memory. Most public methods take an archive path, open a ZipFile on it
 * inside a using block, and call Save only after they change something, so each call is one
 * complete open-change-save cycle. Overloads that take a ZipFile instead leave saving and disposal
 * to the caller. Entry names inside the archive use forward slashes, and most entry points convert
 * backslashes in caller paths to that form before any lookup. The adding helpers call
 * CreateArchive first so that an archive file exists on disk before they reopen it, and a password
 * switches both the entry and the archive to WinZip AES-256.
 */
using System;
using Ionic.Zip;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace Ionic.Zip
{
    /// <summary>
    /// Holds no fields besides the two separator constants; all state lives either in the archive
    /// file on disk or in a ZipFile passed in by the caller.
    /// </summary>
    public static class ArchiveHelper
    {
        /// <summary>
        /// Separator used in entry names inside the archive; lookups by name only match when the
        /// caller's path has been converted to this form.
        /// </summary>
        internal const string INTERNAL_SEPARATOR = @"/";
        /// <summary>
        /// Backslash form that Windows file system paths carry; it is replaced by the internal
        /// separator before lookups and restored when ExtractArchive builds disk paths.
        /// </summary>
        internal const string WINDOWS_SEPARATOR = @"\";

        /// <summary>
        /// Starts the recursion with an empty parent, so the folder's own name becomes the top
        /// level in the archive, e.g. C:\data\docs yields entries under docs/.
        /// </summary>
        public static void AppendDirectory(string zipFilePath, string directoryPath)
        {
            AppendDirectory(zipFilePath, directoryPath, String.Empty);
        }

        /// <summary>
        /// Each file goes through the public AppendFile with its default _save true, so a tree of N
        /// files means N separate open-and-save cycles of the archive. A directoryPath that does
        /// not exist adds nothing and raises no error.
        /// </summary>
        public static void AppendDirectory(string zipFilePath, string directoryPath, string parentDirPath)
        {
            // metoda rekurencyjna dodająca wskazany katalog do archiwum. 
            // katalogi zostaną dodane analogicznie jak w systemie plików.	
            if (directoryPath.DirectoryExists())
            {
                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(directoryPath);
                // The archive-side path starts from the directory's own name rather than its full
                // disk path.
                String currentArchiveDirPath = dirInfo.Name;
                if (parentDirPath.IsNotNullOrEmpty())
                {
                    // Path.Combine inserts the operating system separator (a backslash on
                    // Windows); AppendFile later turns it into a forward slash.
                    currentArchiveDirPath = System.IO.Path.Combine(parentDirPath, currentArchiveDirPath);
                }

                //najpierw dodaj wszystkie pliki.
                String[] files = directoryPath.DirectoryGetFiles();
                foreach (var sourceFileName in files)
                {
                    // Example: parent "docs" and file C:\data\docs\a.txt give "docs\a.txt", which
                    // AppendFile stores as "docs/a.txt".
                    AppendFile(zipFilePath, System.IO.Path.Combine(currentArchiveDirPath, sourceFileName.FileGetName()), sourceFileName);
                }

                // Subdirectories are handled after the files, and the current archive path is
                // passed as the new parent, so the nesting in the archive mirrors the nesting on
                // disk.
                System.IO.DirectoryInfo[] subDirs = dirInfo.GetDirectories();
                if (subDirs.IsNotNull() && subDirs.Length > 0)
                {
                    foreach (var d in subDirs)
                    {
                        AppendDirectory(zipFilePath, d.FullName, currentArchiveDirPath);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike AppendDirectory, this puts the directory's contents at the archive root (or under
        /// internalDirPath) instead of under the folder's own name, and it shares one ZipFile
        /// across the whole recursion. A call with zip null is the outermost one: it opens the
        /// archive and is the only call that saves and disposes it, while recursive calls receive
        /// the same instance and leave saving to it. Returns false only when directoryPath does not
        /// exist.
        /// </summary>
        public static bool DirectoryToArchive(string archivePath, string directoryPath, string password = null, string internalDirPath = null, ZipFile zip = null)
        {
            //zbiera pliki wrzucone w zadany katalog i oraz analogicznie katalogi podrzędne

            if (directoryPath.DirectoryExists())
            {

                // Makes sure an archive file exists on disk before it is opened below; the file is
                // already known to be missing here, so the overwrite flag deletes nothing.
                if (!archivePath.FileExists())
                {
                    CreateArchive(archivePath, true);
                }

                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(directoryPath);
                // Marks the call that opened the ZipFile itself; only that call saves and disposes
                // it at the end.
                bool _save = false;
                if (zip.IsNull())
                {
                    _save = true;
                    zip = new ZipFile(archivePath);
                    // The test is for null, so an empty-string password still turns on AES-256
                    // encryption.
                    if (password.IsNotNull())
                    {
                        zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                        zip.Password = password;
                    }
                }

                //najpierw dodaj wszystkie pliki.
                String[] files = directoryPath.DirectoryGetFiles();
                foreach (var sourceFileName in files)
                {
                    // The entry name is the bare file name, prefixed with internalDirPath in
                    // nested calls, e.g. "sub\x.txt", which the replace below turns into
                    // "sub/x.txt".
                    var archivePath2 = sourceFileName.FileGetName();
                    if (internalDirPath.IsNotNullOrEmpty())
                    {
                        archivePath2 = System.IO.Path.Combine(internalDirPath, archivePath2);
                    }
                    // The empty comment means no entry comment is set, because _AppendFile skips
                    // empty comments.
                    _AppendFile(archivePath2.Replace(@"\", @"/"), sourceFileName, String.Empty, password, zip);
                }

                System.IO.DirectoryInfo[] subDirs = dirInfo.GetDirectories();
                if (subDirs.IsNotNull() && subDirs.Length > 0)
                {
                    foreach (var d in subDirs)
                    {
                        // The archive path of a subfolder accumulates with depth: a direct
                        // subfolder "a" maps to "a", and its child "b" maps to "a\b".
                        String currentArchiveDirPath = d.Name;
                        if (internalDirPath.IsNotNullOrEmpty())
                        {
                            currentArchiveDirPath = System.IO.Path.Combine(internalDirPath, currentArchiveDirPath);
                        }
                        // Passing the shared zip makes the nested call skip its own open and save.
                        DirectoryToArchive(archivePath, d.FullName, password, currentArchiveDirPath, zip);
                    }
                }
                if (_save)
                {
                    // One Save writes the whole collected tree in a single pass.
                    zip.Save(); 
                    zip.Dispose();
                    // Only clears the local parameter; the instance was disposed on the line
                    // above.
                    zip = null;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// wypakuj zawartość archiwum do katalogu w systemie plików.
        /// </summary>
        /// <param name="archivePath"></param>
        /// <param name="directoryPath"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool ArchiveToDirectory(string archivePath, string directoryPath, string password = null)
        {
            // Returns false only when the archive file is missing; otherwise it returns true even
            // if some entries could not be extracted.
            if (archivePath.FileExists())
            {
                if (!directoryPath.DirectoryExists())
                {
                    directoryPath.DirectoryCreate();
                }
                using (var zip = new ZipFile(archivePath))
                {
                    // A password set on the ZipFile applies to the entries extracted afterwards.
                    if (password.IsNotNullOrEmpty())
                    {
                        zip.Password = password;
                    }
                    try
                    {
                        // If ExtractAll throws, the loop below retries every entry on its own and
                        // ignores single failures, so entries that can be read still reach the
                        // disk.
                        zip.ExtractAll(directoryPath, ExtractExistingFileAction.OverwriteSilently);
                    }
                    catch
                    {
                         foreach (var o in zip)
                        {
                            try
                            {
                                // Entries written before the failure are silently overwritten, so
                                // extracting them a second time does no harm.
                                o.Extract(directoryPath, ExtractExistingFileAction.OverwriteSilently);
                        }
                            catch
                            {

                            }
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validates the arguments, normalizes internalPath, makes sure the archive exists, then
        /// opens it, delegates to _AppendFile and saves when _save is true. With _save false, this
        /// call writes nothing to disk, because the ZipFile it opened is disposed without a Save.
        /// </summary>
        public static void AppendFile(string zipFilePath, string internalPath, string sourceFileName, string comment = null, bool _save = true, string password = null)
        {
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException(nameof(zipFilePath));
            }
            if (String.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException(nameof(internalPath));
            }
            // Normalizing before the lookup makes "a\b.txt" and "a/b.txt" address the same entry.
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);

            if (String.IsNullOrEmpty(sourceFileName))
            {
                throw new ArgumentNullException(nameof(sourceFileName));
            }
            // A missing source file raises FileNotFoundException before the archive is touched, so
            // no empty archive is created for it.
            if (!System.IO.File.Exists(sourceFileName))
            {
                throw new System.IO.FileNotFoundException("Wskazany plik nie istnieje!", sourceFileName);
            }



            //zapewnienie istnienia archiwum
            CreateArchive(zipFilePath, false, password);

            using (var zip = new ZipFile(zipFilePath))
            {
                _AppendFile(internalPath, sourceFileName, comment, password, zip);

                if (_save)
                {
                    // Sets encryption at archive level just before saving; _AppendFile has already
                    // applied the same values to the archive and to the entry.
                    if (password.IsNotNull())
                    {
                        zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                        zip.Password = password;
                    }

                    zip.Save();
                }
            }
        }

        /// <summary>
        /// Splits internalPath into a folder part and a name, removes any existing entry of that
        /// name, then adds the disk file under the folder and renames the entry when the disk file
        /// name differs. It never saves; the caller owns zip. Example: internalPath
        /// "a/b/report.txt" with source C:\tmp\x.dat gives parts [a, b, report.txt] and folder
        /// "a/b"; AddFile stores "a/b/x.dat", which is then renamed to "a/b/report.txt".
        /// </summary>
        private static void _AppendFile(string internalPath, string sourceFileName, string comment, string password, ZipFile zip)
        {
            if (password.IsNotNull())
            {
                zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                zip.Password = password;
            }
            //zapewnieinie trybu zip64
            zip.UseZip64WhenSaving = Zip64Option.AsNecessary;

            string name = internalPath;
            var _internalDir = String.Empty;
            if (internalPath.Contains(INTERNAL_SEPARATOR))
            {
                // RemoveEmptyEntries drops empty pieces, so "a//b.txt" splits the same way as
                // "a/b.txt", and a leading "/" adds no part.
                var parts = internalPath.Split(new string[] { INTERNAL_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
                name = parts[parts.Length - 1];
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    _internalDir += parts[i] + INTERNAL_SEPARATOR;
                }

                // The loop leaves a trailing separator after the last folder, e.g. "a/b/", which
                // is cut back to "a/b"; a path such as "/x.txt" has only one part and keeps an
                // empty folder.
                if (_internalDir.EndsWith(INTERNAL_SEPARATOR))
                {
                    _internalDir = _internalDir.Substring(0, _internalDir.LastIndexOf(INTERNAL_SEPARATOR));
                }
            }

            ZipEntry entry = null;

            if (_internalDir != String.Empty)
            {
                //usunięcie ewentualnego plku łącznie z folderem.
                if (zip[internalPath].IsNotNull())
                {
                    zip.RemoveEntry(zip[internalPath]);
                }

                entry = zip.AddFile(sourceFileName, _internalDir);
                // Only the bare names are compared; when they differ, the full internalPath is
                // assigned so that the folder part is kept.
                if (System.IO.Path.GetFileName(sourceFileName) != name)
                {
                    entry.FileName = internalPath;
                }
            }
            else
            {
                //usunięcie ewentualnego plku łącznie z folderem.
                if (zip[internalPath].IsNotNull())
                {
                    zip.RemoveEntry(zip[internalPath]);
                }

                // The two differ only for paths like "/x.txt", whose separators are all leading or
                // trailing; that case takes the single-argument overload and is then renamed to
                // the bare name below, so it also ends up at the root.
                if (name == internalPath)
                {
                    entry = zip.AddFile(sourceFileName, "/");
                }
                else
                {
                    entry = zip.AddFile(sourceFileName);
                }
                if (System.IO.Path.GetFileName(sourceFileName) != name)
                {
                    entry.FileName = name;
                }
            }
            // Per-entry AES-256 and password, applied when the archive is next saved.
            if (password.IsNotNull())
            {
                entry.Encryption = EncryptionAlgorithm.WinZipAes256;
                entry.Password = password;
            }
            // An empty comment leaves the entry's comment untouched.
            if (!String.IsNullOrEmpty(comment))
            {
                entry.Comment = comment;
            }
        }

        /// <summary>
        /// Tworzy nowe archiwum na bazie zawartości katalogu
        /// </summary>
        /// <param name="zipFilePath">scieżka do archiwum</param>
        /// <param name="overwrite">czy metoda ma nadpisac archiwum? </param>
        public static void CreateArchive(string zipFilePath, bool overwrite, string password = null)
        {
            // With overwrite, an existing archive is deleted first; without it, an existing
            // archive is left as it is, which lets AppendFile call this only to make sure the file
            // exists.
            if (overwrite && System.IO.File.Exists(zipFilePath))
            {
                System.IO.File.Delete(zipFilePath);
            }
            if (!System.IO.File.Exists(zipFilePath))
            {
                // A fresh archive with UTF-8 entry names and no entries is saved, which leaves an
                // empty archive file on disk.
                using (ZipFile module = new ZipFile(Encoding.UTF8))
                {
                    module.UseZip64WhenSaving = Zip64Option.AsNecessary;
                    if (password.IsNotNull())
                    {
                        module.Encryption = EncryptionAlgorithm.WinZipAes256;
                        module.Password = password;
                    }
                    foreach (var x in module)
                    {
                        x.Encryption = EncryptionAlgorithm.WinZipAes256;
                        x.Password = password;
                    }
                    module.Save(zipFilePath);
                }
            }
        }

        /// <summary>
        /// Replaces the archive-level comment rather than adding to it, and does nothing when the
        /// file is missing or the comment is empty.
        /// </summary>
        public static void AppendArchiveComment(string zipFilePath, string comment)
        {
            if (zipFilePath.FileExists() && comment.IsNotNullOrEmpty())
            {
                using (var zip = new ZipFile(zipFilePath))
                {
                    zip.Comment = comment;

                    zip.Save();
                }
            }
        }

        /// <summary>
        /// Builds an archive from the immediate files and subdirectories of dirToCompress. When
        /// overwriting, the old archive is first moved to a temporary file beside it; that file is
        /// deleted once the new archive is saved, or moved back if building fails. Without
        /// overwrite, an existing archive is left unchanged and nothing is built.
        /// </summary>
        public static void CreateArchive(string zipFilePath, string dirToCompress, bool overwrite)
        {
            // The temporary file sits in the same folder as the archive, so the Move below is a
            // rename on the same volume.
            String tmpZipFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(zipFilePath), CommonSharedStringExtensions.GenerateId() + ".tmp");
            try
            {
                if (String.IsNullOrEmpty(zipFilePath))
                {
                    throw new ArgumentNullException("zipFilePath");
                }
                if (String.IsNullOrEmpty(dirToCompress))
                {
                    throw new ArgumentNullException("dirToCompress");
                }
                if (!System.IO.Directory.Exists(dirToCompress))
                {
                    throw new System.IO.DirectoryNotFoundException(String.Format("Nie znaleziono katalogu '{0}'", dirToCompress));
                }
                if (overwrite && System.IO.File.Exists(zipFilePath))
                {
                    try
                    {
                        // A failed move is ignored; the archive then still exists, and the
                        // existence check below skips building altogether.
                        System.IO.File.Move(zipFilePath, tmpZipFilePath);
                    }
                    catch { }
                }
                //zapewnienie istnienia archiwum
                if (!System.IO.File.Exists(zipFilePath))
                {
                    using (ZipFile module = new ZipFile(Encoding.UTF8))
                    {
                        module.UseZip64WhenSaving = Zip64Option.AsNecessary;
                        var dirInfo = new System.IO.DirectoryInfo(dirToCompress);
                        // Each immediate subdirectory is added with its whole content under its
                        // path relative to dirToCompress, e.g. root C:\in and subfolder C:\in\a
                        // give "a".
                        foreach (System.IO.DirectoryInfo d in dirInfo.GetDirectories())
                        {
                            string pth = dirInfo.FullName;
                            // The trailing separator makes the Replace strip "C:\in\" rather than
                            // "C:\in", which would leave a leading backslash on the relative path.
                            if (!pth.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                            {
                                pth = pth + System.IO.Path.DirectorySeparatorChar;
                            }
                            var archiveDirPath = d.FullName.Replace(pth, String.Empty);
                            module.AddDirectory(d.FullName, archiveDirPath);
                        }

                        //dodawanie plików bezpośrenio w podanym katalogu
                        foreach (var sPth in dirInfo.GetFiles("*.*", System.IO.SearchOption.TopDirectoryOnly))
                        {
                            // Files directly inside dirToCompress go to the archive root.
                            module.AddFile(sPth.FullName, @"/");
                        }
                        module.Save(zipFilePath);
                        // The backup of the old archive is removed only after the new one has been
                        // saved.
                        tmpZipFilePath.FileDelete();
                    }
                }
            }
            catch (Exception ex)
            {
                // Puts the old archive back only when no new file has taken its place, then
                // rethrows the failure.
                if (tmpZipFilePath.FileExists() && !zipFilePath.FileExists())
                {
                    System.IO.File.Move(tmpZipFilePath, zipFilePath);
                }
                throw ex;
            }
        }

        /// <summary>
        /// Adds or replaces an entry from an in-memory byte array; a replaced entry keeps its
        /// original CreationTime, while both modification times are set to now.
        /// </summary>
        public static void AppendFile(string zipFilePath, string internalPath, byte[] byteContent, string comment = null, bool _save = true, string password = null)
        {
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (String.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);

            if (byteContent == null)
            {
                throw new ArgumentNullException("byteContent");
            }
            // Zero-length content is rejected with a plain Exception rather than an
            // ArgumentException.
            if (byteContent.Length == 0)
            {
                throw new Exception("byteContent is empty");
            }

            //zapewnienie istnienia archiwum
            CreateArchive(zipFilePath, false, password);

            using (var zip = new ZipFile(zipFilePath))
            {
                //zapewnieinie trybu zip64
                zip.UseZip64WhenSaving = Zip64Option.AsNecessary;

                ZipEntry e = null;
                // When an entry is replaced, the creation time is carried over, e.g. an entry
                // created at time T keeps T while LastModified gets the current time.
                if (zip.ContainsEntry(internalPath))
                {
                    var entryCoreationTime = zip[internalPath].CreationTime;
                    zip.RemoveEntry(zip[internalPath]);
                    e = zip.AddEntry(internalPath, byteContent);
                    e.CreationTime = entryCoreationTime;
                }
                else
                {
                    e = zip.AddEntry(internalPath, byteContent);
                    e.CreationTime = DateTime.Now;
                }

                // LastModified and ModifiedTime both take the local current time.
                e.LastModified = DateTime.Now;
                e.ModifiedTime = DateTime.Now;
                if (password.IsNotNull())
                {
                    e.Encryption = EncryptionAlgorithm.WinZipAes256;
                    e.Password = password;
                }
                if (comment.IsNotNullOrEmpty())
                {
                    e.Comment = comment;
                }

                if (_save)
                {
                    if (password.IsNotNull())
                    {
                        zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                        zip.Password = password;
                    }

                    zip.Save();
                }
            }
        }

        /// <summary>
        /// Same add-or-replace logic as the byte-array AppendFile, but it works on the caller's
        /// open ZipFile, never saves and sets no password.
        /// </summary>
        public static void AddEntry(ZipFile zip, string internalPath, byte[] byteContent, string comment)
        {
            if (zip == null)
            {
                throw new ArgumentNullException("zip");
            }
            if (String.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);

            if (byteContent == null)
            {
                throw new ArgumentNullException("byteContent");
            }
            if (byteContent.Length == 0)
            {
                throw new Exception("byteContent is empty");
            }

            ZipEntry e = null;
            // The indexer returns null when no entry has that name, which selects the plain add
            // branch.
            if (zip[internalPath].IsNotNull())
            {
                var entryCoreationTime = zip[internalPath].CreationTime;
                zip.RemoveEntry(zip[internalPath]);
                e = zip.AddEntry(internalPath, byteContent);
                e.CreationTime = entryCoreationTime;
            }
            else
            {
                e = zip.AddEntry(internalPath, byteContent);
                e.CreationTime = DateTime.Now;
            }
            e.LastModified = DateTime.Now;
            e.ModifiedTime = DateTime.Now;
            if (!String.IsNullOrEmpty(comment))
            {
                e.Comment = comment;
            }
        }

        /// <summary>
        /// A null internalPath makes the overload below extract the whole archive.
        /// </summary>
        public static string ExtractArchive(string zipFilePath, string targetDirectory)
        {
            return ExtractArchive(zipFilePath, targetDirectory, null);
        }

        /// <summary>
        /// Returns an error log that stays empty when all goes well. Whole-archive extraction falls
        /// back to entry-by-entry extraction and logs each failure. With internalPath, only
        /// non-directory entries whose names contain it are written, with internalPath removed from
        /// their disk path; errors in that branch are not caught here and propagate to the caller.
        /// </summary>
        public static string ExtractArchive(string zipFilePath, string targetDirectory, string internalPath)
        {
            String errorLog = String.Empty;
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (String.IsNullOrEmpty(targetDirectory))
            {
                throw new ArgumentNullException("targetDirectory");
            }
            if (!new System.IO.DirectoryInfo(targetDirectory).Exists)
            {
                new System.IO.DirectoryInfo(targetDirectory).Create();
            }
            if (String.IsNullOrEmpty(internalPath))
            {
                using (ZipFile module = new ZipFile(zipFilePath))
                {
                    try
                    {
                        // If ExtractAll throws, each entry is tried again on its own and each
                        // failure is recorded instead of stopping the run.
                        module.ExtractAll(targetDirectory, ExtractExistingFileAction.OverwriteSilently);
                    }
                    catch
                    {
                        foreach (var e in module)
                        {
                            try
                            {
                                e.Extract(targetDirectory);
                            }
                            catch(Exception ex2)
                            {
                                try
                                {
                                    // Each failure adds one line: a tab, the entry name, "
                                    // Przyczyna: ", the exception message and a newline.
                                    errorLog = errorLog + "\t" + e.FileName + " Przyczyna: " + ex2.Message + "\n";
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            else
            {
                using (ZipFile module = new ZipFile(zipFilePath))
                {
                    foreach (var e in module)
                    {
                        // Contains rather than StartsWith, so the match can occur anywhere in the
                        // name, e.g. "docs" also matches "old/docs/a.txt".
                        if (e.FileName.Contains(internalPath) && !e.IsDirectory)
                        {
                            //repair Internal Path
                            var internalPathRepaired = e.FileName.Replace(internalPath, String.Empty).Replace(INTERNAL_SEPARATOR, WINDOWS_SEPARATOR);
                            // Replace removes every occurrence of internalPath: with "docs" and
                            // entry "docs/sub/a.txt" this gives "/sub/a.txt", then "\sub\a.txt",
                            // and after trimming, "sub\a.txt". Without the trim, Path.Combine
                            // would treat the rooted part as absolute and drop targetDirectory.
                            if (internalPathRepaired.StartsWith(WINDOWS_SEPARATOR))
                            {
                                internalPathRepaired = internalPathRepaired.Substring(1);
                            }
                            var fileDiskPath = System.IO.Path.Combine(targetDirectory, internalPathRepaired);
                            // Entries whose combined path resolves outside targetDirectory, such
                            // as names containing "..\", are skipped without being logged.
                            if (!IsWithinDirectory(targetDirectory, fileDiskPath))
                            {
                                continue;
                            }
                            var fileDiskDirectory = System.IO.Path.GetDirectoryName(fileDiskPath);
                            if (!System.IO.Directory.Exists(fileDiskDirectory))
                            {
                                System.IO.Directory.CreateDirectory(fileDiskDirectory);
                            }
                            // An existing file is deleted so that the CreateNew below does not
                            // fail; the 30 ms pause comes before the file is created again.
                            if (System.IO.File.Exists(fileDiskPath))
                            {
                                System.IO.File.Delete(fileDiskPath);
                                System.Threading.Thread.Sleep(30);
                            }
                            // CreateNew throws if a file with that path appears again between the
                            // delete and this call.
                            using (var fs = new System.IO.FileStream(fileDiskPath, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write))
                            {
                                e.Extract(fs);
                                fs.Close();
                            }
                        }
                    }
                }
            }
            return errorLog;
        }

        /// <summary>
        /// Resolves both paths to full form, trims trailing separators and compares them
        /// case-insensitively. The path counts as inside when it equals the base or starts with
        /// base plus a separator, e.g. base C:\out accepts C:\out\x but rejects C:\out2\x.
        /// </summary>
        private static bool IsWithinDirectory(string baseDirectory, string path)
        {
            var basePath = System.IO.Path.GetFullPath(baseDirectory).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            var fullPath = System.IO.Path.GetFullPath(path).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            return String.Equals(fullPath, basePath, StringComparison.OrdinalIgnoreCase)
                || fullPath.StartsWith(basePath + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes one entry to an exact file path and returns false when no entry has that name;
        /// any existing destination file is deleted first, even when the entry is missing.
        /// </summary>
        public static bool ExtractEntryTo(string zipFilePath, string internalPath, string destFileName)
        {
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (String.IsNullOrEmpty(destFileName))
            {
                throw new ArgumentNullException("destFileName");
            }

            destFileName.FileDelete();

            using (ZipFile zip = new ZipFile(zipFilePath))
            {
                // internalPath is not normalized here, so its separators must match the stored
                // names exactly.
                ZipEntry entry = zip[internalPath];
                if (entry.IsNotNull())
                {
                    // CreateNew throws if the file still exists because the earlier delete did not
                    // remove it.
                    using (var fs = new System.IO.FileStream(destFileName, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write))
                    {
                        entry.Extract(fs);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Passes no password, so the overload below uses plain extraction.
        /// </summary>
        public static string ExtractEntry(string zipFilePath, string targetDirectory, string internalPath)
        {
            return ExtractEntry(zipFilePath, targetDirectory, internalPath, null);
        }

        /// <summary>
        /// Writes the entry into targetDirectory under its bare file name, dropping its folders,
        /// e.g. "a/b/c.txt" becomes target\c.txt. The path is returned even when no entry has that
        /// name, in which case no file is written.
        /// </summary>
        public static string ExtractEntry(string zipFilePath, string targetDirectory, string internalPath, string password)
        {
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (String.IsNullOrEmpty(targetDirectory))
            {
                throw new ArgumentNullException("targetDirectory");
            }
            if (!System.IO.Directory.Exists(targetDirectory))
            {
                System.IO.Directory.CreateDirectory(targetDirectory);
            }
            var locationOnDiskPath = System.IO.Path.Combine(targetDirectory, System.IO.Path.GetFileName(internalPath));
            // Extraction goes ahead only when FileDelete returns true for the destination;
            // otherwise the method throws.
            if (locationOnDiskPath.FileDelete())
            {
                using (ZipFile module = new ZipFile(zipFilePath))
                {
                    var entry = module[internalPath];
                    if (entry.IsNotNull())
                    {
                        using (var fs = new System.IO.FileStream(locationOnDiskPath, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write))
                        {
                            // A non-empty password selects ExtractWithPassword; null or empty uses
                            // plain extraction.
                            if (password.IsNotNullOrEmpty())
                            {
                                entry.ExtractWithPassword(fs, password);
                            }
                            else
                            {
                                entry.Extract(fs);
                            }
                            fs.Close();
                        }
                    }
                }
                return locationOnDiskPath;
            }
            else
            {
                throw new Exception("Nie można usunąć pliku " + locationOnDiskPath + " przed jego rozpakowaniem z archiwum!");
            }
        }

        /// <summary>
        /// usunięcie wskazanego dowolnego pliku o podanej ścieżce o ile istnieje.
        /// </summary>
        /// <param name="zip"></param>
        /// <param name="internalPath"></param>
        /// <returns></returns>
        public static bool RemoveFile(ZipFile zip, string internalPath)
        {
            // Neither normalizes separators nor saves; the caller must save zip for the removal to
            // reach the disk.
            if (zip[internalPath].IsNotNull())
            {
                zip.RemoveEntry(zip[internalPath]);
                return true;
            }
            return false;
        }

        public static bool RemoveFile(string zipFilePath, string internalPath)
        {
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (String.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);

            using (var zip = new ZipFile(zipFilePath))
            {
                if (zip[internalPath].IsNotNull())
                {
                    zip.RemoveEntry(zip[internalPath]);
                    // The archive is rewritten only when an entry was actually removed.
                    zip.Save();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when any entry name starts with directoryName plus "/", so no explicit
        /// folder entry is needed. "a" matches "a/x" but not "ab/x", and a trailing slash in
        /// directoryName produces "a//", which matches nothing.
        /// </summary>
        public static bool DirectoryExists(string zipFilePath, string directoryName)
        {
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (!System.IO.File.Exists(zipFilePath))
            {
                throw new System.IO.FileNotFoundException("Nie znaleziono pliku", zipFilePath);
            }
            // A zero-length file is rejected before ZipFile tries to read it.
            if (new System.IO.FileInfo(zipFilePath).Length == 0)
            {
                throw new Exception(String.Format("Plik {0} nie zawiera danych", zipFilePath));
            }
            if (String.IsNullOrEmpty(directoryName))
            {
                throw new Exception("Nie przekazano nazwy katalogu!");
            }
            if (directoryName.Contains('\\'))
            {
                directoryName = directoryName.Replace('\\', '/');
            }

            using (var zip = new ZipFile(zipFilePath))
            {
                // Entry names are compared case-sensitively.
                return zip.EntryFileNames.Where(x => x.StartsWith(directoryName + @"/")).Count() > 0;
            }
        }

        /// <summary>
        /// Looks for an exact, case-sensitive match on the whole entry name; argument errors throw,
        /// while failures opening or reading the archive are swallowed and yield false.
        /// </summary>
        public static bool FileExists(string zipFilePath, string internalPath)
        {
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (!System.IO.File.Exists(zipFilePath))
            {
                throw new System.IO.FileNotFoundException("Nie znaleziono pliku", zipFilePath);
            }
            if (new System.IO.FileInfo(zipFilePath).Length == 0)
            {
                throw new Exception(String.Format("Plik {0} nie zawiera danych", zipFilePath));
            }
            if (String.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }

            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            try
            {
                using (var zip = new ZipFile(zipFilePath))
                {
                    return zip.EntryFileNames.Where(x => x == internalPath).Any();
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns the entry's bytes, or null when no attempt finds the entry. Lookups are tried in
        /// order with the library's default name decoding, then Encoding.Default, Cp852,
        /// Windows-1250, Windows-1252, ASCII and UTF-8, because a name stored in another code page
        /// may only match under the right decoding.
        /// </summary>
        public static byte[] GetFileData(string zipFilePath, string internalPath, string password = null)
        {
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (String.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            byte[] fileData = null;

            using (var zip = new ZipFile(zipFilePath))
            {
                if (zip[internalPath].IsNotNull())
                {
                    var ms = ExctractToMemoryStream(internalPath, password, zip);
                    fileData = ms.ToArray();
                }
            }
            // Each fallback runs only while fileData is still null, so the first decoding that
            // finds the entry ends the chain.
            if (fileData == null)
            {
                using (var zip = new ZipFile(zipFilePath, Encoding.Default))
                {
                    if (zip[internalPath].IsNotNull())
                    {
                        var ms = ExctractToMemoryStream(internalPath, password, zip);
                        fileData = ms.ToArray();
                    }
                }
            }
            if (fileData == null)
            {
                try
                {
                    // GetEncoding throws when the runtime does not support a code page name, so
                    // each named code page attempt sits in its own try block and a missing one is
                    // skipped.
                    Encoding cpEnc = Encoding.GetEncoding("Cp852");
                    if (cpEnc.IsNotNull())
                    {
                        using (var zip = new ZipFile(zipFilePath, cpEnc))
                        {
                            if (zip[internalPath].IsNotNull())
                            {
                                var ms = ExctractToMemoryStream(internalPath, password, zip);
                                fileData = ms.ToArray();
                            }
                        }
                    }
                }
                catch { }
            }
            if (fileData == null)
            {
                try
                {
                    Encoding cpEnc = Encoding.GetEncoding("Windows-1250");
                    if (cpEnc.IsNotNull())
                    {
                        using (var zip = new ZipFile(zipFilePath, cpEnc))
                        {
                            if (zip[internalPath].IsNotNull())
                            {
                                var ms = ExctractToMemoryStream(internalPath, password, zip);
                                fileData = ms.ToArray();
                            }
                        }
                    }
                }
                catch { }
            }
            if (fileData == null)
            {
                try
                {
                    Encoding cpEnc = Encoding.GetEncoding("Windows-1252");
                    if (cpEnc.IsNotNull())
                    {
                        using (var zip = new ZipFile(zipFilePath, cpEnc))
                        {
                            if (zip[internalPath].IsNotNull())
                            {
                                var ms = ExctractToMemoryStream(internalPath, password, zip);
                                fileData = ms.ToArray();
                            }
                        }
                    }
                }
                catch { }
            }
            if (fileData == null)
            {
                using (var zip = new ZipFile(zipFilePath, Encoding.ASCII))
                {
                    if (zip[internalPath].IsNotNull())
                    {
                        var ms = ExctractToMemoryStream(internalPath, password, zip);
                        fileData = ms.ToArray();
                    }
                }
            }
            if (fileData == null)
            {
                using (var zip = new ZipFile(zipFilePath, Encoding.UTF8))
                {
                    if (zip[internalPath].IsNotNull())
                    {
                        var ms = ExctractToMemoryStream(internalPath, password, zip);
                        fileData = ms.ToArray();
                    }
                }
            }
            return fileData;
        }

        /// <summary>
        /// The caller must check that the entry exists, because the indexer returns null otherwise.
        /// The returned stream is left at its end, which does not matter to callers that only use
        /// ToArray.
        /// </summary>
        private static MemoryStream ExctractToMemoryStream(string internalPath, string password, ZipFile zip)
        {
            var ms = new MemoryStream();
            if (password.IsNullOrEmpty())
            {
                zip[internalPath].Extract(ms);
            }
            else
            {
                zip[internalPath].ExtractWithPassword(ms, password);
            }

            return ms;
        }

        /// <summary>
        /// Removes files first and then folder entries whose names start with the path or contain
        /// "/" plus the path, so same-named folders nested anywhere go as well; e.g. "tmp" removes
        /// "tmp/a", "x/tmp/b" and "tmp/". Does not save.
        /// </summary>
        public static void RemoveDirectory(ZipFile zip, string internalPath)
        {
            if (String.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            // The trailing slash stops "tmp" from matching a name such as "tmpfile".
            if (!internalPath.EndsWith(INTERNAL_SEPARATOR))
            {
                internalPath += INTERNAL_SEPARATOR;
            }

            {
                var files = zip.Where(xe => (xe.FileName.StartsWith(internalPath) || xe.FileName.Contains(INTERNAL_SEPARATOR + internalPath)) && !xe.IsDirectory);
                removeEntries(zip, files, false);

                //usunięcie katalogów wewnetrznych i zewnetrznych o nazwie danego katalogu
                var folders = zip.Where(xe => (xe.FileName.StartsWith(internalPath) || xe.FileName.Contains(INTERNAL_SEPARATOR + internalPath)) && xe.IsDirectory);
                removeEntries(zip, folders, false);
            }
        }

        /// <summary>
        /// Same matching as the ZipFile overload, but removeEntries saves the archive after each
        /// group that removed at least one entry.
        /// </summary>
        public static void RemoveDirectory(string zipFilePath, string internalPath)
        {
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (String.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            if (!internalPath.EndsWith(INTERNAL_SEPARATOR))
            {
                internalPath += INTERNAL_SEPARATOR;
            }

            using (var zip = new ZipFile(zipFilePath))
            {
                var files = zip.Where(xe => (xe.FileName.StartsWith(internalPath) || xe.FileName.Contains(INTERNAL_SEPARATOR + internalPath)) && !xe.IsDirectory);
                removeEntries(zip, files, true);

                //usunięcie katalogów wewnetrznych i zewnetrznych o nazwie danego katalogu
                var folders = zip.Where(xe => (xe.FileName.StartsWith(internalPath) || xe.FileName.Contains(INTERNAL_SEPARATOR + internalPath)) && xe.IsDirectory);
                removeEntries(zip, folders, true);
            }
        }

        /// <summary>
        /// Loads every entry's content into memory at once, so memory use grows with the total
        /// unpacked size.
        /// </summary>
        public static IEnumerable<ArchiveItem> GetAllFiles(string zipFilePath)
        {
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            List<ArchiveItem> rslt = new List<ArchiveItem>();
            using (var zip = new ZipFile(zipFilePath))
            {
                foreach (var xe in zip)
                {
                    var ms = new MemoryStream();
                    xe.Extract(ms);
                    rslt.Add(new ArchiveItem() { FileName = xe.FileName, FileData = ms.ToArray() });
                }
            }
            return rslt;
        }

        /// <summary>
        /// Zwraca wszystkie pliki z archiwum o zadanym rozszerzeniu
        /// </summary>
        /// <param name="zipFilePath"></param>
        /// <param name="internalPath"></param>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static IEnumerable<ArchiveItem> GetFiles(string zipFilePath, string internalPath, string extension)
        {
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (!String.IsNullOrEmpty(internalPath))
            {
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }

            List<ArchiveItem> rslt = new List<ArchiveItem>();
            using (var zip = new ZipFile(zipFilePath))
            {
                IEnumerable<ZipEntry> q = null;
                if (!String.IsNullOrEmpty(internalPath))
                {
                    // With internalPath, the match is a substring test anywhere in the entry name,
                    // not a prefix test.
                    var q1 = zip.Where(xe => !String.IsNullOrEmpty(xe.FileName) && xe.FileName.Contains(internalPath));
                    if (!String.IsNullOrEmpty(extension))
                    {
                        // The extension is compared exactly after removing dots, trimming and
                        // lowercasing both sides, so "TXT" matches "a.txt" but "tx" does not.
                        q = q1.Where(xx => Path.GetExtension(xx.FileName).Replace(".", "").Trim().ToLower() == extension.Trim().ToLower());
                    }
                    else
                    {
                        q = q1;
                    }
                }
                else
                {
                    // Without internalPath, the raw extension, dot included, only has to contain
                    // the text, case-sensitively, so "tx" matches ".txt" but "TXT" does not.
                    q = zip.Where(xe => String.IsNullOrEmpty(extension) || Path.GetExtension(xe.FileName).Contains(extension));
                }

                foreach (var xe in q)
                {
                    var ms = new MemoryStream();
                    xe.Extract(ms);
                    rslt.Add(new ArchiveItem() { FileName = xe.FileName, FileData = ms.ToArray() });
                }
            }
            return rslt;
        }

        /// <summary>
        /// Metoda wyszukuje pliki wykorzystujac wyrazenia regularne
        /// </summary>
        /// <param name="zipFilePath"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static IEnumerable<String> FindPattern(string zipFilePath, string pattern)
        {
            List<String> rslt = new List<string>();
            // An invalid pattern throws before the archive is opened; matching runs against the
            // full entry name, folders included.
            var reg = new Regex(pattern);
            using (var zip = new ZipFile(zipFilePath))
            {
                var q = zip.Where(xe => xe.FileName.IsNotNull() && reg.IsMatch(xe.FileName)).Select(xe => xe.FileName);
                // Count runs the query once and AddRange runs it again.
                if (q.Count() > 0)
                {
                    rslt.AddRange(q);
                }
            }
            return rslt;
        }

        /// <summary>
        /// Fragments are matched against the file-name part only. An entry that matches several
        /// fragments is added once per fragment, and a null or empty fragment list returns an empty
        /// list without opening the archive.
        /// </summary>
        public static IEnumerable<String> Find(string zipFilePath, params string[] fileNameFragments)
        {
            var rslt = new List<String>();
            if (fileNameFragments.IsNotNull() && fileNameFragments.Length > 0)
            {
                using (var zip = new ZipFile(zipFilePath))
                {
                    foreach (var fileNameFragment in fileNameFragments)
                    {
                        if (String.IsNullOrEmpty(zipFilePath))
                        {
                            throw new ArgumentNullException("zipFilePath");
                        }
                        var q = zip.Where(xe => xe.FileName.IsNotNull() && System.IO.Path.GetFileName(xe.FileName).Contains(fileNameFragment)).Select(xe => xe.FileName);
                        if (q.Count() > 0)
                        {
                            rslt.AddRange(q);
                        }
                    }
                }
            }
            return rslt;
        }

        public static IEnumerable<String> GetFilesFromPath(string zipFilePath, string internalPath)
        {
            List<String> rslt = new List<string>();
            if (String.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (!String.IsNullOrEmpty(internalPath))
            {
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }
            using (var zip = new ZipFile(zipFilePath))
            {
                IEnumerable<ZipEntry> q = null;
                if (String.IsNullOrEmpty(internalPath))
                {
                    // With no internalPath, only entries at the archive root, whose names contain
                    // no separator, are listed.
                    q = zip.Where(xe => !xe.FileName.Contains(INTERNAL_SEPARATOR));
                }
                else
                {
                    // A plain prefix test: it includes deeper entries and the folder entry itself,
                    // and "docs" also matches "docs2/x".
                    q = zip.Where(xe => xe.FileName.StartsWith(internalPath));
                }
                if (q.IsNotNull() && q.Count() > 0)
                {
                    foreach (var xe in q)
                    {
                        rslt.Add(xe.FileName);
                    }
                }
            }
            return rslt;
        }

        /// <summary>
        /// metoda usuwa wszystkie pliki wyszczególnione w q
        /// </summary>
        /// <param name="zip"></param>
        /// <param name="q"></param>
        /// <param name="save"></param>
        private static void removeEntries(ZipFile zip, IEnumerable<ZipEntry> q, bool save)
        {
            // The query is lazy and reads zip, so it is copied into an array before removal to
            // avoid changing the collection while it is being enumerated; with no match, nothing
            // is removed or saved.
            if (q.Count() > 0)
            {
                var arr = q.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    var xe = arr[i];
                    if (xe.IsNotNull())
                    {
                        zip.RemoveEntry(arr[i]);
                    }
                }
                if (save)
                {
                    zip.Save();
                }
            }
        }
    }
}
