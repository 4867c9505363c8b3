/*
 * Manages a zipx package, a ZIP archive, by unpacking it into a working directory, reading and
 * writing individual files there, and packing the directory back into the archive. ExtractAll or
 * one of the CreateNew overloads must run first, because they set FilePath and Directory, which
 * almost every other member depends on. Internal paths from ZipxFileInfo.Path are always combined
 * with Directory, and Save with saveToZipx also appends the single entry straight into the
 * archive. SaveAll, by contrast, rebuilds the whole archive from the directory. Configuration
 * files are mapped from their type by GetConfigInternalPath, and password state is kept in the
 * static Passwords list shared by every instance.
 */
using Solmeren.Common.Constants;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Interfeces.Context;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.LegalActXml.Text;
using Solmeren.Common.Responses;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Extensions;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.FileProperiesElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.Properties.WordFormatting;
using Solmeren.Zipx.Package.RootElements.Common;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Solmeren.Zipx.Package.RootElements.XmlFiles.LegalAct;
using CommonShared.Attributies;
using CommonShared.CommonShared.Extensions;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Formatting = Solmeren.Zipx.Package.Properties.WordFormatting.Formatting;

namespace Solmeren.Zipx
{
    /// <summary>
    /// Klasa służy do otwierania i zapisywania plików ZIPX
    /// </summary>
    /// <remarks>Nie należy stosować konstruktora, do tworzenia obiektu służy metoda: ZipxController.Open</remarks>
    public partial class ZipxFileController : IZipxFileController, IDisposable
    {
        private const string SIGNATURE = "Signature";

        /// <summary>
        /// Wyrażenie XPath wyszukujące wszystkie elementy HTML z pominięciem estetycznych metryk
        /// </summary>
        private const string DEFAULT_XPATH_EXPRESSION = "not(ancestor-or-self::a:metryka)";

        /// <summary>
        /// XPath filter that rejects any node that is, or lies inside, an element whose local name
        /// is Signature, metryka or do-aktu. Matching on local-name() makes the filter ignore
        /// namespace prefixes.
        /// </summary>
        private const string COUNTER_SIGNED_OPTION_ALL = "not(ancestor-or-self::*[local-name() = 'Signature']) and not(ancestor-or-self::*[local-name() = 'metryka']) and not(ancestor-or-self::*[local-name() = 'do-aktu'])";

        /// <summary>
        /// Wyrażenie XPath wyszukujące wszystkie elementy HTML z pominięciem estetycznych metryk oraz pół 'numer' i 'data'
        /// </summary>
        private const string EXTENDED_XPATH_EXPRESSION = "not(contains(local-name(),'numer')) and not(contains(local-name(),'data'))";

        /// <summary>
        /// Local name of a placeholder root element. ExtractAll treats metadata with this root as
        /// absent and rewrites it, and Validate writes such a root into the act XML when that file
        /// is empty.
        /// </summary>
        private const string TEMP = "temp";

        /// <summary>
        /// The only non-empty namespace Validate accepts for the root element of the metadata file.
        /// </summary>
        private const string NDAP_NAMESPACE = "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Hasło do otwieranych plików
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Ścieżka do zipx-a, na którym operujemy
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// Working directory holding the unpacked archive, with every internal path resolved
        /// against it. It is set by ExtractAll and CreateNew, or lazily by GetConfigFile when it is
        /// still empty.
        /// </summary>
        public string Directory { get; private set; }

        public XElement CurrentXml { get; set; }

        /// <summary>
        /// Określa, czy dokument jest podpisany w całości
        /// </summary>
        public bool IsSignedInFull
        {
            // True only when the document is signed and not partially signed, so an unsigned
            // document and a partially signed one both give false.
            get
            {
                if (!IsSigned)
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

        /// <summary>
        /// Określa, czy dokument jest zablokowany (zamrożony lub podpisany)
        /// </summary>
        public bool IsBlocked
        {
            // A frozen document is reported as blocked before the signature is even checked, and a
            // signed one is blocked whether it is signed fully or partially.
            get
            {
                if (IsFrozen)
                {
                    return true;
                }

                if (IsSigned)
                {
                    return true;
                }

                return false;
            }
        }

        private bool? m_IsXmlTemp;

        /// <summary>
        /// Raised through OnBeforeLockDocument.
        /// </summary>
        public event EventHandler BeforeLockDocument;

        /// <summary>
        /// Does nothing when there are no subscribers, and passes a new empty EventArgs otherwise.
        /// It is virtual, so a derived class can change how the event is raised.
        /// </summary>
        protected virtual void OnBeforeLockDocument()
        {
            if (BeforeLockDocument != null)
            {
                BeforeLockDocument(this, new EventArgs());
            }
        }

        /// <summary>
        /// Internal, so code outside the assembly gets instances through the Open factory rather
        /// than by construction.
        /// </summary>
        internal ZipxFileController()
        {
        }

        /// <summary>
        /// Reads the act XML from the working directory, not from the archive, so it reflects
        /// unsaved local changes.
        /// </summary>
        public XElement GetXml()
        {
            return GetFileXml(ZipxFiles.XML);
        }

        /// <summary>
        /// Raw bytes of the act XML from the working directory. The result is null when the
        /// directory or the file is missing.
        /// </summary>
        public byte[] GetXmlData()
        {
            return GetFileData(ZipxFiles.XML);
        }

        /// <summary>
        /// Handler list for password input. ProtectFile can add a method to it.
        /// </summary>
        public event PasswordNeededEventHandler InputPasswordNeeded;


        /// <summary>
        /// Returns false when filePath does not exist or no directory name can be derived. The dir
        /// argument overrides the derived name. When the directory already holds files, it is
        /// reused without unpacking unless forceExtractAll is set or the archive has more entries
        /// than the directory has files. For example, 12 local files and 14 entries force a
        /// re-extract, while 14 local files and 12 entries return true at once.
        /// </summary>
        public bool ExtractAll(string filePath, bool throwExceptionOnBadPassword = false, bool validate = false, bool forceExtractAll = false,
            string dir = null)
        {
            if (filePath.FileExists())
            {
                FilePath = filePath;

                // The XML read here supplies the working-directory name, and it is written back as
                // metadata when the unpacked metadata turns out to be missing or a placeholder.
                XElement xml = CatchBadPasswordException(throwExceptionOnBadPassword);
                var dirName = GetDirectoryName(xml);
                if (dir.IsNotNullOrEmpty())
                {
                    dirName = dir;
                }

                if (dirName.IsNotNullOrEmpty())
                {
                    Directory = dirName;
                    Directory.DirectoryCreate();

                    // The listing is recursive, so files in subfolders such as Content or Word are
                    // counted against the archive entry count.
                    var files = Directory.DirectoryGetFiles("*.*", SearchOption.AllDirectories);

                    //czy ilosc plikow w katalogu jest rowna liczbie plikow w archiwum
                    var orginalZipxEntriesCount = files.Length;
                    var countOfFilesInZipx = 0; //plików w zipx
                    
                    // The comparison only runs when the directory already has files. An empty
                    // directory never takes the early return below, so it is always unpacked.
                    if (orginalZipxEntriesCount > 0)
                    {
                        try
                        {
                            using (ZipFile zip = new ZipFile(filePath))
                            {
                                //ilość wpisów w Zipxie
                                countOfFilesInZipx = zip.EntryFileNames.Count;
                            }

                            // Only a strictly larger entry count forces extraction. When the
                            // counts are equal, the local copy is kept.
                            if(countOfFilesInZipx > orginalZipxEntriesCount)
                            {
                                //skoro w ZIPXie jest więcej plików niż w katalogu roboczym,
                                //wypakuj ponownie
                                forceExtractAll = true;
                            }
                        }
                        catch { }
                    }

                    // Early exit that keeps local, possibly unsaved, edits instead of overwriting
                    // them with the archive contents.
                    if (!forceExtractAll && files.Any())
                        return true;

                    // The standard subfolders are created up front, so they exist even when the
                    // archive has no entries under them.
                    Path.Combine(Directory, "Content").DirectoryCreate();
                    Path.Combine(Directory, "Properties").DirectoryCreate();
                    Path.Combine(Directory, "TrackingChanges").DirectoryCreate();
                    Path.Combine(Directory, "Word").DirectoryCreate();
                    Path.Combine(Directory, "Custom").DirectoryCreate();

                    // Unpacks with the current Password. A wrong or missing password surfaces from
                    // ArchiveHelper at this point.
                    ArchiveHelper.ArchiveToDirectory(FilePath, dirName, Password);
                    // Fills in metadata when the archive had none or only the TEMP placeholder
                    // root, using the XML obtained at the start of the method.
                    if (!FileExists(ZipxFiles.METADATA) || GetFileXml(ZipxFiles.METADATA).Name.LocalName == TEMP)
                    {
                        Save(ZipxFiles.METADATA, xml);
                    }

                    // When validation is requested and fails, the failure becomes an exception,
                    // with the result's ExceptionType carried in HelpLink so that callers can tell
                    // the kinds apart.
                    if (validate)
                    {
                        var result = Validate();
                        if (result.Success)
                        {
                            return true;
                        }

                        var ex = new Exception(result.Message) { HelpLink = result.ExceptionType };
                        throw ex;
                    }
                    // Reports success only when the directory listing is non-empty after
                    // unpacking.
                    return (Directory.DirectoryGetFiles().Any());
                }
            }

            return false;

        }

       

        /// <summary>
        /// Packs the whole working directory into a uniquely named archive in a temp subfolder,
        /// then copies it over FilePath. The original file is therefore replaced only after packing
        /// has succeeded. Removing the temp copy is best effort. The method returns false when
        /// FilePath is empty, the directory is missing or packing fails.
        /// </summary>
        public bool SaveAll()
        {
            if (FilePath.IsNotNullOrEmpty() && Directory.DirectoryExists())
            {
                var path = Path.Combine(Path.GetTempPath(), "Legislator", CommonSharedStringExtensions.GenerateId(string.Empty) + ".zipx");
                var result = ArchiveHelper.DirectoryToArchive(path, Directory);
                if (result)
                {
                    path.FileCopy(FilePath);
                    try
                    {
                        path.FileDelete();
                    }
                    catch { }
                    
                    return result;
                }
            }

            return false;
        }

        /// <summary>
        /// Zwraca ścieżkę do katalogu roboczego
        /// </summary>
        /// <returns>Ściezka do katalogu roboczego</returns>
        private string GetDirectoryName(bool throwExceptionOnBadPassword = false)
        {
            // Reads the XML as ExtractAll does, then delegates to the overload that derives the
            // name from that XML.
            XElement xml = CatchBadPasswordException(throwExceptionOnBadPassword);

            return GetDirectoryName(xml);
        }

        /// <summary>
        /// Sprawdza poprawnoość hasła do zipxa
        /// </summary>
        /// <param name="password">hasło do pliku ZIPX</param>
        /// <param name="fileData">Dane metadanych w przypadku powodzenia, null w przypadku niepoprawnego hasła</param>
        /// <returns>Zwraca false gdy hasło jest błędne, w przeciwnym razie zwraca true</returns>
        private bool CheckPassword(string password, out byte[] fileData)
        {
            fileData = null;

            try
            {
                using (ZipFile zip = new ZipFile(FilePath))
                {
                    zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                    zip.Password = password;

                    MemoryStream ms = new MemoryStream();
                    zip[ZipxFiles.METADATA.FileName].ExtractWithPassword(ms, password);

                    if (ms.Length > 0)
                    {
                        fileData = ms.ToArray();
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


        /// <summary>
        /// Tworzy nowy plik ZIPX i ustawia FilePath
        /// </summary>
        public void CreateNew(string filePath)
        {
            if (FilePath.FileExists())
            {
                throw new Exception("Kontroller obsługuje już inny plik! Utwórz nową instancję klasy");
            }
            if (filePath.IsNullOrEmpty())
            {
                throw new Exception("Nie przekazano nazwy pliku ZIPX");
            }
            if (filePath.FileExists())
            {
                throw new Exception("Plik " + Path.GetFileName(filePath) + " już istnieje!");
            }

            if (!filePath.GetDirectory().DirectoryExists())
            {
                filePath.GetDirectory().DirectoryCreate();
            }

            //Identyfikator dokumentu
            var id = CommonSharedStringExtensions.GenerateId(string.Empty);

            //w katalogu temp tworze katalog Legislator -  /Temp/Legislator/
            //couz all files must be copied to zipx.

            //bazowy katalog dla pliku ZIPX
            Directory = Path.Combine(Path.GetTempPath(), "Legislator", id);

            Directory.DirectoryCreate();
            Path.Combine(Directory, "Content").DirectoryCreate();
            Path.Combine(Directory, "Properties").DirectoryCreate();
            Path.Combine(Directory, "Custom").DirectoryCreate();
            Path.Combine(Directory, "Word").DirectoryCreate();
            Path.Combine(Directory, "TrackingChanges").DirectoryCreate();

            XElement xml = CreateEmptyXml(id);
            string xmlPath = Path.Combine(Directory, ZipxFiles.XML.FileName);
            xml.Save(xmlPath);

            XElement metdata = CreateNewMetadata(id);
            string metadataPath = Path.Combine(Directory, ZipxFiles.METADATA.FileName);
            metdata.Save(metadataPath);

            var mark = new Mark
            {
                Id = id,
                Modifications = new MarkModifications()
                {
                    new MarkModification()
                    {
                        Id = CommonSharedStringExtensions.GenerateId(string.Empty),
                        IsFirst = true,
                        When = DateTime.Now,
                        Who = Environment.UserName
                    }
                }
            };
            this.SaveConfig(mark);

            // FilePath is assigned only after all working files are written, so SaveAll packs a
            // complete directory into the new archive.
            FilePath = filePath;           
            SaveAll();
        }

        /// <summary>
        /// Tworzy pusty plik XML
        /// </summary>
        /// <param name="id">Id Aktu prawnego</param>
        /// <returns>Zwraca utworzony plik XML jako obiekt XDocument</returns>
        private XElement CreateEmptyXml(string id)
        {
            // Builds a minimal act: a dokument root marked visible, draft and not repealed, with a
            // metryka child that carries the same id, type name and description. Its date is
            // DateTime.MinValue and it has an empty tytul element. All element names go through
            // NamespaceHelper.N.
            return new XElement
                (
                NamespaceHelper.N(LegalActType.dokument.GetElementName()),
                new XAttribute("widoczny", "tak"),
                new XAttribute("status", "projekt"),
                new XAttribute("uchylony", "nie"),
                new XAttribute("id", id),
                new XElement
                (
                    NamespaceHelper.N("metryka"),
                    new XAttribute("widoczny", "tak"),
                    new XAttribute("id", id),
                    new XAttribute("status-aktu", "projekt"),
                    new XAttribute("nazwa", LegalActType.dokument.GetElementName()),
                    new XAttribute("opis-typu", LegalActType.dokument.GetDescription()),
                    new XAttribute("data", DateTime.MinValue),
                    new XElement(NamespaceHelper.N("tytul"))
                )
                );
        }

        /// <summary>
        /// Tworzy nowy plik Metadanych
        /// </summary>
        /// <param name="id">Identyfikator dokumentu</param>
        private XElement CreateNewMetadata(string id)
        {
            // A null or empty id throws before any XML is built. Otherwise the id is inserted as
            // the wartoscId text, and the resulting string is parsed into the returned element.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }

            string md = @"<?xml version=""1.0"" encoding=""utf-8"" ?>
<dokument xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns=""http://www.melberel.gov.pl/standardy/ndap"" xsi:schemaLocation=""http://www.melberel.gov.pl/standardy/ndap Metadane-2.0.xsd"" >
  <identyfikator>
    <typidentyfikatora>Id</typidentyfikatora>
    <wartoscId>" + id + @"</wartoscId>
  </identyfikator>
</dokument>";

            return XElement.Parse(md);
        }

        /// <summary>
        /// Tworzy i zapisuje pusty plik zipx na podstawie przekazanej metryki
        /// </summary>
        /// <param name="mark">Metryka aktu prawnego</param>
        /// <param name="filePath">Ścieżka do pliku do utworzenia</param>
        /// <param name="legislativeBodyFootnoteText">Tekst przypisu organu prawodawczego</param>
        public void CreateNew(Mark mark, string filePath = null, string legislativeBodyFootnoteText = null)
        {
            if (FilePath.FileExists())
            {
                throw new Exception("Kontroller obsługuje już inny plik! Utwórz nową instancję klasy");
            }
            // The existence check only applies to a caller-supplied path. The default temp path is
            // not checked and may be overwritten.
            if (filePath.IsNotNullOrEmpty() && File.Exists(filePath))
            {
                throw new Exception("Plik " + Path.GetFileName(filePath) + " już istnieje!");
            }
            if (mark.IsNull())
            {
                throw new ArgumentNullException("mark");
            }
            if (mark.Id.IsNullOrEmpty())
            {
                throw new Exception("Metryka nie zawiera identyfikatora!");
            }

            var id = mark.Id;

            if (filePath.IsNullOrEmpty())
            {
                filePath = Path.Combine(Path.GetTempPath(), "Legislator", id + ".zipx");
            }

            Directory = Path.Combine(Path.GetTempPath(), "Legislator", id);

            Directory.DirectoryCreate();
            Path.Combine(Directory, "Content").DirectoryCreate();
            Path.Combine(Directory, "Properties").DirectoryCreate();
            Path.Combine(Directory, "Word").DirectoryCreate();
            Path.Combine(Directory, "Custom").DirectoryCreate();
            Path.Combine(Directory, "TrackingChanges").DirectoryCreate();

            XElement xml = CreateEmptyXml(id);
            string xmlPath = Path.Combine(Directory, ZipxFiles.XML.FileName);
            xml.Save(xmlPath);

            XElement metdata = CreateNewMetadata(id);
            string metadataPath = Path.Combine(Directory, ZipxFiles.METADATA.FileName);
            metdata.Save(metadataPath);

            this.SaveConfig(mark);

            // If no act is produced, the empty XML from CreateEmptyXml remains as the package
            // content.
            ILegalActXmlFile xmlFile = LegalActController.CreateLegalAct(mark);
            if (xmlFile.IsNotNull() && xmlFile.XmlDocument.IsNotNull())
            {
                xmlFile.SetElement("podstawa-prawna", 
                    new XAttribute("id", CommonSharedStringExtensions.GenerateId(string.Empty)), 
                    new XElement("fragment", new XText("Na podstawie ")));

                // Footnote numbering starts at 1. The przypis marker and its tresc-przypisu entry
                // both get nr "1", and they are linked by ref pointing to the marker's generated
                // id. Only the first organ-wydajacy element receives the marker, and without one
                // no footnote content is added either.
                var footnoteNumber = 1;
                if (legislativeBodyFootnoteText.IsNotNullOrEmpty())
                {
                    var legalBasisElement = xmlFile.XmlDocument.Descendants()
                        .Where(x => x.Name.LocalName == "organ-wydajacy").FirstOrDefault();

                    if (legalBasisElement.IsNotNull())
                    {
                        string footnoteId = CommonSharedStringExtensions.GenerateId(string.Empty);

                        // Tworzenie przypisu
                        legalBasisElement.Add(new XElement("przypis",
                            new XAttribute("id", footnoteId),
                            new XAttribute("nr", footnoteNumber.ToString())));

                        // Tworzenie treści przypisów wraz z treścią przypisu
                        xmlFile.SetElement("tresc-przypisow",
                            new XAttribute("id", CommonSharedStringExtensions.GenerateId(string.Empty)),
                            new XElement("tresc-przypisu",
                                new XAttribute("id", CommonSharedStringExtensions.GenerateId(string.Empty)),
                                new XAttribute("ref", footnoteId),
                                new XAttribute("typ", FootnoteContentType.AggregateNote.GetDescription()),
                                new XAttribute("nr", footnoteNumber.ToString()),
                                new XText(legislativeBodyFootnoteText)));

                        footnoteNumber++;
                    }
                }

                // Overwrites the placeholder act XML saved a few lines above.
                xmlFile.XmlDocument.Save(Path.Combine(Directory, ZipxFiles.XML.FileName));
            }

            // filePath was already defaulted earlier in the method, so this fallback produces the
            // same temp path.
            FilePath = filePath.IsNotNullOrEmpty() ? filePath : Path.Combine(Path.GetTempPath(), "Legislator", id + ".zipx");
            SaveAll();
        }

        /// <summary>
        /// Tworzy i zapisuje pusty plik zipx na podstawie przekazanej metryki
        /// </summary>
        /// <param name="zipxConf">Pakiet konfiguracji do wstawienia</param>
        /// <param name="filePath">Ścieżka do pliku do utworzenia</param>
        /// <param name="createXmlFile">Określa czy ma zostać utworzony wpis w akcie prawnym</param>
        /// <param name="legislativeBodyFootnoteText">Tekst przypisu organu prawodawczego</param>
        public void CreateNew(IZipxConfiguration zipxConf, string filePath = null, bool createXmlFile = true, string legislativeBodyFootnoteText = null)
        {
            // Variant of the mark overload in which the whole configuration package is written by
            // zipxConf.AddToZipx instead of only the mark. When createXmlFile is false, the act
            // creation is skipped and the empty XML from CreateEmptyXml stays. A null zipxConf, a
            // null mark and a mark without an id each throw.
            if (FilePath.FileExists())
            {
                throw new Exception("Kontroller obsługuje już inny plik! Utwórz nową instancję klasy");
            }

            if (filePath.IsNotNullOrEmpty() && File.Exists(filePath))
            {
                throw new Exception("Plik " + Path.GetFileName(filePath) + " już istnieje!");
            }

            if (zipxConf.IsNull())
            {
                throw new ArgumentNullException("zipxConf");
            }

            if (zipxConf.Mark.IsNull() || zipxConf.Mark.Id.IsNullOrEmpty())
            {
                throw new Exception("Metryka nie zawiera identyfikatora!");
            }

            var mark = zipxConf.Mark;
            var id = mark.Id;

            if (filePath.IsNullOrEmpty())
            {
                filePath = Path.Combine(Path.GetTempPath(), "Legislator", id + ".zipx");
            }

            Directory = Path.Combine(Path.GetTempPath(), "Legislator", id);

            Directory.DirectoryCreate();
            Path.Combine(Directory, "Content").DirectoryCreate();
            Path.Combine(Directory, "Properties").DirectoryCreate();
            Path.Combine(Directory, "Custom").DirectoryCreate();
            Path.Combine(Directory, "Word").DirectoryCreate();
            Path.Combine(Directory, "TrackingChanges").DirectoryCreate();

            XElement xml = CreateEmptyXml(id);
            string xmlPath = Path.Combine(Directory, ZipxFiles.XML.FileName);
            xml.Save(xmlPath);

            XElement metdata = CreateNewMetadata(id);
            string metadataPath = Path.Combine(Directory, ZipxFiles.METADATA.FileName);
            metdata.Save(metadataPath);

            // Dodaj konfigurację
            zipxConf.AddToZipx(this, false);

            // Załóż wpis
            if (createXmlFile)
            {
                // Builds the act, its legal basis and its optional footnote exactly as the mark
                // overload does.
                ILegalActXmlFile xmlFile = LegalActController.CreateLegalAct(mark);
                if (xmlFile != null && xmlFile.XmlDocument != null)
                {
                    xmlFile.SetElement("podstawa-prawna",
                        new XAttribute("id", CommonSharedStringExtensions.GenerateId(string.Empty)),
                        new XElement("fragment", new XText("Na podstawie ")));

                    var footnoteNumber = 1;
                    if (legislativeBodyFootnoteText.IsNotNullOrEmpty())
                    {
                        var legalBasisElement = xmlFile.XmlDocument.Descendants()
                            .Where(x => x.Name.LocalName == "organ-wydajacy").FirstOrDefault();

                        if (legalBasisElement.IsNotNull())
                        {
                            string footnoteId = CommonSharedStringExtensions.GenerateId(string.Empty);

                            // Tworzenie przypisu
                            legalBasisElement.Add(new XElement("przypis",
                                new XAttribute("id", footnoteId),
                                new XAttribute("nr", footnoteNumber.ToString())));

                            // Tworzenie treści przypisów wraz z treścią przypisu
                            xmlFile.SetElement("tresc-przypisow",
                                new XAttribute("id", CommonSharedStringExtensions.GenerateId(string.Empty)),
                                new XElement("tresc-przypisu",
                                    new XAttribute("id", CommonSharedStringExtensions.GenerateId(string.Empty)),
                                    new XAttribute("ref", footnoteId),
                                    new XAttribute("typ", FootnoteContentType.AggregateNote.GetDescription()),
                                    new XAttribute("nr", footnoteNumber.ToString()),
                                    new XText(legislativeBodyFootnoteText)));

                            footnoteNumber++;
                        }
                    }

                    xmlFile.XmlDocument.Save(Path.Combine(Directory, ZipxFiles.XML.FileName));
                }
            }

            // filePath was already defaulted at the top of the method, so this fallback produces
            // the same temp path.
            FilePath = filePath.IsNotNullOrEmpty() ? filePath : Path.Combine(Path.GetTempPath(), "Legislator", id + ".zipx");
            SaveAll();
        }
        /// <summary>
        /// Zapisuje plik w obu miejscach: w katalogu i w zipxie.
        /// </summary>
        /// <param name="internalPath">Wewnętrzna ścieżka w zipxie, pod którą ma zostać zapisany plik.</param>
        /// <param name="fileData">Dane pliku.</param>
        public void Save(ZipxFileInfo internalPath, byte[] fileData, bool saveToZipx = false)
        {
            // Writes into the working directory, creating missing parent folders and overwriting
            // any existing file. With saveToZipx, the same bytes are also appended straight into
            // the archive, so the archive is updated without a full SaveAll.
            var filePath = Path.Combine(Directory, internalPath.Path);

            var fileDirectory = Path.GetDirectoryName(filePath);
            fileDirectory.DirectoryCreate();

            File.WriteAllBytes(filePath, fileData);

            if (saveToZipx)
            {
                AppendFileToZipx(internalPath, fileData);
            }
        }

        /// <summary>
        /// Wraps the string path in ZipxFileInfo and delegates.
        /// </summary>
        public void Save(string internalPath, byte[] fileData, bool saveToZipx = false)
        {
            Save(new ZipxFileInfo(internalPath), fileData, saveToZipx);
        }

        /// <summary>
        /// Does nothing when the source file is missing. The copy is skipped when the source
        /// already is the working copy, compared case-insensitively, so a file is never copied onto
        /// itself. With saveToZipx, the archive receives the source file's bytes.
        /// </summary>
        public void Save(ZipxFileInfo internalPath, string filePath, bool saveToZipx = false)
        {
            if (filePath.FileExists())
            {
                var tempPath = Path.Combine(Directory, internalPath.Path);
                var fileDirectory = Path.GetDirectoryName(tempPath);
                fileDirectory.DirectoryCreate();

                if (filePath.ToLower() != tempPath.ToLower())
                {
                    filePath.FileCopy(tempPath);
                }

                if (saveToZipx)
                {
                    AppendFileToZipx(internalPath, filePath.FileGetBytes());
                }
            }
        }

        /// <summary>
        /// Zapisuje plik w obu miejscach: w katalogu i w zipxie.
        /// </summary>
        /// <param name="internalPath">Wewnętrzna ścieżka w zipxie, pod którą ma zostać zapisany plik.</param>
        /// <param name="filePath">Ścieżka pliku do zapisu.</param>
        public void Save(string internalPath, string filePath, bool saveToZipx = false)
        {
            Save(new ZipxFileInfo(internalPath), filePath, saveToZipx);
        }

        /// <summary>
        /// Copies a working file to destFilePath. It returns true when the source exists, including
        /// when the destination is the source itself, in which case nothing is copied. It returns
        /// false when the directory or the source is missing.
        /// </summary>
        public bool SaveAs(ZipxFileInfo internalPath, string destFilePath)
        {
            if (Directory.DirectoryExists())
            {
                var sourceFilePath = Path.Combine(Directory, internalPath.Path);
                if (sourceFilePath.FileExists() && sourceFilePath.ToLower().Equals(destFilePath.ToLower()))
                {
                    return true;
                }

                if (sourceFilePath.FileExists())
                {
                    sourceFilePath.FileCopy(destFilePath);
                    return true;
                }
            }
            return false;
        }
        public bool SaveAs(string internalPath, string destFilePath)
        {
            return SaveAs(new ZipxFileInfo(internalPath), destFilePath);
        }


        /// <summary>
        /// Zapisuje załączniki
        /// </summary>
        /// <param name="directory">Docelowa ścieżka z załącznikami</param>
        public void SaveAttachmentsTo(string directory)
        {
            // The target folder is created first, and the method returns at once when it resolves
            // to the working directory itself, compared case-insensitively by full path. Otherwise
            // it copies three things in order: attachments listed in the internal relations, the
            // justification file, and every graphic that a link element of graphic type points to.
            if (!directory.DirectoryExists())
            {
                directory.DirectoryCreate();
            }

            if (new DirectoryInfo(directory).FullName.ToLower().Equals(new DirectoryInfo(Directory).FullName.ToLower()))
                return;

            if (Directory.DirectoryExists())
            {
                var rel = this.GetConfigFile<InternalRelations>();
                foreach (var item in rel)
                {
                    if (item.RelationType == Package.Properties.RelationsElements.InternalRelationType.AttachmentBinary ||
                        item.RelationType == Package.Properties.RelationsElements.InternalRelationType.AttachmentDescriptive ||
                        item.RelationType == Package.Properties.RelationsElements.InternalRelationType.InlineAttachment)
                    {
                        // Binary and inline attachments are stored at the package root, while
                        // descriptive attachments live in the Content subfolder.
                        var path = new ZipxFileInfo(item.FileName);
                        if (item.RelationType == Package.Properties.RelationsElements.InternalRelationType.AttachmentDescriptive)
                            path = new ZipxFileInfo("Content", item.FileName);
                        var destPath = Path.Combine(directory, item.FileName);
                        // Both source and destination must resolve inside their base folders. A
                        // relation file name containing ".." or a rooted path therefore causes
                        // that entry to be skipped.
                        if (IsPathInside(Directory, GetFilePath(path)) && IsPathInside(directory, destPath))
                            SaveAs(path, destPath);
                    }
                }

                //uzasadnienia
                SaveAs(ZipxFiles.JUSTIFICATION, Path.Combine(directory, ZipxFiles.JUSTIFICATION.FileName));

                //grafiki
                var xml = GetXml();
                if (xml.IsNotNull())
                {
                    // The cel attribute of each graphic link is used as a path relative to the
                    // working directory, and the same relative path is used under the target
                    // folder.
                    var graphics = xml.Descendants(NamespaceHelper.N("link"))
                        .Where(x => x.Attribute("typ").Value().Equals(TypeAttribute.GetValue(LinkTypeValues.Graphic)))
                        .Select(x => x.Attribute("cel").Value());

                    foreach (var img in graphics)
                    {
                        string imgPath = Path.Combine(Directory, img);
                        string imgDestPath = Path.Combine(directory, img);
                        // A graphic is copied only when both paths stay inside their folders and
                        // the source exists. Missing images are skipped without error.
                        if (IsPathInside(Directory, imgPath) && IsPathInside(directory, imgDestPath) && imgPath.FileExists())
                        {
                            imgPath.FileCopy(imgDestPath);
                        }
                    }

                }

            }
        }

        public bool RenameFile(ZipxFileInfo previousFileName, ZipxFileInfo newFileName)
        {
            // Only the file-name part of newFileName is used, and the renamed file stays in the
            // old file's folder. An existing file with the new name is deleted first so that
            // File.Move does not fail. Afterwards, the old name is passed to FileDelete with
            // archive removal requested. The method returns false when the old file is absent.
            string previousPath = GetFilePath(previousFileName);
            if (previousPath.FileExists())
            {
                var newPath = Path.Combine(previousPath.GetDirectory(), newFileName.FileName);
                newPath.FileDelete();
                File.Move(previousPath, newPath);
                FileDelete(previousPath, true);
                return true;
            }

            return false;
        }

        public bool RenameFile(string previousFileName, string newFileName)
        {
            // The old file is located by GetFilePath, which first tries a name match and then a
            // regex match, taking the first hit. Only the file-name part of newFileName is used.
            string previousPath = GetFilePath(previousFileName, true);
            if (previousPath.FileExists())
            {
                var newPath = Path.Combine(previousPath.GetDirectory(), newFileName.FileGetName());
                newPath.FileDelete();
                System.IO.File.Move(previousPath, newPath);
                FileDelete(previousPath, true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Zwraca strukturę zawierającą metadane otwartego dokumentu
        /// </summary>
        /// <returns>Mark z otwartego Zipx</returns>
        public Mark GetMark()
        {
            // Reads the mark through the type-to-path mapping in GetConfigInternalPath.
            return this.GetConfigFile<Mark>();
        }

        /// <summary>
        /// Zwraca istniejący dokument HTML do wydruku
        /// </summary>
        /// <returns>Zwraca plik HTML w postaci tablicy bajtów</returns>
        public byte[] GetHtml()
        {
            // Returns null when the printable HTML has not been produced in the working directory.
            string htmlPath = Path.Combine(Directory, ZipxFiles.PRINTABLE.FileName);

            if (htmlPath.FileExists())
            {
                return File.ReadAllBytes(htmlPath);
            }

            return null;
        }

        /// <summary>
        /// Zwraca istniejacy dokument PDF
        /// </summary>
        /// <returns>Zwraca plik PDF w postaci tablicy bajtów</returns>
        public byte[] GetPdf()
        {
            // Returns null when no PDF exists in the working directory.
            string pdfPath = Path.Combine(Directory, ZipxFiles.PDF.FileName);

            if (pdfPath.FileExists())
            {
                return File.ReadAllBytes(pdfPath);
            }

            return null;
        }

        /// <summary>
        /// Zwraca element aktu prawnego
        /// </summary>
        /// <returns>Element aktu prawnego</returns>
        public T GetConfigFile<T>(ZipxFileInfo internalPath) where T : IProducesXml, new()
        {
            // When Directory is still empty, it is derived here, which reads the archive.
            if (Directory.IsNullOrEmpty())
            {
                Directory = GetDirectoryName();
            }

            //jesli katalog zostal usuniety
            if (!Directory.DirectoryExists())
            {
                // Re-unpacks the archive when the working directory has been removed, so the
                // config is always read from disk.
                ExtractAll(FilePath);
            }

            if (internalPath.IsNotNull())
            {
                string pathAbsolute = Path.Combine(Directory, internalPath.Path);

                // A missing file yields a default-constructed T rather than null. Only a null
                // internalPath gives default(T).
                T t = new T();
                if (pathAbsolute.FileExists())
                {
                    t.LoadXml(XElement.Load(pathAbsolute));
                }
                return t;
            }

            return default(T);
        }

        /// <summary>
        /// Pobiera obiekt z pliku z konfiguracją
        /// </summary>
        /// <typeparam name="T">Typ obiektu do pobrania</typeparam>
        /// <returns>Obiekt typu T pobrany z pliku konfiguracji</returns>
        public T GetConfigFile<T>() where T : IProducesXml, new()
        {
            // A type with no mapping produces a null path, so the call returns default(T).
            var internalPath = GetConfigInternalPath<T>();
            return GetConfigFile<T>(internalPath);
        }
        /// <summary>
        /// Zwraca wewnętrzną ścieżkę do pliku konfiguracyjnego o obiekcie typu <typeparamref name="T"/>
        /// </summary>
        /// <typeparam name="T">Typ obiektu bazowego</typeparam>
        public ZipxFileInfo GetConfigInternalPath<T>() where T : IProducesXml, new()
        {
            // Matches on the simple type name, not on type identity, so any class with one of
            // these names maps to the same file. For example, the Formatting alias from
            // WordFormatting resolves to WORD_FORMATTING. Unlisted types return null.
            ZipxFileInfo Zipx = null;
            if (typeof(T).Name == typeof(Mark).Name)
            {
                Zipx = ZipxFiles.MARK;
            }
            else if (typeof(T).Name == typeof(Settings).Name)
            {
                Zipx = ZipxFiles.SETTINGS;
            }
            else if (typeof(T).Name == typeof(ExternalRelations).Name)
            {
                Zipx = ZipxFiles.EXTERNAL;
            }
            else if (typeof(T).Name == typeof(DocumentOptionsData).Name)
            {
                Zipx = ZipxFiles.FORMATTING;
            }
            else if (typeof(T).Name == typeof(Footnotes).Name)
            {
                Zipx = ZipxFiles.FOOTNOTES;
            }
            else if (typeof(T).Name == typeof(InternalRelations).Name)
            {
                Zipx = ZipxFiles.INTERNAL;
            }
            else if (typeof(T).Name == typeof(Notes).Name)
            {
                Zipx = ZipxFiles.NOTES;
            }
            else if (typeof(T).Name == typeof(AmendmentWorkingFolder).Name)
            {
                Zipx = ZipxFiles.AMENDMENTS;
            }
            else if (typeof(T).Name == typeof(Comments).Name)
            {
                Zipx = ZipxFiles.COMMENTS;
            }
            else if (typeof(T).Name == typeof(UnitAnnotations).Name)
            {
                Zipx = ZipxFiles.UNIT_ANNOTATION;
            }
            else if (typeof(T).Name == typeof(UnitTrackingChanges).Name)
            {
                Zipx = ZipxFiles.UNIT_TRACKINGCHANGES;
            }
            else if (typeof(T).Name == typeof(Formatting).Name)
            {
                Zipx = ZipxFiles.WORD_FORMATTING;
            }
            else if (typeof(T).Name == typeof(FileProperties).Name)
            {
                Zipx = ZipxFiles.FILE_PROPERTIES;
            }
            return Zipx;
        }

        public byte[] GetFileData(string internalPath) =>
            GetFileData(new ZipxFileInfo(internalPath));

        /// <summary>
        /// Returns null, not an empty array, when the working directory or the file is missing.
        /// </summary>
        public byte[] GetFileData(ZipxFileInfo internalPath)
        {
            if (Directory.DirectoryExists())
            {
                string pathAbsolute = Path.Combine(Directory, internalPath.Path);
                if (pathAbsolute.FileExists())
                {
                    return File.ReadAllBytes(pathAbsolute);
                }
            }

            return null;
        }

        public string GetFileText(ZipxFileInfo internalPath)
        {
            // Reads the file as text with default encoding detection, and returns null when the
            // directory or the file is missing.
            if (Directory.DirectoryExists())
            {
                string pathAbsolute = Path.Combine(Directory, internalPath.Path);
                if (pathAbsolute.FileExists())
                {
                    return File.ReadAllText(pathAbsolute);
                }
            }

            return null;
        }

        public string GetFileText(string internalPath)
        {
            return GetFileText(new ZipxFileInfo(internalPath));
        }

        /// <summary>
        /// Zapisuje informacje o ostatnim modyfikatorze dokumentu w pliku <see cref="FileProperties"/>, opcjonalnie również w pliku ZIPX.
        /// </summary>
        public void SaveLastModifierInfo(string fileName = null, bool saveToZipx = false)
        {
            // A null result gets a fresh object without the modification stamp. An existing object
            // is stamped with the current time and user name.
            var props = this.GetConfigFile<FileProperties>();
            if (props.IsNull())
            {
                props = new FileProperties();
            }
            else
            {
                props.Modified = DateTime.Now;
                props.Modifier = Environment.UserName;
            }

            // The file name is replaced only for a non-null argument, so an empty string does
            // replace it.
            if (fileName != null)
            {
                props.FileName = fileName;
            }

            this.SaveConfig(props, saveToZipx);
        }
        /// <summary>
        /// Tworzy wewnętrzne pliki metadanych
        /// </summary>
        /// <param name="controller">kontroler z przypisanymi wewnętrznymi plikami</param>
        /// <param name="saveToZipx">Określa, czy zmiany mają być od razu zapisane w pliku ZIPX. Opcjonalnie może zostać utworzony nowy</param>
        public void CreateMetadatas(IInternalFilesController controller, bool saveToZipx = false)
        {
            // A null controller is replaced by the base controller, so the calls below always have
            // a target.
            if (controller.IsNull())
            {
                //Klasa bazowa nic nie robi
                controller = new BaseInternalFilesController();
            }

            // Nothing is written unless GetLegalAct returns an act. The id defaults to the working
            // directory's name and is replaced by the act's id when that id is set. Each config
            // file is then created anew with this id, overwriting any existing one. Formatting
            // options come from the controller's default formatting, and the controller finally
            // adds its own internal files.
            var legalAct = GetLegalAct();
            if (legalAct.IsNotNull())
            {
                var id = new DirectoryInfo(Directory).Name;
                if (legalAct.Id.IsNotNull())
                {
                    id = legalAct.Id;
                }
                this.SaveConfig(legalAct.Mark);

                this.SaveConfig(new InternalRelations() { Id = id });
                this.SaveConfig(new ExternalRelations() { Id = id });
                // Initial settings: paragraphs are allowed in attachments only, simple XML is not
                // generated, and formatting, logic and spell checking are all off.
                this.SaveConfig(new Settings()
                {
                    AllowAttachmentsParagraphs = true,
                    AllowParagraphs = false,
                    GenerateSimpleXmlInAttachments = false,
                    Id = id,
                    IsFormatted = false,
                    Logic = SettingsLogic.None,
                    SpellCheckAsYouType = false,
                    UseSpellChecker = false
                });
                this.SaveConfig(new Footnotes() { Id = id });
                this.SaveConfig(new Notes() { Id = id });
                this.SaveConfig(new AmendmentWorkingFolder() { Id = id });
                this.SaveConfig(new FileProperties() { Id = id });

                DocumentOptionsData fData = new DocumentOptionsData();
                fData.LoadNode(controller.GetDefaultFormatting());
                this.SaveConfig(fData, false);

                this.SaveConfig(new Comments() { Id = id });
                this.SaveConfig(new UnitAnnotations() { Id = id });
                this.SaveConfig(new UnitTrackingChanges() { Id = id });
                this.SaveConfig(new Formatting() { Id = id });
                this.SaveConfig(new Notes() { Id = id });

                if (controller.IsNotNull())
                    controller.CreateInternalFiles(this, false);
            }
        }
        /// <summary>
        /// Sprawdza czy plik o określonej ścieżce istnieje
        /// </summary>
        /// <param name="internalPath">Ścieżka do sprawdzenia</param>
        /// <returns>Zwraca true gdy plik istnieje, w przeciwnym razie zwraca false</returns>
        public bool FileExists(ZipxFileInfo internalPath)
        {
            // False when the working directory is missing or the path is null. Nothing is looked
            // up in the archive.
            return Directory.DirectoryExists() && internalPath.IsNotNull() && Path.Combine(Directory, internalPath.Path).FileExists();
        }
        public bool FileExists(string internalPath)
        {
            return FileExists(new ZipxFileInfo(internalPath));
        }

        /// <summary>
        /// Sprawdza czy jest Zipx Edycji tekstu Worda
        /// </summary>
        /// <returns>Zwraca true gdy plik istnieje, w przeciwnym razie zwraca false</returns>
        public bool IsWordZipx() => FileExists(ZipxFiles.WORD_EDIT);

        /// <summary>
        /// Usuwa wskazany plik
        /// </summary>
        /// <param name="internalPath">Plik do usunięcia</param>
        public bool FileDelete(ZipxFileInfo internalPath, bool removeFromZipx = false)
        {
            // The archive entry is removed before the local file. The return value reflects only
            // the local deletion.
            if (Directory.DirectoryExists() && internalPath.IsNotNull())
            {
                if (removeFromZipx)
                {
                    ArchiveHelper.RemoveFile(FilePath, internalPath.Path);
                }

                return Path.Combine(Directory, internalPath.Path).FileDelete();
            }
            return false;
        }

        public bool FileDelete(string internalPath, bool removeFromZipx = false)
        {
            return FileDelete(new ZipxFileInfo(internalPath), removeFromZipx);
        }

        public bool HasAttachemntsOrJustificationInXml()
        {
            // Text search on the raw act XML for a closing tag of any listed name, for example
            // "</zalacznik>". Only unprefixed closing tags are matched.
            return HasXmlElement("zalaczniki", "zalacznik", "zalacznik_bin", "uzasadnienie");
        }

        public bool HasAttachemntsInXml()
        {
            return HasXmlElement("zalaczniki", "zalacznik", "zalacznik_bin");
        }

        public int GetAttachemntsCountInXml()
        {
            // Counts closing tags of both names and sums them, so a document with two zalacznik
            // elements and one zalacznik_bin element gives 3.
            return GetXmlElementCount("zalacznik", "zalacznik_bin");
        }

        public IEnumerable<ZipxFileInfo> GetBinaryAttachments()
        {
            // Wraps each relative name from the list in a ZipxFileInfo.
            return this.getBinaryAttachmentsList().Select(x => new ZipxFileInfo(x));
        }

        /// <summary>
        /// Pobiera pliki binarne
        /// </summary>
        private List<string> getBinaryAttachmentsList()
        {
            // Collects files in three groups, in order. The first group is names starting with
            // Zalacznik. The next two are Osr or Uzasadnienie followed by digits and a docx, doc
            // or pdf extension. Being regex patterns, they never hit the suffix phase of
            // GetFileNames and are matched against bare file names.
            List<string> fileList = new List<string>();
            IEnumerable<string> newFilesList = GetFileNames("^Zalacznik");
            if (newFilesList != null)
                fileList.AddRange(newFilesList);
            newFilesList = GetFileNames(@"^Osr[0-9]+\.(docx|doc|pdf)");
            if (newFilesList != null)
                fileList.AddRange(newFilesList);
            newFilesList = GetFileNames(@"^Uzasadnienie[0-9]+\.(docx|doc|pdf)");
            if (newFilesList != null)
                fileList.AddRange(newFilesList);
            return fileList;
        }

        /// <summary>
        /// Przeprowadza walidację otwartego pliku
        /// </summary>
        /// <returns>Czy plik jest poprawny</returns>
        public ActionResult Validate()
        {
            // Returns an error result only when the archive file is missing. Every other failure
            // is thrown. The act XML text must contain one of the listed namespace strings, and an
            // empty act XML is replaced by a TEMP placeholder root. The mark must exist. Missing
            // metadata is regenerated from the mark id, and its root namespace must then be empty
            // or NDAP_NAMESPACE.
            if (FilePath.FileExists())
            {
                string xml = GetFileText(ZipxFiles.XML);
                if (xml.IsNotNullOrEmpty())
                {
                    if (!xml.ContainsInTable(false,
                        "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02",
                        "http://www.crd.gov.pl/xml/schematy/edap/2009/01/01",
                        "http://www.crd.melberel.gov.pl/repo/"))
                    {
                        throw new XmlException("Główny element pliku " + ZipxFiles.XML.FileName + " nie znajduje się we właściwej przestrzeni nazw: http://www.crd.gov.pl/xml/schematy/edap/2010/01/02");
                    }
                }
                else
                {
                    XElement temp = new XElement(NamespaceHelper.N(TEMP));
                    Save(ZipxFiles.XML, temp);
                }

                if (!this.FileExists(ZipxFiles.MARK))
                {
                    throw new Exception("Nie znaleziono metryki dokumentu!");
                }

                var metadata = GetFileXml(ZipxFiles.METADATA);
                if (metadata.IsNull())
                {
                    var markTemp = this.GetConfigFile<Mark>();
                    if (markTemp.IsNotNull())
                    {
                        CreateNewMetadata(markTemp.Id).Save(Path.Combine(Directory, ZipxFiles.METADATA.FileName));
                        metadata = GetFileXml(ZipxFiles.METADATA);
                    }
                }

                // A metadata root with no namespace passes just like one in the expected
                // namespace.
                if (metadata.Name.NamespaceName != string.Empty && metadata.Name.NamespaceName != NDAP_NAMESPACE)
                {
                    throw new XmlException("Główny element pliku " + ZipxFiles.METADATA.FileName + " nie znajduje się we właściwej przestrzeni nazw: http://www.melberel.gov.pl/standardy/ndap");
                }

                //Jeżeli wszystko przebiegło pomyślnie
                return ActionResult.CreateSuccess();
            }

            return ActionResult.CreateError("Plik nie istnieje!");
        }

        /// <summary>
        /// Usuwa wszystkie pliki znajdujące się w katalogu roboczym oraz sam katalog.
        /// </summary>
        /// <returns>Zwraca true, jeżeli przebiegło pomyślnie, w przeciwnym razie false.</returns>
        public bool ClearAll()
        {
            // Removes the files first and then the directory. Any failure is swallowed and
            // reported as false.
            try
            {
                Directory.DirectoryDeleteFiles();
                Directory.DirectoryDelete();
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Zwraca informację, czy obecnie otwarty plik jest zablokowany
        /// </summary>
        /// <returns>Zwraca true, jeżeli jest zablokowany, w przeciwnym razie zwraca false</returns>
        public bool IsLocked()
        {
            // Checks the lock file in the working directory only.
            return FileExists(ZipxFiles.LOCK);
        }

        /// <summary>
        /// Odblokowuje obecnie otwarty plik
        /// </summary>
        public void UnlockFile()
        {
            // Deletes the lock file from the working directory and from the archive.
            FileDelete(ZipxFiles.LOCK, true);
        }

        /// <summary>
        /// Zwraca informację, czy obecnie otwarty plik jest zabezpieczony hasłem
        /// </summary>
        /// <returns>Obiekt z parametrami plików Zipx</returns>
        public ZipxWithPassword IsProtected()
        {
            // Looks up the shared static list by an exact, case-sensitive match on FilePath, and
            // returns null when there is no entry.
            if (Passwords.IsNotNull())
                return Passwords.Where(x => x.FileName == FilePath).FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Odbezpiecza obecnie otwarty plik
        /// </summary>
        /// <param name="password">Hasło, jeżeli nie jest podane, system sam sie zatroszczy o to, aby zidentyfikować hasło.</param>
        public void UnprotectFile(string password = null)
        {
            //Wprowadzono zwyczaj w przypadku, gdy podajemy hasło otwierające archiwum
            //to odbezpieczamy je również
            if (Passwords.IsNotNull() && Passwords.Where(x => x.FileName == FilePath).Any())
            {
                using (var ctrl = new ZipxFile(FilePath, false))
                {
                    var pass = Passwords.Where(x => x.FileName == FilePath).First().Password;
                    if (password.IsNotNull() && password.Equals(pass))
                    {
                        ctrl.UnprotectFile(password);
                        Passwords.Where(x => x.FileName == FilePath).ToList().ForEach(x => Passwords.Remove(x));
                        return;
                    }

                    if (password.IsNotNull() && !password.Equals(pass))
                    {
                        throw new Exception("Nieprawidłowe hasło!");
                    }

                    ctrl.UnprotectFile(pass);
                    Passwords.Where(x => x.FileName == FilePath).ToList().ForEach(x => Passwords.Remove(x));
                }
            }
        }

        /// <summary>
        /// Zabezpiecza obecnie otwarty plik hasłem
        /// </summary>
        /// <param name="password">Zabezpieczające hasło</param>
        /// <param name="inputPasswordMethod">Metoda obsługująca wprowadzenie hasła</param>
        public void ProtectFile(string password, PasswordNeededEventHandler inputPasswordMethod = null)
        {
            // Protects the archive through a separately opened controller, then records the path
            // and password pair in the static list so that IsProtected and UnprotectFile can find
            // it later.
            using (var ctrl = ZipxController.Open(FilePath, false, false))
            {
                if (InputPasswordNeeded.IsNotNull())
                    InputPasswordNeeded += inputPasswordMethod;
                
                ctrl.ProtectFile(password);
                Passwords.Add(new ZipxWithPassword() { FileName = FilePath, Password = password });
            }
        }

        /// <summary>
        /// Usuwa załączniki
        /// </summary>
        public void RemoveAttachments()
        {
            // Only binary attachments are removed. They are resolved at the package root and
            // deleted both locally and from the archive, unless the path falls outside the working
            // directory. The relations file itself is left as it is.
            foreach (var item in this.GetConfigFile<InternalRelations>())
            {
                if (item.RelationType == Package.Properties.RelationsElements.InternalRelationType.AttachmentBinary)
                {
                    var file = new ZipxFileInfo(item.FileName);
                    if (IsPathInside(Directory, GetFilePath(file)))
                    {
                        this.FileDelete(file, true);
                    }
                }
            }
        }

        /// <summary>
        /// Zwraca listę wszystkich plików, których nazwa pasuje do wzorca jeżeli takowych nie ma,
        /// zwraca listę pasujących plików dopasowanych przy pomocy wyrażeń regularnych. 
        /// W przypadku braku zgodności zwraca pustą listę
        /// </summary>
        /// <param name="pattern">Wzorzec (nazwa pliku lub wyrażenie regularne), z którym mają zostać dopasowane inne pliki</param>
        /// <param name="returnFullPath">Określa czy ma zostać zwrócona pełna ścieżka</param>
        /// <returns>Lista nazw plików w postaci rodzaju wewnętrznego </returns>
        public IEnumerable<string> GetFileNames(string pattern, bool returnFullPath = false)
        {
            // Works in two phases. First it takes files whose full path ends with a backslash plus
            // the pattern, so an exact name or a trailing relative path such as Content\a.xml
            // matches. Only when that finds nothing is the pattern used as a regex on bare file
            // names. An invalid regex leaves the list empty. Relative results have the directory
            // prefix removed.
            List<string> suitableFiles = new List<string>();

            string directory = Directory;

            // The trailing backslash makes the prefix removal below also strip the separator, so
            // "<dir>\Content\a.xml" becomes "Content\a.xml" rather than "\Content\a.xml".
            if (directory.EndsWith("\\") == false)
                directory += "\\";

            string[] files = System.IO.Directory.GetFiles(directory, "*.*", SearchOption.AllDirectories);

            foreach (string item in files)
            {
                if (item.EndsWith("\\" + pattern))
                {
                    if (returnFullPath)
                        suitableFiles.Add(item);
                    else
                        suitableFiles.Add(item.Replace(directory, string.Empty));
                }
            }

            if (suitableFiles.Count > 0)
                return suitableFiles;

            try
            {
                Regex rg = new Regex(pattern);

                foreach (var file in files)
                {
                    if (rg.IsMatch(file.FileGetName()))
                    {
                        if (returnFullPath)
                            suitableFiles.Add(file);
                        else
                            suitableFiles.Add(file.Replace(directory, string.Empty));
                    }
                }
            }
            catch { }

            return suitableFiles;
        }

        /// <summary>
        /// Zwraca wewnętrzną ścieżkę danego pliku roboczego.
        /// </summary>
        /// <param name="fileName">Nazwa pliku.</param>
        /// <param name="returnFullPath">Jeżeli <see cref="false"/>: zwraca wewnętrzną ścieżke do pliku roboczego (tzw. relatywną). <para />
        /// Jeżeli <see cref="true"/>: zwraca bezwględną ścieżkę do pliku roboczego (tzw. absolutną)
        /// </param>
        /// <returns>Ścieżka pliku roboczego.</returns>
        public string GetFilePath(string fileName, bool returnFullPath = true)
        {
            // First match of the two-phase search, or null when nothing matches. Paths are
            // absolute by default.
            return this.GetFileNames(fileName, returnFullPath).FirstOrDefault();
        }

        public string GetFilePath(ZipxFileInfo internalPath)
        {
            // Combines the path without checking that the file exists.
            return Path.Combine(Directory, internalPath.Path);
        }

        public IEnumerable<string> GetImagesList()
        {
            // Matches Zalacznik followed by a GUID in hex groups of 8-4-4-4-12 and a three- or
            // four-letter extension.
            string pattern = @"^Zalacznik([0-9a-fA-F]){8}(-([0-9a-fA-F]){4}){3}-([0-9a-fA-F]){12}\.([a-zA-Z]){3,4}";
            return GetFileNames(pattern);
        }

        /// <summary>
        /// Dodaje dany plik do zipxa, lub nadpisuje, jeżeli on już istnieje.
        /// </summary>
        /// <param name="internalPath">Wewnętrzna ścieżka w zipxie, pod którą ma być zapisany plik</param>
        /// <param name="fileData">Dane pliku</param>
        /// <param name="comment">Komentarz do pliku</param>
        private bool AppendFileToZipx(string internalPath, byte[] fileData, string comment = null)
        {
            // Adds or overwrites the entry directly in the archive at FilePath using the current
            // Password. It returns false when the path is empty or the data is null.
            if (internalPath.IsNotNullOrEmpty() && fileData.IsNotNull())
            {
                ArchiveHelper.AppendFile(FilePath, internalPath, fileData, comment, true, Password);
                return true;
            }
            return false;
        }

        private bool AppendFileToZipx(ZipxFileInfo internalPath, byte[] fileData, string comment = null)
        {
            return AppendFileToZipx(internalPath.Path, fileData, comment);
        }

        /// <summary>
        /// Sprawdza, czy ścieżka wskazuje na miejsce wewnątrz podanego katalogu
        /// </summary>
        private static bool IsPathInside(string baseDirectory, string path)
        {
            // Both paths are normalised with GetFullPath, so ".." segments are resolved before the
            // check. The trailing separator stops sibling folders from matching: a base of "w"
            // does not accept "w2\x". The comparison ignores case, and any path error returns
            // false.
            try
            {
                var basePath = Path.GetFullPath(baseDirectory);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    basePath += Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        private string ReadXmlRootAttribute(string attributeName)
        {
            // Reads only up to the first element, the root, without loading the whole document.
            // The result is null when that attribute is absent, and an empty string when there is
            // no data, no element or the XML cannot be read.
            try
            {
                byte[] fileData = GetXmlData();
                if (fileData != null)
                {
                    using (MemoryStream ms2 = new MemoryStream(fileData))
                    {
                        using (XmlReader rd = XmlReader.Create(ms2, new XmlReaderSettings()))
                        {
                            while (rd.Read())
                            {
                                if (rd.NodeType == XmlNodeType.Element)
                                {
                                    return rd.GetAttribute(attributeName);
                                }
                            }
                        }
                    }
                }

            }
            catch { }

            return string.Empty;
        }

        private bool HasXmlElement(params string[] elementNames)
        {
            string xml = GetFileText(ZipxFiles.XML);

            if (xml.IsNotNullOrEmpty())
            {
                List<string> tagsToBeCheckingAgainst = new List<string>();

                foreach (var tag in elementNames)
                {
                    // Builds closing-tag strings such as "</uzasadnienie>" and returns true if the
                    // text contains any one of them.
                    tagsToBeCheckingAgainst.Add("</" + tag + ">");
                }

                return xml.ContainsInTable(false, tagsToBeCheckingAgainst.ToArray());
            }

            return false;
        }

        private int GetXmlElementCount(params string[] elementNames)
        {
            int count = 0;

            string xml = GetFileText(ZipxFiles.XML);

            if (xml.IsNotNullOrEmpty())
            {
                List<string> tagsToBeCheckingAgainst = new List<string>();

                foreach (var tag in elementNames)
                {
                    // The escaped angle brackets match literal characters, and each pattern's
                    // matches are added to the total.
                    tagsToBeCheckingAgainst.Add(@"\</" + tag + @"\>");
                }

                foreach (var item in tagsToBeCheckingAgainst)
                {
                    count += Regex.Matches(xml, item).Count;
                }
            }

            return count;
        }

        /// <summary>
        /// Releases nothing: the working directory and the archive stay on disk. ClearAll removes
        /// the directory.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Zapisuje osadzony plik zipx aktu o podanym identyfikatorze pod wskazaną ścieżką i otwiera go.
        /// </summary>
        /// <returns>Metoda zwraca null, jeżeli plik nie został zapisany.</returns>
        public IZipxFileController GetUnifiedZipx(int sollalorLegalActId, string destFilePath = null)
        {
            // Without a destination, a uniquely named file in the temp folder is used.
            if (string.IsNullOrEmpty(destFilePath))
            {
                destFilePath = Path.Combine(Path.GetTempPath(), CommonSharedStringExtensions.GenerateId(string.Empty) + ".zipx");
            }

            // The embedded package is stored in Content as "U.<id>.zipx", so id 42 is read from
            // "U.42.zipx".
            SaveAs(ZipxFiles.GetContentFilePath("U." + sollalorLegalActId.ToString() + ".zipx"), destFilePath);

            // Opened without validation. The method returns null when nothing exists at the
            // destination.
            if (destFilePath.FileExists())
                return ZipxFileController.Open(destFilePath, null, validate: false);
            return null;
        }
    }
}
