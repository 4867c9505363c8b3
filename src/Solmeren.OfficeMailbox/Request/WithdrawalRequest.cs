/*
 * Defines the withdrawal variant of BaseRequest with fixed category, description and content texts
 * and its own symbol. Each legal act's main file is attached with format Other, and the attachment
 * title is trimmed before the base repair runs.
 */
namespace Solmeren.OfficeMailbox.Request
{
    using System;
    using Providers.LegalActs.Interfaces;
    using Request.Content;

    public sealed class WithdrawalRequest : BaseRequest
    {
        protected override string DocumentCategoryKind
        {
            get { return "WNIOSEK O WYCOFANIE AKTU NORMATYWNEGO / INNEGO AKTU PRZEKAZANEGO DO OGŁOSZENIA W WOJEWÓDZKIM DZIENNIKU URZĘDOWYM"; }
        }

        protected override string DocumentDescriptionDescription
        {
            get { return "WNIOSEK O WYCOFANIE AKTU NORMATYWNEGO / INNEGO AKTU PRZEKAZANEGO DO OGŁOSZENIA W WOJEWÓDZKIM DZIENNIKU URZĘDOWYM"; }
        }

        protected override string DocumentContentInformation
        {
            get
            {
                return "Dotyczy:" + Environment.NewLine +
                "Wycofania aktu normatywnego / innego aktu przekazanego do ogłoszenia w wojewódzkim dzienniku urzędowym." +
                Environment.NewLine +
                "Niniejszym wycofuję niżej wymieniony akt normatywny / inny akt prawny z ogłoszenia w wojewódzkim dzienniku urzędowym:";
            }
        }

        public override string Symbol { get { return "AN_F.W.A.N"; } }

        protected override void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            // Every act gets one attachment from its main file, with no check that the file
            // exists.
            foreach (ILegalActInfo item in legalActs)
             AddAttachmentToContent(item, XAttachmentFormat.Other, item.MainFile);
        }

        public override XAttachment RepairActTileDoubleContent(XAttachment attachment)
        {   
            string oldT = attachment.Title;
            // Every occurrence of the description text is removed from the title, e.g. title
            // "A-B-A" with description "A" becomes "-B-". The result replaces Description.Title
            // before the base method is applied.
            string newT = oldT.Replace(attachment.GetDescriptionWithoutTitle, String.Empty);
            attachment.Description.Title = newT;
            return base.RepairActTileDoubleContent(attachment);
        }
    }
}
