/*
 * Builds and reads archive packages laid out as three working folders, "Dokumenty", "Metadane" and
 * "Sprawy", under a temporary directory that belongs to one instance. ExtractPackage unpacks an
 * archive into that directory, and CreateDocuments turns its contents into ArchivePackageDocument
 * entries kept in a keyed dictionary; callers can also add documents with AddDocument.
 * CreatePackage recreates the folders, copies each document's files, metadata and action XML into
 * them under its key, and archives the folder to the destination. PathDic must point at the
 * current temporary directory before any copy step runs, and Dispose deletes that directory.
 */
using Solmeren.ArchivePackages.Xml;
using Solmeren.Common.Enumerations;
using CommonShared.Extensions;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages
{
    /// <summary>
    /// Keeps the package's documents in memory and a matching folder tree on disk, and moves files
    /// between the two when extracting or building.
    /// </summary>
    [Obsolete("Użyj biblioteki NuGet CYVERA.NES.ArchivalPackage.")]
    public class ArchivePackage : IDisposable
    {
        /// <summary>
        /// Path of the archive written by CreatePackage() and Close(true); after ExtractPackage it
        /// is the source archive, so saving targets the path it was read from.
        /// </summary>
        FileInfo destinationPath;
        /// <summary>
        /// Working folder &lt;root&gt;/postbox/&lt;new GUID&gt;, unique for each instance;
        /// everything under it is deleted by Dispose.
        /// </summary>
        DirectoryInfo tmpPath;
        /// <summary>
        /// Maps each main folder to its subfolder of tmpPath, named by the enum's Description; it
        /// has to be rebuilt whenever tmpPath changes.
        /// </summary>
        internal Dictionary<ArchivePackage.MainDirectoriesName, DirectoryInfo> PathDic { get; private set; }

        Dictionary<ArchivePackage.MainDirectoriesName, List<FileInfo>> dic;
        /// <summary>
        /// Documents keyed by the document name, or by the name plus a counter for duplicates; the
        /// key, not doc.Name, names the copied files.
        /// </summary>
        Dictionary<string, ArchivePackageDocument> docs;

        public DirectoryInfo TmpPath { get { return this.tmpPath; } }

        public Dictionary<string, ArchivePackageDocument> Documents { get { return this.docs; } }

        /// <summary>
        /// Each value's Description is the folder name used inside the archive and also appears in
        /// SetName's list of forbidden document names.
        /// </summary>
        public enum MainDirectoriesName
        {
            [Description("Dokumenty")]
            Files,
            [Description("Metadane")]
            Metadata,
            [Description("Sprawy")]
            Action
        }

        /// <summary>
        /// Roots the working folder in the system temp path through the private constructor.
        /// </summary>
        public ArchivePackage(string destinationPath) : this()
        {
            this.destinationPath = new FileInfo(destinationPath);
        }

        /// <summary>
        /// Next suffix for a duplicate document name, shared by every duplicate in the instance:
        /// the first duplicate of "scan" is keyed "scan1", and the next duplicate of any name gets
        /// 2.
        /// </summary>
        private int counter = 1;
        public ArchivePackage(string destinationPath, string tempFolder)
        {                     
            this.tmpPath = new DirectoryInfo(Path.Combine(Path.Combine(tempFolder, "postbox"), Guid.NewGuid().ToString()));
            this.destinationPath = new FileInfo(destinationPath);

            this.InitialiseDictionary();
            this.CreatePathDictionary();
        }

        /// <summary>
        /// destinationPath stays null here until the chaining public constructor sets it.
        /// </summary>
        private ArchivePackage()
        {
            this.tmpPath = new DirectoryInfo(Path.Combine(Path.Combine(Path.GetTempPath(), "postbox"), Guid.NewGuid().ToString()));

            this.InitialiseDictionary();
            this.CreatePathDictionary();
        }

        private void InitialiseDictionary()
        {
            this.docs = new Dictionary<string, ArchivePackageDocument>();
            this.dic = new Dictionary<ArchivePackage.MainDirectoriesName, List<FileInfo>>();
            this.dic.Add(MainDirectoriesName.Files, new List<FileInfo>());
            this.dic.Add(MainDirectoriesName.Metadata, new List<FileInfo>());
            this.dic.Add(MainDirectoriesName.Action, new List<FileInfo>());
        }

        /// <summary>
        /// Builds path objects only; the folders themselves come from CreateDirectories or from
        /// extraction.
        /// </summary>
        private void CreatePathDictionary()
        {
            this.PathDic = new Dictionary<ArchivePackage.MainDirectoriesName, DirectoryInfo>();
            this.PathDic.Add(MainDirectoriesName.Files, new DirectoryInfo(Path.Combine(this.tmpPath.FullName, MainDirectoriesName.Files.GetDescription())));
            this.PathDic.Add(MainDirectoriesName.Action, new DirectoryInfo(Path.Combine(this.tmpPath.FullName, MainDirectoriesName.Action.GetDescription())));
            this.PathDic.Add(MainDirectoriesName.Metadata, new DirectoryInfo(Path.Combine(this.tmpPath.FullName, MainDirectoriesName.Metadata.GetDescription())));
        }

        /// <summary>
        /// Returns null rather than throwing when the key is missing.
        /// </summary>
        public ArchivePackageDocument GetDocument(string key)
        {
            if (this.docs.ContainsKey(key))
            {
                return this.docs[key];
            }
            return null;
        }

        /// <summary>
        /// Extraction has to come before CreateDocuments, because that method scans the extracted
        /// folders.
        /// </summary>
        public static ArchivePackage ExtractPackage(string sourceFilePath)
        {
            ArchivePackage p = new ArchivePackage(sourceFilePath);

            ArchiveHelper.ExtractArchive(sourceFilePath, p.tmpPath.FullName);

            p.CreateDocuments();

            return p;
        }

        public static ArchivePackage ExtractPackage(string sourceFilePath, string tempFolder)
        {
            ArchivePackage p = new ArchivePackage(sourceFilePath, tempFolder);

            ArchiveHelper.ExtractArchive(sourceFilePath, p.tmpPath.FullName);

            p.CreateDocuments();

            return p;
        }

        /// <summary>
        /// Each loose file in Dokumenty becomes a single-file document, and each subfolder becomes
        /// a multi-file document; all of them share one action XML.
        /// </summary>
        protected void CreateDocuments()
        {
            // The first file found in Sprawy becomes the action XML of every document; if the
            // folder is empty this stays empty, which leaves Action null.
            string xmlFile = string.Empty;

            foreach (FileInfo file in this.PathDic[MainDirectoriesName.Action].GetFiles())
            {
                xmlFile = file.FullName;
                break;
            }

            foreach (FileInfo file in this.PathDic[MainDirectoriesName.Files].GetFiles())
            {
                List<String> files = new List<string>();
                List<String> metadata = new List<string>();
                files.Add(file.FullName);
                // The expected metadata path is Metadane/<full file name> with the Xml format
                // description appended; that file has to exist or the document constructor throws.
                metadata.Add(string.Format("{0}{1}", Path.Combine(this.PathDic[MainDirectoriesName.Metadata].FullName, file.Name), FileFormats.Xml.GetDescription()));

                // The name drops the extension, e.g. "scan.pdf" gives "scan"; Replace removes
                // every occurrence of the extension text in the name.
                ArchivePackageDocument doc = new ArchivePackageDocument(string.IsNullOrEmpty(file.Extension) ? file.Name : file.Name.Replace(file.Extension, ""), metadata, xmlFile, files);
                this.AddDocument(doc);
            }



            // Each subfolder becomes one document named after the folder and holds the files
            // directly inside it.
            foreach (DirectoryInfo dir in this.PathDic[MainDirectoriesName.Files].GetDirectories())
            {
                List<String> files = new List<string>();
                List<String> metadata = new List<string>();
                string name = dir.Name;

                if (dir.Exists)
                {
                    foreach (FileInfo f in dir.GetFiles())
                    {
                        files.Add(f.FullName);
                    }
                }
                // Metadata for a subfolder comes from the parallel folder under Metadane, found by
                // replacing the folder name text in the full path; if that folder has no files,
                // the empty list makes the document constructor throw.
                DirectoryInfo metadataDir = new DirectoryInfo(dir.FullName.Replace(MainDirectoriesName.Files.GetDescription(), MainDirectoriesName.Metadata.GetDescription()));

                if (metadataDir.Exists)
                {
                    foreach (FileInfo f in metadataDir.GetFiles())
                    {
                        metadata.Add(f.FullName);
                    }
                }
                ArchivePackageDocument doc = new ArchivePackageDocument(name, metadata, xmlFile, files);
                this.AddDocument(doc);
            }
        }

        /// <summary>
        /// A name already present gets the counter appended to form its key; if that key also
        /// exists, Dictionary.Add throws ArgumentException.
        /// </summary>
        public void AddDocument(ArchivePackageDocument doc)
        {
            if (this.docs.ContainsKey(doc.Name))
            {
                this.docs.Add(doc.Name + this.counter++.ToString(), doc);
            }
            else
            {
                this.docs.Add(doc.Name, doc);
            }
        }

        /// <summary>
        /// Wipes and recreates the three folders under tmpPath, copies each document in under its
        /// key, then archives tmpPath to destinationPath.
        /// </summary>
        public virtual void CreatePackage()
        {
            this.CreateDirectories();

            foreach (string key in this.docs.Keys)
            {
                ArchivePackageDocument doc = this.docs[key];
                this.AddDocumentFiles(key, doc);
                this.AddMetadataFiles(key, doc);
                this.AddActionFiles(key, doc);
            }

            ArchiveHelper.CreateArchive(this.destinationPath.FullName, this.tmpPath.FullName, true);
        }

        /// <summary>
        /// Builds in a fresh temporary folder so that source files under the old one, as after
        /// ExtractPackage, still exist while they are copied; the old folder is deleted only after
        /// every copy succeeds, and destinationPath is left unchanged.
        /// </summary>
        public virtual void CreatePackage(string destinationPath)
        {
            try
            {
                DirectoryInfo tmpPathTmp = this.tmpPath;

                this.tmpPath = new DirectoryInfo(Path.Combine(Path.Combine(Path.GetTempPath(), "postbox"), Guid.NewGuid().ToString()));
                this.CreateDirectories(tmpPath.FullName);
                // Has to follow the tmpPath swap, because the Add* methods resolve target folders
                // through PathDic.
                this.CreatePathDictionary();

                foreach (string key in this.docs.Keys)
                {
                    ArchivePackageDocument doc = this.docs[key];
                    this.AddDocumentFiles(key, doc);
                    this.AddMetadataFiles(key, doc);
                    this.AddActionFiles(key, doc);
                }
                tmpPathTmp.Delete(true);
            }
            catch (Exception)
            {
                throw;
            }
            ArchiveHelper.CreateArchive(destinationPath, this.tmpPath.FullName, true);
        }

        /// <summary>
        /// Deletes any existing folder of the same name before creating it, so each build starts
        /// empty.
        /// </summary>
        private void CreateDirectories(string path)
        {
            foreach (ArchivePackage.MainDirectoriesName item in Enum.GetValues(typeof(ArchivePackage.MainDirectoriesName)))
            {
                DirectoryInfo dir = new DirectoryInfo(Path.Combine(path, item.GetDescription()));

                if (dir.Exists)
                {
                    dir.Delete(true);
                }
                dir.Create();
            }
        }

        /// <summary>
        /// Copies the action XML to Sprawy/&lt;key&gt; plus the Xml description and overwrites any
        /// existing file; documents that share one action file each get their own copy.
        /// </summary>
        private void AddActionFiles(string name, ArchivePackageDocument doc)
        {
            if (doc.Action != null && doc.Action.Exists)
            {
                FileInfo file = new FileInfo(Path.Combine(this.PathDic[MainDirectoriesName.Action].FullName, (name + FileFormats.Xml.GetDescription())));
                doc.Action.CopyTo(file.FullName, true);
            }
        }

        private void AddMetadataFiles(string name, ArchivePackageDocument doc)
        {
            DirectoryInfo dir = this.PathDic[MainDirectoriesName.Metadata];

            if (doc.Metadata.Count > 1)
            {
                dir = new DirectoryInfo(Path.Combine(this.PathDic[MainDirectoriesName.Metadata].FullName, name));

                if (!dir.Exists)
                {
                    dir.Create();
                }
            }

            foreach (FileInfo file in doc.Metadata)
            {
                if (file.Exists)
                {
                    // Holds the full target file name, which is extended below.
                    string extension = file.Name;

                    // Appends the Xml description when the extension lacks the Xml category text;
                    // otherwise it is appended only if the name has no doubled description and
                    // carries a single extension.
                    if (!Path.GetExtension(extension).ToLower().Contains(FileFormats.Xml.GetCategory()))
                    {
                        extension += FileFormats.Xml.GetDescription();
                    }
                    else if (!extension.ToLower().Contains(FileFormats.Xml.GetDescription() + FileFormats.Xml.GetDescription()) && string.IsNullOrEmpty(Path.GetExtension(Path.GetFileNameWithoutExtension(extension))))
                    {
                        extension += FileFormats.Xml.GetDescription();
                    }
                    FileInfo acFile = new FileInfo(Path.Combine(dir.FullName, extension));

                    //przeniesienie wniosków do nowego folderu
                    if (!dir.FullName.EndsWith("Wniosek"))
                    {
                        string wniosekDir = Path.Combine(dir.FullName, "Wniosek");
                        if (!Directory.Exists(wniosekDir))
                        {
                            Directory.CreateDirectory(wniosekDir);
                        }
                        acFile = new FileInfo(Path.Combine(wniosekDir, extension));
                    }

                    // Overwrites an existing target, so if two metadata files end up with the same
                    // name, only the last one is kept.
                    file.CopyTo(acFile.FullName, true);
                }
            }
        }

        /// <summary>
        /// One file goes to Dokumenty/Wniosek/&lt;key&gt;&lt;original extension&gt;, e.g. key
        /// "scan" and "a.pdf" give Wniosek/scan.pdf. Several files go to Dokumenty/&lt;key&gt;/
        /// under their own names, and missing sources are skipped.
        /// </summary>
        private void AddDocumentFiles(string name, ArchivePackageDocument doc)
        {
            FileInfo file = null;

            if (doc.Files.Count == 1)
            {
                string dir = this.PathDic[MainDirectoriesName.Files].FullName;

                if (!dir.EndsWith("Wniosek"))
                {
                    dir = Path.Combine(dir, "Wniosek");

                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                }

                file = new FileInfo(Path.Combine(dir, string.Format("{0}{1}", name, doc.Files[0].Extension)));

                if (doc.Files[0].Exists)
                {
                    doc.Files[0].CopyTo(file.FullName, true);
                    name = file.Name;
                }
            }
            else
            {
                DirectoryInfo dir = new DirectoryInfo(Path.Combine(this.PathDic[MainDirectoriesName.Files].FullName, name));
                if (!dir.Exists)
                {
                    dir.Create();
                }

                foreach (FileInfo f in doc.Files)
                {
                    if (f.Exists)
                    {
                        file = new FileInfo(Path.Combine(dir.FullName, f.Name));
                        f.CopyTo(file.FullName, true);
                    }
                }
            }
        }

        /// <summary>
        /// Same as CreateDirectories(string), applied to the current tmpPath.
        /// </summary>
        private void CreateDirectories()
        {
            foreach (ArchivePackage.MainDirectoriesName item in Enum.GetValues(typeof(ArchivePackage.MainDirectoriesName)))
            {
                DirectoryInfo dir = new DirectoryInfo(Path.Combine(this.tmpPath.FullName, item.GetDescription()));

                if (dir.Exists)
                {
                    dir.Delete(true);
                }
                dir.Create();
            }
        }

        /// <summary>
        /// Archives first when save is true, then deletes the working folder, so afterwards the
        /// instance has no files on disk.
        /// </summary>
        public void Close(bool save)
        {
            if (save)
            {
                ArchiveHelper.CreateArchive(this.destinationPath.FullName, this.tmpPath.FullName, true);
            }

            this.Dispose();
        }

        /// <summary>
        /// Errors while deleting, such as a folder that was never created, are swallowed so that
        /// disposal does not throw.
        /// </summary>
        public virtual void Dispose()
        {
            try
            {
                this.tmpPath.Delete(true);
            }
            catch
            { }
        }
    }

    /// <summary>
    /// Describes one document by its name, its lists of existing files and metadata, and an
    /// optional action XML; the constructor checks every path and throws on bad input.
    /// </summary>
    [Obsolete("Użyj biblioteki NuGet CYVERA.NES.ArchivalPackage.")]
    public class ArchivePackageDocument
    {
        public string Name { get; private set; }
        public List<FileInfo> Metadata { get; private set; }
        public FileInfo Action { get; private set; }
        public List<FileInfo> Files { get; private set; }

        /// <summary>
        /// The order of steps decides which error surfaces first: name, then metadata, action and
        /// files.
        /// </summary>
        public ArchivePackageDocument(string name, List<string> metadata, string action, List<string> files)
        {
            this.Name = this.SetName(name);
            this.Metadata = this.SetFiles(metadata);
            this.Action = this.SetXmlFile(action);
            this.Files = this.SetFiles(files);
        }

        /// <summary>
        /// A null list stays null and an empty list throws; each path has to exist, because
        /// SetFileInfo throws otherwise.
        /// </summary>
        private List<FileInfo> SetFiles(List<string> files)
        {
            if (files != null)
            {
                if (files.Count == 0)
                {
                    throw new Exception("Dokument musi posiadać przynajmniej jeden plik");
                }

                List<FileInfo> f = new List<FileInfo>();

                foreach (string path in files)
                {
                    FileInfo fi = this.SetFileInfo(path);
                    if (fi.Exists)
                        f.Add(fi);
                }
                return f;
            }
            return null;
        }

        /// <summary>
        /// An empty path means no action file; otherwise the file has to exist and load as XML, or
        /// an exception is thrown.
        /// </summary>
        private FileInfo SetXmlFile(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                FileInfo f = this.SetFileInfo(path);

                try
                {
                    XElement.Load(path);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Podany plik: \"{0}\" jest nieprawidłowo sformatowany", path), ex.InnerException);
                }

                return f;
            }
            return null;
        }

        private FileInfo SetFileInfo(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                FileInfo fi = new FileInfo(path);

                if (!fi.Exists)
                {
                    throw new Exception(string.Format("Podany plik \"{0}\" nie istnieje", path));
                }

                return fi;
            }
            return null;
        }

        /// <summary>
        /// Strips \ / * ? : = ; and commas, e.g. "a:b/c" becomes "abc", then rejects exact matches
        /// of the three folder names so that a document cannot collide with them in the archive.
        /// </summary>
        private string SetName(string name)
        {
            name = name.Replace(@"\", "").Replace("/", "").Replace("*", "").Replace("?", "").Replace(":", "").Replace("=", "").Replace(";", "").Replace(",", "");

            if (name == ArchivePackage.MainDirectoriesName.Action.GetDescription() || name == ArchivePackage.MainDirectoriesName.Files.GetDescription() || name == ArchivePackage.MainDirectoriesName.Metadata.GetDescription())
            {
                throw new Exception("Niedozwolona nazwa pliku!");
            }

            return name;
        }
    }
}
