/*
 * Turns legal acts into the attachment list of a request's content. GenerateAttachments walks the
 * acts in order, adds each act's main file with a format picked from its extension, then adds the
 * extra files as non-XML attachments. Every entry goes through AddAttachmentToContent, which fills
 * group and kind from the act, stores a file reference and attaches a description built by
 * GetDescription. The class keeps no fields, so its methods can be called in any order.
 */
using Solmeren.Common.Extensions;
using Solmeren.Common;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Request.Content;
using System;
using System.IO;
using System.Text;

namespace Solmeren.OfficeMailbox.Services.AttachmentsService
{
    public class BaseAttachmentMapper
    {
        /// <summary>
        /// Even though the ternaries allow a null file, a null file throws at the AttachmentTitle
        /// and AttachmentNr lines below.
        /// </summary>
        public XAttachment AddAttachmentToContent(ILegalActInfo legalAct, XAttachmentFormat format,  ILegalActFileInfo file)
        {
            // FileData holds the file's path, not its bytes, which is what the URI encoding marks.
            var attachment = new XAttachment
            {
                Group = legalAct.Id,
                Kind = legalAct.Type,
                Format = format,
                Encoding = XAttachmentEncoding.URI,
                FileName = file != null ? legalAct.GetFileName(file) : string.Empty,
                FileData = file != null ? file.FilePath : string.Empty,
            };

            attachment.AdditionalReceiver = legalAct.AdditionalReceiver;
            attachment.Description = GetDescription(legalAct);
            attachment.AttachmentTitle = file.AttachmentTitle;
            // The number is stored as text, so 3 becomes "3".
            attachment.AttachmentNr = file.AttachmentNr.ToString();
            return attachment;
        }

        public XAttachmentDesctiption GetDescription(ILegalActInfo legalAct)
        {
            // Title is trimmed, so a null act title throws here, and the date is written as Polish
            // short-date text.
            var desc = new XAttachmentDesctiption
            {
                Date = legalAct.Date.ToShortDateStringPL(),
                LegislativeBodyGenetive = legalAct.LegislativeBodyGenetive,
                LegislativeBodyNominative = legalAct.LegislativeBodyNominative,
                Number = legalAct.Number,
                Title = legalAct.Title.Trim(),
                Id = legalAct.Id
            };
            return desc;
        }

        public XAttachments GenerateAttachments(ILegalActInfo[] legalActs)
        {
            var attachments = new XAttachments();
            // An empty array returns an empty XAttachments; a null array throws at Length.
            if(legalActs.Length > 0)
            {
                foreach (var legalAct in legalActs)
                {
                    // An act without a main file still contributes its extra files.
                    if (legalAct.MainFile != null)
                    {
                        XAttachmentFormat format =  GetMainFileFormatByFileNameExtension(legalAct);
                        // Each act's main file is added before its extra files, so the list groups
                        // an act's entries with the main file first.
                        attachments.Add(AddAttachmentToContent(legalAct, format, legalAct.MainFile));
                    }

                    // Extra files whose path does not exist on disk are skipped without notice,
                    // while the main file is added without that check.
                    foreach (var file in legalAct.Attachments)
                    {
                        if (File.Exists(file.FilePath))
                        {
                            attachments.Add(AddAttachmentToContent(legalAct, XAttachmentFormat.NonXmlAttachment, file));
                        }
                    }
                }
            }
            return attachments;
        }
        private static XAttachmentFormat GetMainFileFormatByFileNameExtension( ILegalActInfo legalAct)
        {
            // Only the extension zipx counts as a printable document; every other main file is
            // marked as XML.
            return legalAct.MainFile.FileName.FileGetExt(true) == "zipx" ?  XAttachmentFormat.PrintableDocument : XAttachmentFormat.XML;
        }
    }
}
