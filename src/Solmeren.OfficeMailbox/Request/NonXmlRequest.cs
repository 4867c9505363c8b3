/*
 * Builds the announcement request for acts that have no XML version; only its texts, symbol and
 * attachment list differ from BaseRequest. Each act's main file is added as NonXmlMain, and each
 * extra file is added as NonXmlAttachment only when its path exists on disk.
 */
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request.Content;
using System.IO;

namespace Solmeren.OfficeMailbox.Request
{
    /// <summary> 
    /// Wniosek e-ogłoszenia o braku aktu w formacie XML
    /// </summary>
    public sealed class NonXmlRequest : BaseRequest
    {
        protected override string DocumentDescriptionDescription
        {
            get { return "Wniosek o ogłoszenie aktów w dzienniku urzędowym województwa (brak aktu XML)"; }
        }

        public override string Symbol
        {
            get { return "AN_F.W.O.O.A.B"; }
        }

        protected override void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            // An empty array returns before Content.Attachments is replaced, so earlier
            // attachments stay in place.
            if (legalActs.Length == 0) return;
            Content.Attachments = new XAttachments();
            foreach (var legalAct in legalActs)
            {
                if (legalAct.MainFile != null)
                {
                    // The main file is added without checking that it exists, unlike the extra
                    // files below.
                    AddAttachmentToContent(legalAct, XAttachmentFormat.NonXmlMain, legalAct.MainFile);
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
    }
}
