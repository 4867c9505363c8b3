/*
 * Builds an official receipt-confirmation request that carries two identifiers in the document
 * description: the answered case id and the id of the document being responded to. GetXml writes
 * them as XIdentifier elements under OpisDokumentu and sets TrescDokumentu/Informacja to a fixed
 * text. SetXml finds Identyfikator elements anywhere in the input by their typIdentyfikatora
 * attribute and restores both properties. Attachments are gathered the same way as in the general
 * ESP form.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Extensions;
using Solmeren.CommonClasses.Extensions;
using Solmeren.OfficeMailbox.Providers.Institutions;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Request.Meta;

namespace Solmeren.OfficeMailbox.Request
{
    /// <summary> 
    /// Wniosek urzędowego potwierdzenia odbioru
    /// </summary>
    public sealed class LegalSupervisionConfirmationRequest : BaseRequest, ILegalSupervisionConfirmationRequest
    {
        /// <summary>
        /// These strings are the typIdentyfikatora values that are both written and matched, so
        /// changing one stops earlier XML from being read back. They equal the same-named constants
        /// of the letter request.
        /// </summary>
        public const string ANSWER_CASE_ID = "DotSprawy";
        public const string DOCUMENT_ID = "DokumentDotPisma";

        public int AnswerCaseId { get; set; }
        public string ResponseAttachmentId { get; set; }

        public override string Symbol
        {
            get { return LEGAL_SUPERVISION_CONFIRMATION_REQUEST_SYMBOL; }
        }

        protected override string DocumentDescriptionDescription
        {
            get { return "Wniosek urzędowego potwierdzenia odbioru"; }
        }

        protected override string DocumentCategoryKind
        {
            get { return "URZĘDOWE POTWIERDZENIE ODBIORU"; }
        }

        protected override string DocumentContentInformation
        {
            get { return "Dotyczy:" + Environment.NewLine + "Potwierdzenia odbioru pisma z systemu e-Nadzór"; }
        }

        /// <summary>
        /// An empty array leaves Content.Attachments unreplaced. Otherwise each main file is added
        /// as NonXmlMain unconditionally, and each extra file is added only if its path exists.
        /// </summary>
        protected override void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            if (legalActs.Length == 0) return;
            Content.Attachments = new XAttachments();
            foreach (var legalAct in legalActs)
            {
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
                var descriptionsElement = xDocument.GetAnyElement("OpisDokumentu");
                if (descriptionsElement != null)
                {
                    // ResponseAttachmentId is trimmed here, so it must be non-null when GetXml
                    // runs. An AnswerCaseId that was never set is written as "0".
                    var identifiers = new[]
                    {
                        new XIdentifier
                        {
                            Type = DOCUMENT_ID,
                            Value = ResponseAttachmentId.Trim()
                        },
                        new XIdentifier
                        {
                            Type = ANSWER_CASE_ID,
                            Value = AnswerCaseId.ToString()
                        }
                    };
                    // The identifiers are appended after whatever base.GetXml already placed under
                    // OpisDokumentu, with the document id first and the case id second.
                    foreach (var identifier in identifiers)
                    {
                        descriptionsElement.Add(identifier.GetXml());
                    }
                }
                var contentElement = xDocument.GetAnyElement("TrescDokumentu");
                var infoElement = contentElement.GetAnyElement("Informacja");
                // Setting Value replaces all existing content of Informacja with
                // DocumentContentInformation. Both TrescDokumentu and Informacja are expected to
                // exist at this point.
                infoElement.Value = DocumentContentInformation;   
            }
            return xDocument;
        }

        protected override void SetXml(XElement e)
        {
            base.SetXml(e);

            // Descendants searches the whole tree, so an Identyfikator counts at any depth, and
            // the first match in document order wins when types repeat. The query is lazy and runs
            // again for each lookup below.
            var identifierElements = e.Descendants().Where(xe => xe.Name.LocalName == "Identyfikator");
            string answerCaseId = identifierElements.Where(id => id.Attribute("typIdentyfikatora").Value == ANSWER_CASE_ID)
                                                                .Select(id => id.Value).FirstOrDefault();
            // An absent or empty case id leaves AnswerCaseId unchanged. For example, "42" becomes
            // 42 through ToInt.
            if (answerCaseId.IsNotNullOrEmpty())
            {
                AnswerCaseId = answerCaseId.ToInt();
            }
            string responseAttachmentId = identifierElements.Where(id => id.Attribute("typIdentyfikatora").Value == DOCUMENT_ID)
                                            .Select(id => id.Value).FirstOrDefault();
            // A present but empty document id still overwrites ResponseAttachmentId with an empty
            // string, unlike the case id, which needs a non-empty value.
            if (responseAttachmentId.IsNotNull())
            {
                ResponseAttachmentId = responseAttachmentId.Trim();
            }
        }
    }
}
