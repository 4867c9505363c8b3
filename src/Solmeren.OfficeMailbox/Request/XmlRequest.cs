/*
 * Builds a request whose attachments come from legal acts packaged as archives.
 * GenerateAttachments replaces Content.Attachments, then for each act whose main file exists
 * either adds a ZIPX attachment directly or hands a ZIP to AddZipAttachment. AddZipAttachment
 * unpacks the archive to a temporary folder and builds the attachment metadata from the act
 * description in akt.xml.
 */
namespace Solmeren.OfficeMailbox.Request
{
    using CommonShared.Extensions;
    using Solmeren.Common.Extensions;
    using System;
    using System.IO;
    using System.Xml.Linq;
    using Solmeren.Zipx.Package.RootElements;
    using Solmeren.Zipx.Package.RootElements.XmlFiles;
    using Content;
    using Ionic.Zip;
    using Providers.LegalActs.Interfaces;
    using FileFormats = Solmeren.Common.Enumerations.FileFormats;

    public sealed class XmlRequest : BaseRequest
    {
        protected override string DocumentDescriptionDescription
        {
            get { return "Wniosek o ogłoszenie aktów w dzienniku urzędowym województwa (edytor XML QUASANIA lub MELBEREL)"; }
        }

        public override string Symbol { get { return "AN_F.W.MELBEREL"; } }

        #region Methods

        protected override void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            // With no acts, the existing Content.Attachments are kept. Otherwise they are replaced
            // by a new, empty collection before filling.
            if (legalActs.Length != 0)
            {
                Content.Attachments = new XAttachments();
                foreach (ILegalActInfo legalAct in legalActs)
                {
                    var path = legalAct.MainFile.FilePath;
                    if (File.Exists(path))
                    {
                        // The ZIPX check runs first. A path matching neither format is skipped
                        // without error, and so is a missing file.
                        if (Path.GetExtension(path).ToLower().EndsWith(FileFormats.Zipx.GetDescription()))
                        {
                            AddAttachmentToContent(legalAct, XAttachmentFormat.ZIPX, legalAct.MainFile);
                        }
                        else if (Path.GetExtension(path).ToLower().EndsWith(FileFormats.Zip.GetDescription()))
                        {
                                AddZipAttachment(legalAct, path);
                        }
                    }
                }
            }
        }

        private void AddZipAttachment(ILegalActInfo legalAct, string path)
        {
            //Dla załączników typu ZIP... wyciągam info z zawartości do ZAŁĄCZNIKA
            var tempDir = Path.Combine(Path.GetTempPath(), CommonSharedStringExtensions.GenerateId());
            if (!Directory.Exists(tempDir))
                Directory.CreateDirectory(tempDir);
            ArchiveHelper.ExtractArchive(path, tempDir);
            // akt.xml is looked for only at the top level of the extracted content.
            var file = Path.Combine(tempDir, "akt.xml");
            // Without akt.xml the method throws, naming the archive in the message. With it, a
            // null description from CreateLegalAct adds no attachment but the folder is still
            // removed.
            if (File.Exists(file))
            {
                ILegalActXmlFile actDescription = LegalActController.CreateLegalAct(XElement.Load(file));
                if (actDescription != null)
                {
                    string legalActId = legalAct.Id;
                    // The id is taken from the act, then from akt.xml, then generated. Each step
                    // applies only when the previous result is an empty string.
                    if (legalActId == string.Empty)
                        legalActId = actDescription.Id;
                    if (legalActId == string.Empty)
                    {
                        legalActId = CommonSharedStringExtensions.GenerateId();
                    }
                    var ccc = legalAct.GetFileName(legalAct.MainFile);
                    XAttachment xAttachmentZip = new XAttachment
                    {
                        Kind = actDescription.Mark.FullTitle.Type,
                        Format = XAttachmentFormat.ZIP,
                        Encoding = XAttachmentEncoding.URI,
                        FileName = ccc,
                        FileData = path,
                        AdditionalReceiver = legalAct.AdditionalReceiver
                    };
                    var attachmentDesc = new XAttachmentDesctiption
                    {
                        Date = actDescription.Mark.FullTitle.Date.ToShortDateStringPL(),
                        LegislativeBodyGenetive = actDescription.Mark.FullTitle.GetLegislativeBodyNameGenetive(),
                        LegislativeBodyNominative = actDescription.Mark.FullTitle.GetLegislativeBodyNameNominative(),
                        Number = actDescription.Mark.FullTitle.GetDefaultNumber(),
                        Title = actDescription.Mark.FullTitle.Title.Trim(),
                        Id = legalActId
                    };
                    xAttachmentZip.Description = attachmentDesc;
                    Content.Attachments.Add(xAttachmentZip);
                }
                try
                {
                    // The temporary folder is deleted after use, and any failure doing so is
                    // ignored, so cleanup does not stop the request.
                    Directory.Delete(tempDir, true);
                }
                catch
                {
                }
            }
            else
                throw new Exception(string.Format("W archiwum {0} nie znaleziono pliku akt.xml", path));
        }

        #endregion
    }
}
