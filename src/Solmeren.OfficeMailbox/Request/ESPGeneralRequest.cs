/*
 * Builds the general ESP form request, which adds one free-text "regard" value to the document
 * description that BaseRequest produces. GenerateAttachments builds the attachment list from the
 * given legal acts. GetXml appends a Dotyczy/Wartosc pair under OpisDokumentu, and SetXml reads
 * the same path back into Regard, so writing and reading must keep the same element names.
 */
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Request.Meta;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request
{
    /// <summary>
    /// Wniosek ogólny – formularz ESP
    /// </summary>
    public sealed class ESPGeneralRequest : BaseRequest
    {
        public string Regard { get; set; }

        protected override string DocumentDescriptionDescription
        {
            get { return "Formularz ogólny"; }
        }

        public override string Symbol
        {
            get { return ESP_GENERAL_REQUEST_SYMBOL; }
        }

        protected override void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            // With an empty act array the method returns before Content.Attachments is replaced,
            // so any list already there stays in place.
            if (legalActs.Length == 0) return;
            // A new list replaces the previous one, so a second call starts from scratch rather
            // than adding duplicates.
            Content.Attachments = new XAttachments();
            foreach (var legalAct in legalActs)
            {
                // The main file is added as NonXmlMain without an existence check, while the extra
                // files below are added only when their path exists on disk; a missing extra file
                // is skipped silently.
                if (legalAct.MainFile != null)
                {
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

        protected override XElement GetXml()
        {
            var xDocument = base.GetXml();
            if (xDocument != null)
            {
                // When base.GetXml produced no OpisDokumentu element, Regard is not written at
                // all.
                var descriptionElement = xDocument.GetAnyElement("OpisDokumentu");
                if (descriptionElement != null)
                {
                    // A null Regard is ignored as XElement content, so the result is an empty
                    // Wartosc element.
                    descriptionElement.Add(
                        new XElement(M("Dotyczy"),
                            new XElement(M("Wartosc"), Regard)
                            )
                        );
                }
            }
            return xDocument;
        }

        protected override void SetXml(XElement e)
        {
            base.SetXml(e);
            XElement descriptionElement = e.GetAnyElement("OpisDokumentu");
            if (descriptionElement != null)
            {
                var regardElement = descriptionElement.GetAnyElement("Dotyczy");
                if (regardElement != null)
                {
                    // Each level is optional: if OpisDokumentu, Dotyczy or Wartosc is missing,
                    // Regard keeps its previous value.
                    var regardValueElement = regardElement.GetAnyElement("Wartosc");
                    if (regardValueElement != null)
                        Regard = regardValueElement.Value;
                }
            }
        }
    }
}
