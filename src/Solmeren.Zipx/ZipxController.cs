/*
 * Opens, creates and converts .zipx packages as static entry points over Ionic.Zip archives. Open
 * checks that the path exists and is a ZIP before wrapping it in ZipxFile, and can also validate
 * it. The Create overloads first write an empty archive with ArchiveHelper, then append XML,
 * metadata and, for a file path, a mark entry. A shared static list records password-protected
 * files: IsProtected queries it and RemoveFromZipxWithPasswordList prunes it. The
 * InputPasswordNeeded event lets a subscriber supply a password on demand.
 */
using Solmeren.Common;
using Solmeren.Common.Responses;
using Solmeren.Zipx.Common;
using Legislator.Zipx.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Zipx.Package;
using Ionic.Zip;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties;
using System.Xml.Linq;
using Solmeren.Zipx.Package.RootElements.Common;
using System.IO;

namespace Solmeren.Zipx
{
    internal static partial class ZipxController
    {
        /// <summary>
        /// One list is shared by every caller in the process. IsProtected matches entries by an
        /// exact, case-sensitive comparison of the file name string, so the same file reached
        /// through a differently written path is not found.
        /// </summary>
        internal static List<ZipxWithPassword> ZipxWithPasswordList = new List<ZipxWithPassword>();

        public static event ZipInputPasswordNeeded InputPasswordNeeded;

        /// <summary>
        /// Returns an empty string when no handler is subscribed. Otherwise the handler receives
        /// the package as sender and may overwrite args.Password, which is read back after the call
        /// returns.
        /// </summary>
        internal static string OnInputPasswordNeeded(IZipxFile zipx)
        {
            string password = string.Empty;
            if (InputPasswordNeeded.IsNotNull())
            {
                InputPasswordEventArgs args = new InputPasswordEventArgs(password);
                InputPasswordNeeded(zipx, args);
                password = args.Password;
            }

            return password;
        }

        /// <summary>
        /// Returns null, not an exception, when the path does not exist. A file that exists but is
        /// not a ZIP throws ZipException. With validate set, a failed Validate result becomes a
        /// plain Exception carrying the result's message, with its ExceptionType stored in
        /// HelpLink.
        /// </summary>
        public static IZipxFile Open(string filePath, bool validate = false, bool throwExceptionOnBadPassword = false)
        {
            if (System.IO.File.Exists(filePath))
            {
                if (!ZipFile.IsZipFile(filePath))
                {
                    throw new ZipException("Wskazany plik nie jest poprawnym archiwum ZIP!");
                }

                ZipxFile zipxFile = new ZipxFile(filePath, throwExceptionOnBadPassword);
                if (validate)
                {
                    var res = zipxFile.Validate();
                    if (res.Success)
                    {
                        return zipxFile;
                    }

                    throw new Exception(res.Message) { HelpLink = res.ExceptionType };
                }

                return zipxFile;
            }

            return null;
        }

        public static IZipxFile Create(IZipxConfiguration zipxConfiguration, bool createXmlFile)
        {
            // Temporary packages go under a per-product folder in the system temp path
            // ("Legislator" or "VELVENEX"), with a generated upper-case name and the .zipx extension,
            // so each call yields a new file.
            string fileName = GetTempFileName();
            // The empty archive is written to disk first and only then opened as a ZipxFile.
            ArchiveHelper.CreateArchive(fileName, false, null);

            ZipxFile res = new ZipxFile(fileName, false);
            // A configuration with no mark is filled with defaults in place, so the caller's
            // object is changed before its Mark is used below.
            if (zipxConfiguration.Mark.IsNull())
            {
                zipxConfiguration.LoadDefaultSettings();
            }

            res.AppendMetadata(res.GetTemporaryMetadataXml());
            if (createXmlFile)
            {
                // Any failure while building or appending the starter legal-act XML is swallowed.
                // The package is then still returned, holding the metadata appended above but no
                // XML.
                try
                {
                    var xml = zipxConfiguration.Mark.GetEmptyLegalAct();
                    xml.Add(new XElement(NamespaceHelper.N("podstawa-prawna")
                    , new XAttribute("id", string.Empty.GenerateId())
                    , new XElement(NamespaceHelper.N("fragment"), new XText("Na podstawie  "))));
                    res.AppendXml(xml);
                }
                catch { }
            }

            return res;
        }

        /// <summary>
        /// Rejects a null or empty path, or an existing file, with a plain Exception and creates
        /// any missing parent directory. It then builds the archive in order: temporary XML,
        /// temporary metadata, and a mark entry with a generated id and one modification stamped
        /// with the local time and the OS user name.
        /// </summary>
        public static IZipxFile Create(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new Exception("Nie przekazano nazwy pliku ZIPX");
            }

            if (File.Exists(filePath))
            {
                throw new Exception("Plik " + Path.GetFileName(filePath) + " już istnieje!");
            }

            if (filePath.GetDirectory().DirectoryExists() == false)
            {
                filePath.GetDirectory().DirectoryCreate();
            }

            ArchiveHelper.CreateArchive(filePath, false, null);

            ZipxFile res = new ZipxFile(filePath, false);
            res.AppendXml(res.GetTemporaryXml());
            res.AppendMetadata(res.GetTemporaryMetadataXml());

            Mark m = new Mark
            {
                Id = string.Empty.GenerateId(),
                Modifications = new MarkModifications().Add(
                    true,
                    DateTime.Now,
                    Environment.UserName)
            };

            res.AppendFile(ZipxFiles.MARK, m.GetXml());

            return res;
        }

        public static IZipxFile Create(Mark mark)
        {
            return Create(mark, null, null);
        }

        public static IZipxFile ConvertToZipx(string sourceFilePath, string zipxFilePath)
        {
            return ConvertToZipx(sourceFilePath, zipxFilePath, null);
        }

        public static IZipxFile ConvertToZipx(string lapxFilePath, IInternalFilesController controller)
        {
            return ConvertToZipx(lapxFilePath, null, controller, null);
        }

        public static IZipxFile ConvertToZipx(string sourceFilePath, string zipxFilePath, IInternalFilesController controller)
        {
            return ConvertToZipx(sourceFilePath, zipxFilePath, controller, null);
        }

        /// <summary>
        /// A mark counts as present when any entry under Properties/ ends in mark.xml; a null file
        /// list counts as no mark. That decides whether metadata is created from scratch or the
        /// existing entries are updated.
        /// </summary>
        private static IZipxFile updateZipx(string fileName, IInternalFilesController controller)
        {
            IZipxFile zip = Open(fileName, false);
            bool containsMark = false;
            var files = ArchiveHelper.GetFilesFromPath(fileName, "Properties/");
            if (files.IsNotNull())
            {
                containsMark = files.Where(pp => pp.EndsWith("mark.xml")).Count() > 0;
            }

            if (!containsMark)
            {
                CreateMetadatas(zip, fileName, controller);
            }
            else
            {
                updateMetadatas(zip, fileName, files, controller);
            }

            return zip;

        }

        public static void CopyFilesBetweenArchives(IZipxFile destinationZipx, IZipxFile sourceZipxPath, IEnumerable<string> files)
        {
            // Each entry keeps the same internal path in the destination as in the source.
            foreach (var item in files)
            {
                CopyFileBetweenArchives(destinationZipx, item, sourceZipxPath, item);
            }
        }

        public static void CopyFileBetweenArchives(IZipxFile destinationZipx, string destinationInternalPath, IZipxFile sourceZipxPath, string sourceInternalPath)
        {
            // The entry is read whole into memory as bytes and then appended under the destination
            // path.
            destinationZipx.AppendFile(destinationInternalPath, sourceZipxPath.GetFile(sourceInternalPath));
        }

        private static void CopyFileBetweenLapxAndZipx(IZipxFile zipx, string zipxInternalPath, string lapxFilePath, string lapxInternalPath, string logPath)
        {
            // An entry whose data comes back null is skipped without error. An exception is
            // rethrown only when Utils.WriteException reports that it did not log it to logPath.
            try
            {
                byte[] fileData = ArchiveHelper.GetFileData(lapxFilePath, lapxInternalPath, null);
                if (fileData.IsNotNull())
                {
                    zipx.AppendFile(zipxInternalPath, fileData);
                }
            }
            catch (Exception ex)
            {
                if (!Utils.WriteException(ex, logPath))
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Only a path is produced here. The folder is created if missing, but no file is written;
        /// Create writes the archive through ArchiveHelper.CreateArchive.
        /// </summary>
        private static string GetTempFileName()
        {
            string temp = "VELVENEX";
            if (Utils.IsLegislator())
            {
                temp = "Legislator";
            }

            if (Directory.Exists(Path.Combine(Path.GetTempPath(), temp)) == false)
            {
                Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), temp));
            }

            string fileName = string.Empty.GenerateId().ToUpper() + ".zipx";

            return Path.Combine(Path.Combine(Path.GetTempPath(), temp), fileName);
        }

        /// <summary>
        /// Returns null both when the file is absent on disk and when it exists but has no entry in
        /// the list. If one name appears more than once, the entry added first is returned.
        /// </summary>
        public static ZipxWithPassword IsProtected(string fileName)
        {
            if (fileName.FileExists())
            {
                return ZipxController.ZipxWithPasswordList
                    .Where(x => x.FileName == fileName)
                    .FirstOrDefault();
            }

            return null;
        }

        public static void RemoveFromZipxWithPasswordList(ZipxWithPassword e)
        {
            // Removes only the first entry equal to e and does nothing when none matches.
            ZipxController.ZipxWithPasswordList.Remove(e);
        }        
    }
}
