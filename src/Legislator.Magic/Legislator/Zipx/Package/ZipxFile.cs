using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Controllers.InternalControllers;

using Xml = System.Xml.Linq;
using System.Xml.Linq;
using Legislator.Extensions;
using CommonShared;
using CommonShared.Extensions;

namespace Legislator.Zipx.Package
{
    /// <summary>
    /// class: ZipxFile
    /// </summary>
    public class ZipxFile : IZipxFile
    {
        #region Public Properties

        /// <summary>
        /// Password of ZIPX archive.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password { get; set; }

        /// <summary>
        /// File modified
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is modified; otherwise, <c>false</c>.
        /// </value>
        public bool IsModified { get; private set; }

        /// <summary>
        /// Object containing information about source of file, e.g. file path, network url etc.
        /// </summary>
        /// <value>
        /// The open controller.
        /// </value>
        public ZipxFileOpenController OpenController { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipxFile" /> class.
        /// </summary>
        private ZipxFile()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipxFile" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        public ZipxFile(ZipxFileOpenController controller)
            : this()
        {
            // The controller has to be set before the password check, because that check reads it.
            this.OpenController = controller;
            // Runs during construction, so a new ZipxFile already holds the password the check
            // returned.
            this.MayNeedPassword();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// File exists
        /// </summary>
        /// <param name="fileInfo">File info</param>
        /// <returns>Boolean value. True if file exists.</returns>
        public bool FileExists(ZipxFileInfo fileInfo)
        {
            // Throws if fileInfo is null; the other overloads taking a ZipxFileInfo guard against
            // that case.
            return ArchiveHelper.FileExists(this.OpenController.FileName, fileInfo.Path);
        }

        /// <summary>
        /// Appends the file.
        /// </summary>
        /// <param name="internalPath">Path in ZIPX archive e.g. Folder/SubFolder/filename.ext</param>
        /// <param name="data">The data.</param>
        /// <param name="comment">Optional value. Can be null.</param>
        public void AppendFile(string internalPath, byte[] data, string comment = null)
        {
            // The package must already exist on disk; when any condition fails the call does
            // nothing and IsModified stays unchanged.
            if (!string.IsNullOrEmpty(this.OpenController.FileName) &&
                File.Exists(this.OpenController.FileName) &&
                !string.IsNullOrEmpty(internalPath) &&
                data.IsNotNull())
            {
                // The archive itself is rewritten here; this object keeps no copy of the data.
                ArchiveHelper.AppendFile(this.OpenController.FileName, internalPath, data, comment, true);
                // Set only after a write succeeds; nothing in this class ever resets it to false.
                this.IsModified = true;
            }
        }

        /// <summary>
        /// Appends the file.
        /// </summary>
        /// <param name="fileInfo">The file information.</param>
        /// <param name="data">The data.</param>
        /// <param name="comment">The comment.</param>
        public void AppendFile(ZipxFileInfo fileInfo, byte[] data, string comment = null)
        {
            if (fileInfo.IsNotNull())
                this.AppendFile(fileInfo.Path, data, comment);
        }

        /// <summary>
        /// Appends the file.
        /// </summary>
        /// <param name="internalPath">The internal path.</param>
        /// <param name="sourceFilePath">The source file path.</param>
        /// <param name="comment">The comment.</param>
        public void AppendFile(string internalPath, string sourceFilePath, string comment = null)
        {
            // A missing or empty source path is ignored without raising.
            if (!string.IsNullOrEmpty(sourceFilePath) && File.Exists(sourceFilePath))
            {
                byte[] data = File.ReadAllBytes(sourceFilePath);
                if (data.IsNotNull())
                    this.AppendFile(internalPath, data, comment);
            }
        }

        /// <summary>
        /// Appends the file.
        /// </summary>
        /// <param name="fileInfo">The file information.</param>
        /// <param name="sourceFilePath">The source file path.</param>
        /// <param name="comment">The comment.</param>
        public void AppendFile(ZipxFileInfo fileInfo, string sourceFilePath, string comment = null)
        {
            if (fileInfo.IsNotNull())
                this.AppendFile(fileInfo.Path, sourceFilePath, comment);
        }

        /// <summary>
        /// Appends the specified xml to the file into given fileInfo.
        /// </summary>
        /// <param name="fileInfo">The file information.</param>
        /// <param name="xml">The XML.</param>
        /// <param name="comment">The comment.</param>
        public void AppendFile(ZipxFileInfo fileInfo, Xml.XElement xml, string comment = null)
        {
            // Throws if xml is null, since ToByteArray is called on it before anything else.
            if (fileInfo.IsNotNull())
                this.AppendFile(fileInfo.Path, xml.ToByteArray(), comment);
        }

        /// <summary>
        /// Gets an array of bytes with file data.
        /// </summary>
        /// <param name="internalPath">Path in ZIPX archive e.g. Folder/SubFolder/filename.ext</param>
        /// <returns>An array of bytes or null if file doesnt exist</returns>
        public byte[] GetFile(string internalPath)
        {
            // Returns null when the package file is missing or the path is empty.
            if (this.OpenController.FileName.IsNotNullOrEmpty() && this.OpenController.FileName.FileExists() && internalPath.IsNotNullOrEmpty())
            {
                byte[] data = ArchiveHelper.GetFileData(this.OpenController.FileName, internalPath, this.Password);
                // Retry with polish chars removed from the internal path of file
                if (data.IsNull())
                {
                    // A second lookup using the path with Polish letters replaced, so the entry is
                    // still found if it was stored under that form of the name; a miss on both
                    // tries returns null.
                    data = ArchiveHelper.GetFileData(this.OpenController.FileName, internalPath.RemovePolishChars(), this.Password);
                }

                return data;
            }
            return null;
        }

        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <param name="fileInfo">The file information.</param>
        /// <returns></returns>
        public byte[] GetFile(ZipxFileInfo fileInfo)
        {
            if (fileInfo.IsNotNull())
                return this.GetFile(fileInfo.Path);
            
            return null;
        }

        /// <summary>
        /// Exports the specified file from ZIPX archive
        /// </summary>
        /// <param name="internalPath">Path in ZIPX archive e.g. Folder/SubFolder/filename.ext</param>
        /// <param name="destFileName">Name of destination file e.g. c:\temp\filename.ext</param>
        /// <returns>Boolean value. True if file was found and successfully exported</returns>
        public bool ExtractFileTo(string internalPath, string destFileName)
        {
            // Short-circuits, so the archive is never touched when the package is missing or the
            // path is empty.
            if (!(this.OpenController.FileName.IsNotNullOrEmpty() && 
                  this.OpenController.FileName.FileExists() && 
                  internalPath.IsNotNullOrEmpty()))
                return false;
            if (string.IsNullOrEmpty(this.Password))
                return ArchiveHelper.ExtractEntryTo(this.OpenController.FileName, internalPath, destFileName);
            byte[] data = ArchiveHelper.GetFileData(this.OpenController.FileName, internalPath, this.Password);
            if (data.IsNull())
                return false;
            File.WriteAllBytes(destFileName, data);
            return true;
        }

        /// <summary>
        /// Extracts the file described in ZipxFileInfo 
        /// to destination file name.
        /// ZipxFileInfo provides building path within Zipx file internals.
        /// </summary>
        /// <param name="fileInfo">The file information.</param>
        /// <param name="destFileName">Name of the dest file.</param>
        /// <returns></returns>
        public bool ExtractFileTo(ZipxFileInfo fileInfo, string destFileName)
        {
            // Throws if fileInfo is null, because Path is read before any check.
            string path = fileInfo.Path;
            return this.ExtractFileTo(path, destFileName);
        }

        /// <summary>
        /// Dispose()
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Mays the need password.
        /// </summary>
        private void MayNeedPassword()
        {
            // The controller is disposed straight after it runs; only the password it returns is
            // kept.
            using (ZipxFileCheckPasswordController controller = new ZipxFileCheckPasswordController(this.OpenController, this))
            {
                this.Password = controller.Execute();
            }
        }

        /// <summary>
        /// Finds the with pattern.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <returns></returns>
        public IList<ZipxFileInfo> FindWithPattern(string pattern)
        {
            List<ZipxFileInfo> foundItems = new List<ZipxFileInfo>();
            IEnumerable<string> found = ArchiveHelper.FindPattern(this.OpenController.FileName, pattern);
            // Returns an empty list rather than null when nothing matches.
            if (found.IsNotNull() && found.Count() > 0)
            {
                found.ToList().ForEach(x =>
                {
                    string filename = null,
                           folder = null;
                    if (x.ContainsAny(new string[] { "/", "\\" }))
                    {
                        // The last segment is the file name; everything before it is the folder.
                        string[] splits = x.Split('/');
                        // Falls back to '\' only when the name contains no '/' at all.
                        if (splits.Length == 1)
                            splits = x.Split('\\');
                        if (splits.Length > 1)
                        {
                            filename = splits[splits.Length - 1];
                            folder = x.Substring(0, x.Length - filename.Length - 1);
                        }
                        else
                            filename = x;
                    }
                    else
                        filename = x;


                    // Names without a separator get a null folder, so their Path is just the file
                    // name.
                    foundItems.Add(new ZipxFileInfo(folder, filename));
                });
            }
            return foundItems;
        }

        /// <summary>
        /// Removes the file.
        /// </summary>
        /// <param name="internalPath">The internal path.</param>
        /// <returns></returns>
        public bool RemoveFile(string internalPath)
        {
            return ArchiveHelper.RemoveFile(this.OpenController.FileName, internalPath);
        }

        /// <summary>
        /// Removes the specified file.
        /// </summary>
        /// <param name="fileInfo">The file information.</param>
        /// <returns></returns>
        public bool RemoveFile(ZipxFileInfo fileInfo)
        {
            // Throws if fileInfo is null, because Path is read first.
            return ArchiveHelper.RemoveFile(this.OpenController.FileName, fileInfo.Path);
        }

        #endregion
    }
}
