namespace Legislator.Zipx.Package
{
    /// <summary>
    /// Class: ZipxFileInfo
    /// </summary>
    public sealed class ZipxFileInfo
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipxFileInfo"/> class.
        /// </summary>
        private ZipxFileInfo()
        {
            // Folder, SubFolder and FileName stay null here; only DisplayName starts as an empty
            // string.
            this.DisplayName = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipxFileInfo"/> class.
        /// </summary>
        /// <param name="filename">The filename.</param>
        public ZipxFileInfo(string filename)
            : this(null, null, filename)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipxFileInfo"/> class.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="filename">The filename.</param>
        public ZipxFileInfo(string folder, string filename)
            : this(folder, null, filename)
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipxFileInfo"/> class.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="subfolder">The subfolder.</param>
        /// <param name="filename">The filename.</param>
        public ZipxFileInfo(string folder, string subfolder, string filename)
        {
            // Null or empty parts are allowed; Path skips them, so ("Properties", null,
            // "mark.xml") gives "Properties\mark.xml".
            this.Folder = folder;
            this.SubFolder = subfolder;
            this.FileName = filename;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the folder.
        /// </summary>
        /// <value>
        /// The folder.
        /// </value>
        public string Folder { get; private set; }

        /// <summary>
        /// Gets the subfolder.
        /// </summary>
        /// <value>
        /// The subfolder.
        /// </value>
        public string SubFolder { get; private set; }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName { get; private set; }

        /// <summary>
        /// Gets the path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string Path
        {
            get
            {
                string path = string.Empty;
                if (!string.IsNullOrEmpty(this.Folder))
                {
                    // A backslash separator is used, so entries that the archive stores with '/'
                    // must be matched through the archive helper, not by comparing this string.
                    path = path + this.Folder + "\\";
                }
                if (!string.IsNullOrEmpty(this.SubFolder))
                {
                    path = path + this.SubFolder + "\\";
                }
                // With every part empty the result is an empty string, not null.
                if (!string.IsNullOrEmpty(this.FileName))
                {
                    path += this.FileName;
                }
                // Example: ("Content", "Sub", "a.dat") gives "Content\Sub\a.dat"; ("Word",
                // "akt.docx") gives "Word\akt.docx".
                return path;
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public string DisplayName { get; internal set; }

        #endregion
    }
}
