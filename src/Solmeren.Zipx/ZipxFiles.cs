/*
 * Holds the fixed entry names of a zipx archive, its folder names, extensions and file-dialog
 * filters. Helpers build entry descriptors, map internal paths back to them, extract entries to
 * disk and test file names for the zipx and zip types. Extraction first tries the archive helper
 * on the archive's file on disk. If that yields no file, it falls back to reading the entry's
 * bytes through the open zipx object.
 */
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Attachments;
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace Solmeren.Zipx
{
    public static class ZipxFiles
    {
        /// <summary>
        /// Root-level entries have no folder, so each Path is the bare file name, which GetInfo
        /// matches in its first cases.
        /// </summary>
        public static ZipxFileInfo XML = new ZipxFileInfo("akt.xml");
        public static ZipxFileInfo PDF = new ZipxFileInfo("akt.pdf");
        public static ZipxFileInfo VELVENEX_EDIT = new ZipxFileInfo("LegalAct.html");
        public static ZipxFileInfo PRINTABLE = new ZipxFileInfo("Printable.html");
        public static ZipxFileInfo METADATA = new ZipxFileInfo("metadane.xml");
        public static ZipxFileInfo BINARY_JUSTIFICATION = new ZipxFileInfo("uzasadnienie.pdf");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo MARK = new ZipxFileInfo("Properties", "mark.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo SETTINGS = new ZipxFileInfo("Properties", "settings.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo EXTERNAL = new ZipxFileInfo("Properties", "external.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo INTERNAL = new ZipxFileInfo("Properties", "internal.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo FOOTNOTES = new ZipxFileInfo("Properties", "footnotes.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo AMENDMENTS = new ZipxFileInfo("Properties", "amendments.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo AMENDMENTS_VER_2 = new ZipxFileInfo("Properties", "amendmentsVer_2.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo COMMENTS = new ZipxFileInfo("Properties", "comments.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo UNIT_ANNOTATION = new ZipxFileInfo("Properties", "unit-annotation.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo UNIT_TRACKINGCHANGES = new ZipxFileInfo("Properties", "unit-trackingchanges.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo NOTES = new ZipxFileInfo("Properties", "notes.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo FORMATTING = new ZipxFileInfo("Properties", "formatting.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo LOCK = new ZipxFileInfo("Properties", "lock.xml");

        /// <summary>
        /// dane redakcji
        /// </summary>
        public static ZipxFileInfo REDACTION = new ZipxFileInfo("Properties", "Redaction.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo FILE_PROPERTIES = new ZipxFileInfo("Properties", "properties.xml");

        /// <summary>
        /// Folder: Properties
        /// </summary>
        public static ZipxFileInfo WORD_FORMATTING = new ZipxFileInfo("Properties", "WordFormatting.xml");

        /// <summary>
        /// Folder: TrackingChanges
        /// </summary>
        public static ZipxFileInfo TRACKING_EDIT = new ZipxFileInfo("TrackingChanges", "LegalAct.dat");

        /// <summary>
        /// Folder: TrackingChanges
        /// </summary>
        public static ZipxFileInfo TRACKING_XML = new ZipxFileInfo("TrackingChanges", "akt.xml");

        /// <summary>
        /// Folder: Content
        /// </summary>
        public static ZipxFileInfo MAIN_EDIT = new ZipxFileInfo("Content", "LegalAct.dat");

        /// <summary>
        /// Folder: Content
        /// </summary>
        public static ZipxFileInfo ORGIN_FILE = new ZipxFileInfo("Content", "Orgin.pdf");

        /// <summary>
        /// Folder: Content
        /// </summary>
        public static ZipxFileInfo JUSTIFICATION = new ZipxFileInfo("Content", "JustificationData.dat");

        /// <summary>
        /// Folder: Content
        /// </summary>
        public static ZipxFileInfo OSR = new ZipxFileInfo("Content", "OsrData.dat");

        /// <summary>
        /// Folder: Word
        /// </summary>
        public static ZipxFileInfo WORD_EDIT = new ZipxFileInfo("Word", "akt.docx");

        /// <summary>
        /// Stored at the archive root, unlike WORD_EDIT in the Word folder. GetInfo has no case for
        /// it, so its path maps to a new descriptor with the same Path.
        /// </summary>
        public static ZipxFileInfo JALTAVEL = new ZipxFileInfo("Akt_JALTAVEL.docx");


        /// <summary>
        /// Folder names used by the path helpers below; they match the folder parts of the static
        /// descriptors. CUSTOM forms the path "Custom\UnifiedBudget.xml", which is checked when
        /// filling recent-file entries.
        /// </summary>
        public const string CONTENT = "Content";
        public const string PROPERTIES = "Properties";
        public const string TRACKING_CHANGES = "TrackingChanges";
        public const string WORD = "Word";
        public const string CUSTOM = "Custom";

        /// <summary>
        /// Title and filter strings for file dialogs. Each filter alternates description and
        /// pattern, separated by "|", so FILTER_OPEN_ALL offers three choices: zipx, lapx and zip.
        /// </summary>
        public const string TITLE_OPEN = "Otwórz plik aktu prawnego";
        public const string FILTER_SAVE = "Dokumenty programu Legislator (*.zipx)|*.zipx";
        public const string FILTER_XML = "Plik XML zgodny ze schematem dla aktów prawnych (*.xml)|*.xml";
        public const string FILTER_OPEN = "Dokumenty programu Legislator (*.zipx)|*.zipx|Plik VELVENEX XML  (*.lapx)|*.lapx";
        public const string FILTER_OPEN_LAPX = "Plik VELVENEX XML  (*.lapx)|*.lapx";
        public const string FILTER_OPEN_ALL = "Dokumenty programu Legislator (*.zipx)|*.zipx|Plik VELVENEX XML  (*.lapx)|*.lapx|Plik ZIP EDAP (*.zip)|*.zip";

        /// <summary>
        /// Extensions without the leading dot, while the EXT constants below carry it; IsZipx and
        /// IsZip strip the dot before comparing.
        /// </summary>
        public const string ZIPX_EXTENSION = "zipx";
        public const string ZIP_EXTENSION = "zip";
        public const string LAPX_EXTENSION = "lapx";

        public const string EXT = ".zipx";
        public const string EXT_ZIP = ".zip";
        public const string EXT_LAPX = ".lapx";
        public const string EXT_XML = ".xml";
        public const string FILTER_EXT = "*.zipx";

        public const string LEGISLATOR_WORKSHEET_EXT = ".lws";

        /// <summary>
        /// Plik zapisywany w folderze TrackingChanges
        /// </summary>
        public static ZipxFileInfo GetTrackingChangesFilePath(string fileName)
        {
            // For example "LegalAct.dat" gives the path "TrackingChanges\LegalAct.dat", the same
            // path as TRACKING_EDIT.
            return new ZipxFileInfo(TRACKING_CHANGES, fileName);
        }

        /// <summary>
        /// Plik zapisywan w folderze Content
        /// </summary>
        public static ZipxFileInfo GetContentFilePath(string fileName)
        {
            return new ZipxFileInfo(CONTENT, fileName);
        }

        /// <summary>
        /// Plik zapisywan w folderze Content
        /// </summary>
        public static ZipxFileInfo GetContentAttachmentPath(int number)
        {
            // Number 3 gives "Content\AttachmentData3.dat"; the int overload only converts the
            // number to text and reuses the string overload's naming.
            return new ZipxFileInfo(CONTENT, GetContentAttachmentFileName(number.ToString()));
        }

        /// <summary>
        /// Plik zapisywan w folderze Content
        /// </summary>
        public static ZipxFileInfo GetContentAttachmentPath(string number)
        {
            return new ZipxFileInfo(CONTENT, GetContentAttachmentFileName(number));
        }

        /// <summary>
        /// Zrórza nazwę plików z załącznikami
        /// </summary>
        public static string GetContentAttachmentFileName(string number)
        {
            // Shared by both GetContentAttachmentPath overloads, so the name pattern lives in one
            // place.
            return "AttachmentData" + number + ".dat";
        }

        /// <summary>
        /// Plik zapisywan w folderze Content
        /// </summary>
        public static ZipxFileInfo GetContentAttachmentDescPath(int number)
        {
            return new ZipxFileInfo(CONTENT, GetContentAttachmentDescFileName(number.ToString()));
        }

        /// <summary>
        /// Plik zapisywan w folderze Content
        /// </summary>
        public static ZipxFileInfo GetContentAttachmentDescPath(string number)
        {
            return new ZipxFileInfo(CONTENT, GetContentAttachmentDescFileName(number));
        }

        /// <summary>
        /// Zrórza nazwę plików z załącznikami
        /// </summary>
        public static string GetContentAttachmentDescFileName(string number)
        {
            // Pairs with GetContentAttachmentFileName: number 3 gives "AttachmentDescData3.dat"
            // next to "AttachmentData3.dat" in the Content folder.
            return "AttachmentDescData" + number + ".dat";
        }

        /// <summary>
        /// Plik zapisywany w folderze głównym
        /// </summary>
        public static ZipxFileInfo GetAttachmentPath(string number, string ext)
        {
            // The dot is added only when missing, so "pdf" and ".pdf" with number "2" both give
            // "Zalacznik2.pdf". That entry sits at the archive root, where ZipxFileInfo.Type
            // reports it as ATTACHMENT because "2" is not a Guid.
            if (!ext.StartsWith("."))
                ext = "." + ext;
            return new ZipxFileInfo("Zalacznik" + number + ext);
        }

        /// <summary>
        /// Wyciągnięcie plików z archiwum
        /// </summary>
        internal static bool ExtractFile(this IZipxFile zipx, ZipxFileInfo fileInfo, string dir)
        {
            // Delegates with the entry's backslash path, for example "Properties\mark.xml".
            return ExtractFile(zipx, fileInfo.Path, dir);
        }

        /// <summary>
        /// Wyciągnięcie plików z archiwum
        /// </summary>
        internal static bool ExtractFile(this IZipxFile zipx, string internalPath, string dir)
        {
            if (zipx.IsNotNull())
            {
                // The archive helper works on the archive file on disk named by the zipx object.
                // Its result counts only if a file exists at the returned path.
                var filePath = ArchiveHelper.ExtractEntry(zipx.FileName, dir, internalPath);
                if (filePath.FileExists())
                {
                    return true;
                }
                else
                {
                    var data = zipx.GetFile(internalPath);
                    if (data.IsNotNull())
                    {
                        // The fallback writes the entry bytes under the bare file name directly in
                        // dir, dropping any folder part, and replaces a file already there.
                        var path = Path.Combine(dir, Path.GetFileName(internalPath));
                        if (path.FileExists()) path.FileDelete();
                        path.ToFile(data);
                        return true;
                    }
                }
            }

            // Reached for a null zipx, or when neither route produced the file.
            return false;
        }

        /// <summary>
        /// Kopiuje plik z archiwum do wskazanej ścieżki pliku
        /// Opcja nadpisuje plik, jeżeli istnieje.
        /// </summary>
        /// <param name="internalPath">Ścieżka do pliku w archiwum</param>
        /// <param name="filePath">Ścieżka do docelowego pliku</param>
        internal static bool ExtractFileAs(this IZipxFile zipx, string internalPath, string filePath)
        {
            if (zipx.IsNotNull())
            {
                // Extracts into the target file's directory. The helper's file name can differ
                // from the requested one, in which case the result is moved onto filePath.
                var tmpFilePath = ArchiveHelper.ExtractEntry(zipx.FileName, Path.GetDirectoryName(filePath), internalPath);

                if (tmpFilePath.FileExists())
                {
                    // BESTIAN-8338
                    // mamy level odczytu pliku; wyciągamy go z dwupoziomowego katalogu
                    // -- w tym przypadku plik trzeba wyciągnąć do głównego folderu
                    if (tmpFilePath.FileGetName() != filePath.FileGetName())
                    {
                        if (filePath.FileExists())
                        {
                            filePath.FileDelete();
                        }

                        // Any existing target is deleted first because File.Move throws when the
                        // destination already exists.
                        File.Move(tmpFilePath, filePath);
                    }

                    return true;
                }
                else
                {
                    var data = zipx.GetFile(internalPath);
                    if (data.IsNotNull())
                    {
                        // Bytes read through the open zipx object are written only when the helper
                        // produced no file.
                        filePath.ToFile(data);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Kopiuje plik z archiwum do wskazanej ścieżki pliku
        /// Opcja nadpisuje plik, jeżeli istnieje.
        /// </summary>
        /// <param name="internalPath">Ścieżka do pliku w archiwum</param>
        /// <param name="filePath">Ścieżka do docelowego pliku</param>
        internal static bool ExtractFileAs(this IZipxFile zipx, ZipxFileInfo internalPath, string filePath)
        {
            if (zipx.IsNotNull())
            {
                // The string overload already tries the helper and a byte fallback. This overload
                // then tries GetFile with the descriptor itself and accepts only non-empty data.
                var extracted = ExtractFileAs(zipx, internalPath.Path, filePath);
                if (!extracted)
                {
                    var data = zipx.GetFile(internalPath);
                    if (data.IsNotNull() && data.Length > 0)
                    {
                        if (filePath.FileExists()) filePath.FileDelete();
                        filePath.ToFile(data);
                        // Success here also requires that the written file exists and is not
                        // empty.
                        return filePath.FileExistsAndIsNotEmpty();
                    }
                }
                else
                    return extracted;
            }

            // Also reached when both attempts fail, or when the second attempt yields null or zero
            // bytes.
            return false;
        }

        public static ZipxFileInfo GetInfo(string internalPath)
        {
            // Known paths return the shared static descriptors. Matching is exact and
            // case-sensitive, so "properties\mark.xml" falls to the default branch.
            switch (internalPath)
            {
                case "akt.xml": return ZipxFiles.XML;
                case "akt.pdf": return ZipxFiles.PDF;
                case "LegalAct.html": return ZipxFiles.VELVENEX_EDIT;
                case "Printable.html": return ZipxFiles.PRINTABLE;
                case "metadane.xml": return ZipxFiles.METADATA;

                case @"Properties\mark.xml": return ZipxFiles.MARK;
                case @"Properties\settings.xml": return ZipxFiles.SETTINGS;
                case @"Properties\external.xml": return ZipxFiles.EXTERNAL;
                case @"Properties\internal.xml": return ZipxFiles.INTERNAL;
                case @"Properties\footnotes.xml": return ZipxFiles.FOOTNOTES;
                case @"Properties\amendments.xml": return ZipxFiles.AMENDMENTS;
                case @"Properties\notes.xml": return ZipxFiles.NOTES;
                case @"Properties\formatting.xml": return ZipxFiles.FORMATTING;
                case @"Properties\lock.xml": return ZipxFiles.LOCK;
                case @"Properties\Redaction.xml": return ZipxFiles.REDACTION;
                case @"Properties\properties.xml": return ZipxFiles.FILE_PROPERTIES;

                case @"TrackingChanges\LegalAct.dat": return ZipxFiles.TRACKING_EDIT;
                case @"TrackingChanges\akt.xml": return ZipxFiles.TRACKING_XML;

                case @"Content\LegalAct.dat": return ZipxFiles.MAIN_EDIT;
                case @"Word\akt.docx": return ZipxFiles.WORD_EDIT;
                default:
                    // Unlisted paths such as "Properties\comments.xml" get a new descriptor with
                    // folder "Properties" and file "comments.xml". Only the first two segments are
                    // passed on, so for "A\B\c.xml" the result has Folder "A" and FileName "B".
                    string[] arr = internalPath.Split('\\');
                    if (arr.Length > 1)
                    {
                        return new ZipxFileInfo(arr[0], arr[1]);
                    }
                    else
                    {
                        // A path without backslashes becomes a root-level entry.
                        return new ZipxFileInfo(internalPath);
                    }
            }
        }

        /// <summary>
        /// Sprawdza typ plików
        /// </summary>
        public static bool IsZipx(this string fileName)
        {
            // The comparison ignores case, surrounding spaces and the dot, so "Act.ZIPX" matches.
            // Only the name is checked, not whether the file exists or what it contains.
            var ext = Path.GetExtension(fileName).Remove(".").Trim().ToLower();
            return ext == EXT.Remove(".");
        }

        /// <summary>
        /// Sprawdza typ plików
        /// </summary>
        public static bool IsZip(this string fileName)
        {
            // Same normalisation as IsZipx, compared with "zip", so a ".zipx" name does not match
            // here.
            var ext = Path.GetExtension(fileName).Remove(".").Trim().ToLower();
            return ext == EXT_ZIP.Remove(".");
        }

        /// <summary>
        /// Prawdza czy plik jest typu WordZIPX
        /// </summary>
        public static bool IsWordZipx(this string fileName)
        {
            try
            {
                // Only an existing file with the zipx extension is opened. Any exception while
                // opening or checking is swallowed and reported as false.
                if (fileName.FileExists() && fileName.IsZipx())
                {
                    using (var zipx = ZipxController.Open(fileName, false, false))
                    {
                        // The using block disposes the archive before the result reaches the
                        // caller.
                        return zipx.IsWordZipx();
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Prawdza czy plik jest typu WordZIPX
        /// </summary>
        public static bool IsJaltavelWordZipx(this string fileName)
        {
            using (Legislator.Magic.Government.IsLegislatorMagicForGovernmentZipxFileController controller = new Legislator.Magic.Government.IsLegislatorMagicForGovernmentZipxFileController())
            {
                // Unlike IsWordZipx, this does no extension check and catches no exceptions; the
                // whole check is left to the controller, which is disposed afterwards.
                return controller.IsLegislatorMagicForGovernmentZipxFile(fileName);
            }
        }

        /// <summary>
        /// Prawdza czy plik jest typu WordZIPX
        /// </summary>
        public static bool IsJaltavelWordZipx(this IZipxFileController zipx)
        {
            using (Legislator.Magic.Government.IsLegislatorMagicForGovernmentZipxFileController controller = new Legislator.Magic.Government.IsLegislatorMagicForGovernmentZipxFileController())
            {
                // Same check, run on an already opened zipx controller instead of a file path.
                return controller.IsLegislatorMagicForGovernmentZipxFile(zipx);
            }
        }
    }
}
