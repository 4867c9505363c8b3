/*
 * Turns one IssueModel into the formatted XML of an ePUAP document by driving a fresh
 * DocumentBuilder on each Build call. The description gets the issue id as CID, plus its number
 * and symbol. The data gets the issue date, one sender and one receiver. The content gets place,
 * kind, title, text, comment and one attachment per file. Build reads the model anew each time, so
 * it reflects the model's current values.
 */
using System.Linq;
using Solmeren.ePUAP.Models.Generated;
using Solmeren.ePUAP.Models.Service;

namespace Solmeren.ePUAP.Builders
{
    /// <summary>
    /// The XML document sent to an ePUAP box for an issue: its identifiers (CID, number, symbol and,
    /// for a supervision letter outside ePUAP, the letter type), date, sender and receiver, place,
    /// kind, title, text and the attachments stored in the file repository (by their file ids).
    /// </summary>
    public class EpuapDocumentBuilder
    {
        private readonly IssueModel model;

        public EpuapDocumentBuilder(IssueModel model)
        {
            this.model = model;
        }

        public string Build()
        {
            var builder = new DocumentBuilder();
            // A null IssueNumber is written as empty text, while RequestSymbol is passed on as it
            // is.
            var meta = builder.Meta().SetCID(model.Id.ToString()).SetIssueNumber(model.IssueNumber ?? string.Empty).SetIssueSymbol(model.RequestSymbol);
            // The letter type is added, as its description text, only for the symbol
            // e_Nadzor_Letter and only when Epuap is false.
            if (model.RequestSymbol == "e_Nadzor_Letter" && !model.Epuap)
                meta.SetIssueEndzorType(CommonShared.Extensions.EnumExtensions.GetDescription(model.SupervisionLetterType));

            builder.Data()
                .SetDocumentDate(model.IssueDate.ToString("yyyy-MM-dd"))
                .AddSender(s => Fill(s, model.SourceInstitution))
                .AddReceiver(r => Fill(r, model.TargetInstitution));

            // Concerns and RequestText are joined by a newline, skipping null or empty ones. With
            // both present the result is "A\nB", with one it is that one alone, and with neither
            // it is empty text.
            string information = string.Join("\n", new[] { model.Concerns, model.RequestText }.Where(t => !string.IsNullOrEmpty(t)));
            var content = builder.Content()
                .SetDocumentLocality(model.RequestCity)
                .SetDocumentType(model.RequestType)
                .SetDocumentTitle(model.Title)
                .SetDocumentInformation(information)
                .SetDocumentAdditionalInformation(model.Comment);
            // A null attachment list adds none. Each attachment carries its repository id
            // (EpuapFileIdFull) with URI encoding, not its bytes, so the file has to be in the
            // repository already.
            foreach (AttachmentModel attachment in model.Attachments ?? Enumerable.Empty<AttachmentModel>())
            {
                content.SetAttachment(a => a.SetAttachmentName(attachment.FileName)
                    .SetAttachmentFormat(attachment.MimeType)
                    .SetAttachmentEncoding(ZalacznikKodowanieTyp.URI)
                    .SetAttachmentContent(attachment.EpuapFileIdFull)
                    .SetAttachmentDescription(attachment.AttachmentDescription)
                    .SetAttachmentKind(attachment.FileExtension));
            }
            return builder.Serialize(true);
        }

        /// <summary>
        /// With a null institution nothing is set, but the sender or receiver is still added,
        /// empty. Without an address only name, NIP, REGON and email are set. CompanyId becomes
        /// REGON, TaxPayerId NIP and District the commune.
        /// </summary>
        private static void Fill(ISubjectBuilder subject, InstitutionInfo institution)
        {
            if (institution == null)
                return;
            subject.SetInstitutionName(institution.Name).SetNIP(institution.TaxPayerId).SetREGON(institution.CompanyId).SetEmail(institution.Email);
            if (institution.Address != null)
            {
                subject.SetPostCode(institution.Address.PostCode).SetLocality(institution.Address.City).SetStreet(institution.Address.StreetName)
                    .SetBuilding(institution.Address.BuildingNo).SetVoivodeship(institution.Address.Voivodeship)
                    .SetCounty(institution.Address.County).SetCommune(institution.Address.District);
            }
        }
    }
}
