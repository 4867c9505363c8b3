/*
 * Builds an official letter request whose kind, a SupervisionLetterType, is fixed at construction
 * or restored from XML. LetterType drives the category and description texts. GetXml writes four
 * identifiers under OpisDokumentu (letter type as its description, issue id, document id and
 * answered case id) and sets Informacja from the act title. SetXml reverses this, turning the
 * stored description back into the enum. Attachments take ZIPX or NonXmlAttachment by file path,
 * and the local AddAttachmentToContent overload flags main files so that only they reuse the act
 * id.
 */
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Enumerations.OfficeMailbox;
using Solmeren.Common.Extensions;
using Solmeren.CommonClasses.Extensions;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Request.Meta;
using System.IO;

namespace Solmeren.OfficeMailbox.Request
{
    /// <summary>
    /// Wniosek pisma urzędowego systemu e-Nadzór
    /// </summary>
    public sealed class LegalSupervisionLetterRequest : BaseRequest, ILegalSupervisionLetterRequest
    {
        /// <summary>
        /// These are the typIdentyfikatora values written by GetXml and matched by SetXml, so they
        /// must stay the same on both sides.
        /// </summary>
        public const string LETTER_TYPE = "TypPismaNadzoru";
        public const string ISSUE_ID = "WniosekDotPisma";
        public const string DOCUMENT_ID = "DokumentDotPisma";
        public const string ANSWER_CASE_ID = "DotSprawy";

        /// <summary>
        /// Set only by the constructor and by SetXml, so loading XML can change the kind of an
        /// existing instance.
        /// </summary>
        public SupervisionLetterType LetterType { get; private set; }
        public int ResponseIssueId { get; set; }
        public string ResponseIssueNumber { get; set; }
        public string ResponseAttachmentId { get; set; }
        public string ResponseActNumber { get; set; }
        public string ResponseActTitle { get; set; }
        public int AnswerCaseId { get; set; }

        protected override string DocumentCategoryKind
        {
            get
            {
                // The six listed kinds map to fixed uppercase category strings. Any other value
                // falls back to the enum's description text.
                switch (LetterType)
                {
                    case SupervisionLetterType.Answer:
                        return "ODPOWIEDŻ NA PYTANIE SYSTEMU E-NADZOR";
                    case SupervisionLetterType.Question:
                        return "PYTANIE SYSTEMU E-NADZOR";
                    case SupervisionLetterType.SupervisoryDecision:
                        return "ROZTRZYGNIĘCIE NADZORCZE";
                    case SupervisionLetterType.ProceedingInitiationNotice:
                        return "ZAWAIADOMIENIE O WSZCZĘCIU POSTĘPOWANIA";
                    case SupervisionLetterType.SupervisoryOrder:
                        return "WSKAZANIE NADZORCZE";
                    case SupervisionLetterType.Rejection:
                        return "ODMOWA PRZYJĘCIA";
                    default:
                        return LetterType.GetDescription();
                }
            }
        }

        protected override string DocumentDescriptionDescription
        {
            // The description text comes from GetCategory on the letter type, not from a fixed
            // string.
            get { return LetterType.GetCategory(); }
        }

        protected override void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            // With no acts, Content.Attachments is not replaced and keeps its earlier content.
            if (legalActs.Length > 0)
            {
                Content.Attachments = new XAttachments();
                foreach (var legalAct in legalActs)
                {
                    //Dodaj załaczniki
                    if (legalAct.MainFile != null)
                    {
                        // The main file's format is chosen from its path, and unlike extra files
                        // it is added without an existence check.
                        XAttachmentFormat attachmentFormat = GetAttachmentFormat(legalAct.MainFile.FilePath);
                        AddAttachmentToContent(legalAct, attachmentFormat, legalAct.MainFile, true);
                    }
                    foreach (var legalActFile in legalAct.Attachments)
                    {
                        //Sprawdz czy plik istnieje!
                        if (System.IO.File.Exists(legalActFile.FilePath))
                        {
                            XAttachmentFormat attachmentFormat = GetAttachmentFormat(legalActFile.FilePath);
                            AddAttachmentToContent(legalAct, attachmentFormat, legalActFile, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns ZIPX only when IsZipxFilePath accepts the path. Every other file, main files
        /// included, becomes NonXmlAttachment rather than NonXmlMain.
        /// </summary>
        private XAttachmentFormat GetAttachmentFormat(string attachmentFilePath)
        {
            return attachmentFilePath.IsZipxFilePath() ? XAttachmentFormat.ZIPX : XAttachmentFormat.NonXmlAttachment;
        }


        protected override string DocumentContentInformation
        {
            // With ResponseActTitle still at its empty default, the text ends right after the
            // colon.
            get { return "Dotyczy dokumentu: {0}".FormatString(ResponseActTitle); }
        }

        public override string Symbol
        {
            get { return "e_Nadzor_Letter"; }
        }

        /// <summary>
        /// The strings start empty rather than null. The numeric ids start at 0 and are written as
        /// "0" if they are never set.
        /// </summary>
        public LegalSupervisionLetterRequest(SupervisionLetterType type)
        {
            LetterType = type;
            ResponseIssueNumber = string.Empty;
            ResponseAttachmentId = string.Empty;
            ResponseActNumber = string.Empty;
            ResponseActTitle = string.Empty;
        }

        protected override XElement GetXml()
        {
            var xDocument = base.GetXml();

            if (xDocument != null)
            {
                var descriptionsElement = xDocument.GetAnyElement("OpisDokumentu");
                if (descriptionsElement != null)
                {
                    // LetterType is written as its description, which SetXml turns back with
                    // GetEnumByDescription, so each kind needs a distinct description. A null
                    // document id is written as an empty value; otherwise it is trimmed.
                    var identifiers = new[]
                    {
                        new XIdentifier
                        {
                            Type = LETTER_TYPE,
                            Value = LetterType.GetDescription()
                        },
                        new XIdentifier
                        {
                            Type = ISSUE_ID,
                            Value = ResponseIssueId.ToString()
                        },
                        new XIdentifier
                        {
                            Type = DOCUMENT_ID,
                            Value = ResponseAttachmentId.IsNotNull() ? ResponseAttachmentId.Trim() : string.Empty
                        },
                        new XIdentifier
                        {
                            Type = ANSWER_CASE_ID,
                            Value = AnswerCaseId.ToString()
                        }
                        
                    };
                    foreach (var identifier in identifiers)
                    {
                        descriptionsElement.Add(identifier.GetXml());
                    }
                }
                var contentElement = xDocument.GetAnyElement("TrescDokumentu");
                var infoElement = contentElement.GetAnyElement("Informacja");
                // Informacja's content is replaced by DocumentContentInformation. TrescDokumentu
                // and Informacja are expected to exist.
                infoElement.Value = DocumentContentInformation;   
            }
            return xDocument;
        }

        protected override void SetXml(XElement e)
        {
            base.SetXml(e);

            IEnumerable<XElement> identifierElements = e.Descendants().Where(xe => xe.Name.LocalName == "Identyfikator");
            // The letter type identifier is required: First throws InvalidOperationException when
            // no Identyfikator has typIdentyfikatora equal to LETTER_TYPE.
            string symbolRequest = identifierElements.Where(id => id.Attribute("typIdentyfikatora").Value == LETTER_TYPE)
                                                                .Select(id => id.Value).First();
            LetterType = symbolRequest.GetEnumByDescription<SupervisionLetterType>();

            string responseIssueId = identifierElements.Where(id => id.Attribute("typIdentyfikatora").Value == ISSUE_ID)
                                                                .Select(id => id.Value).FirstOrDefault();
            // A missing or empty issue id leaves ResponseIssueId unchanged; a present one goes
            // through ToInt.
            if (responseIssueId.IsNotNullOrEmpty())
            {
                ResponseIssueId = responseIssueId.ToInt();
            }
            string responseAttachmentId = identifierElements.Where(id => id.Attribute("typIdentyfikatora").Value == DOCUMENT_ID)
                                            .Select(id => id.Value).FirstOrDefault();
            // A present but empty document id overwrites the property with an empty string.
            if (responseAttachmentId.IsNotNull())
            {
                ResponseAttachmentId = responseAttachmentId.Trim();
            }
            string answerCaseId = identifierElements.Where(id => id.Attribute("typIdentyfikatora").Value == ANSWER_CASE_ID)
                                                                .Select(id => id.Value).FirstOrDefault();
            // The case id follows the same rule as the issue id: it is applied only when
            // non-empty.
            if (answerCaseId.IsNotNullOrEmpty())
            {
                AnswerCaseId = answerCaseId.ToInt();
            }
        }

        /// <summary>
        /// Adds one XAttachment with Encoding set to URI and the file path in FileData. Group takes
        /// the act id, so all files of one act share it. The description Id equals the act id only
        /// for the main file; each extra file gets a new Guid, so repeated calls give it a
        /// different id.
        /// </summary>
        private void AddAttachmentToContent(ILegalActInfo legalAct, XAttachmentFormat format, ILegalActFileInfo file, bool mainFile)
        {
            Content.Attachments.Add(new XAttachment
            {
                Group = legalAct.Id,
                Kind = legalAct.Type,
                Format = format,
                Encoding = XAttachmentEncoding.URI,
                FileName = file != null ? legalAct.GetFileName(file) : string.Empty,
                FileData = file != null ? file.FilePath : string.Empty,
                AdditionalReceiver  = legalAct.AdditionalReceiver,
                AttachmentTitle = file.AttachmentTitle,
                Description = new XAttachmentDesctiption
                {
                    Date = legalAct.Date.ToShortDateStringPL(),
                    LegislativeBodyGenetive = legalAct.LegislativeBodyGenetive,
                    LegislativeBodyNominative = legalAct.LegislativeBodyNominative,
                    Number = legalAct.Number,
                    Title = legalAct.Title.Trim(),
                    Id = mainFile ? legalAct.Id : Guid.NewGuid().ToString()
                }
            });
        }
    }
}
