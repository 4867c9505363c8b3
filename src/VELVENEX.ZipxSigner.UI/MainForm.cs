using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Solmeren.Common.Enumerations;
using Solmeren.Security.Forms;
using Solmeren.Security.Forms.SignatureInfos;
using Solmeren.Security.SBXML.Signing;
using Solmeren.Security.SBXML.Verification;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Export;
using VELVENEX.Export.Stampers;

namespace VELVENEX.ZipxSigner.UI
{
    /// <summary>
    /// The window of the signer: it does what its command line asks (as 037's controllers start it), shows what it is
    /// doing and closes; Result tells whether it succeeded (the program's exit code is 1 when it did not).
    /// <list type="bullet">
    /// <item>"zipx" "withoutDateAndNumber" "dontGeneratePdf" "signWordDocumentIfExists": signs the act of the zipx (XAdES,
    /// with the certificate and settings chosen in the signing dialog; a counter-signature when it is already signed),
    /// without the act's date and number (neither in the signature's scope nor as the document date) when asked, and marks
    /// the package signed; stores the act's PDF (akt.pdf) in the zipx unless
    /// dontGeneratePdf, and signs the zipx's Word document (Word\\akt.docx) with the same certificate when asked and there is
    /// one.</item>
    /// <item>-verify "zipx" "ePUAP": verifies the signatures and shows the result.</item>
    /// <item>-show "zipx" "ePUAP": lists the signatures.</item>
    /// <item>-r "zipx": removes the signatures and marks the package unsigned.</item>
    /// <item>-pdf "zipx" "pdf": writes the act's PDF.</item>
    /// <item>-mergePdf "pdf" "part" ...: joins the parts into the first file.</item>
    /// <item>-ah "pdf" "relation id" "zipx": stamps the header (and title) of a binary attachment on its PDF.</item>
    /// <item>-pdffooter "zipx" "pdf" "saveToZipx": puts the signers of the act at the foot of each page of the PDF, and
    /// stores it in the zipx as akt.pdf when asked.</item>
    /// </list>
    /// </summary>
    public class MainForm : Form
    {
        private readonly string[] args;
        private readonly Label status = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public MainForm(string[] args, string title)
        {
            this.args = args ?? new string[0];
            Text = title;
            ClientSize = new Size(420, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(status);
            Shown += (sender, e) =>
            {
                Run();
                Close();
            };
        }

        /// <summary>Whether the operation succeeded.</summary>
        public bool Result { get; private set; }

        private void Run()
        {
            try
            {
                Result = Execute();
            }
            catch (Exception ex)
            {
                Result = false;
                Program.LogException(ex);
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool Execute()
        {
            if (args.Length == 0)
                throw new ArgumentException("Nie wskazano pliku do podpisania!");
            switch (args[0].ToLowerInvariant())
            {
                case "-verify":
                    return Verify(Argument(1), Flag(2));
                case "-show":
                    return ShowSignatures(Argument(1), Flag(2));
                case "-r":
                    return RemoveSignatures(Argument(1));
                case "-pdf":
                    return CreatePdf(Argument(1), Argument(2));
                case "-mergepdf":
                    return MergePdf(args.Skip(1).ToArray());
                case "-ah":
                    return AppendAttachmentHeader(Argument(1), Argument(2), Argument(3));
                case "-pdffooter":
                    return AppendFooters(Argument(1), Argument(2), Flag(3));
                default:
                    return Sign(args[0], Flag(1), Flag(2), Flag(3));
            }
        }

        private string Argument(int index)
        {
            if (args.Length <= index || string.IsNullOrEmpty(args[index]))
                throw new ArgumentException("Brak parametru nr " + index + " polecenia " + args[0] + "!");
            return args[index];
        }

        private bool Flag(int index)
        {
            bool value;
            return args.Length > index && bool.TryParse(args[index], out value) && value;
        }

        private void Status(string text)
        {
            status.Text = text;
            status.Refresh();
        }

        private static IZipxFileController Open(string zipxFilePath)
        {
            var zipx = ZipxFileController.Open(zipxFilePath, forceExtractAll: true);
            if (zipx == null)
                throw new FileNotFoundException("Nie znaleziono pliku " + zipxFilePath + "!", zipxFilePath);
            return zipx;
        }

        private bool Sign(string zipxFilePath, bool withoutDateAndNumber, bool dontGeneratePdf, bool signWordDocumentIfExists)
        {
            using (var zipx = Open(zipxFilePath))
            {
                Status("Podpisywanie dokumentu...");
                DateTime? documentDate = withoutDateAndNumber ? (DateTime?)null : zipx.GetMark().FullTitle.Date;
                var counterSign = zipx.IsSigned ? CounterSignOption.Allow : CounterSignOption.First;
                var settings = SecurityFormController.GetSignSettings(true, counterSign, documentDate ?? DateTime.Now);
                if (settings == null)
                    throw new Exception("Brak ustawień podpisywania!");
                // The signature covers the whole document (enveloped), or all but the metric (the act's date and number).
                settings.UseEnvelopedTransform = !withoutDateAndNumber;
                string act = zipx.GetFilePath(ZipxFiles.XML);
                using (var signer = new SignSynchronouslyController())
                {
                    if (!signer.Sign(act, act, true, true, counterSign, null, settings, null, null, documentDate))
                        return false;
                }
                zipx.Save(ZipxFiles.XML, act, true);
                var mark = zipx.GetMark();
                mark.IsSigned = true;
                mark.IsSignedPartial = withoutDateAndNumber;
                zipx.SaveConfig(mark, true);
                if (signWordDocumentIfExists && zipx.FileExists(ZipxFiles.WORD_EDIT))
                {
                    Status("Podpisywanie dokumentu Word...");
                    string word = zipx.GetFilePath(ZipxFiles.WORD_EDIT);
                    using (var signer = new DocxSignController(word, settings))
                        signer.SignDocx();
                    zipx.Save(ZipxFiles.WORD_EDIT, word, true);
                }
                if (!dontGeneratePdf)
                {
                    Status("Generowanie pliku PDF...");
                    string pdf = Path.Combine(zipx.Directory, Guid.NewGuid().ToString("N") + ".pdf");
                    using (var export = new ControllerLegislator())
                        export.ExportZipx(zipx, pdf, ExportSaveFormat.PDF);
                    zipx.Save(ZipxFiles.PDF, pdf, true);
                    File.Delete(pdf);
                }
                return true;
            }
        }

        private bool Verify(string zipxFilePath, bool epuap)
        {
            SecurityFormController.EpuapMode = epuap;
            using (var zipx = Open(zipxFilePath))
            {
                Status("Weryfikowanie podpisów...");
                var result = SecurityFormController.Verify(zipx, true);
                return result != null && result.Result == VerifyResult.vrOk;
            }
        }

        private bool ShowSignatures(string zipxFilePath, bool epuap)
        {
            SecurityFormController.EpuapMode = epuap;
            using (var zipx = Open(zipxFilePath))
            {
                DigitalSignaturesHelper.ShowSignatures(zipx);
                return zipx.IsSigned;
            }
        }

        private bool RemoveSignatures(string zipxFilePath)
        {
            using (var zipx = Open(zipxFilePath))
            {
                Status("Usuwanie podpisów...");
                return zipx.RemoveSignatures(removeNonDigitalSignatures: true, saveToZipx: true);
            }
        }

        private bool CreatePdf(string zipxFilePath, string pdfFilePath)
        {
            using (var zipx = Open(zipxFilePath))
            {
                Status("Generowanie pliku PDF...");
                using (var export = new ControllerLegislator())
                    export.ExportZipx(zipx, pdfFilePath, ExportSaveFormat.PDF);
            }
            return File.Exists(pdfFilePath);
        }

        /// <summary>Joins the parts in order into the first file (which may itself be one of the parts); what the file held before is not kept.</summary>
        private bool MergePdf(string[] files)
        {
            if (files.Length < 2)
                throw new ArgumentException("Nie wskazano plików PDF do scalenia!");
            Status("Scalanie plików PDF...");
            string output = files[0];
            var parts = files.Skip(1).Select(f => File.ReadAllBytes(f)).ToList();
            using (var stream = File.Create(output))
            {
                var document = new iTextSharp.text.Document();
                var copy = new PdfCopy(document, stream);
                document.Open();
                foreach (var part in parts)
                {
                    var reader = new PdfReader(part);
                    for (int page = 1; page <= reader.NumberOfPages; page++)
                        copy.AddPage(copy.GetImportedPage(reader, page));
                    reader.Close();
                }
                document.Close();
            }
            return true;
        }

        /// <summary>Stamps the header of the binary attachment whose relation has this id, and its title when the relation asks.</summary>
        private bool AppendAttachmentHeader(string pdfFilePath, string relationId, string zipxFilePath)
        {
            using (var zipx = Open(zipxFilePath))
            {
                var relation = zipx.GetConfigFile<InternalRelations>().FirstOrDefault(x => x.Id == relationId);
                if (relation == null)
                    return false;
                Status("Dodawanie nagłówka załącznika...");
                var configuration = new ZipxConfigurationBase(null);
                configuration.LoadConfigurationFromZipx(zipx);
                var xmlInfo = new XmlInfo { Number = relation.Number, Title = relation.Title, RelationType = relation.RelationType };
                using (var document = new Aspose.Pdf.Document(pdfFilePath))
                {
                    if (relation.DrawBinaryHeader)
                        using (var stamper = new AttachmentHeaderStamper())
                            stamper.Add(document, configuration.DocumentOptions, stamper.GetHeaderText(xmlInfo, configuration.DocumentOptions, configuration.Mark, false), relation.RelationType, relation.Title, true);
                    if (relation.DrawBinaryTitle)
                        using (var stamper = new AttachmentTitleStamper())
                            stamper.Add(document, configuration.DocumentOptions, relation.Title, relation.RelationType);
                    document.Save(pdfFilePath);
                }
                return true;
            }
        }

        /// <summary>Writes the names of the act's signers at the foot of every page of the PDF.</summary>
        private bool AppendFooters(string zipxFilePath, string pdfFilePath, bool saveToZipx)
        {
            using (var zipx = Open(zipxFilePath))
            {
                Status("Dodawanie stopek podpisów...");
                var signatures = zipx.IsSigned ? SecurityFormController.Verify(zipx, false)?.Signatures : null;
                var signers = (signatures ?? new SignatureVerifyInfo[0]).Where(x => x.Certificate != null).Select(x => x.Certificate.SubjectName.CommonName).ToList();
                if (signers.Count > 0)
                {
                    byte[] source = File.ReadAllBytes(pdfFilePath);
                    var reader = new PdfReader(source);
                    using (var output = File.Create(pdfFilePath))
                    {
                        var stamper = new PdfStamper(reader, output);
                        var font = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1250, BaseFont.NOT_EMBEDDED);
                        string footer = "Dokument podpisany elektronicznie przez: " + string.Join(", ", signers);
                        for (int page = 1; page <= reader.NumberOfPages; page++)
                        {
                            var content = stamper.GetOverContent(page);
                            content.BeginText();
                            content.SetFontAndSize(font, 8);
                            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, footer, reader.GetPageSize(page).Width / 2, 20, 0);
                            content.EndText();
                        }
                        stamper.Close();
                    }
                    reader.Close();
                }
                if (saveToZipx)
                    zipx.Save(ZipxFiles.PDF, pdfFilePath, true);
                return true;
            }
        }
    }
}
