/*
 * Static helpers that create, update, query and extract zip archives on disk through DotNetZip's
 * ZipFile. Most path-based methods open the archive, do one operation, optionally save, and
 * dispose, so each call is a separate read-modify-write of the file; overloads that take an
 * already open ZipFile leave saving to the caller. Internal paths are usually normalized from
 * backslashes to forward slashes before entries are looked up by name. Append methods first call
 * CreateArchive so an archive file exists, then replace any entry of the same name. ExtractArchive
 * keeps extracted files inside the target directory, and GetFileData retries the name lookup under
 * several text encodings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;
using System.Threading;
using System.Text.RegularExpressions;

namespace Ionic.Zip
{
	public static class ArchiveHelper
    {
        /// <summary>
        /// Entry names inside the archive use forward slashes; methods that normalize an internal
        /// path replace WINDOWS_SEPARATOR with this before looking entries up, so "docs\a.txt" and
        /// "docs/a.txt" find the same entry.
        /// </summary>
        internal const string INTERNAL_SEPARATOR = "/";
        internal const string WINDOWS_SEPARATOR = "\\";
        /// <summary>
        /// Places the directory at archive root under its own folder name, e.g. "C:\src\docs"
        /// becomes the "docs" folder in the archive.
        /// </summary>
        public static void AppendDirectory(string zipFilePath, string directoryPath)
        {
            AppendDirectory(zipFilePath, directoryPath, string.Empty);
        }
        public static void AppendDirectory(string zipFilePath, string directoryPath, string parentDirPath)
        {
            if (directoryPath.DirectoryExists())
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
                string name = directoryInfo.Name;
                if (parentDirPath.IsNotNullOrEmpty())
                {
                    name = Path.Combine(parentDirPath, name);
                }

                // Each file goes through the saving AppendFile overload, so the archive is opened,
                // rewritten and closed once per file rather than once per directory.
                foreach (var filePath in directoryPath.DirectoryGetFiles())
                {
                    AppendFile(zipFilePath, Path.Combine(name, filePath.FileGetName()), filePath);
                }

                DirectoryInfo[] subDirs = directoryInfo.GetDirectories();
                if (subDirs.IsNotNull() && subDirs.Length > 0)
                {
                    foreach (DirectoryInfo subDirectoryInfo in subDirs)
                    {
                        AppendDirectory(zipFilePath, subDirectoryInfo.FullName, name);
                    }
                }
            }
        }

        /// <summary>
        /// Convenience overload that saves the archive immediately after the file is added.
        /// </summary>
        public static void AppendFile(string zipFilePath, string internalPath, string sourceFileName)
        {
            AppendFile(zipFilePath, internalPath, sourceFileName, true);
        }

        /// <summary>
        /// _save decides whether Save is called before the ZipFile is disposed; no comment is
        /// attached.
        /// </summary>
        public static void AppendFile(string zipFilePath, string internalPath, string sourceFileName, bool _save)
        {
            AppendFile(zipFilePath, internalPath, sourceFileName, null, _save);
        }

        /// <summary>
        /// Adds a file from disk under internalPath, replacing any entry with that exact name.
        /// Arguments are checked in order (archive path, internal path, source path, source
        /// existence), and backslashes in internalPath are converted before the source checks, so
        /// all later lookups use the forward-slash form.
        /// </summary>
        public static void AppendFile(string zipFilePath, string internalPath, string sourceFileName, string comment, bool _save)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new System.ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new System.ArgumentNullException("internalPath");
            }
            //Replace separator
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            if (string.IsNullOrEmpty(sourceFileName))
            {
                throw new System.ArgumentNullException("sourceFileName");
            }
            if (!File.Exists(sourceFileName))
            {
                throw new System.IO.FileNotFoundException("Wskazany plik nie istnieje!", sourceFileName);
            }

            // Guarantees an archive file exists on disk before it is opened for update; with
            // overwrite false an existing archive is left as it is.
            CreateArchive(zipFilePath, false);
            
            using (ZipFile zip = new ZipFile(zipFilePath))
            {
                // Zip64 extensions are written only when sizes or entry counts require them,
                // keeping small archives in the plain format.
                zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                string fileName = internalPath;
                string dirInArchive = string.Empty;

                // Splits the path into folder and file name, dropping empty pieces:
                // "docs/img/a.txt" gives fileName "a.txt" and, after the loop, dirInArchive
                // "docs/img/".
                if (internalPath.Contains(INTERNAL_SEPARATOR))
                {
                    string[] internalParts = internalPath.Split(new string[] { INTERNAL_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
                    fileName = internalParts[internalParts.Length - 1];

                    for (int i = 0; i < (internalParts.Length - 1); i++)
                    {
                        dirInArchive += internalParts[i] + INTERNAL_SEPARATOR;                        
                    }

                    // The loop always adds a separator after each folder, so the last one is
                    // stripped here: "docs/img/" becomes "docs/img".
                    if (dirInArchive.EndsWith(INTERNAL_SEPARATOR))
                    {
                        dirInArchive = dirInArchive.Substring(0, dirInArchive.LastIndexOf(INTERNAL_SEPARATOR));
                    }
                }

                ZipEntry item = null;

                // Folder branch: an existing entry with the full internal name is removed first so
                // the added file replaces it instead of sitting next to it.
                if (dirInArchive != string.Empty)
                {
                    if (zip[internalPath].IsNotNull())
                    {
                        zip.RemoveEntry(zip[internalPath]);
                    }

                    // AddFile stores the entry under dirInArchive using the source file's own
                    // name, e.g. source "C:\tmp\x.tmp" with internalPath "docs/a.txt" first
                    // becomes "docs/x.tmp".
                    item = zip.AddFile(sourceFileName, dirInArchive);

                    // When the source name differs from the requested name the entry is renamed to
                    // the full internal path, turning "docs/x.tmp" into "docs/a.txt"; when they
                    // match, no rename is needed.
                    if (Path.GetFileName(sourceFileName) != fileName)
                    {
                        item.FileName = internalPath;
                    }
                }
                else
                {
                    if (zip[internalPath].IsNotNull())
                    {
                        zip.RemoveEntry(zip[internalPath]);
                    }
                    // fileName equals internalPath only when there was no separator at all, and
                    // "/" as the directory puts the entry at archive root. The else case covers
                    // paths like "/a.txt" that split to a single name but differ from it, and
                    // AddFile without a directory argument leaves the entry path to the library
                    // before the rename below.
                    if (fileName == internalPath)
                    {
                        item = zip.AddFile(sourceFileName, INTERNAL_SEPARATOR);
                    }
                    else
                    {
                        item = zip.AddFile(sourceFileName);
                    }                                        

                    // For root entries the rename uses just the file name, so "/a.txt" ends up
                    // stored as "a.txt" when the source name differs.
                    if (Path.GetFileName(sourceFileName) != fileName)
                    {
                        item.FileName = fileName;
                    }

                }
                // An empty or null comment leaves the entry's comment untouched.
                if (!string.IsNullOrEmpty(comment)) {
                    item.Comment = comment;
                }
                if (_save)
                {
                    zip.Save();
                }
            }
        }

        /// <summary>
        /// With overwrite true any existing file is deleted first; then an empty archive with UTF-8
        /// entry-name encoding is written only if no file is present, so with overwrite false an
        /// existing archive is never changed.
        /// </summary>
        public static void CreateArchive(string zipFilePath, bool overwrite)
        {
            if (overwrite)
            {
                if (File.Exists(zipFilePath))
                {
                    File.Delete(zipFilePath);
                }
            }

            if (!System.IO.File.Exists(zipFilePath))
            {
                using (ZipFile zip = new ZipFile(System.Text.Encoding.UTF8))
                {
                    zip.UseZip64WhenSaving = Zip64Option.AsNecessary;

                    zip.Save(zipFilePath);

                }
            }
        }

        /// <summary>
        /// Sets the archive-level comment, replacing any existing one, and saves. Does nothing when
        /// the archive file is missing or the comment is null or empty.
        /// </summary>
        public static void AppendArchiveComment(string zipFilePath, string comment)
        {
            if (zipFilePath.FileExists() && comment.IsNotNullOrEmpty())
            {
                using (ZipFile zip = new ZipFile(zipFilePath))
                {
                    zip.Comment = comment;
                    zip.Save();
                }
            }
        }

        
        /// <summary>
        /// Builds a new archive from a directory tree. With overwrite true an existing archive is
        /// moved to a temporary file first and restored if building fails; with overwrite false and
        /// an existing archive nothing is written.
        /// </summary>
        public static void CreateArchive(string zipFilePath, string dirToCompress, bool overwrite)
        {
            // The backup lives in the archive's own directory with a generated name, and is
            // computed before the try so the catch block can refer to it.
            string tempFile = Path.Combine(System.IO.Path.GetDirectoryName(zipFilePath), string.Empty.GenerateId() + ".tmp");
            try
            {
                if (string.IsNullOrEmpty(zipFilePath))
                {
                    throw new System.ArgumentNullException("zipFilePath");
                }
                if (string.IsNullOrEmpty(dirToCompress))
                {
                    throw new System.ArgumentNullException("dirToCompress");
                }
                if (!Directory.Exists(dirToCompress))
                {
                    throw new DirectoryNotFoundException(string.Format("Nie znaleziono katalogu '{0}'", dirToCompress));
                }

                // If moving the old archive aside fails the error is swallowed; the archive then
                // still exists, so the Exists check below skips building and the method returns
                // with the old archive unchanged.
                if (overwrite)
                {
                    if (File.Exists(zipFilePath))
                    {
                        try
                        {
                            File.Move(zipFilePath, tempFile);
                        }
                        catch { }
                    }
                }
                
                if (!System.IO.File.Exists(zipFilePath))
                {
                    using (ZipFile zip = new ZipFile(System.Text.Encoding.UTF8))
                    {
                        zip.UseZip64WhenSaving = Zip64Option.AsNecessary;

                        DirectoryInfo dir = new DirectoryInfo(dirToCompress);

                        //Add all subdirs, subdirs include all files 
                        foreach (DirectoryInfo subDir in dir.GetDirectories())
                        {
                            // Strips the parent path from each subfolder: with dir "C:\temp" and
                            // subfolder "C:\temp\files", relativePath becomes "files".
                            string relativePath = dir.FullName;        //eg. c:\temp

                            if (!relativePath.EndsWith(WINDOWS_SEPARATOR))
                            {
                                //Add trailing slash
                                relativePath += WINDOWS_SEPARATOR;      
                            }
                            //Remove everything except subdirectory, eg. if current subdir is c:\temp\files
                            //the result will be files
                            relativePath = subDir.FullName.Replace(relativePath, string.Empty);

                            // AddDirectory stores the whole subtree, files and nested folders,
                            // under that relative name.
                            zip.AddDirectory(subDir.FullName, relativePath);
                            
                        }

                        //Add files in root folder
                        foreach (FileInfo file in dir.GetFiles("*.*", SearchOption.TopDirectoryOnly))
                        {
                            // Only files directly in the root folder are added here, at archive
                            // root; deeper files were already covered by the subfolders above.
                            zip.AddFile(file.FullName, INTERNAL_SEPARATOR);
                        }

                        zip.Save(zipFilePath);

                        // The backup is removed only after the new archive has been saved
                        // successfully.
                        tempFile.FileDelete();

                    }
                }
            }
            catch (Exception e)
            {
                // On any failure the backup is moved back into place only if no new archive was
                // written, then the exception is rethrown to the caller.
                if (tempFile.FileExists() && !zipFilePath.FileExists())
                {
                    File.Move(tempFile, zipFilePath);
                }
                throw e;
            }
        }

        /// <summary>
        /// Convenience overload that saves immediately after the content is added.
        /// </summary>
        public static void AppendFile(string zipFilePath, string internalPath, byte[] byteContent)
        {
            AppendFile(zipFilePath, internalPath, byteContent, true);
        }

        /// <summary>
        /// _save decides whether Save is called before disposal; no comment is attached.
        /// </summary>
        public static void AppendFile(string zipFilePath, string internalPath, byte[] byteContent, bool _save)
        {
            AppendFile(zipFilePath, internalPath, byteContent, null, _save);
        }

        /// <summary>
        /// Writes an in-memory byte array as an entry at internalPath, replacing any existing entry
        /// of that name. Null or zero-length content is rejected, so empty files cannot be added
        /// through this method.
        /// </summary>
        public static void AppendFile(string zipFilePath, string internalPath, byte[] byteContent, string comment, bool _save)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new System.ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new System.ArgumentNullException("internalPath");
            }            
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            if (byteContent == null)
            {
                throw new System.ArgumentNullException("byteContent");
            }
            if (byteContent.Length == 0)
            {
				throw new Exception("byteContent is empty");
			}

            // Ensures an archive exists before opening it for update.
            CreateArchive(zipFilePath, false);

            using (ZipFile zip = new ZipFile(zipFilePath))
            {
                zip.UseZip64WhenSaving = Zip64Option.AsNecessary;

                ZipEntry entry = null;

                // When replacing, the old entry's creation time is carried over, so an entry first
                // added on one day keeps that creation time after any number of rewrites.
                if (zip[internalPath].IsNotNull())
                {
                    DateTime creationTime = zip[internalPath].CreationTime;

                    zip.RemoveEntry(zip[internalPath]);

                    entry = zip.AddEntry(internalPath, byteContent);

                    entry.CreationTime = creationTime;
                }
                else
                {
                    entry = zip.AddEntry(internalPath, byteContent);

                    entry.CreationTime = DateTime.Now;
				}
                // Both modification stamps are set to the current local time whether the entry is
                // new or replaced.
                entry.LastModified = DateTime.Now;
                entry.ModifiedTime = DateTime.Now;
                if (comment.IsNotNullOrEmpty())
                {
                    entry.Comment = comment;
                }

                if (_save)
                {
                    zip.Save();
                }
            }
        }

        /// <summary>
        /// Same replace-or-add rules as the byte AppendFile, but on an archive the caller already
        /// has open; nothing is created or saved here, so the caller must call Save for the change
        /// to reach disk.
        /// </summary>
        public static void AddEntry(ZipFile zip, string internalPath, byte[] byteContent, string comment)
        {
            if (zip == null)
            {
				throw new ArgumentNullException("zip");
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new System.ArgumentNullException("internalPath");
            }
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            if (byteContent == null)
            {
                throw new System.ArgumentNullException("byteContent");
            }
            if (byteContent.Length == 0)
            {
                throw new Exception("byteContent is empty");
            }

            ZipEntry entry = null;
            if (zip[internalPath].IsNotNull())
            {
                DateTime creationTime = zip[internalPath].CreationTime;

                zip.RemoveEntry(zip[internalPath]);

                entry = zip.AddEntry(internalPath, byteContent);

                entry.CreationTime = creationTime;
            }
            else
            {
                entry = zip.AddEntry(internalPath, byteContent);

                entry.CreationTime = DateTime.Now;
            }
            entry.LastModified = DateTime.Now;
            entry.ModifiedTime = DateTime.Now;
            if (!string.IsNullOrEmpty(comment))
            {
                entry.Comment = comment;
            }
        }

        /// <summary>
        /// Extracts every entry, overwriting existing files.
        /// </summary>
        public static string ExtractArchive(string zipFilePath, string targetDirectory)
        {
            return ExtractArchive(zipFilePath, targetDirectory, null);
        }

        /// <summary>
        /// Extracts the whole archive, or only entries whose names contain internalPath, into
        /// targetDirectory, creating it if needed. The returned string lists entries that were
        /// skipped or failed, one per line as tab, name, CRLF; it stays empty when nothing went
        /// wrong or when internalPath is given.
        /// </summary>
        public static string ExtractArchive(string zipFilePath, string targetDirectory, string internalPath)
        {            
            string result = string.Empty;
            if (string.IsNullOrEmpty(zipFilePath)) 
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(targetDirectory))
            {
                throw new ArgumentNullException("targetDirectory");
            }
			DirectoryInfo targetDir = new DirectoryInfo(targetDirectory);

			if (!targetDir.Exists) 
            {
				targetDir.Create();
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                using (ZipFile zip = new ZipFile(zipFilePath))
                {
                    try
                    {
                        // Fast path: a single ExtractAll that overwrites silently; any exception
                        // switches to entry-by-entry extraction below.
                        zip.ExtractAll(targetDirectory, ExtractExistingFileAction.OverwriteSilently);
                    }
                    catch
                    {
                        //try to save records one by one
                        foreach (ZipEntry entry in zip)
                        {
                            try
                            {
                                // Fallback path: each entry is tried on its own so one bad entry
                                // does not stop the rest, and an entry whose resolved path would
                                // land outside the target directory is not extracted but reported,
                                // e.g. "\t../x.txt\r\n".
                                if (IsInsideDirectory(targetDirectory, Path.Combine(targetDirectory, entry.FileName)))
                                {
                                    entry.Extract(targetDirectory);
                                }
                                else
                                {
                                    result = result + "\t" + entry.FileName + "\r\n";
                                }
                            }
                            catch
                            {
                                //write file name to info about where we have a trouble
                                //treat is as a warning
                                try
                                {
                                    // Extraction errors are recorded in the same tab-and-CRLF
                                    // format and processing continues with the next entry.
                                    result = result + "\t" + entry.FileName + "\r\n";
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            else
            {
                //extract only internal dir & entry                
                using (ZipFile zip = new ZipFile(zipFilePath))
                {
                    // Selective branch: matches entries whose name contains internalPath anywhere,
                    // not only as a prefix, and skips directory entries because folders are
                    // created from the file paths.
                    foreach (ZipEntry entry in zip)
                    {
                        //extract only needed items, in this case only nessassery directory
                        if (entry.FileName.Contains(internalPath) && !entry.IsDirectory)
                        {
                            //need \ to make sure we extract subfolders if we have such
                            string fileName = entry.FileName.Replace(internalPath, string.Empty).Replace(INTERNAL_SEPARATOR, WINDOWS_SEPARATOR);
                            // After the replacements, internalPath "data" and entry
                            // "data/sub/x.txt" give "\sub\x.txt"; the leading backslash is dropped
                            // because Path.Combine would otherwise treat the second part as rooted
                            // and ignore targetDirectory.
                            if (fileName.StartsWith(WINDOWS_SEPARATOR))
                            {
                                fileName = fileName.Substring(1);
                            }
                            string targetFileName = Path.Combine(targetDirectory, fileName);
                            // Entries that would resolve outside the target directory are skipped
                            // silently in this branch.
                            if (!IsInsideDirectory(targetDirectory, targetFileName))
                            {
                                continue;
                            }
                            string targetFileDirectory = Path.GetDirectoryName(targetFileName);
                            // Creates nested folders such as "<target>\sub" before the file is
                            // written.
                            if (!Directory.Exists(targetFileDirectory))
                            {
                                Directory.CreateDirectory(targetFileDirectory);
                            }
                            // The stream below opens with CreateNew, which fails if the file
                            // exists, so an old file is deleted first, followed by a 30 ms pause
                            // before it is recreated.
                            if (File.Exists(targetFileName))
                            {
                                File.Delete(targetFileName);
                                Thread.Sleep(30);
                            }
                            using (FileStream fs = new FileStream(targetFileName, FileMode.CreateNew, FileAccess.Write))
                            {
                                entry.Extract(fs);
                                fs.Close();
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Resolves both paths and accepts the base itself or anything below it. With base
        /// "C:\out", "C:\out\a\b.txt" passes, "C:\out\..\x.txt" resolves to "C:\x.txt" and fails,
        /// and "C:\outside\a" fails because a separator must follow the base name. The comparison
        /// ignores case.
        /// </summary>
        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            string basePath = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(path);
            return string.Equals(fullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), basePath, StringComparison.OrdinalIgnoreCase)
                || fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Extracts one entry to an exact file path. Returns true when the entry existed and was
        /// written, false when no entry has that name.
        /// </summary>
        public static bool ExtractEntryTo(string zipFilePath, string internalPath, string destFileName)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(destFileName))
            {
                throw new ArgumentNullException("destFileName");
            }

            // The destination is deleted before the lookup, so an existing file is removed even
            // when the entry is then not found; this is required because the stream opens with
            // CreateNew.
            destFileName.FileDelete();

            using (ZipFile zip = new ZipFile(zipFilePath))
            {
                // internalPath is used as given, without backslash conversion, so callers must
                // pass the archive's forward-slash name.
                ZipEntry entry = zip[internalPath];
                if (entry.IsNotNull())
                {
                    using (FileStream fs = new FileStream(destFileName, FileMode.CreateNew, FileAccess.Write))
                    {
                        entry.Extract(fs);
                        fs.Close();
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Extracts without a password.
        /// </summary>
        public static string ExtractEntry(string zipFilePath, string targetDirectory, string internalPath) 
        {
            return ExtractEntry(zipFilePath, targetDirectory, internalPath, null);
        }

        /// <summary>
        /// Extracts one entry into targetDirectory under the last segment of its name, flattening
        /// folders: "docs/a.txt" becomes "&lt;target&gt;\a.txt". The same path is returned whether
        /// or not the entry existed, so callers must check the file itself.
        /// </summary>
        public static string ExtractEntry(string zipFilePath, string targetDirectory, string internalPath, string password)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(targetDirectory))
            {
                throw new ArgumentNullException("targetDirectory");
            }
            if (!Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }

            string targetFileName = Path.Combine(targetDirectory, Path.GetFileName(internalPath));
            try
            {
                // Delete errors are swallowed; a file that could not be deleted makes the
                // CreateNew open below throw instead.
                if (File.Exists(targetFileName))
                {
                    File.Delete(targetFileName);
                }
            }
            catch { }
            using (ZipFile zip = new ZipFile(zipFilePath))
            {                
                    ZipEntry entry = zip[internalPath];
                    if (entry.IsNotNull())
                    {
                        using (FileStream fs = new FileStream(targetFileName, FileMode.CreateNew, FileAccess.Write))
                        {
                            // A non-empty password selects password-based extraction; otherwise
                            // the entry is read as unencrypted.
                            if (password.IsNotNullOrEmpty())
                            {
                                entry.ExtractWithPassword(fs, password);
                            }
                            else
                            {
                                entry.Extract(fs);
                            }

                            fs.Close();
                            return targetFileName;
                        }
                    }                                   
            }
            return targetFileName;
        }

        /// <summary>
        /// Reports whether an entry with this name exists. A missing or zero-length archive throws
        /// before anything is opened, while errors while opening or reading the archive are
        /// swallowed and reported as false.
        /// </summary>
        public static bool FileExists(string zipFilePath, string internalPath)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (!File.Exists(zipFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku", zipFilePath);
            }
            FileInfo fi = new FileInfo(zipFilePath);
            // Zero-length archives are rejected here with a dedicated message rather than by the
            // zip reader.
            if (fi.Length == 0)
            {
                throw new Exception(string.Format("Plik {0} nie zawiera danych", zipFilePath));
            }
            if (string.IsNullOrEmpty(internalPath)) 
            {
                throw new ArgumentNullException("internalPath");
            }
            //Replace \ with /
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            try
            {
                using (ZipFile zip = new ZipFile(zipFilePath))
                {
                    return (zip[internalPath].IsNotNull());
                }
            }
            catch {}
            return false;
        }

        /// <summary>
        /// Reads an unencrypted entry.
        /// </summary>
        public static byte[] GetFileData(string zipFilePath, string internalPath)
        {
            return GetFileData(zipFilePath, internalPath, null);
        }

        /// <summary>
        /// Returns an entry's bytes, or null when no stage finds it. The name lookup is retried
        /// with the archive opened under successive entry-name encodings (library default, system
        /// default, Cp852, Windows-1250, Windows-1252, ASCII, UTF-8); each stage runs only while
        /// result is still null, so the first stage that finds the name wins.
        /// </summary>
        public static byte[] GetFileData(string zipFilePath, string internalPath, string password)
        {                        
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            //Replace \ with /
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            byte[] result = null;
            // First attempt uses the ZipFile constructor's own default name encoding.
            using (ZipFile zip = new ZipFile(zipFilePath))
            {            
                if (zip[internalPath].IsNotNull())
                {
                    result = ExctractToMemoryStream(internalPath, password, zip).ToArray();
                }                
            }
            if (result == null)
            {
                using (ZipFile zip = new ZipFile(zipFilePath, Encoding.Default))
                {
                    if (zip[internalPath].IsNotNull())
                    {
                        result = ExctractToMemoryStream(internalPath, password, zip).ToArray();
                    }
                }
            }
            if (result == null)
            {
                // Encoding.GetEncoding throws for code page names the runtime cannot supply, so
                // the code page stages are wrapped and skipped on any error; the wrapping also
                // swallows extraction errors, such as a wrong password, in these stages.
                try
                {
                    Encoding encoding = Encoding.GetEncoding("Cp852");
                    if (encoding.IsNotNull())
                    {
                        using (ZipFile zip = new ZipFile(zipFilePath, encoding))
                        {
                            if (zip[internalPath].IsNotNull())
                            {
                                result = ExctractToMemoryStream(internalPath, password, zip).ToArray();
                            }
                        }
                    }
                }
                catch { }
            }
            if (result == null)
            {
                try
                {
                    Encoding encoding = Encoding.GetEncoding("Windows-1250");
                    if (encoding.IsNotNull())
                    {
                        using (ZipFile zip = new ZipFile(zipFilePath, encoding))
                        {
                            if (zip[internalPath].IsNotNull())
                            {
                                result = ExctractToMemoryStream(internalPath, password, zip).ToArray();
                            }
                        }
                    }
                }
                catch { }
            }
            if (result == null)
            {
                try
                {
                    Encoding encoding = Encoding.GetEncoding("Windows-1252");
                    if (encoding.IsNotNull())
                    {
                        using (ZipFile zip = new ZipFile(zipFilePath, encoding))
                        {
                            if (zip[internalPath].IsNotNull())
                            {
                                result = ExctractToMemoryStream(internalPath, password, zip).ToArray();
                            }
                        }
                    }
                }
                catch { }
            }
            if (result == null)
            {
                // The ASCII and UTF-8 stages are not wrapped, so an error while opening or
                // extracting there reaches the caller.
                using (ZipFile zip = new ZipFile(zipFilePath, Encoding.ASCII))
                {
                    if (zip[internalPath].IsNotNull())
                    {
                        result = ExctractToMemoryStream(internalPath, password, zip).ToArray();
                    }
                }
            }
            if (result == null)
            {
                using (ZipFile zip = new ZipFile(zipFilePath, Encoding.UTF8))
                {
                    if (zip[internalPath].IsNotNull())
                    {
                        result = ExctractToMemoryStream(internalPath, password, zip).ToArray();
                    }
                }
            }
            // Null means no encoding produced a matching name; an existing zero-length entry gives
            // an empty array instead.
            return result;
        }

        /// <summary>
        /// The returned stream is left positioned at its end after extraction; ToArray copies the
        /// full content regardless of position, but anyone reading it as a stream must rewind it
        /// first.
        /// </summary>
        private static MemoryStream ExctractToMemoryStream(string internalPath, string password, ZipFile zip)
        {
            MemoryStream stream = new MemoryStream();

            if (password.IsNullOrEmpty()) {
                zip[internalPath].Extract(stream);
            }
            else
            {
                zip[internalPath].ExtractWithPassword(stream, password);
            }

            return stream;
        }

        /// <summary>
        /// Removes a folder and its contents from an open archive without saving; the caller must
        /// call Save.
        /// </summary>
        public static void RemoveDirectory(ZipFile zip, string internalPath)
        {
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new ArgumentNullException("internalPath");
            }
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            // The trailing separator keeps "docs" from also matching siblings such as
            // "docs2/x.txt".
            if (!internalPath.EndsWith(INTERNAL_SEPARATOR)) 
            {
                internalPath += INTERNAL_SEPARATOR;
            }

            // Matches names that start with "docs/" or contain "/docs/" anywhere, so a nested
            // "a/docs/x.txt" is removed as well. File entries are removed first, directory entries
            // second.
            var entriesInDirectory = zip.Where(xe => (xe.FileName.StartsWith(internalPath) || xe.FileName.Contains(INTERNAL_SEPARATOR + internalPath)) && !xe.IsDirectory);
            removeEntries(zip, entriesInDirectory, false);
            
            var directory = zip.Where(xe => (xe.FileName.StartsWith(internalPath) || xe.FileName.Contains(INTERNAL_SEPARATOR + internalPath)) && xe.IsDirectory);
            removeEntries(zip, directory, false);
        }

        /// <summary>
        /// Same removal rules as the open-archive overload, but opens the archive itself and saves.
        /// </summary>
        public static void RemoveDirectory(string zipFilePath, string internalPath)
        {
			if (string.IsNullOrEmpty(zipFilePath))
			{
				throw new System.ArgumentNullException("zipFilePath");
			}
            if (string.IsNullOrEmpty(internalPath))
            {
				throw new System.ArgumentNullException("internalPath");
			}
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            if (!internalPath.EndsWith(INTERNAL_SEPARATOR)) 
            {
                internalPath += INTERNAL_SEPARATOR;
            }

            using (ZipFile zip = new ZipFile(zipFilePath)) 
            {
                var entriesInDirectory = zip.Where(xe => (xe.FileName.StartsWith(internalPath) || xe.FileName.Contains(INTERNAL_SEPARATOR + internalPath)) && !xe.IsDirectory);
                // removeEntries saves after each non-empty group, so the archive can be written
                // twice: once for files and once for folder entries.
                removeEntries(zip, entriesInDirectory, true);

                var directory = zip.Where(xe => (xe.FileName.StartsWith(internalPath) || xe.FileName.Contains(INTERNAL_SEPARATOR + internalPath)) && xe.IsDirectory);
                removeEntries(zip, directory, true);
            }
        }

        /// <summary>
        /// Removes one entry from an open archive by exact name, without backslash conversion or
        /// saving; returns whether the entry was found.
        /// </summary>
        public static bool RemoveFile(ZipFile zip, string internalPath)
        {            
            if (zip[internalPath].IsNotNull()) 
            {
                zip.RemoveEntry(zip[internalPath]);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes one entry by name, with backslash conversion, and returns false without writing
        /// when no entry matches.
        /// </summary>
        public static bool RemoveFile(string zipFilePath, string internalPath)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new System.ArgumentNullException("zipFilePath");
            }
            if (string.IsNullOrEmpty(internalPath))
            {
                throw new System.ArgumentNullException("internalPath");
            }
            internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            using (ZipFile zip = new ZipFile(zipFilePath))
            {
                if (zip[internalPath].IsNotNull())
                {
                    zip.RemoveEntry(zip[internalPath]);
                    // The archive is saved only when something was actually removed.
                    zip.Save();

                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Reports whether any entry lies under the given folder name. A missing or zero-length
        /// archive and an empty name all throw before the archive is opened.
        /// </summary>
        public static bool DirectoryExists(string zipFilePath, string directoryName) 
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (!File.Exists(zipFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku", zipFilePath);
            }
            FileInfo fi = new FileInfo(zipFilePath);
            if (fi.Length == 0)
            {
                throw new Exception(string.Format("Plik {0} nie zawiera danych", zipFilePath));
            }
            if (string.IsNullOrEmpty(directoryName))
            {
                throw new Exception("Nie przekazano nazwy katalogu!");
            }
            // Backslashes become forward slashes so Windows-style folder names match archive entry
            // names.
            if (directoryName.Contains(WINDOWS_SEPARATOR))
            {
                //Replace separator
                directoryName = directoryName.Replace(WINDOWS_SEPARATOR[0], INTERNAL_SEPARATOR[0]);
            }
            using (ZipFile zip = new ZipFile(zipFilePath)) {
                // Any entry prefixed by the name plus "/" counts: "a\b" becomes "a/b" and matches
                // "a/b/c.txt", while "a/bc/d.txt" does not match.
                return (zip.Where(x => x.FileName.StartsWith(directoryName + INTERNAL_SEPARATOR)).Count() > 0);
            }
        }

        /// <summary>
        /// Loads every entry's name and full content into memory at once, in the archive's
        /// enumeration order, so memory use grows with the total uncompressed size.
        /// </summary>
        public static IEnumerable<ArchiveItem> GetAllFiles(string zipFilePath)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }
            List<ArchiveItem> result = new List<ArchiveItem>();
            using (ZipFile zip = new ZipFile(zipFilePath))
            {
                foreach (var entry in zip)
                {
                    MemoryStream ms = new MemoryStream();
                    entry.Extract(ms);
                    result.Add(new ArchiveItem() {
                        FileName = entry.FileName,
                        FileData = ms.ToArray()
                    });
                }
            }

            return result;
        }
        
        /// <summary>
        /// Loads the names and contents of entries filtered by folder fragment and extension; with
        /// neither filter every entry is returned.
        /// </summary>
        public static IEnumerable<ArchiveItem> GetFiles(string zipFilePath, string internalPath, string extension)
        {
            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }

            if (!string.IsNullOrEmpty(internalPath))
            {
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }

            List<ArchiveItem> result = new List<ArchiveItem>();
            using (ZipFile zip = new ZipFile(zipFilePath))
            {
                IEnumerable<ZipEntry> query = null;
                if (!string.IsNullOrEmpty(internalPath))
                {
                    // The folder filter matches the fragment anywhere in the name, not only as a
                    // prefix.
                    var queryD = zip.Where(xe => !string.IsNullOrEmpty(xe.FileName) && xe.FileName.Contains(internalPath));
                    if (!string.IsNullOrEmpty(extension))
                    {                     
                        // With a folder filter the entry's extension loses its dot and is
                        // lowercased before comparison, so extension "txt" matches "a.TXT".
                        query = queryD.Where(xx => Path.GetExtension(xx.FileName).Replace(".", "").Trim().ToLower() == extension.Trim().ToLower());
                    }
                    else
                    {
                        query = queryD;
                    }
                }
                else
                {
                    // Without a folder filter the extension test is a case-sensitive substring
                    // check on the dotted extension, so "xml" matches both ".xml" and ".xmlx".
                    query = zip.Where(xe => string.IsNullOrEmpty(extension) || Path.GetExtension(xe.FileName).Contains(extension));
                }
                
                foreach(var item in query) 
                {
                    MemoryStream ms = new MemoryStream();
                    item.Extract(ms);
                    result.Add(new ArchiveItem()
                    {
                        FileName = item.FileName,
                        FileData = ms.ToArray()
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Returns full entry names matching a regular expression; the Regex constructor throws for
        /// an invalid pattern before the archive is opened.
        /// </summary>
        public static IEnumerable<string> FindPattern(string zipFilePath, string pattern)
        {
            List<string> result = new List<string>();

            Regex reg = new Regex(pattern);
            using (ZipFile zip = new ZipFile(zipFilePath))
            {
                var queryRes = zip.Where(xe => xe.FileName.IsNotNull()
                    && reg.IsMatch(xe.FileName))
                    .Select(xe => xe.FileName);

                if (queryRes.Count() > 0) 
                {
                    result.AddRange(queryRes);
                }
            }

            return result;
        }
        
        /// <summary>
        /// Returns full entry names whose last segment contains any of the fragments,
        /// case-sensitively. An entry that matches several fragments is listed once per fragment,
        /// and a null or empty fragment list returns an empty list without opening the archive.
        /// </summary>
        public static IEnumerable<string> Find(string zipFilePath, params string[] fileNameFragments)
        {
            List<string> result = new List<string>();

            if (fileNameFragments.IsNotNull() && fileNameFragments.Length > 0)
            {
                using (ZipFile zip = new ZipFile(zipFilePath))
                {
                    foreach (var fileNameFragment in fileNameFragments)
                    {
                        if (string.IsNullOrEmpty(zipFilePath))
                        {
                            throw new ArgumentNullException("zipFilePath");
                        }


                        // Path.GetFileName limits matching to the last segment, so "docs" matches
                        // "docs.txt" but not "docs/a.txt".
                        var queryRes = zip.Where(xe => xe.FileName.IsNotNull()
                            && Path.GetFileName(xe.FileName).Contains(fileNameFragment)).Select(xe => xe.FileName);

                        if (queryRes.Count() > 0)
                        {
                            result.AddRange(queryRes);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists entry names only. With no internal path it returns root-level entries; otherwise
        /// it returns every entry whose name starts with the path.
        /// </summary>
        public static IEnumerable<string> GetFilesFromPath(string zipFilePath, string internalPath)
        {
            List<string> result = new List<string>();

            if (string.IsNullOrEmpty(zipFilePath))
            {
                throw new ArgumentNullException("zipFilePath");
            }

            if (!string.IsNullOrEmpty(internalPath))
            {
                internalPath = internalPath.Replace(WINDOWS_SEPARATOR, INTERNAL_SEPARATOR);
            }

            using (ZipFile zip = new ZipFile(zipFilePath))
            {
                IEnumerable<ZipEntry> query = null;
                if (string.IsNullOrEmpty(internalPath))
                {
                    // Root-level entries are those without any "/"; folder entries end with "/"
                    // and nested files contain one, so both are excluded.
                    query = zip.Where(xe => !xe.FileName.Contains(INTERNAL_SEPARATOR));
                }
                else
                {
                    // A prefix match includes nested entries and the folder entry itself: "docs/"
                    // yields "docs/", "docs/a.txt" and "docs/img/b.png".
                    query = zip.Where(xe => xe.FileName.StartsWith(internalPath));
                }
                if (query.IsNotNull() && query.Count() > 0)
                {
                    foreach (var item in query)
                    {
                        result.Add(item.FileName);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Materializes the lazy query with ToArray before removing anything, so the archive is not
        /// changed while its entries are still being enumerated. Nothing is saved when no entry
        /// matched, and otherwise only when save is true.
        /// </summary>
        private static void removeEntries(ZipFile zip, IEnumerable<ZipEntry> q, bool save)
        {
            if (q.Count() > 0) 
            {
                var ent = q.ToArray();
                for (int i = 0; i < ent.Length; i++)
                {
                    if (ent[i].IsNotNull())
                    {
                        zip.RemoveEntry(ent[i]);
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
