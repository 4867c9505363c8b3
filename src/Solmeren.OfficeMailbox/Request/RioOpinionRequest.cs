/*
 * Builds the request for an opinion from the regional audit chamber, as request version 1, with
 * its symbol taken from RequestTypes.ApplicationForOpinionAboutBudget. Category and description
 * share one text, and Informacja is a bare label. Attachments are built per act: the main file
 * becomes ZIPX or NonXmlMain by its extension, and extra files are added only when present on
 * disk.
 */
using Solmeren.OfficeMailbox.Common;
using System;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Request.Meta;
using Solmeren.Common.Extensions;

namespace Solmeren.OfficeMailbox.Request
{
    /// <summary>
    /// Wniosek o wydanie opini przez Regionalną Izbę Obrachunkową (07)
    /// </summary>
    public class RioOpinionRequest : BaseRequest
    {
        protected override int RequestVersion
        {
            get { return 1; }
        }

        protected override string DocumentCategoryKind
        {
            get { return "Wniosek o wydanie opini przez Regionalną Izbę Obrachunkową"; }

        }

        protected override string DocumentDescriptionDescription
        {
            get { return "Wniosek o wydanie opini przez Regionalną Izbę Obrachunkową"; }
        }

        protected override string DocumentContentInformation
        {
            get
            {
                return "Dotyczy:";
            }
        }

        public override string Symbol
        {
            get { return RequestTypes.ApplicationForOpinionAboutBudget.ToString(); }
        }

        protected override void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            // An empty act array returns without replacing Content.Attachments.
            if (legalActs.Length == 0) return;
            Content.Attachments = new XAttachments();
            foreach (var legalAct in legalActs)
            {
                if (legalAct.MainFile != null)
                {
                    // The main file's format depends on its extension, and the file is added
                    // without checking that it exists.
                    XAttachmentFormat format = GetMainFileFormatByFileNameExtension(legalAct);
                    AddAttachmentToContent(legalAct, format, legalAct.MainFile);
                }
                //Dodaj załączniki
                foreach (var legalActFile in legalAct.Attachments)
                {
                    //Sprawdz czy plik istnieje!
                    if (System.IO.File.Exists(legalActFile.FilePath))
                        AddAttachmentToContent(legalAct, XAttachmentFormat.NonXmlAttachment, legalActFile);
                }
            }

        }

        /// <summary>
        /// Returns ZIPX only when FileGetExt(true) of the main file name equals "zipx"; any other
        /// extension gives NonXmlMain. MainFile must be non-null, as the caller checks.
        /// </summary>
        private static XAttachmentFormat GetMainFileFormatByFileNameExtension(ILegalActInfo legalAct)
        {
            XAttachmentFormat format = legalAct.MainFile.FileName.FileGetExt(true) == "zipx" ? XAttachmentFormat.ZIPX : XAttachmentFormat.NonXmlMain;

            return format;
        }

    }
}
