using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CommonShared.Extensions;
using DevExpress.XtraRichEdit;
using RichFormat = DevExpress.XtraRichEdit.DocumentFormat;
using Solmeren.CommonClasses.Networking;
using Solmeren.Security.Forms;
using Solmeren.Security.SBXML.Signing;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.UI.Forms;

namespace VELVENEX.UI
{
    /// <summary>
    /// The part of the API that acts on the editor's window, converts documents, signs, and talks to the user.
    /// </summary>
    public partial class LegislatorApiController
    {
        #region The document in the editor

        /// <summary>
        /// Runs the action on the editor's window thread; without an editor window in this process the document is
        /// opened in a new editor (VELVENEX.UI.exe) instead.
        /// </summary>
        private static void OnMainForm(Action<MainForm> action)
        {
            var form = MainForm.Current;
            if (form == null)
            {
                throw new InvalidOperationException("Edytor nie jest uruchomiony.");
            }
            if (form.InvokeRequired)
            {
                form.Invoke(action, form);
            }
            else
            {
                action(form);
            }
        }

        private static void OnActiveEditor(Action<EditorForm> action)
        {
            OnMainForm(form =>
            {
                var editor = form.ActiveEditor;
                if (editor == null)
                {
                    throw new InvalidOperationException("Brak otwartego dokumentu.");
                }
                action(editor);
            });
        }

        public void LoadZipxFile(string zipxFilePath)
        {
            if (MainForm.Current == null)
            {
                StartEditor("\"" + zipxFilePath + "\"");
                return;
            }
            OnMainForm(form => form.OpenFile(zipxFilePath));
        }

        public void FullSaveCurrentDocument()
        {
            OnActiveEditor(editor => editor.Save(true));
        }

        public void ReloadFootnotes()
        {
            OnActiveEditor(editor => editor.ReloadFootnotes());
        }

        public void AppendDocumentContent(string content, DocumentContentType contentType, DocumentPositionType position)
        {
            OnActiveEditor(editor => editor.AppendContent(content, contentType));
        }

        public void AppendDocumentBreak(DocumentBreakType breakType, DocumentPageKindType pageKind, bool landscape)
        {
            OnActiveEditor(editor => editor.AppendBreak(breakType, pageKind, landscape));
        }

        /// <summary>
        /// Starts the editor (VELVENEX.UI.exe beside this assembly) with the arguments.
        /// </summary>
        private static void StartEditor(string arguments)
        {
            string editor = Path.Combine(Path.GetDirectoryName(typeof(LegislatorApiController).Assembly.Location), LegislatorController.EDITOR_FILE_NAME);
            Process.Start(new ProcessStartInfo(editor, arguments) { UseShellExecute = false });
        }

        #endregion

        #region Conversions

        /// <summary>
        /// A package around an act's XML: its metric ("metryka") becomes the mark.
        /// </summary>
        public void CreateDocumentBasedOnXmlFile(string xmlFilePath, string zipxFilePath)
        {
            XElement act = XElement.Load(xmlFilePath);
            var mark = new Mark();
            mark.SetLegalActMark(act.Descendants().FirstOrDefault(x => x.Name.LocalName == "metryka"));
            CreatePackage(zipxFilePath, mark, act);
        }

        /// <summary>
        /// A new package with all the files of an existing one under a new id (044's SaveAllAs).
        /// </summary>
        public void CreateDocumentBasedOnExistingFile(string existingFilePath, string zipxFilePath)
        {
            ZipxFileController.SaveAllAs(existingFilePath, zipxFilePath);
        }

        /// <summary>
        /// A package made of another program's archive of an act (a LAPX file of the earlier editors, an EDAP ZIP): its
        /// configuration is completed with the editor's defaults (044's ConvertToZipx with 081's InternalFileCreator).
        /// </summary>
        public void CreateDocumentBasedOnArchiveFile(string archiveFilePath, string zipxFilePath)
        {
            var zipxConfigurationController = Legislator.DependencyInjection.DependencyInjectionController.Instance.GetInstance<Legislator.Configuration.Controllers.IZipxConfigurationControllerSingleton>();
            ZipxFileController.ConvertToZipx(archiveFilePath, zipxFilePath, new VELVENEX.Editor.Import.Legislator.InternalFileCreator(zipxConfigurationController));
        }

        /// <summary>
        /// The paragraphs of a Word document (.docx or .rtf) become the text of the package's act, under the package's
        /// metric (<see cref="CreateXmlBasedOnRtfFile"/>).
        /// </summary>
        public void AppendWordFileAsAct(string zipxFilePath, string wordFilePath)
        {
            string rtfFilePath = wordFilePath;
            if (!wordFilePath.EndsWith(".rtf", StringComparison.OrdinalIgnoreCase))
            {
                rtfFilePath = Path.Combine(GetDefaultTempDirectory(), Path.GetFileNameWithoutExtension(wordFilePath) + ".rtf");
                using (var server = new RichEditControl())
                {
                    server.LoadDocument(wordFilePath, RichFormat.OpenXml);
                    server.SaveDocument(rtfFilePath, RichFormat.Rtf);
                }
            }
            XElement act = CreateXmlBasedOnRtfFile(rtfFilePath, GetLegalActMetadata(zipxFilePath));
            WithZipx(zipxFilePath, zipx => zipx.Save(ZipxFiles.XML, act, true));
        }

        public void ConvertRtfFileToDocx(string rtfFilePath, string docxFilePath)
        {
            using (var server = new RichEditControl())
            {
                server.LoadDocument(rtfFilePath, RichFormat.Rtf);
                server.SaveDocument(docxFilePath, RichFormat.OpenXml);
            }
        }

        /// <summary>
        /// The act's skeleton for the metadata with the RTF's paragraphs as its text ("tekst" after the metric).
        /// </summary>
        public XElement CreateXmlBasedOnRtfFile(string rtfFilePath, ILegalActMetadata metadata)
        {
            var author = metadata.Authors?.FirstOrDefault();
            var mark = new Mark(metadata.Type.GetEnumByName<CommonShared.Enumerations.LegalActType>(), Solmeren.Common.LegalActXml.Enumerations.LegalActStatus.Project,
                metadata.Date, metadata.Number ?? string.Empty, author?.NameNominative ?? string.Empty, author?.NameGenetive ?? string.Empty, metadata.Title ?? string.Empty, true);
            XElement act = mark.GetEmptyLegalActWithNamespaces();
            using (var server = new RichEditControl())
            {
                server.LoadDocument(rtfFilePath, RichFormat.Rtf);
                foreach (string paragraph in server.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    act.Add(new XElement(act.Name.Namespace + "tekst", new XAttribute("id", string.Empty.GenerateId()), paragraph));
                }
            }
            return act;
        }

        /// <summary>
        /// Word's first page of the document as a picture: the document's first page laid out by the RichEdit stand-in.
        /// </summary>
        public bool CreateFirstPageJpgImage(string docxFilePath, string jpgFilePath)
        {
            using (var control = new RichEditControl { Width = 595, Height = 842 })
            using (var bitmap = new System.Drawing.Bitmap(595, 842))
            {
                control.LoadDocument(docxFilePath, RichFormat.OpenXml);
                control.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, 595, 842));
                bitmap.Save(jpgFilePath, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            return File.Exists(jpgFilePath);
        }

        /// <summary>
        /// The act without its editing fragments: "fragment" elements give way to their content.
        /// </summary>
        public XElement RemoveFragmentsFromXml(XElement xml)
        {
            if (xml == null)
            {
                return null;
            }
            foreach (var fragment in xml.Descendants().Where(x => x.Name.LocalName == "fragment").Reverse().ToList())
            {
                fragment.ReplaceWith(fragment.Nodes());
            }
            return xml;
        }

        #endregion

        #region Attachments

        public void ClearAttachments(string zipxFilePath)
        {
            WithZipx(zipxFilePath, zipx => zipx.RemoveAttachments());
        }

        /// <summary>
        /// The act (akt.xml) and its attachments, each a binary attachment of the package under its file name.
        /// </summary>
        public void AppendFiles(string zipxFilePath, string xmlFilePath, string[] attachmentFilePaths)
        {
            WithZipx(zipxFilePath, zipx =>
            {
                zipx.Save(ZipxFiles.XML, xmlFilePath, true);
                var relations = zipx.GetConfigFile<InternalRelations>();
                foreach (string attachment in attachmentFilePaths ?? new string[0])
                {
                    string name = Path.GetFileName(attachment);
                    zipx.Save(name, attachment, true);
                    if (!relations.Any(x => x.FileName == name))
                    {
                        relations.Add(new InternalRelation { FileName = name, RelationType = InternalRelationType.AttachmentBinary });
                    }
                }
                zipx.SaveConfig(relations, true);
            });
        }

        #endregion

        #region Signing

        /// <summary>
        /// The signing settings of simple signing (the certificate and the forms chosen in the options); null when simple
        /// signing is off, and the signing dialog asks.
        /// </summary>
        private SignSettings GetSimpleSigningSettings(DateTime documentDate)
        {
            var signing = ConfigFileController.ConfigFile.Administrative.GetSigningDataSettings();
            if (!signing.UseSimpleSigning || signing.SimpleSigningCertificate.IsNullOrEmpty())
            {
                return null;
            }
            return new SignSettings(signing.SimpleSigningUseCurrentDate || documentDate == DateTime.MinValue ? DateTime.Now : documentDate)
            {
                Certificate = WinCertStorageForm.GetCertificateBySerialNumber(signing.SimpleSigningCertificate),
                XAdESType = (XadesType)signing.SimpleSigningXadesType,
                HashType = (HashType)signing.SimpleSigningHashType,
                CommitmentTypeIndication = (CommitmentTypeIndication)signing.SimpleSigningCommitmentType,
                UseEnvelopedTransform = signing.SimpleSigningTransformType == 0,
                QualifiedOnly = !signing.UseUnqualifiedCertificates
            };
        }

        private TspProxySettings GetTsa()
        {
            return TspProxySettings.Create(ProxySettings.GetDefault(), ConfigFileController.ConfigFile.Administrative.TSAUrl.Value);
        }

        /// <summary>
        /// Signs the act of the package (XAdES) and marks it signed; signed without a date it stays partially signed.
        /// </summary>
        public void SignDocument(string zipxFilePath, bool withoutDate)
        {
            WithZipx(zipxFilePath, zipx =>
            {
                var mark = zipx.GetMark();
                string act = zipx.GetFilePath(ZipxFiles.XML);
                var settings = GetSimpleSigningSettings(mark.FullTitle.Date);
                bool qualifiedOnly = !ConfigFileController.ConfigFile.Administrative.UseUnqualifiedCertificates;
                if (!new SignSynchronouslyController().Sign(act, act, true, qualifiedOnly, CounterSignOption.First, GetTsa(), settings, documentDate: mark.FullTitle.Date))
                {
                    throw new Exception("Nie podpisano dokumentu " + Path.GetFileName(zipxFilePath) + ".");
                }
                zipx.Save(ZipxFiles.XML, act, true);
                mark = zipx.GetMark();
                mark.IsSigned = true;
                mark.IsSignedPartial = withoutDate;
                zipx.SaveConfig(mark, true);
            });
        }

        /// <summary>
        /// Signs the PDF (PAdES) dated with the act's date.
        /// </summary>
        public void SignPdfPades(DateTime signingDate, string pdfFilePath)
        {
            var signing = ConfigFileController.ConfigFile.Administrative.GetSigningDataSettings();
            if (!SigningFormController.SignPades(pdfFilePath, GetSimpleSigningSettings(signingDate), signingDate, signing.DoNotShowPadesInPdf))
            {
                throw new Exception("Nie podpisano pliku " + Path.GetFileName(pdfFilePath) + ".");
            }
        }

        #endregion

        #region Messages

        public DialogResult ShowInformation(string message) => MessageBoxController.ShowInformation(message);

        public DialogResult ShowWarning(string message) => MessageBoxController.ShowWarning(message);

        public DialogResult ShowQuestion(string message) => MessageBoxController.ShowQuestion(message);

        public DialogResult ShowWarningQuestion(string message) => MessageBoxController.ShowWarningQuestion(message);

        public DialogResult ShowException(Exception ex) => MessageBoxController.ShowException(ex);

        #endregion
    }
}
