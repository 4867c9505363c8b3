using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using VELVENEX.UI.CommandLine.Model;

namespace VELVENEX.UI.CommandLine.PrivateModel
{
    /// <summary>
    /// The in-memory form of a command file. GetXml and the XElement constructor must stay in step:
    /// every element written is read back by name.
    /// </summary>
    class CommandLineFile : ICommandLineFile, IDisposable
    {
        #region Buldery
        public CommandLineFile()
        {
            // The lists start empty so LoadXml and callers can append without null checks.
            FilesToPublish = new List<string>();
            FilesToOpen = new List<string>();
            IsClosed = false;
            // MinValue stands for a date that is not set. It is still written out by GetXml, and
            // LoadXml requires ModifiedDate to be present.
            ClosingDate = DateTime.MinValue;
            ModifiedDate = DateTime.MinValue;
        }

        /// <summary>
        /// A null element leaves the defaults from the parameterless constructor in place.
        /// </summary>
        public CommandLineFile(XElement xml) : this()
        {
            LoadXml(xml);
        }
        #endregion

        #region Właściwosci
        /// <summary>
        /// Ścieżka preferowanego pliku
        /// </summary>
        public string PrefferedFilePath { get; set; }

        /// <summary>
        /// Ścieżka istniejącego pliku
        /// </summary>
        public string ExistingFilePath { get; set; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik
        /// </summary>
        public bool CreateNewFile { get; set; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik KRBelteTo
        /// </summary>
        public bool CreateNewMagicFile { get; set; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik noweli
        /// </summary>
        public bool CreateNewAmendmentFile { get; set; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik konsolidacji tekstu aktu prawnego
        /// </summary>
        public bool CreateNewConsolidationFile { get; set; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik noweli korzystający z funkcji zmian w dokumencie
        /// </summary>
        public bool CreateNewAmendmentFileWithTrackingChangesMode { get; set; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik poprawki technicznej
        /// </summary>
        public bool CreateNewTechnicalAmandmentFile { get; set; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik na podstawie istniejącego
        /// </summary>
        public bool CreateNewFileBasedOnExisting { get; set; }

        /// <summary>
        /// Properta określa czy należy utworzyć nowy plik przekonwertowany na magiczny
        /// </summary>
        public bool ConvertToLegislatorMagicFile { get; set; }

        /// <summary>
        /// Properta określa czy należy otworzyć plik. Jeśli PrefferedFilePath jest wskazany,
        /// wtedy plik zostanie zapisany pod tą ścieżką i otworzony w trybie odczytu i zapisu.
        /// Jeśli PrefferedFilePath nie jest wskazany, wtedy plik zostanie otworzony w trybie
        /// odczytu i zapisu, a po zakończeniu działania aplikacji, użytkownik zostanie
        /// poproszony o lokalizację pliku.
        /// </summary>
        public bool OpenFile { get; set; }

        /// <summary>
        /// Properta określa czy należy otworzyć kreator MINERO
        /// </summary>
        public bool OpenMineroWizard { get; set; }

        /// <summary>
        /// Properta określa czy należy otworzyć SOLLALOR Managera
        /// </summary>
        public bool OpenSollalorManager { get; set; }

        /// <summary>
        /// Properta określa czy analizowany dokument należy opublikować w SOLLALOR, a następnie zamknąć aplikację Legislator
        /// </summary>
        public bool PublishInSollalor { get; set; }

        /// <summary>
        /// Properta określa czy należy podpisać akt prawny
        /// </summary>
        public bool SignDocument { get; set; }

        /// <summary>
        /// Properta określa czy należy zablokować akt prawny
        /// </summary>
        public bool BlockDocument { get; set; }

        /// <summary>
        /// Data ostatniej modyfikacji pliku wiersza poleceń
        /// </summary>
        public DateTime ModifiedDate { get; set; }

        /// <summary>
        /// Data zakończenia przetwarzania
        /// </summary>
        public DateTime ClosingDate { get; set; }

        /// <summary>
        /// Determinuje czy plik jest zamknięty do zapisu
        /// </summary>
        public bool IsClosed { get; set; }

        /// <summary>
        /// Properta określa czy należy utworzyć plik PDF
        /// </summary>
        public bool CreatePdf { get; set; }

        /// <summary>
        /// Properta określa czy należy utworzyć plik HTML
        /// </summary>
        public bool CreateHtml { get; set; }

        /// <summary>
        /// Properta określa czy należy utworzyć plik ESD z zestawem plików do publikacji
        /// </summary>
        public bool CreateRequest { get; set; }

        /// <summary>
        /// Properta określa czy należy otworzyć plik w trybie wyświetlania zmian
        /// </summary>
        public bool OpenFileInTrackingChangesMode { get; set; }

        /// <summary>
        /// Lista ścieżek plików, które należy opublikować w SOLLALOR
        /// </summary>
        public List<string> FilesToPublish { get; private set; }

        /// <summary>
        /// Właściwość określająca czy należy wyświetlić plik
        /// </summary>
        public bool ShowFile { get; set; }

        /// <summary>
        /// Numer dokumentu
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Data powstania dokumentu
        /// </summary>
        public DateTime DocumentDate { get; set; }

        /// <summary>
        /// Właściwość określająca tytuł dokumentu
        /// </summary>
        public string DocumentTitle { get; set; }

        /// <summary>
        /// Wersja aktu prawnego, pod którą należy opublikować skonsolidowany akt prawny
        /// </summary>
        public string LegalActId { get; set; }

        /// <summary>
        /// Nazwa użytkownika
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Lista ścieżek plików, które należy otworzyć
        /// </summary>
        public List<string> FilesToOpen { get; private set; }
        #endregion

        #region Metody publiczne
        
        /// <summary>
        /// Metoda zwraca element XML zawierający podstawowe informacje o obiekcie
        /// </summary>
        public XElement GetXml()
        {
            #region FilesToPublish
            XElement filesToPublish = new XElement("FilesToPublish");

            foreach (String filePath in FilesToPublish)
                filesToPublish.Add(new XElement("FileToPublish", new XText(filePath)));
            #endregion

            #region FilesToOpen
            XElement filesToOpen = new XElement("FilesToOpen");

            foreach (String filePath in FilesToOpen)
                filesToOpen.Add(new XElement("FileToOpen", new XText(filePath)));
            #endregion

            // Date and boolean values are written through LINQ to XML's XML formatting, which
            // LoadXml reads back with Convert. DocumentDate is written even when it was never set.
            return new XElement("CommandLineFile",
                new XAttribute("ModifiedDate", ModifiedDate),
                new XAttribute("ClosingDate", ClosingDate),
                new XAttribute("IsClosed", IsClosed),
                new XElement("PrefferedFilePath", PrefferedFilePath),
                new XElement("ExistingFilePath", ExistingFilePath),
                new XElement("CreateNewFile", CreateNewFile),
                new XElement("CreateNewMagicFile", CreateNewMagicFile),
                new XElement("CreateNewAmendmentFile", CreateNewAmendmentFile),
                new XElement("CreateNewConsolidationFile", CreateNewConsolidationFile),
                new XElement("CreateNewAmendmentFileWithTrackingChangesMode", CreateNewAmendmentFileWithTrackingChangesMode),
                new XElement("CreateNewTechnicalAmandmentFile", CreateNewTechnicalAmandmentFile),
                new XElement("CreateNewFileBasedOnExisting", CreateNewFileBasedOnExisting),
                new XElement("ConvertToLegislatorMagicFile", ConvertToLegislatorMagicFile),
                new XElement("OpenFile", OpenFile),
                new XElement("OpenMineroWizard", OpenMineroWizard),
                new XElement("OpenSollalorManager", OpenSollalorManager),
                new XElement("PublishInSollalor", PublishInSollalor),
                new XElement("SignDocument", SignDocument),
                new XElement("BlockDocument", BlockDocument),
                new XElement("CreatePdf", CreatePdf),
                new XElement("CreateHtml", CreateHtml),
                new XElement("CreateRequest", CreateRequest),
                new XElement("OpenFileInTrackingChangesMode", OpenFileInTrackingChangesMode),
                new XElement("ShowFile", ShowFile),
                new XElement("DocumentNumber", DocumentNumber),
                new XElement("DocumentDate", DocumentDate),
                new XElement("DocumentTitle", DocumentTitle),
                new XElement("LegalActId", LegalActId),
                new XElement("UserId", UserId),
                filesToPublish,
                filesToOpen
                );
        }
        #endregion

        #region Metody prywatne
        /// <summary>
        /// Metoda lokalnego ładowania wiersza poleceń z elementu Xml
        /// </summary>
        private void LoadXml(XElement xml)
        {
            try
            {
                if (xml != null)
                {
                    // Only the local name is checked, so a root element in any namespace is
                    // accepted. The element lookups below use names without a namespace.
                    if (xml.Name.LocalName != "CommandLineFile")
                        throw new Exception("Wskazany plik XML nie jest plikiem wiersza poleceń programu Legislator!");

                    // ModifiedDate is required. ClosingDate and IsClosed are optional and keep
                    // their defaults when missing, so the order of these checks matters only for
                    // the error raised.
                    ModifiedDate = Convert.ToDateTime(xml.Attribute("ModifiedDate").Value);

                    if (xml.Attribute("ClosingDate") != null)
                        ClosingDate = Convert.ToDateTime(xml.Attribute("ClosingDate").Value);

                    if (xml.Attribute("IsClosed") != null)
                        IsClosed = Convert.ToBoolean(xml.Attribute("IsClosed").Value);

                    // These elements are required: a missing one causes a NullReferenceException,
                    // and a value that is not a boolean causes a FormatException. Both are wrapped
                    // below. Paths are trimmed, so an empty element gives an empty string, not
                    // null.
                    PrefferedFilePath = xml.Element("PrefferedFilePath").Value.Trim();
                    ExistingFilePath = xml.Element("ExistingFilePath").Value.Trim();
                    CreateNewFile = Convert.ToBoolean(xml.Element("CreateNewFile").Value);
                    CreateNewMagicFile = Convert.ToBoolean(xml.Element("CreateNewMagicFile").Value);
                    CreateNewAmendmentFile = Convert.ToBoolean(xml.Element("CreateNewAmendmentFile").Value);
                    CreateNewConsolidationFile = Convert.ToBoolean(xml.Element("CreateNewConsolidationFile").Value);
                    CreateNewAmendmentFileWithTrackingChangesMode = Convert.ToBoolean(xml.Element("CreateNewAmendmentFileWithTrackingChangesMode").Value);
                    CreateNewTechnicalAmandmentFile = Convert.ToBoolean(xml.Element("CreateNewTechnicalAmandmentFile").Value);
                    CreateNewFileBasedOnExisting = Convert.ToBoolean(xml.Element("CreateNewFileBasedOnExisting").Value);
                    ConvertToLegislatorMagicFile = Convert.ToBoolean(xml.Element("ConvertToLegislatorMagicFile").Value);
                    OpenFile = Convert.ToBoolean(xml.Element("OpenFile").Value);
                    OpenMineroWizard = Convert.ToBoolean(xml.Element("OpenMineroWizard").Value);
                    OpenSollalorManager = Convert.ToBoolean(xml.Element("OpenSollalorManager").Value);
                    PublishInSollalor = Convert.ToBoolean(xml.Element("PublishInSollalor").Value);
                    SignDocument = Convert.ToBoolean(xml.Element("SignDocument").Value);
                    BlockDocument = Convert.ToBoolean(xml.Element("BlockDocument").Value);
                    CreatePdf = Convert.ToBoolean(xml.Element("CreatePdf").Value);
                    CreateHtml = Convert.ToBoolean(xml.Element("CreateHtml").Value);
                    CreateRequest = Convert.ToBoolean(xml.Element("CreateRequest").Value);
                    ShowFile = Convert.ToBoolean(xml.Element("ShowFile").Value);
                    OpenFileInTrackingChangesMode = Convert.ToBoolean(xml.Element("OpenFileInTrackingChangesMode").Value);

                    // These optional elements leave the property null, or DocumentDate at
                    // MinValue, when absent; present values are not trimmed.
                    if (xml.Element("DocumentNumber") != null)
                        DocumentNumber = xml.Element("DocumentNumber").Value;

                    if (xml.Element("DocumentDate") != null)
                        DocumentDate = Convert.ToDateTime(xml.Element("DocumentDate").Value);

                    if (xml.Element("DocumentTitle") != null)
                        DocumentTitle = xml.Element("DocumentTitle").Value;

                    if (xml.Element("LegalActId") != null)
                        LegalActId = xml.Element("LegalActId").Value;

                    if (xml.Element("UserId") != null)
                        UserId = xml.Element("UserId").Value;

                    XElement filesToPublish = xml.Element("FilesToPublish");

                    // All child elements are read whatever their names, and each value is trimmed.
                    // The lists are added to, not cleared, so loading twice duplicates entries.
                    if (filesToPublish != null)
                    {
                        foreach (XElement fileToPublish in filesToPublish.Elements())
                            FilesToPublish.Add(fileToPublish.Value.Trim());
                    }

                    XElement filesToOpen = xml.Element("FilesToOpen");

                    if (filesToOpen != null)
                    {
                        foreach (XElement fileToOpen in filesToOpen.Elements())
                            FilesToOpen.Add(fileToOpen.Value.Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                // Every loading failure, including the wrong root name, comes out as this one
                // exception, with the cause as the inner exception.
                throw new Exception("Niepoprawny plik wiersza poleceń!", ex);
            }
        }

        /// <summary>
        /// Metoda kopiuje plik otwarty z parametru pliku komendy do temp
        /// </summary>
        public void MoveExistingFileToTemp()
        {
            // Copies the file under a new Guid name, keeps the extension, and repoints
            // ExistingFilePath to the copy; the original file is left in place. File.Copy throws
            // if the Legislator subfolder of temp does not exist.
            if (!String.IsNullOrEmpty(ExistingFilePath))
            {
                string newFilePath = Path.Combine(Path.GetTempPath(), "Legislator", GenerateId() + Path.GetExtension(ExistingFilePath));
                File.Copy(ExistingFilePath, newFilePath);
                ExistingFilePath = newFilePath;
            }
        }

        /// <summary>
        /// Metoda usuwa z istniejącego pliku atrybut ReadOnly
        /// </summary>
        public void RemoveReadOnlyAttribute()
        {
            // Changes only the file at ExistingFilePath at the moment of the call, so calling it
            // after MoveExistingFileToTemp affects the temp copy. A missing file throws.
            if (!String.IsNullOrEmpty(ExistingFilePath))
            {
                FileAttributes attributes = File.GetAttributes(ExistingFilePath);

                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    attributes = RemoveAttribute(attributes, FileAttributes.ReadOnly);
                    File.SetAttributes(ExistingFilePath, attributes);
                }
            }
        }

        /// <summary>
        /// Metoda usuwa flagę 
        /// </summary>
        private FileAttributes RemoveAttribute(FileAttributes attributes, FileAttributes attributesToRemove)
        {
            // Clears only the given flags and keeps all the others.
            return attributes & ~attributesToRemove;
        }

        /// <summary>
        /// Metoda generuje unikatowy identyfikator
        /// </summary>
        public string GenerateId(int length = 0, bool toLower = false)
        {
            // Same rule as StringEx.GenerateId: a length below 1 or above 32 gives the full
            // 36-character Guid with hyphens.
            string guid = Guid.NewGuid().ToString().Replace("{", String.Empty).Replace("}", String.Empty).ToUpper().Trim();

            if (length < 1 || length > guid.Replace("-", string.Empty).Length)
                return toLower ? guid.ToLower() : guid;

            string result = guid.Replace("-", string.Empty).Substring(0, length);
            return toLower ? result.ToLower() : result;
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Holds no unmanaged resources; Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
