/*
 * Builds the request's data page: three text editors above a top-down file list whose last row is
 * always the empty row for adding files. Edits, added or deleted files and a chosen case all raise
 * Modified. LoadData either resets the page for a new request type or restores it from a zip
 * package, extracting the attachments to a fresh temporary folder. GetXml assembles the document
 * from the fields, the configured sender, an addressee picked by BaseRequestType and each file
 * control's own XML. CreatePackage zips that document with the files still on disk. Both GetXml
 * and CreatePackage use the controller properties, so a LoadData overload must set those first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using Ionic.Zip;
using Solmeren.Common.Attributes;
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.RequestPdf.Services;
using Solmeren.OfficeMailbox.RequestPdf.Services.ModelGenerators;
using CommonShared.Extensions;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;

namespace Legislator.ePUAP.UI.Controls
{
    /// <summary>
    /// The wizard's data page: the request's case mark, text and statement, and its files (a control for each,
    /// added through the empty file row at the end). It writes the request document (Wniosek.xml: the sender from
    /// the configuration's default institution, the addressee from the mailbox, the files as attachments), packs
    /// it with the files (Dokumenty/Wniosek/) and renders its PDF; it reads such a package back.
    /// </summary>
    public class FormControl : XtraUserControl
    {
        /// <summary>
        /// CreatePackage writes the document under this entry path and the package-reading LoadData
        /// reads it from the same path, so both sides depend on this value.
        /// </summary>
        public const string REQUEST_ENTRY = "Dokumenty/Wniosek/Wniosek.xml";
        /// <summary>
        /// Attachments are stored flat under this prefix by file name only, and LoadData reads them
        /// back as this prefix plus the attachment's nazwaPliku attribute.
        /// </summary>
        private const string DIRECTORY = "Dokumenty/Wniosek/";

        /// <summary>
        /// GetXml declares each of these namespaces under its prefix on the root, and LoadData
        /// finds meta and str elements through them, so changing one stops packages written earlier
        /// from being read.
        /// </summary>
        private static readonly XNamespace wnio = "http://crd.gov.pl/wzor/2010/01/26/304/";
        private static readonly XNamespace meta = "http://crd.gov.pl/xml/schematy/meta/2009/11/16/";
        private static readonly XNamespace str = "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/";
        private static readonly XNamespace adr = "http://crd.gov.pl/xml/schematy/adres/2009/11/09/";
        private static readonly XNamespace inst = "http://crd.gov.pl/xml/schematy/instytucja/2009/11/16/";

        private readonly TextEdit txtCaseMark = new TextEdit { Width = 600 };
        private readonly MemoEdit txtInformation = new MemoEdit { Width = 600, Height = 70 };
        private readonly MemoEdit txtComment = new MemoEdit { Width = 600, Height = 50 };
        /// <summary>
        /// Holds one control per file plus emptyFile, which AddFileControl keeps as the last child;
        /// the order of the children here is the order of attachments and groups in GetXml.
        /// </summary>
        private readonly FlowLayoutPanel files = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
        /// <summary>
        /// ClearFiles recreates this row with the RequestType and IsSupervisionRedirected current
        /// at that moment.
        /// </summary>
        private FileEmptyControl emptyFile;

        public FormControl()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(10) };
            panel.Controls.Add(new LabelControl { Text = "Znak sprawy:", AutoSize = true });
            panel.Controls.Add(txtCaseMark);
            panel.Controls.Add(new LabelControl { Text = "Treść wniosku:", AutoSize = true });
            panel.Controls.Add(txtInformation);
            panel.Controls.Add(new LabelControl { Text = "Oświadczenie:", AutoSize = true });
            panel.Controls.Add(txtComment);
            panel.Controls.Add(new LabelControl { Text = "Pliki wniosku:", AutoSize = true });
            panel.Controls.Add(files);
            Controls.Add(panel);
            // MemoEdit derives from TextEdit, so one array covers all three editors; every edit is
            // forwarded to Modified.
            foreach (var edit in new TextEdit[] { txtCaseMark, txtInformation, txtComment })
            {
                edit.EditValueChanged += (sender, e) => OnModified(sender, e);
            }
        }

        public event EventHandler Modified;

        public RequestTypes RequestType { get; set; }
        public BaseRequestTypes BaseRequestType { get; set; }
        public bool IsSupervisionRedirected { get; set; }
        public IMessageBoxControllerSingleton MessageBoxController { get; set; }
        public IOfficeMailboxHelperControllerSingleton OfficeMailboxController { get; set; }

        /// <summary>The mailbox's case the request goes to; given by the mailbox when the package is first made.</summary>
        public int? IssueId { get; set; }

        public string CaseMark { get => txtCaseMark.Text; set => txtCaseMark.Text = value; }
        public string Concerns { get => txtInformation.Text; set => txtInformation.Text = value; }
        public string Comment { get => txtComment.Text; set => txtComment.Text = value; }

        /// <summary>
        /// A new request of the type: empty fields, the type's standard text, no files but those given before its form
        /// was chosen (a request started with documents is a BlankRequest until then).
        /// </summary>
        public void LoadData(BaseRequestTypes baseRequestType, RequestTypes requestType, IMessageBoxControllerSingleton messageBoxController, IOfficeMailboxHelperControllerSingleton officeMailboxController)
        {
            // Files survive the reset only when the current request is a BlankRequest. The names
            // are read here, before RequestType changes and before ClearFiles empties the panel,
            // which is why this line comes first.
            var documents = RequestType == RequestTypes.BlankRequest ? GetFileControls().Select(x => x.FileName).ToList() : new List<string>();
            MessageBoxController = messageBoxController;
            OfficeMailboxController = officeMailboxController;
            BaseRequestType = baseRequestType;
            RequestType = requestType;
            IssueId = null;
            CaseMark = string.Empty;
            Comment = string.Empty;
            // The new type's standard text, or empty when the type has no variables.
            Concerns = requestType.GetMineroRequestVariables()?.Text ?? string.Empty;
            // Runs after RequestType is set, so the new empty row and the files re-added below are
            // built for the new type.
            ClearFiles();
            documents.ForEach(x => AppendFile(x));
        }

        /// <summary>
        /// A request package saved before: its document and its files, which are taken out to a temporary folder.
        /// </summary>
        public void LoadData(string fileName, IMessageBoxControllerSingleton messageBoxController, IOfficeMailboxHelperControllerSingleton officeMailboxController)
        {
            MessageBoxController = messageBoxController;
            OfficeMailboxController = officeMailboxController;
            var xml = ArchiveHelper.GetFileData(fileName, REQUEST_ENTRY).ToXElement();
            // Gives the value of the first meta:Identyfikator whose typIdentyfikatora equals the
            // argument, or null; GetXml writes two such elements, Symbol and Nr wniosku.
            string Identifier(string type) => xml.Descendants(meta + "Identyfikator").FirstOrDefault(x => (string)x.Attribute("typIdentyfikatora") == type)?.Value;

            // Must be set before ClearFiles and AppendFile below, because both pass it to the
            // controls they create.
            RequestType = Identifier("Symbol").GetEnumBySymbol<RequestTypes>();
            // The document does not store the base type, so it is derived from the request type,
            // with Other as the fallback.
            BaseRequestType = RequestType.GetMineroRequestVariables()?.BaseType ?? BaseRequestTypes.Other;
            // GetXml writes an empty CID when there is no case. TryParse then fails and IssueId
            // stays null, so CreatePackage will ask the mailbox for a new case.
            IssueId = int.TryParse(xml.Descendants(str + "CID").FirstOrDefault()?.Value, out int id) ? id : (int?)null;
            CaseMark = Identifier("Nr wniosku");
            Concerns = xml.Descendants(str + "Informacja").FirstOrDefault()?.Value;
            Comment = xml.Descendants(str + "Oswiadczenie").FirstOrDefault()?.Value;

            ClearFiles();
            // Each load gets its own generated folder, so attachments with the same names from
            // another package do not overwrite one another.
            var directory = Path.Combine(Path.GetTempPath(), "Legislator", string.Empty.GenerateId());
            Directory.CreateDirectory(directory);
            foreach (var attachment in xml.Descendants(str + "Zalacznik"))
            {
                // For this request type, attachments are not extracted: each becomes a
                // RejectFileControl built from its XML element.
                if (RequestType == RequestTypes.AN_F_W_A_N)
                {
                    AddFileControl(new RejectFileControl(attachment));
                    continue;
                }
                string name = (string)attachment.Attribute("nazwaPliku");
                // GetFileName drops any folder part so the file lands inside directory; the
                // archive entry is still read by the full name.
                string path = Path.Combine(directory, Path.GetFileName(name));
                File.WriteAllBytes(path, ArchiveHelper.GetFileData(fileName, DIRECTORY + name));
                var control = AppendFile(path);
                // AttachmentNr is optional; without a parseable value the control keeps the number
                // it got when it was created.
                if (int.TryParse((string)attachment.Attribute("AttachmentNr"), out int number))
                {
                    control.AttachmentNo = number;
                }
            }
        }

        /// <summary>
        /// Adds a file of the request: a .zipx act, else any other document (a PDF).
        /// </summary>
        internal IFileControl AppendFile(string fileName)
        {
            // Only a .zipx extension, in any letter case, picks ZipxFileControl; every other file
            // becomes a PdfFileControl.
            IFileControl control = fileName.FileGetExt(false).Equals(".zipx", StringComparison.OrdinalIgnoreCase)
                ? (IFileControl)new ZipxFileControl(fileName, RequestType)
                : new PdfFileControl(fileName, RequestType, IsSupervisionRedirected);
            AddFileControl(control);
            return control;
        }

        /// <summary>
        /// A copied list in panel order, so callers may change the panel while they iterate over
        /// it.
        /// </summary>
        internal IEnumerable<IFileControl> GetFileControls() => files.Controls.OfType<IFileControl>().ToList();

        /// <summary>
        /// The request document: its description (date, symbol, case mark, case), the sender and the addressee,
        /// and its text with the files as attachments.
        /// </summary>
        public XElement GetXml()
        {
            // Dereferences MessageBoxController, so a LoadData overload must have run before this.
            var sender = MessageBoxController.LogFileController.ConfigFileController.ConfigFile.Institutions.GetDefault();
            var addressee = BaseRequestType == BaseRequestTypes.RIO ? OfficeMailboxController.GetRIOInstitution() : OfficeMailboxController.GetDefaultRecipient();
            // The files' groups: each main document (number 0) opens one, named by its act's id, and the
            // attachments after it join it, as the wizard's tree hangs them.
            string group = string.Empty.GenerateId();
            foreach (var file in GetFileControls())
            {
                // Example: files A(0, Tag "x"), B(1), C(0, no Tag, no group), D(2). A opens group
                // "x" and B joins it; C opens a newly generated id g and D joins g. A file that
                // already has a FileGroupId keeps it, and files before any main document share the
                // id generated above.
                if (file.AttachmentNo == 0) group = file.Tag?.ToString() ?? file.FileGroupId ?? string.Empty.GenerateId();
                file.FileGroupId = file.FileGroupId ?? group;
            }
            var content = new XElement(wnio + "TrescDokumentu", new XAttribute("wersja", "2"),
                new XElement(str + "Informacja", Concerns ?? string.Empty));
            // The statement is written only when it is non-empty; LoadData then reads Comment back
            // as null.
            if (Comment.IsNotNullOrEmpty())
            {
                content.Add(new XElement(str + "Oswiadczenie", Comment));
            }
            // The Zalaczniki element is always written, even with no files, and each control
            // writes its own entry.
            content.Add(new XElement(str + "Zalaczniki", GetFileControls().Select(x => x.GetXml())));

            // The date holds only the local day, and CID holds the case id or an empty string.
            return new XElement(wnio + "Dokument",
                new XAttribute(XNamespace.Xmlns + "wnio", wnio), new XAttribute(XNamespace.Xmlns + "meta", meta),
                new XAttribute(XNamespace.Xmlns + "str", str), new XAttribute(XNamespace.Xmlns + "adr", adr),
                new XAttribute(XNamespace.Xmlns + "inst", inst),
                new XElement(wnio + "OpisDokumentu",
                    new XElement(meta + "Data", new XAttribute("typDaty", "stworzony"), new XElement(meta + "Czas", DateTime.Now.ToString("yyyy-MM-dd"))),
                    new XElement(meta + "Identyfikator", new XAttribute("typIdentyfikatora", "Symbol"), RequestType.GetSymbolValue()),
                    new XElement(meta + "Identyfikator", new XAttribute("typIdentyfikatora", "Nr wniosku"), CaseMark ?? string.Empty),
                    new XElement(str + "CID", IssueId?.ToString() ?? string.Empty)),
                new XElement(wnio + "DaneDokumentu",
                    new XElement(str + "Naglowek", new XElement(str + "NazwaDokumentu", RequestType.GetDescription())),
                    new XElement(str + "Nadawcy", Subject(sender)),
                    new XElement(str + "Adresaci", Subject(addressee))),
                content);
        }

        /// <summary>
        /// Writes the package (the document and its files under Dokumenty/Wniosek) and gives its path; the mailbox
        /// is first asked for a case when the request has none.
        /// </summary>
        public string CreatePackage(string fileName = null)
        {
            // A case is created only once per request; the id is kept afterwards, and GetXml below
            // writes it into CID, so this must come first.
            if (!IssueId.HasValue)
            {
                IssueId = OfficeMailboxController.CreateIssue();
            }
            // The document is built before the target is deleted, so a failure here leaves an
            // existing file in place.
            var xml = GetXml();
            if (fileName.IsNullOrEmpty())
            {
                var directory = Path.Combine(Path.GetTempPath(), "Legislator");
                Directory.CreateDirectory(directory);
                fileName = Path.Combine(directory, string.Empty.GenerateId() + ".zip");
            }
            // ZipArchiveMode.Create needs a file that does not yet exist; File.Delete does nothing
            // when the file is absent.
            File.Delete(fileName);
            using (var zip = System.IO.Compression.ZipFile.Open(fileName, ZipArchiveMode.Create))
            {
                using (var stream = zip.CreateEntry(REQUEST_ENTRY).Open())
                {
                    xml.Save(stream);
                }
                // Files missing from disk are skipped. Each file is stored by its name alone under
                // DIRECTORY, where LoadData finds it through the attachment's nazwaPliku.
                foreach (var file in GetFileControls().Where(x => x.FileName.FileExists()))
                {
                    zip.CreateEntryFromFile(file.FileName, DIRECTORY + file.FileName.FileGetName());
                }
            }
            return fileName;
        }

        /// <summary>
        /// The request as a PDF (070), the signature data left out when asked.
        /// </summary>
        public byte[] GenerateRequestPdf(XElement requestXml, bool hideSignatureData)
        {
            // Builds the model from the document first, then renders that model to PDF bytes.
            var model = new PdfModelGeneratorService().GenerateRequestPdf(requestXml, hideSignatureData);
            return new PdfServiceController().GenerateRequestPdf(model);
        }

        private static XElement Subject(InstitutionData institution)
        {
            // With no institution, the subject element is written empty.
            if (institution.IsNull())
            {
                return new XElement(meta + "Podmiot");
            }
            // A missing address or district falls back to a default, and null text to an empty
            // string, so every element is always written.
            var address = institution.GetDefaultAddress() ?? new InstitutionAddressData();
            var district = institution.DistrictType ?? new DistrictType().Default;
            return new XElement(meta + "Podmiot",
                new XElement(inst + "Instytucja",
                    new XElement(inst + "IdInstytucji", new XElement(inst + "NIP", institution.TaxId ?? string.Empty)),
                    new XElement(inst + "NazwaInstytucji", institution.Name ?? string.Empty),
                    new XElement(adr + "Adres",
                        new XElement(adr + "KodPocztowy", address.PostCode ?? string.Empty),
                        new XElement(adr + "Poczta", address.Post ?? string.Empty),
                        new XElement(adr + "Miejscowosc", address.City ?? string.Empty),
                        new XElement(adr + "Ulica", new XAttribute("rodzajUlicy", address.StreetSymbol ?? string.Empty), address.Street ?? string.Empty),
                        new XElement(adr + "Budynek", address.BuildingNumber ?? string.Empty),
                        new XElement(adr + "Lokal", address.FlatNumber ?? string.Empty)),
                    new XElement(inst + "Email", institution.Email ?? string.Empty),
                    new XElement(inst + "TypInstytucji", new XAttribute("ID", district.Id), new XAttribute("Nazwa", district.Name ?? string.Empty),
                        new XAttribute("Description", district.Description ?? string.Empty))));
        }

        private void ClearFiles()
        {
            // Also removes the old empty row; a new one is made each time with the current
            // settings.
            files.Controls.Clear();
            emptyFile = new FileEmptyControl(RequestType) { IsSupervisionRedirected = IsSupervisionRedirected };
            emptyFile.FileChoosen += (sender, fileName) =>
            {
                AppendFile(fileName);
                OnModified(sender, EventArgs.Empty);
            };
            // Choosing a case sets its id and mark and adds its attachments as RejectFileControls,
            // and the files already listed stay.
            emptyFile.IssuseChoosen += (sender, issue) =>
            {
                IssueId = issue.Id;
                CaseMark = issue.IssueNumber;
                foreach (var attachment in issue.Attachments)
                {
                    AddFileControl(new RejectFileControl(attachment));
                }
                OnModified(sender, EventArgs.Empty);
            };
            files.Controls.Add(emptyFile);
        }

        private void AddFileControl(IFileControl control)
        {
            control.Modified += OnModified;
            // Deleting removes the control from the panel, so it drops out of GetXml and
            // CreatePackage.
            control.DeleteButtonClicked += (sender, e) =>
            {
                files.Controls.Remove(control as Control);
                OnModified(sender, e);
            };
            // A control takes the page's setting at the moment it is added; later changes to the
            // property do not reach controls already shown.
            control.IsSupervisionRedirected = IsSupervisionRedirected;
            files.Controls.Add(control as Control);
            // Moves emptyFile back to the end after each addition, so the empty row stays last.
            files.Controls.SetChildIndex(emptyFile, files.Controls.Count - 1);
        }

        /// <summary>
        /// The sender passed on is the editor or file control that changed, not this page.
        /// </summary>
        private void OnModified(object sender, EventArgs e) => Modified?.Invoke(sender, e);
    }
}
