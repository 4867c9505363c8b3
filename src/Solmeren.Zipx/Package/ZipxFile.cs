/*
 * Wraps one .zipx package on disk, a zip archive read and written through DotNetZip's ZipFile and
 * ArchiveHelper, and gives access to its entries: the main legal-act XML, PDF, printable HTML,
 * attachments, islands and nested amendment packages. The archive is not held open; methods reopen
 * the file at FileName on each call and pass Password along for reads and extracts. The
 * constructor reads metadata at once and, on a bad password, gets a password from ZipxController's
 * shared list or from a prompt. Queries on the XML parse the entry on demand, while LegalAct is
 * parsed once and cached until AppendFile replaces the XML entry. The protection methods rewrite
 * all entries with or without WinZip AES-256 and keep ZipxController's password list in step.
 */
using System;
using System.Drawing;
using Ionic.Zip;
using System.Collections.Generic;
using Solmeren.Zipx.Properties;
using System.IO;
using System.IO.Compression;
using ZipFile = Ionic.Zip.ZipFile;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Interfeces;
using Solmeren.Zipx.XmlSchema;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Text;
using System.Xml;
using System.Security.Cryptography.Xml;
using Solmeren.Common.LegalActXml;
using Solmeren.Zipx.History;
using Solmeren.Zipx.Properties.MetadataElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;

namespace Solmeren.Zipx.Package
{
    internal partial class ZipxFile : IZipxFile, IDisposable
    {
        private const string XMLDSIG_NAMESPACE = "http://www.w3.org/2000/09/xmldsig#";
        private const string NDAP_NAMESPACE = "http://www.melberel.gov.pl/standardy/ndap";
        private const string SIGNATURE = "Signature";
        /// <summary>
        /// XPath filter that keeps nodes which neither are nor lie under a metryka element in the
        /// namespace bound to the prefix a, so that prefix must be mapped before the expression is
        /// evaluated.
        /// </summary>
        private const string DEFAULT_XPATH_EXPRESSION = "not(ancestor-or-self::a:metryka)";
        /// <summary>
        /// Filter matched by local name only, so namespaces do not matter: it drops anything that
        /// is, or sits under, a Signature, metryka or do-aktu element.
        /// </summary>
        private const string COUNTER_SIGNED_OPTION_ALL = "not(ancestor-or-self::*[local-name() = 'Signature']) and not(ancestor-or-self::*[local-name() = 'metryka']) and not(ancestor-or-self::*[local-name() = 'do-aktu'])";
        /// <summary>
        /// Drops nodes whose own local name contains numer or data as a substring. Ancestors are
        /// not checked, so the children of such an element still pass.
        /// </summary>
        private const string EXTENDED_XPATH_EXPRESSION = "not(contains(local-name(),'numer')) and not(contains(local-name(),'data'))";
        /// <summary>
        /// Local name of the placeholder roots built by GetTemporaryXml and
        /// GetTemporaryMetadataXml; IsXmlTemp compares the root of the parsed act against it.
        /// </summary>
        public const string TEMP = "temp";

        #region construcotr
        /// <summary>
        /// Stores the path and, when it is non-empty, reads metadata at once. A
        /// BadPasswordException is either rethrown, when throwExceptionOnBadPassword is set, or
        /// starts the password recovery below. Any other exception from GetMetadata is dropped by
        /// the empty catch. Exceptions raised inside the BadPasswordException handler, including
        /// the wrong-password error, are not caught by that empty catch, because sibling catch
        /// clauses never cover one another, so they leave the constructor. With a null or empty
        /// path no file is touched.
        /// </summary>
        public ZipxFile(string filePath = null, bool throwExceptionOnBadPassword=false)
        {
            FileName = filePath;
            if(filePath.IsNotNullOrEmpty())
            {
                try
                {
                   GetMetadata();
                }
                catch (BadPasswordException bpe)
                {
                    if(throwExceptionOnBadPassword)
                    {
                        throw bpe;
                    }
                    string password = string.Empty;
                    // A password remembered earlier for the same path is reused while it still
                    // opens the file. The path match is an exact string comparison.
                    var rememberedEntry= ZipxController.ZipxWithPasswordList.Where(x=>x.FileName==FileName).FirstOrDefault();
                    if(rememberedEntry.IsNotNull() && CheckPassword(rememberedEntry.Password))
                    {
                        password = rememberedEntry.Password;
                    }
                    else
                    {
                        // Asked when no stored password exists or it no longer opens the file. An
                        // empty or null answer leaves Password unset, and later reads go ahead without it.
                        password = ZipxController.OnInputPasswordNeeded(this);
                    }
                    // A password, whether remembered or typed, is checked again before it is used;
                    // one that fails throws instead of being stored.
                    if (password.IsNotNullOrEmpty())
                    {
                        if(CheckPassword(password))
                        {
                            Password = password;
                            // The password is added to the shared list only when the path is not
                            // already registered, which keeps one entry per file; an entry already
                            // there is updated.
                            if(ZipxController.IsProtected(FileName).IsNull())
                            {
                                ZipxController.ZipxWithPasswordList.Add(new ZipxWithPassword { FileName = FileName, Password = password });
                            }
                            else if(rememberedEntry.IsNotNull())
                            {
                                rememberedEntry.Password = password;
                            }
                        }
                        else
                        {
                            throw new Exception("Wprowadzono nieprawidłowe hasło dla tego dokumentu!");
                        }
                    }
                }
                catch
                {
                }
            }
        }
        #endregion
        /// <summary>
        /// Passed to ArchiveHelper by GetFile and ExtractFile; while it is unset, entries are
        /// requested without a password.
        /// </summary>
        public string Password
        {
            get;
            set;
        }
        
        /// <summary>
        /// Proves a password by decrypting the first entry of the archive into memory, and returns
        /// true only when that yields at least one byte. A BadPasswordException gives false. Any
        /// other exception, such as one from opening the file, reaches the caller; in the
        /// constructor the caller is the bad-password handler, so the exception leaves the
        /// constructor.
        /// </summary>
        private bool CheckPassword(string password)
        {
            try
            {
                using (var zf = new ZipFile(FileName))
                {
                    zf.Encryption = EncryptionAlgorithm.WinZipAes256;
                    zf.Password = password;
                    var ms = new MemoryStream();
                    zf[0].ExtractWithPassword(ms, password);
                    if( ms.Length>0)
                    {
                       return true;
                    }
                }
            }
            catch (BadPasswordException)
            {
                 return false;
            }
            return false;
        }

        #region properties
        /// <summary>
        /// Path of the package on disk, set once in the constructor and used by the methods to
        /// reopen the archive.
        /// </summary>
        public string FileName
        {
            get;
            private set;
        }
        /// <summary>
        /// Podpisanie w całości - (podpisany plik główny xml i do akty jeżeli jakis istnieje) 
        /// </summary>
        public bool IsSignedInFull
        {
            // Needs both a signature (IsSigned) and no partial signature (IsSignedPartial).
            // IsSignedPartial is not read when the document is unsigned.
            get
            {
                var isSigned = this.IsSigned;
                if (isSigned == false)
                {
                    return false;
                }
                if (IsSignedPartial)
                {
                    return false;
                }
                return true;
            }
        }
        public XElement CurrentXml
        {
            get;
            private set;
        }
        /// <summary>
        /// Zwraca prawdę kiedy plik jestw wersji FINALNEJ
        /// </summary>
        /// <returns></returns>
        public bool IsFinally
        {
            // Reads the root element's finalny attribute from the archive on each access, with no
            // caching, and compares it as a plain string with the value IsFinallyAttribute gives
            // for True.
            get
            {
                return ReadXmlRootAttribute("finalny") == Solmeren.Common.LegalActXml.IsFinallyAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True);
            }

        }

        /// <summary>
        /// Zwraca true jeżeli aktualny akt prawny jest zablokowany.
        /// </summary>
        /// <returns></returns>
        public bool IsFrozen
        {
            get
            {
                // Same per-call read as IsFinally, on the zablokowany attribute, compared with the
                // LockedAttribute value for True.
                return ReadXmlRootAttribute("zablokowany") == Solmeren.Common.LegalActXml.LockedAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True);
            }
        }
        /// <summary>
        /// Dokument jest zablokowany
        /// </summary>
        public bool IsBlocked
        {
            get
            {
                // Blocked means frozen or signed. IsSigned is consulted only when the frozen test
                // fails.
                if(IsFrozen)
                {
                    return true;
                }
                if(IsSigned)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Cached parse of the act. AppendFile clears it when the main XML entry is replaced, so
        /// the next read of LegalAct parses again.
        /// </summary>
        private ILegalActXmlFile legalAct;
        public ILegalActXmlFile LegalAct
        {
            get
            {
                // Parsed lazily by LegalActController on first access. A null result is not kept
                // as a cached value, so the call repeats on the next access.
                if(legalAct==null)
                {
                    legalAct = LegalActController.GetLegalAct(this);                    
                }
                return legalAct;
            }
        }

        /// <summary>
        /// Null until the root name has been read successfully. A stored value then stays for this
        /// instance, and AppendFile does not clear it.
        /// </summary>
        private bool? m_IsXmlTemp = null;
        
        public bool IsXmlTemp
        {
            get
            {
                if (!m_IsXmlTemp.HasValue)
                {
                    try
                    {
                        // Compares only the local name, so a root named temp matches in any
                        // namespace; both placeholder roots from GetTemporaryXml and
                        // GetTemporaryMetadataXml therefore count.
                        m_IsXmlTemp = LegalAct.XmlDocument.Name.LocalName == TEMP;
                    }
                    catch { }
                }
                // When the lookup threw, the field stays null and the property reports true,
                // treating an unreadable act like a placeholder; the next read tries again.
                return !m_IsXmlTemp.HasValue || m_IsXmlTemp.Value;
            }
        }

        #region propeties historii zmian
        /// <summary>
        /// Set by AppendFile and cleared by saveDocumentProperties after the last-modified update.
        /// </summary>
        private bool isModified;
        #endregion

        #endregion
        #region functions
        private string currentXmlText;
        #region access to package
        /// <summary>
        /// Renames one entry in the .zipx file. Returns true iff the replacement was successful.
        /// </summary>
        public bool RenameFile(string previousFileName, string newFileName)
        {
            // Only the entry's name changes, and zip.Save rewrites the archive in place.
            // DotNetZip's string indexer gives null for an absent name, so the rename happens only
            // when the old name exists and the new one is free. A clash or a missing source
            // returns false without saving.
            using (ZipFile zip = new ZipFile(FileName))
            {
                var oldEntry = zip[previousFileName];
                var newEntry = zip[newFileName];

                if (oldEntry != null && newEntry == null)
                {
                    oldEntry.FileName = newFileName;
                    zip.Save();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Extracts a specified file from the ZipX archive.
        /// </summary>
        /// <param name="fileInfo">File from ZipXFiles structure</param>
        /// <param name="filePath">Filename</param>
        /// <returns></returns>
        public bool Extract(ZipxFileInfo fileInfo, string filePath)
        {
            // GetFile yields null when FileName is unset or missing, when the path is empty, or
            // when the entry is absent under both lookups; in these cases nothing is written.
            // Otherwise any file already at filePath is overwritten.
            var bytes = GetFile(fileInfo);
            if (bytes != null)
            {
                File.WriteAllBytes(filePath, bytes);
                return true;
            }
            else
            {
                return false;
            }
        }
        public void Extract(IEnumerable<string> list, string path)
        {
            // Does nothing at all unless path.DirectoryExists() holds and the list is non-null.
            // The single-path overload below throws for a missing directory instead.
            if (path.DirectoryExists() && list.IsNotNull())
            {
                foreach (var fileName in list)
                {
                    ExtractFile(fileName, path);
                }
            }
        }
        public void Extract(string path)
        {
            // A null or empty path returns quietly, while a non-empty path to a missing folder
            // throws DirectoryNotFoundException.
            if (string.IsNullOrEmpty(path))
                return;
            if (!Directory.Exists(path))
                throw new DirectoryNotFoundException();
            // Writes the edit, printable, PDF and XML entries first and then the attachment
            // groups, in that order; an exception in one step stops the later ones.
            ExtractFile(ZipxFiles.VELVENEX_EDIT, path);
            ExtractFile(ZipxFiles.PRINTABLE, path);
            ExtractFile(ZipxFiles.PDF, path);
            ExtractFile(ZipxFiles.XML, path);
            ExtractAttachments(path);
        }
        public void AppendFile(string internalPath, byte[] data, string comment)
        {
            // The guards fail silently: a missing package, an empty internal path or null data
            // appends nothing and leaves isModified untouched.
            if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName) && !string.IsNullOrEmpty(internalPath) && data != null)
            {
                ArchiveHelper.AppendFile(FileName, internalPath, data, comment, true, null);
                // Exact, case-sensitive match on the XML entry path. Writing the XML under any
                // other spelling leaves the cached LegalAct in place.
                if (internalPath == ZipxFiles.XML.Path)
                {
                    //WYMUSZENIE PONOWNEGO PARSOWANIA
                    legalAct = null;
                }
                // Marks unsaved changes; SaveProperties resets the flag through
                // saveDocumentProperties.
                isModified = true;
            }
        }
        public void AppendFile(string internalPath, byte[] data)
        {
            AppendFile(internalPath, data, null);
        }
        public void AppendFile(ZipxFileInfo fileInfo, byte[] data, string comment)
        {
            if (fileInfo != null)
            {
                AppendFile(fileInfo.Path, data, comment);
            }
        }
        public void AppendFile(ZipxFileInfo fileInfo, byte[] data)
        {
            AppendFile(fileInfo, data, null);
        }
        public void AppendFile(string internalPath, string sourceFilePath)
        {
            // A missing source file is ignored rather than reported. An existing one is read whole
            // into memory before it is appended.
            if (!string.IsNullOrEmpty(sourceFilePath) && File.Exists(sourceFilePath))
            {
                var bytes = File.ReadAllBytes(sourceFilePath);
                if (bytes != null)
                {
                    AppendFile(internalPath, bytes);
                }
            }
        }
        public void AppendFile(ZipxFileInfo fileInfo, string sourceFilePath)
        {
            if (fileInfo != null)
            {
                AppendFile(fileInfo.Path, sourceFilePath);
            }
        }

        public void AppendXml(string sourceFilePath)
        {
            if (File.Exists(sourceFilePath))
            {
                AppendFile(ZipxFiles.XML, sourceFilePath);
            }
        }
        public void AppendXslt(string sourceFilePath)
        {
            if (File.Exists(sourceFilePath))
            {
                AppendFile("akt.xslt", sourceFilePath);
            }
        }
        public void AppendXsl(string sourceFilePath)
        {
            if (File.Exists(sourceFilePath))
            {
                AppendFile("akt.xsl", sourceFilePath);
            }
        }
        public void AppendPdf(byte[] data)
        {
            AppendFile(ZipxFiles.PDF, data);
        }
        public void AppendPdf(string sourceFilePath)
        {
            AppendFile(ZipxFiles.PDF, sourceFilePath);
        }

        #region EridaSeeker
        public LegalActEditorEnum GetLegalActEditorEnum()
        {
            // A package holding the Word edit entry is classed as Word regardless of its XML. The
            // XML is inspected only otherwise, and a package with no XML falls through to
            // Undefined_Unknow.
            if (IsWordZipx())
            {
                return LegalActEditorEnum.Undefined_Word;
            }
            else
            {
                var currentXml = GetXml();
                if (currentXml.IsNotNull())
                {
                    return LegalActEditorEnumHelper.GetLegalActEditorEnum(currentXml);
                }
            }
            return LegalActEditorEnum.Undefined_Unknow;
        }
        #endregion

        public Stream GetFileStream(string internalPath)
        {
            // GetFile returns null for a missing entry, and MemoryStream rejects a null buffer
            // with ArgumentNullException, so an absent entry throws here instead of giving an
            // empty stream. The caller owns the returned stream.
            return new MemoryStream(GetFile(internalPath));
        }
        public Stream GetFileStream(ZipxFileInfo fileInfo)
        {
            return new MemoryStream(GetFile(fileInfo));
        }

        public string GetFileHash(ZipxFileInfo fileInfo)
        {
            // A null fileInfo throws NullReferenceException here, since nothing checks it before
            // .Path is read.
            return GetFileHash(fileInfo.Path);
        }

        public string GetFileHash(string fileName)
        {
            var hash = string.Empty;
            // Unlike GetFile, a missing entry is an error here, and the exception message names
            // the package file and the entry. The hash comes from the GetHash extension on the
            // entry's bytes.
            var bytestable = GetFile(fileName);
            if (bytestable.IsNotNull())
            {
                hash = bytestable.GetHash();
            }
            else
            {
                throw new Exception("W pliku " + Path.GetFileName(FileName) + " nie znaleziono pliku załącznika binarnego " + fileName + "!");
            }
            return hash;
        }
        public byte[] GetFile(string internalPath)
        {
            if (!string.IsNullOrEmpty(FileName) && FileName.FileExists() && !string.IsNullOrEmpty(internalPath))
            {
                // First tries the exact entry name. When that yields null, it retries once with
                // the path passed through RemovePolishChars, and returns null only when both
                // lookups do.
                var bytetable = ArchiveHelper.GetFileData(FileName, internalPath, Password);
                if (bytetable.IsNull())
                {
                    bytetable = ArchiveHelper.GetFileData(FileName, internalPath.RemovePolishChars(), Password);
                }
                return bytetable;
            }
            else
            {
                return null;
            }
        }
        public byte[] GetFile(ZipxFileInfo fileInfo)
        {
            if (fileInfo != null)
            {
                return GetFile(fileInfo.Path);
            }
            return null;
        }

        public bool HasAttachemntsOrJustificationInXml()
        {
            // Checks the raw XML text for a closing tag of any of these names; HasXmlElement shows
            // how the match works.
            return HasXmlElement(
                "zalaczniki",
                "zalacznik",
                "zalacznik_bin",
                "uzasadnienie"
                );
        }
        public bool HasAttachemntsInXml()
        {
            return HasXmlElement("zalaczniki", "zalacznik", "zalacznik_bin");
        }
        public int GetAttachemntsCountInXml()
        {
            // Counts closing tags only. An act with two </zalacznik> and one </zalacznik_bin>
            // gives 3, and a self-closing <zalacznik/> adds nothing.
            return GetXmlElementCount("zalacznik", "zalacznik_bin");
        }
        /// <summary>
        /// Looks only at the first element, which is the root. It returns null when there is no XML
        /// entry, true when the root has no namespace, false when the data holds no element, and
        /// otherwise the result of ContainsInTable on the root namespace. A malformed document
        /// throws XmlException from Read, since nothing here catches it.
        /// </summary>
        private bool? ValidateXmlNamespace(params string[] namespaceNames)
        {
            var bytes = GetXmlData();
            if (bytes != null)
            {
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    using (var xml = XmlReader.Create(ms, new XmlReaderSettings()))
                    {
                        while (xml.Read())
                        {
                            if (xml.NodeType == XmlNodeType.Element)
                            {
                                if (xml.NamespaceURI.IsNullOrEmpty())
                                {
                                    //nie zdefiniowany atrybut namespace (dokument starego zapex-a)
                                    return true;
                                }
                                return xml.NamespaceURI.ContainsInTable(true, namespaceNames);
                            }
                        }
                        return false;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the named attribute of the root element. The result is null when the root lacks
        /// the attribute, as XmlReader.GetAttribute does, and an empty string when there is no XML
        /// entry or no element, or when the read throws.
        /// </summary>
        private string ReadXmlRootAttribute(string attributeName)
        {
            try
            {
                var bytes = GetXmlData();
                if (bytes != null)
                {
                    using (MemoryStream ms = new MemoryStream(bytes))
                    {
                        using (var xml = XmlReader.Create(ms, new XmlReaderSettings()))
                        {
                            while (xml.Read())
                            {
                                if (xml.NodeType == XmlNodeType.Element)
                                {
                                    return xml.GetAttribute(attributeName);
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            return string.Empty;
        }
        /// <summary>
        /// Decodes the entry as UTF-8 and counts exact closing tags with Regex.Matches, one pattern
        /// per name. Prefixed names such as &lt;/x:zalacznik&gt; are not counted. An exception ends
        /// the counting and returns the total so far.
        /// </summary>
        private int GetXmlElementCount(params string[] elementNames)
        {
            var count = 0;
            try
            {
                var bytes = GetXmlData();
                if (bytes != null)
                {
                    var result = Encoding.UTF8.GetString(bytes);
                    var pattern = new List<string>();

                    foreach (var elementName in elementNames)
                    {
                        pattern.Add("</" + elementName + ">");
                    }

                    foreach (var p in pattern)
                    {
                        count += Regex.Matches(result, p).Count;
                    }
                }
            }
            catch { }
            return count;

        }
        /// <summary>
        /// Builds &lt;/name for each name without the closing bracket, so the test is a prefix
        /// match: &lt;/zalacznik also hits &lt;/zalaczniki&gt; and &lt;/zalacznik_bin&gt;. Only
        /// closing tags count, so a file whose only such element is &lt;uzasadnienie/&gt; gives
        /// false. Errors and a missing XML entry give false.
        /// </summary>
        private bool HasXmlElement(params string[] elementNames)
        {
            try
            {
                var bytes = GetXmlData();
                if (bytes != null)
                {
                    var result = Encoding.UTF8.GetString(bytes);
                    var pattern = new List<string>();

                    foreach (var elementName in elementNames)
                    {
                        pattern.Add("</" + elementName);
                    }
                    return result.ContainsInTable(false, pattern.ToArray());

                }
            }
            catch { }
            return false;
        }

        public byte[] GetXmlData()
        {
            return GetFile(ZipxFiles.XML);
        }
        public byte[] GetPdf()
        {
            return GetFile(ZipxFiles.PDF);
        }
        public byte[] GetHtml()
        {
            return GetFile(ZipxFiles.PRINTABLE);
        }

        /// <summary>
        /// Scans the tracking-changes entry line by line and stops at the first line that mentions
        /// TrackingChangesMode. True needs that line to hold TrackingChangesMode="true" exactly, so
        /// single quotes or a capital True give false. No entry, or no such line, gives false.
        /// </summary>
        public bool GetTrackingChangesMode()
        {
            var bytes = GetFile(ZipxFiles.UNIT_TRACKINGCHANGES);
            if (bytes.IsNotNull())
            {
                using (var ms = new MemoryStream(bytes))
                {
                    using (var sr = new StreamReader(ms))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Contains(@"TrackingChangesMode"))
                            {
                                return line.Contains(@"TrackingChangesMode=""true""");
                            }
                        }
                    }
                }
            }
            return false;
        }

        #endregion
        #region closing file        
        public void Close(bool forceGC)
        {
        }
        #endregion
        #region internal functions

        internal XElement GetTemporaryXml()
        {
            // Placeholder root whose local name equals TEMP, which IsXmlTemp looks for.
            return new XElement(XName.Get(TEMP, "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02"));
        }

        internal XElement GetTemporaryMetadataXml()
        {
            // Same placeholder, in NDAP_NAMESPACE, for metadata.
            return new XElement(XName.Get(TEMP, NDAP_NAMESPACE));
        }

        #endregion
        #region private functions
        /// <summary>
        /// Extracts one entry into the directory using the current Password. A null argument is
        /// skipped silently.
        /// </summary>
        private void ExtractFile(ZipxFileInfo fileInfo, string directory)
        {
            if (fileInfo != null)
            {
                ArchiveHelper.ExtractEntry(FileName, directory, fileInfo.Path, Password);
            }
        }
        private void ExtractFile(string internalPath, string directory)
        {
            if (internalPath != null)
            {
                ArchiveHelper.ExtractEntry(FileName, directory, internalPath, Password);
            }
        }

        public void ExtractInlineIslandAttachments(string path)
        {
            // Extracts each entry whose name starts with Wyspa.
            GetInlineIslandsList().Each((x)=>
                {
                    ExtractFile(x,path);
                });
        }
        /// <summary>
        /// Extracts the inline islands first, then the entries under Content/AttachmentDescData
        /// that end in .dat.
        /// </summary>
        public void ExtractIslands(string path)
        {
            //akaty descryptioniq
            ExtractInlineIslandAttachments(path);

            //załączniki 
            GetAttachmentsDescriptive().Each((x) =>
            {
                ExtractFile(x,path);
            });
        }
        public void ExtractBinaryAttachments(string path)
        {
            GetBinaryAttachmentsList().Each((x) =>
                {
                    ExtractFile(x,path);
                });
        }
        /// <summary>
        /// Runs binary attachments, then the justification entry, then islands. None of the steps
        /// catches, so an exception in an earlier step stops the later ones.
        /// </summary>
        public void ExtractAttachments(string path)
        {
            ExtractBinaryAttachments(path);
            ExtractJustification(path);
            ExtractIslands(path);
        }
        public void ExtractJustification(string path)
        {
            // The check comes first so that a package without a justification is skipped instead
            // of asking ArchiveHelper for an entry that is not there.
            if(FileExists(ZipxFiles.JUSTIFICATION))
            {
                ExtractFile(ZipxFiles.JUSTIFICATION, path);
            }
        }
        public IEnumerable<string> GetAll() 
        {
            IEnumerable<string> fileList=null;
            using (ZipFile zip = new ZipFile(FileName))
            {
               fileList= zip.Select(x => x.FileName);                
            }
            return fileList;
        }
        public IEnumerable<string> GetImagesList()
        {
            // Matches names that start with Zalacznik, followed by a GUID in 8-4-4-4-12 hex form,
            // a dot and 3 or 4 letters, e.g. Zalacznik0a1b2c3d-0a1b-0a1b-0a1b-0a1b2c3d4e5f.png.
            // The pattern has no end anchor, so trailing text is allowed.
            var pattern = @"^Zalacznik([0-9a-fA-F]){8}(-([0-9a-fA-F]){4}){3}-([0-9a-fA-F]){12}\.([a-zA-Z]){3,4}";
            return FindPattern(pattern);
        }

        /// <summary>
        /// Merges three root-level groups: names starting with Zalacznik, Osr plus digits with a
        /// .doc, .docx or .pdf extension, and Uzasadnienie plus digits with the same extensions.
        /// The ^ anchors keep entries inside folders out, and every name GetImagesList finds also
        /// falls in the first group.
        /// </summary>
        private List<string> getBinaryAttachmentsList()
        {
            var paths = new List<string>();

            var pattern = @"^Zalacznik";
            var matches = FindPattern(pattern);
            if (matches != null)
            {
                paths.AddRange(matches);
            }

            //Załączniki Zap-a osrodka
            pattern = @"^Osr[0-9]+\.(docx|doc|pdf)";
            matches = FindPattern(pattern);
            if (matches != null)
            {
                paths.AddRange(matches);
            }

            //uzasadnienia
            pattern = @"^Uzasadnienie[0-9]+\.(docx|doc|pdf)";
            matches = FindPattern(pattern);
            if (matches != null)
            {
                paths.AddRange(matches);
            }
            return paths;
        }
        public IEnumerable<string> GetIslandsList()
        {
            // The pattern is not anchored, so any entry whose path contains
            // Content/AttachmentDescData matches, including those GetAttachmentsDescriptive
            // returns.
            var pattern = @"Content/AttachmentDescData";
            return FindPattern(pattern);
        }
        public IEnumerable<string> GetAmendmentsList()
        {
            // Matches any entry under Content/ with .zipx after it. This includes unified packages
            // named Content/U.<id>.zipx, so ExtractVelvenexAmendments writes those too.
            var pattern = @"^((Content/).+(\.zipx))";
            return FindPattern(pattern);
        }
        public IEnumerable<string> GetAttachmentsDescriptive()
        {
            var pattern = @"^(Content/AttachmentDescData.+\.dat)";
            return FindPattern(pattern);
        }
        public IEnumerable<string> GetInlineIslandsList()
        {
            var pattern = @"^(Wyspa.+)";
            return FindPattern(pattern);
        }
        public IEnumerable<string> GetAttachmentsList()
        {
            var pattern = @"^(Content/AttachmentData.+\.dat)";
            return FindPattern(pattern);
        }
        /// <summary>
        /// All the list queries in this class delegate here, passing the regex and the package path
        /// to ArchiveHelper.
        /// </summary>
        public IEnumerable<string> FindPattern(string pattern)
        {
            return ArchiveHelper.FindPattern(FileName, pattern);
        }
        public IEnumerable<string> Find(params string[] fileNameFragments)
        {
            return ArchiveHelper.Find(FileName, fileNameFragments);
        }
        public void DeleteFile(ZipxFileInfo fileInfo)
        {
            DeleteFile(fileInfo.Path);
        }
        public void DeleteFile(string internalPath)
        {
            ArchiveHelper.RemoveFile(FileName, internalPath);
        }
        public void RemoveAttachments()
        {
            // Deletes the entries one at a time, each through its own ArchiveHelper.RemoveFile
            // call.
            var fileList = GetBinaryAttachmentsList();
            foreach (var fileName in fileList)
            {
                DeleteFile(fileName);
            }
        }
        public bool RemoveSignatures()
        {
            return RemoveSignatures(false);
        }

        public XElement GetUnifiedXml()
        {
            XElement xml = null;
            // Takes the first entry named Content/U.<something>.zipx and writes it to the system
            // temp folder under its own file name. It opens that copy, reads its XML and then
            // deletes the copy. The result is null when no such entry exists or when extraction
            // produced no file.
            var result = this.FindPattern(@"^((Content/U\.).+(\.zipx))");
            if (result.IsNotNull())
            {
                var filePath = result.FirstOrDefault();
                if (filePath.IsNotNullOrEmpty())
                {
                    var path = Path.Combine(Path.GetTempPath(), Path.GetFileName(filePath));
                    ZipxFiles.ExtractFileAs(this, filePath, path);
                    if (path.FileExists())
                    {
                        using (IZipxFile unifiedFile = ZipxController.Open(path, false, false))
                        {
                            xml = unifiedFile.GetXml();
                        }
                        path.FileDelete();
                    }
                }
            }
            return xml;
        }

        public IZipxFile GetUnifiedLapx(int sollalorLegalActId, string destFilePath)
        {
            // The entry name is "U." + id + ".zipx", e.g. U.42.zipx for id 42, placed by
            // ZipxFiles.GetContentFilePath. When destFilePath is null, a file named by GenerateId
            // is created in the temp folder; an existing file at the destination is overwritten.
            // The returned package is opened on that copy and is the caller's to dispose. Null
            // means there is no such entry.
            var b = this.GetFile(ZipxFiles.GetContentFilePath("U." + sollalorLegalActId + ".zipx"));

            //jak znaleziono obiekt to kopiujemy do nowego pliku
            if (b != null)
            {
                if (destFilePath == null)
                {
                    destFilePath = Path.Combine(Path.GetTempPath(), string.Empty.GenerateId() + ".zipx");
                }

                File.WriteAllBytes(destFilePath, b);
                return ZipxController.Open(destFilePath, false, false);
            }
            return null;
        }


        public IZipxFile GetSourceAmendmentLapx(int sollalorLegalActId, string destFilePath)
        {
            // Same as GetUnifiedLapx, but for the entry named id + ".zipx" with no U. prefix, e.g.
            // 42.zipx.
            var b = this.GetFile(ZipxFiles.GetContentFilePath(sollalorLegalActId + ".zipx"));

            if (b != null)
            {
                if (destFilePath == null)
                {
                    destFilePath = Path.Combine(Path.GetTempPath(), string.Empty.GenerateId() + ".zipx");
                }

                File.WriteAllBytes(destFilePath, b);
                return ZipxController.Open(destFilePath, false, false);
            }
            return null;
        }

        /// <summary>
        /// A null fileInfo throws NullReferenceException. The string overload asks ArchiveHelper
        /// about the entry inside FileName.
        /// </summary>
        public bool FileExists(ZipxFileInfo fileInfo)
        {
            return FileExists(fileInfo.Path);
        }
        public bool FileExists(string internalPath)
        {
            return ArchiveHelper.FileExists(FileName, internalPath);
        }
        public bool IsWordZipx()
        {
            // A package counts as Word-edited just when it holds the WORD_EDIT entry, whatever its
            // XML says; GetLegalActEditorEnum relies on this.
            return FileExists(ZipxFiles.WORD_EDIT);
        }
        #region document properties
        /// <summary>
        /// Both overloads force the last-modified update; the second also passes fileName on to
        /// setLastModified.
        /// </summary>
        public void SaveProperties()
        {
            saveDocumentProperties(true, null);
        }
        public void SaveProperties(string fileName)
        {
            saveDocumentProperties(true, fileName);
        }

        public void ExtractVelvenexAmendments(string directory)
        {
            var pathList = GetAmendmentsList();
            // Count() enumerates the matches once before the loop enumerates them again.
            if (pathList != null && pathList.Count() > 0)
            {
                foreach (var amendment in pathList)
                {
                    ExtractFile(amendment, directory);
                }
            }
        }

        /// <summary>
        /// Writes the bundled background images, encoded as PNG, and the stylesheet text into the
        /// directory under fixed names, replacing any files already there.
        /// </summary>
        private void ExtractVelvenexResources(string directiory)
        {

            StreamExtension.ToFile(Path.Combine(directiory, "tlo_metryczka.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.tlo_metryczka, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_txt.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.tlo_txt, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_now.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.tlo_now, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_now_u.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.tlo_now_u, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_now_d.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.tlo_now_d, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_att.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.tlo_att, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_par.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.tlo_par, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_art.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.tlo_art, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_pre.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.tlo_pre, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_pod.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.tlo_pod, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "tlo_blok.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.tlo_blok, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "nr.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.nr, System.Drawing.Imaging.ImageFormat.Png));
            StreamExtension.ToFile(Path.Combine(directiory, "nrl.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.nrl, System.Drawing.Imaging.ImageFormat.Png));
            File.WriteAllText(Path.Combine(directiory, "StyleSheet.css"), Solmeren.Zipx.Properties.Resources.stylesheet);
            StreamExtension.ToFile(Path.Combine(directiory, "orzel.png"), BitmapToByteArray(Solmeren.Zipx.Properties.Resources.orzel, System.Drawing.Imaging.ImageFormat.Png));
        }
        /// <summary>
        /// Encodes the bitmap in the given format into a memory buffer and returns a copy of its
        /// bytes.
        /// </summary>
        private byte[] BitmapToByteArray(Bitmap bitmap, System.Drawing.Imaging.ImageFormat format)
        {
            byte[] result = null;

            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, format);
                result = stream.ToArray();
                stream.Close();
            }
            return result;
        }

        /// <summary>
        /// Runs setLastModified first and clears isModified only after it returns, so an exception
        /// there leaves the package marked as modified.
        /// </summary>
        private void saveDocumentProperties(bool forceExecute, string fileName)
        {
            this.setLastModified(forceExecute,fileName);
            isModified = false;
        }

        #endregion document properties
        public void UnlockFile()
        {
            try
            {
                // Removes the LOCK entry; any error from the removal is swallowed.
                DeleteFile(ZipxFiles.LOCK);
            }
            catch { }
        }
        public bool IsLocked()
        {
            try
            {
                // The presence of the LOCK entry is the lock. An error while checking reads as
                // unlocked.
                return ArchiveHelper.FileExists(FileName, ZipxFiles.LOCK.Path);
            }
            catch { }
            return false;
        }


        public bool IsProtected()
        {
            // Answers from ZipxController's shared password list for this path, the same lookup
            // the constructor uses; the archive itself is not opened.
            return ZipxController.IsProtected(FileName).IsNotNull();
        }
        public void ProtectFile(string password)
        {
            if (FileName.FileExists())
            {
                // Sets WinZip AES-256 and the password on the archive and on each existing entry,
                // then saves in place. Zip64 is used only if the archive needs it.
                using (var zip = new ZipFile(FileName))
                {
                    zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                    zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                    zip.Password = password;
                    foreach (var e in zip)
                    {
                        e.Encryption = EncryptionAlgorithm.WinZipAes256;
                        e.Password = password;
                    }
                    zip.Save();
                }
                // Registers the password for this path only when ZipxController has no entry for
                // it yet.
                var a = ZipxController.IsProtected(FileName);
                if (a.IsNull())
                {
                    ZipxController.ZipxWithPasswordList.Add(new ZipxWithPassword { FileName = FileName, Password = password });
                }
            }
        }

        public void UnprotectFile(string password)
        {
            if (FileName.FileExists())
            {
                // Opens with the given password so the entries can be read, then clears encryption
                // on each entry and on the archive before saving, which writes the entries
                // unencrypted.
                using (var zip = new ZipFile(FileName))
                {
                    zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                    zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                    zip.Password = password;
                    foreach (var e in zip)
                    {
                        e.Encryption = EncryptionAlgorithm.None;
                        e.Password = null;
                    }
                    zip.Encryption = EncryptionAlgorithm.None;
                    zip.Save();
                }
                // Drops this path's entry from the shared password list once the archive has been
                // saved.
                var a = ZipxController.IsProtected(FileName);
                if (a.IsNotNull())
                {
                    ZipxController.RemoveFromZipxWithPasswordList(a);
                }
            }
        }

        public event EventHandler BeforeLockDocument;

        /// <summary>
        /// Raises BeforeLockDocument with this package as sender; with no handler attached, nothing
        /// happens.
        /// </summary>
        protected virtual void OnBeforeLockDocument()
        {
            if (BeforeLockDocument != null)
            {
                BeforeLockDocument(this, new EventArgs());
            }
        }

        #endregion private functions
        #endregion

        public void Dispose()
        {
            
        }
    }
}
