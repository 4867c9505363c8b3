namespace Legislator.Zipx.Package
{
    /// <summary>
    /// Class: ZipxFiles
    /// </summary>
    public class ZipxFiles
    {
        #region Public Constants

        /// <summary>
        /// Top-level folder names inside the package; the static ZipxFileInfo fields below are
        /// built from them, so renaming one moves every entry in that folder.
        /// </summary>
        public const string CONTENT = "Content";
        public const string PROPERTIES = "Properties";
        public const string TRACKING_CHANGES = "TrackingChanges";

        /// <summary>
        /// User-facing dialog texts and file filters stay in Polish; each filter is the usual
        /// "description|pattern" pair joined by '|'.
        /// </summary>
        public const string TITLE_OPEN = "Otwórz plik aktu prawnego";
        public const string FILTER_SAVE = "Plik VELVENEX Legislator (*.zipx)|*.zipx";
        public const string FILTER_XML = "Plik XML zgodny ze schematem dla aktów prawnych (*.xml)|*.xml";
        public const string FILTER_OPEN = "Plik VELVENEX Legislator (*.zipx)|*.zipx|Plik VELVENEX XML  (*.lapx)|*.lapx";
        public const string FILTER_OPEN_LAPX = "Plik VELVENEX XML  (*.lapx)|*.lapx";
        public const string FILTER_OPEN_ALL = "Plik VELVENEX Legislator (*.zipx)|*.zipx|Plik VELVENEX XML  (*.lapx)|*.lapx|Plik ZIP EDAP (*.zip)|*.zip";
        /// <summary>
        /// Extensions carry the leading dot, while FILTER_EXT is a wildcard pattern; the two are
        /// not interchangeable.
        /// </summary>
        public const string EXT = ".zipx";
        public const string EXT_ZIP = ".zip";
        public const string EXT_LAPX = ".lapx";
        public const string EXT_XML = ".xml";
        public const string FILTER_EXT = "*.zipx";
        public const string LEGISLATOR_WORKSHEET_EXT = ".lws";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipxFiles"/> class.
        /// </summary>
        private ZipxFiles()
        {
        }

        #endregion

        #region Public Static Properties

        /// <summary>
        /// Legal act xml
        /// </summary>
        public static ZipxFileInfo XML = new ZipxFileInfo("akt.xml");

        /// <summary>
        /// Legal act adapted for pdf
        /// </summary>
        public static ZipxFileInfo PDF = new ZipxFileInfo("akt.pdf");

        /// <summary>
        /// Legal act adapted for velvenex edit
        /// </summary>
        public static ZipxFileInfo VELVENEX_EDIT = new ZipxFileInfo("LegalAct.html");

        /// <summary>
        /// Legal act adapted for velvenex print
        /// </summary>
        public static ZipxFileInfo PRINTABLE = new ZipxFileInfo("Printable.html");

        /// <summary>
        /// Metadata
        /// </summary>
        public static ZipxFileInfo METADATA = new ZipxFileInfo("metadane.xml");

        /// <summary>
        /// Binary justification
        /// </summary>
        public static ZipxFileInfo BINARY_JUSTIFICATION = new ZipxFileInfo("uzasadnienie.pdf");

        #endregion

        #region Public Static Properties (Properties)

        /// <summary>
        /// Properties - mark
        /// </summary>
        public static ZipxFileInfo MARK = new ZipxFileInfo(PROPERTIES, "mark.xml");

        /// <summary>
        /// Properties - settings
        /// </summary>
        public static ZipxFileInfo SETTINGS = new ZipxFileInfo(PROPERTIES, "settings.xml");

        /// <summary>
        /// Properties - external relations
        /// </summary>
        public static ZipxFileInfo EXTERNAL = new ZipxFileInfo(PROPERTIES, "external.xml");

        /// <summary>
        /// Properties - internal relations
        /// </summary>
        public static ZipxFileInfo INTERNAL = new ZipxFileInfo(PROPERTIES, "internal.xml");

        /// <summary>
        /// Properties - footnotes, footnotes signes
        /// </summary>
        public static ZipxFileInfo FOOTNOTES = new ZipxFileInfo(PROPERTIES, "footnotes.xml");

        /// <summary>
        /// Properties - amendments
        /// </summary>
        public static ZipxFileInfo AMENDMENTS = new ZipxFileInfo(PROPERTIES, "amendments.xml");

        /// <summary>
        /// Properties - comments
        /// </summary>
        public static ZipxFileInfo COMMENTS = new ZipxFileInfo(PROPERTIES, "comments.xml");

        /// <summary>
        /// Properties - notes
        /// </summary>
        public static ZipxFileInfo NOTES = new ZipxFileInfo(PROPERTIES, "notes.xml");

        /// <summary>
        /// Properties - formatting
        /// </summary>
        public static ZipxFileInfo FORMATTING = new ZipxFileInfo(PROPERTIES, "formatting.xml");

        /// <summary>
        /// Properties - lock
        /// </summary>
        public static ZipxFileInfo LOCK = new ZipxFileInfo(PROPERTIES, "lock.xml");

        /// <summary>
        /// Properties - redaction
        /// </summary>
        public static ZipxFileInfo REDACTION = new ZipxFileInfo(PROPERTIES, "Redaction.xml");

        /// <summary>
        /// Properties - various properties
        /// </summary>
        public static ZipxFileInfo FILE_PROPERTIES = new ZipxFileInfo(PROPERTIES, "properties.xml");

        /// <summary>
        /// Properties - Word formatting
        /// </summary>
        public static ZipxFileInfo WORD_FORMATTING = new ZipxFileInfo(PROPERTIES, "WordFormatting.xml");

        #endregion

        #region Public Static Properties (Tracking Changes)

        /// <summary>
        /// Tracking changes
        /// </summary>
        public static ZipxFileInfo TRACKING_EDIT = new ZipxFileInfo(TRACKING_CHANGES, "LegalAct.dat");

        /// <summary>
        /// Tracking changes xml
        /// </summary>
        public static ZipxFileInfo TRACKING_XML = new ZipxFileInfo(TRACKING_CHANGES, "akt.xml");

        #endregion

        #region Public Static Properties (Content)

        /// <summary>
        /// Name of data file
        /// </summary>
        public static ZipxFileInfo MAIN_EDIT = new ZipxFileInfo(CONTENT, "LegalAct.dat");

        /// <summary>
        /// Orgin file e.g. orgin.pdf
        /// </summary>
        public static ZipxFileInfo ORGIN_FILE = new ZipxFileInfo(CONTENT, "Orgin.pdf");

        #endregion

        /// <summary>
        /// Word
        /// </summary>
        public static ZipxFileInfo WORD_EDIT = new ZipxFileInfo("Word", "akt.docx");

        /// <summary>
        /// JALTAVEL
        /// </summary>
        public static ZipxFileInfo JALTAVEL = new ZipxFileInfo("Akt_JALTAVEL.docx");

        #region Public Static Methods

        /// <summary>
        /// Gets the tracking changes file path.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public static ZipxFileInfo GetTrackingChangesFilePath(string fileName)
        {
            // Places any file name under the TrackingChanges folder, e.g. "x.dat" gives
            // "TrackingChanges\x.dat".
            return new ZipxFileInfo(TRACKING_CHANGES, fileName);
        }

        /// <summary>
        /// Gets the content file path.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public static ZipxFileInfo GetContentFilePath(string fileName)
        {
            // Places any file name under the Content folder, e.g. "x.dat" gives "Content\x.dat".
            return new ZipxFileInfo(CONTENT, fileName);
        }

        /// <summary>
        /// Gets the content attachment path.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public static ZipxFileInfo GetContentAttachmentPath(int number)
        {
            // Example: 3 gives "Content\AttachmentData3.dat".
            return new ZipxFileInfo(CONTENT, ZipxFiles.GetContentAttachmentFileName(number.ToString()));
        }

        /// <summary>
        /// Gets the content attachment path.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public static ZipxFileInfo GetContentAttachmentPath(string number)
        {
            // The string is used verbatim, so "03" and "3" name different entries.
            return new ZipxFileInfo(CONTENT, ZipxFiles.GetContentAttachmentFileName(number));
        }

        /// <summary>
        /// Gets the name of the content attachment file.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public static string GetContentAttachmentFileName(string number)
        {
            // Example: "12" gives "AttachmentData12.dat"; null or empty gives
            // "AttachmentData.dat".
            return string.Format("AttachmentData{0}.dat", number);
        }

        #endregion
    }
}
