/*
 * Builds, saves, loads and inspects an XML request document whose root Dokument holds a generator
 * comment, a description part, a data part and a content part with attachments. Creation runs
 * through Create: the request info is mapped to a ProposalRequestModel, and each part is generated
 * from that model. Derived classes supply the symbol, category, description text, content text and
 * version through virtual members. Save copies attachment files next to the target file before
 * serializing through GetXml. Load and Open parse a file through SetXml and fill the id, number,
 * version, signature flag and annotations from it.
 */
namespace Solmeren.OfficeMailbox.Request
{
    #region using
    using Solmeren.Common.Extensions;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Xml.Linq;
    using Solmeren.Common.Enumerations;
    using Solmeren.Common.Interfeces;
    using Solmeren.OfficeMailbox.Common;
    using Solmeren.OfficeMailbox.Providers.LegalActs;
    using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
    using Solmeren.OfficeMailbox.Request.Content;
    using Solmeren.OfficeMailbox.Request.Data;
    using Solmeren.OfficeMailbox.Request.Meta;
    using Solmeren.OfficeMailbox.Request.Preview;
    using Solmeren.OfficeMailbox.Services.AttachmentsService;
    using Models;
    using Solmeren.Security.SBXML.Verification;
    using Services.DocumentGenerators;
    using Solmeren.OfficeMailbox.Models.InstitutionsModels;
    using System.Reflection;

    #endregion

    /// <summary>
    /// Klasa bazowa wnioskow.
    ///
    /// </summary>
    public class BaseRequest : BaseElement, IBaseRequest
    {
        #region consts

        private const string FORMAT = "formant";
        private const string FORM_PAGE = "page";
        private const string NAME = "name";
        private const string FILE_NAME = "filename";
        private const string FILE_CONTENT = "content";
        private const string EXPRESSION = "expression";
        private const string VALUE = "value";
        /// <summary>
        /// Namespace that N uses to qualify form element names.
        /// </summary>
        private const string FORM_NAMESPACE = "http://www.cebip.pl/xml/schematy/formularze/v1.0/definicja-formularza.xsd";
        public  const string MineroClientWebName      = "Formualrz_MINERO";
        public  const string MineroClientWebNameApiV5      = "Formualrz_UPEV5";


        #endregion


        #region services

        /// <summary>
        /// Both services are created in the constructor and kept for the life of the request. The
        /// mapper builds attachments, and the part generator builds the description, the content
        /// and the generator comment.
        /// </summary>
        private GenerateDocumentPartService documentGeneratorPartService;
        protected BaseAttachmentMapper attachmentMapperService;
        #endregion


        #region Fields

        /// <summary>
        /// Set by Create from the sender's InstitutionTypeId and read by derived
        /// DocumentContentInformation overrides, so it must be set before the content is generated.
        /// </summary>
        protected TerritorialDistrictType SenderInstType { get; set; }
        /// <summary>
        /// Passed into the generated content part. Unlike Annotations, SetXml does not read it
        /// back.
        /// </summary>
        protected string UserAdnotations { get; set; }
        /// <summary>
        /// GetXml writes it as an Adnotacje element under OpisDokumentu when it is not empty, and
        /// SetXml refills it from that element.
        /// </summary>
        public string Annotations { get; set; }

        #endregion


        #region virtual members

        /// <summary>
        /// Typ dokumentu: WNIOSEK O OGŁOSZENIE W WOJEWÓDZKIM DZIENNIKU URZĘDOWYM AKTU NORMATYWNEGO / INNEGO AKTU PRAWNEGO
        ///
        /// </summary>
        protected virtual string DocumentCategoryKind
        {
            // Used as the header name in the data part and as the type in the description part;
            // derived classes may override it.
            get { return "WNIOSEK O OGŁOSZENIE W WOJEWÓDZKIM DZIENNIKU URZĘDOWYM AKTU NORMATYWNEGO / INNEGO AKTU PRAWNEGO"; }
        }

        /// <summary>
        /// Wersja wniosku
        ///
        /// </summary>
        protected virtual int RequestVersion
        {
            // Written into the content part on Create. The value read back from a loaded file goes
            // to GetRequestVersion instead.
            get { return 1; }
        }

        /// <summary>
        /// Pobiera wersję wniosku
        /// </summary>
        public int GetRequestVersion { get; private set; }

        /// <summary>
        /// Informacja do treści wniosku
        ///
        /// </summary>
        protected virtual string DocumentContentInformation
        {
            get
            {
                // GenerateDocumentContent passes this as the information text of the content part.
                // Derived classes may replace it, as LegalRioRequest does based on SenderInstType.
                return "Zgodnie z art. 15 ust. 1 ustawy z dnia 20 lipca 2000 r. o ogłaszaniu aktów normatywnych\r\ni niektórych innych aktów prawnych (t.j. Dz.U. z 2017 r. poz. 1523), niniejszym przekazuję celem ogłoszenia w wojewódzkim dzienniku urzędowym niżej wymienione akty normatywne / inne akty prawne (w załączeniu):";
            }
        }


        protected virtual string DocumentDescriptionDescription
        {
            // GenerateDocumentDescription reads this as the description text, so a derived class
            // that calls Create overrides it.
            get { throw new NotImplementedException(); }
        }

        #endregion

        public RequestTypes? Type
        {
            get
            {
                // Maps the derived class's Symbol to a request type, and any symbol not listed
                // gives null. Example: a LegalRioRequest has Symbol "Rio" and so yields
                // RequestTypes.Rio.
                switch (Symbol)
                {
                    case "AN_F.W.MELBEREL":
                        {
                            return RequestTypes.RioMelberel;
                        } ;
                    case "AN_F.W.O.O.A.B":
                        {
                            return RequestTypes.RioStandard;
                        }
                    case "AN_F.W.A.N":
                        {
                            return RequestTypes.MineroStandard;
                        }
                    case "e_Nadzor":
                        {
                            return RequestTypes.LegalSupervision;
                        }
                    case "e_Nadzor_Letter":
                        {
                            return RequestTypes.LegalSupervisionApproveLetter;
                        }
                    case LEGAL_SUPERVISION_CONFIRMATION_REQUEST_SYMBOL:
                        {
                            return RequestTypes.LegalSupervisionConfirmationRequest;
                        }
                    case "RioOpinion":
                        {
                            return RequestTypes.RioOpinion;
                        }
                    case "Rio":
                        {
                            return RequestTypes.Rio;
                        }
                    case "RioProtocol":
                        {
                            return RequestTypes.RioProtocol;
                        }
                    default:
                        {
                            return default(RequestTypes?);
                        }

                }
            }
        }

        /// <summary>
        /// Czy jest podpisany
        ///
        /// </summary>
        public bool IsSigned { get; private set; }

        /// <summary>
        /// Pobiera Id wniosku
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Pobiera numer wniosku
        /// </summary>
        public string CustomNumber { get; private set; }

        /// <summary>
        /// Ścieżka do pliku wniosku
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// Pobiera lub ustawia generator wniosku
        ///
        /// </summary>
        public string Generator { get; set; }

        /// <summary>
        /// Pobiere symbol
        /// </summary>
        public virtual string Symbol
        {
            // Derived classes override this. The value feeds Type, the header's Symbol id and the
            // description part.
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// Pobiera lub ustawia opis dokumentu
        ///
        /// </summary>
        public XDocumentDescription DocumentDescription { get; set; }

        /// <summary>
        /// Pobiera lub ustawia dane dokumentu
        ///
        /// </summary>
        public XDocumentData DocumentData { get; set; }

        /// <summary>
        /// Pobiera lub ustawia treść dokumentu
        ///
        /// </summary>
        public XDocumentContent Content { get; set; }

        #region constructors

        protected BaseRequest()
        {
            // Each request gets its own mapper and part generator, and later calls use them
            // without null checks.
            this.attachmentMapperService = new BaseAttachmentMapper();
            this.documentGeneratorPartService = new GenerateDocumentPartService();

        }


        #endregion


        #region methods


        /// <summary>
        /// Weryfikuje podpis wniosku
        ///
        /// </summary>
        /// <returns>SignaturesVerifyInfo</returns>
        public SignaturesVerifyInfo VerifySignature()
        {
            // Returns null when no file path was set (neither Save nor a successful Load ran) and
            // when the file no longer exists. Otherwise it verifies the file on disk, not the
            // in-memory parts.
            if (!string.IsNullOrEmpty(this.FilePath))
            {
                if (File.Exists(this.FilePath))
                {
                    return VerificationController.Verify(this.FilePath, false, false, false);
                }
            }

            return null;
        }


        /// <summary>
        /// Zwraca pełne dane wniosku w postaci XElement
        ///
        /// </summary>
        /// <returns>XElement</returns>


        protected virtual XElement GetXml()
        {

            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            // Any missing part is replaced with an empty one so that each can serialize. This
            // changes the request, so the parts stay non-null after the call.
            if (this.DocumentDescription == null)
            {
                this.DocumentDescription = new XDocumentDescription();
            }

            if (this.DocumentData == null)
            {
                this.DocumentData = new XDocumentData();

            }

            if (this.Content == null)
            {
                // An empty content part gets an empty format and XML encoding.
                this.Content = new XDocumentContent() { Format = string.Empty, Encoding = XDocumentContentEncoding.XML };
            }

            // The root element is in the W namespace and declares prefixes for the other schema
            // namespaces. The generator comment comes first, followed by the parts in description,
            // data, content order.
            var doc = new XElement(W("Dokument"),
                new XAttribute(XNamespace.Xmlns + "meta", META),
                new XAttribute(XNamespace.Xmlns + "str", STR),
                new XAttribute(XNamespace.Xmlns + "adr", ADR),
                new XAttribute(XNamespace.Xmlns + "oso", OSO),
                new XAttribute(XNamespace.Xmlns + "inst", INST),
                new XAttribute(XNamespace.Xmlns + "wnio", WNIO),
                new XAttribute(XNamespace.Xmlns + "xsi", xsi),
                new XAttribute(xsi + "schemaLocation", "http://crd.gov.pl/wzor/pismo/ schemat.xsd"),
                new XAttribute(XNamespace.Xmlns + "ds", "http://www.w3.org/2000/09/xmldsig#"),
                GetGenerator(),
                this.DocumentDescription.GetXml(),
                this.DocumentData.GetXml(),
                this.Content.GetXml()
                );

            if (doc != null)
            {
                // Annotations are appended to the serialized OpisDokumentu element only when they
                // are not empty; SetXml reads them back from the same place.
                var opisDokumentuElement = doc.GetAnyElement("OpisDokumentu");
                if (opisDokumentuElement != null && this.Annotations.IsNotNullOrEmpty())
                {
                    opisDokumentuElement.Add(new XElement(M("Adnotacje"), this.Annotations));
                }
            }
            return doc;
        }


        protected virtual void SetXml(XElement e)
        {
            if (e != null)
            {
                // Each part is replaced only when its element exists, so an absent part leaves the
                // current value as it was.
                if (this.IsExist(e, W("OpisDokumentu")))
                {
                    var descriptionElement = this.ge(e, W("OpisDokumentu")) as XElement;
                    this.DocumentDescription = new XDocumentDescription().SetXml(descriptionElement) as XDocumentDescription;
                }

                if (this.IsExist(e, W("DaneDokumentu")))
                {
                    var documentDataElement = this.ge(e, W("DaneDokumentu")) as XElement;
                    this.DocumentData = new XDocumentData().SetXml(documentDataElement) as XDocumentData;
                }

                if (this.IsExist(e, W("TrescDokumentu")))
                {
                    var documentContentElement = this.ge(e, W("TrescDokumentu")) as XElement;
                    this.Content = new XDocumentContent().SetXml(documentContentElement) as XDocumentContent;
                }

                // Only direct children of the root count, matched by local name so any namespace
                // prefix works. The signature itself is not checked here; VerifySignature does
                // that.
                var sigElement = e.Elements().Where(x => x.Name.LocalName == "Signature").FirstOrDefault();
                this.IsSigned = sigElement != null;
                // Id comes from the first CID converted with ToInt, and the number comes from the
                // first Identifier. They fall back to 0 and an empty string when the lists are
                // empty. These reads use the parts as they stand after the steps above.
                this.Id = this.DocumentDescription.CID.Count > 0 ? this.DocumentDescription.CID[0].ToInt() : 0;
                this.CustomNumber = this.DocumentDescription.Identifier.Count > 0 ? this.DocumentDescription.Identifier[0].Value : string.Empty;
                this.GetRequestVersion = this.Content.RequestVersion;
                //adnotacje
                var descriptionElement1 = e.Descendants().Where(xe => xe.Name.LocalName == "OpisDokumentu").FirstOrDefault();
                if (descriptionElement1.IsNotNull())
                {
                    var adnotacjeElement = descriptionElement1.Descendants().Where(xe => xe.Name.LocalName == "Adnotacje").FirstOrDefault();
                    if (adnotacjeElement.IsNotNull())
                    {
                        this.Annotations = adnotacjeElement.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Zapisuje lokalnie wniosek, ustawia jego ścieżkę
        ///
        /// </summary>
        /// <param name="path">System.String</param>
        public void Save(string path)
        {
            // Attachments are copied first because that rewrites their FileData to bare file
            // names, which GetXml then writes. Reversing the order would serialize the old paths.
            this.GetAttachmentsFileData(path);

            var el = this.GetXml();
            if (el != null)
            {
                el.Save(path);
                // FilePath is set only after the save, so VerifySignature then checks this file.
                this.FilePath = path;
            }
        }

        /// <summary>
        /// Handles each attachment whose FileData names an existing file outside the target's
        /// folder: it copies the file into that folder under its FileName, overwriting any file
        /// there, and points FileData at the bare name. Example: path D:\out\req.xml with FileData
        /// D:\tmp\a.pdf and FileName a.pdf copies to D:\out\a.pdf, and FileData becomes a.pdf.
        /// FileData that is not an existing file, or that is already in the same folder, stays as
        /// it is.
        /// </summary>
        protected void GetAttachmentsFileData(string path)
        {
            if (this.Content == null) return;

            if (this.Content.Attachments == null) return;

            if (this.Content.Attachments.Count() == 0) return;

            foreach (var attachment in this.Content.Attachments)
            {
                if (File.Exists(attachment.FileData))
                {
                    var localDirectoryName = Path.GetDirectoryName(path);
                    var fileDataDirectoryName = Path.GetDirectoryName(attachment.FileData);
                    // Folders are compared as ordinal strings, so paths that differ only in letter
                    // case count as different folders and the file is copied.
                    if (localDirectoryName != fileDataDirectoryName)
                    {
                        File.Copy(attachment.FileData, Path.Combine(localDirectoryName, attachment.FileName), true);
                        attachment.FileData = attachment.FileName;
                    }

                }
            }

        }


        /// <summary>
        /// Wczytuje metadane dokumentu.
        ///
        /// </summary>
        /// <param name="path">System.String</param>
        /// <returns>IBaseRequest</returns>
        public IBaseRequest Load(string path)
        {
            // A missing file leaves the request and FilePath unchanged and still returns this, so
            // the result does not show whether anything was read.
            if (File.Exists(path))
            {
                this.FilePath = path;

                var x = XElement.Load(this.FilePath);
                this.Load(x);
            }
            return this;
        }

        /// <summary>
        /// Overload for an already parsed root; null input is ignored.
        /// </summary>
        private IBaseRequest Load(XElement x)
        {
            if (x != null)
            {
                this.SetXml(x);
            }

            return this;

        }

        /// <summary>
        /// Otwiera wniosek i zwraca liste metadanych dokumentu.
        ///
        /// </summary>
        /// <param name="path">System.String</param>
        /// <returns>IBaseRequest</returns>
        public static IBaseRequest Open(string path)
        {
            // Opens the file as the plain base type. The result carries the parsed parts, Id,
            // CustomNumber, IsSigned and annotations.
            var request = new BaseRequest();
            request.Load(path);

            return request;
        }


        /// <summary>
        /// Zwraca załączniki dokumentu.
        ///
        /// </summary>
        /// <returns>XAttachments</returns>
        public XAttachments GetAttachments()
        {
            // Returns the live collection when present, so changes to it affect the request.
            // Otherwise it returns a new empty collection that is not attached to Content.
            if (this.Content != null)
            {
                if (this.Content.Attachments != null)
                {
                    return this.Content.Attachments;
                }
            }

            return new XAttachments();
        }

        /// <summary>
        /// Zwraca wszystkie dane dokumentu ( metadane + załączniki + podglądy)
        ///
        /// </summary>
        /// <returns>LegalActInfoPreview[]</returns>
        public LegalActInfoPreview[] GetPreview()
        {
            // GetXml runs first, which also fills any null part of the request.
            var doc = this.GetXml();

            var result = new List<LegalActInfoPreview>();

            //Załączniki
            foreach (var attachment in this.GetAttachments())
            {
                //Akt prawny
                var trONode = result.Where(a => a.GroupOfFiles == attachment.Group).FirstOrDefault();
                if (trONode == null)
                {
                    var title = attachment.Title;
                    trONode = new LegalActInfoPreview(title);
                    trONode.GroupOfFiles = attachment.Group;
                    result.Add(trONode);
                }
                //dane
                var iNode = new LegalActFileInfoPreview(attachment);

                trONode.AddFile(iNode);
            }


            return result.ToArray();
        }
        /// <summary>
        /// Qualifies a local name with the form-definition namespace.
        /// </summary>
        private XName N(string name)
        {
            return XName.Get(name, BaseRequest.FORM_NAMESPACE);
        }


        public void ModifyAttachmentSh1Code(string pathToFile, List<string> listOfAttachmentsHash, List<string> listOfAttachmentsName)
        {
            // Content and its attachments must already be set; the attachment collection does the
            // work.
            this.Content.Attachments.GenerateSH1CodeForAllAttachments(pathToFile, listOfAttachmentsHash, listOfAttachmentsName);
        }

        /// <summary>
        /// Builds the attachment through the mapper, passes it through the
        /// RepairActTileDoubleContent hook, then appends it. Content.Attachments must already
        /// exist, as it does after Create.
        /// </summary>
        protected void AddAttachmentToContent(ILegalActInfo legalAct, XAttachmentFormat format, ILegalActFileInfo file)
        {
            var attachment = this.attachmentMapperService.AddAttachmentToContent(legalAct, format, file);
            var normalizeAttachment = this.RepairActTileDoubleContent(attachment);
            this.Content.Attachments.Add(normalizeAttachment);
        }


        /// <summary>
        /// Returns the attachment unchanged. Derived classes may override it to adjust an
        /// attachment before AddAttachmentToContent stores it.
        /// </summary>
        public virtual XAttachment RepairActTileDoubleContent(XAttachment attachment)
        {
            return attachment;
        }
        public void GenerateSH1CodeForAllAttachments(string pathToFiles)
        {
            // Does nothing when Content is null.
            if (this.Content == null) return;

            this.Content.Attachments.GenerateSH1CodeForAllAttachments(pathToFiles);
        }


        public void Create(RequestInfo requestInfo, bool isSignRequired, params ILegalActInfo[] legalActs)
        {

            ProposalRequestModel model = MapRequestInfoTopProposalModel(requestInfo);

            // Builds the parts with no attachments, then GenerateAttachments replaces the
            // collection with attachments built from the legal acts.
            this.Create(model, new XAttachment[0]);
            this.GenerateAttachments(legalActs);

        }


        public void Create(RequestInfo requestInfo, XAttachment[] legalActs, bool isSignRequired = true)
        {
            // Uses the same mapping, but the given attachments are added as they are.
            ProposalRequestModel model = MapRequestInfoTopProposalModel(requestInfo);
            this.Create(model, legalActs);
        }

        public void Create(ProposalRequestModel requestInfo, XAttachment[] legalActs)
        {
            // These two are set before the parts are generated because GenerateDocumentContent
            // reads UserAdnotations and the derived DocumentContentInformation, which can depend
            // on SenderInstType.
            this.UserAdnotations = requestInfo.UserAdnotation;
            // The integer type id is cast straight to the enum. An id with no matching member
            // keeps its number and falls to the default branch of any switch on it.
            this.SenderInstType = (TerritorialDistrictType)requestInfo.Sender.InstitutionTypeId;
            this.DocumentDescription = this.GenerateDocumentDescription(requestInfo);
            this.GenerateDocumentData(requestInfo);
            this.Content = this.GenerateDocumentContent(requestInfo, true);
            // The attachment collection is replaced every time, and the given items are appended
            // in their order.
            this.Content.Attachments = new XAttachments();
            foreach (var item in legalActs)
            {
                this.Content.Attachments.Add(item);
            }
        }

        /// <summary>
        /// Maps the service-side request info to the model that Create consumes.
        /// </summary>
        private ProposalRequestModel MapRequestInfoTopProposalModel(RequestInfo requestInfo)
        {
            EmployeeModel employee = this.MapEmploye(requestInfo.Employee);
            InstitutionModel senderInstitution = this.MapInstitutionToModel(requestInfo.Sender);
            List<InstitutionModel> recipients = this.MapInstitutions(requestInfo.Recipients);
            // When the recipient list is empty, the single Recipient is mapped and becomes the
            // model's only recipient.
            if (recipients.Count == 0)
            {
                var reDefaultReceiveModel = this.MapInstitutionToModel(requestInfo.Recipient);
                recipients.Add(reDefaultReceiveModel);
            }

            var model = new ProposalRequestModel(employee, senderInstitution, recipients);
            model.Id = requestInfo.Id;
            model.Number = requestInfo.Number;
            model.Date = requestInfo.Date;
            model.UserAdnotation = requestInfo.UserAdnotation;
            // A null or empty function becomes an empty string and is copied to the model's
            // UserFunction.
            employee.Function = !string.IsNullOrEmpty(requestInfo.UserFunction) ? requestInfo.UserFunction : "";
            // RequestCity is the city of the sender's first address, or null when the sender has
            // no address.
            model.RequestCity = senderInstitution?.Address?.City;
            model.UserFunction = employee.Function;
            return model;
        }

        private List<InstitutionModel> MapInstitutions(List<Services.OfficeMailboxService.Institution> recipients)
        {
            var result = new List<InstitutionModel>();
            // Produces one model per institution, in the same order.
            foreach (var item in recipients)
            {
                var modelInstitution = this.MapInstitutionToModel(item);
                result.Add(modelInstitution);
            }

            return result;
        }

        private InstitutionModel MapInstitutionToModel(Services.OfficeMailboxService.Institution sender)
        {
            var result = new InstitutionModel();
            result.DefaultReceiverId = sender.DefaultReceiverId;
            // DistrictType is always a new object and is filled only when the source has one, so
            // MapInstModelToXInstitution can read its fields without a null check.
            result.DistrictType = new DistrictType();
            if (sender.DistrictType != null)
            {
                result.DistrictType.Description = sender.DistrictType.Description;
                result.DistrictType.Id = sender.DistrictType.Id;
                result.DistrictType.Name = sender.DistrictType.Name;
            }
            result.Name = sender.Name;
            result.NIP = sender.NIP;
            result.InstitutionTypeId = sender.InstitutionTypeId;
            result.Id = sender.Id;
            result.VoivodeshipId = sender.VoivodeshipId;
            // Only the first address is used; with none, Address stays unset.
            var address = sender.Addresses.FirstOrDefault();
            if (address != null)
            {
                result.Address = new AddressModel();
                result.Address.Id = address.Id;
                result.Address.BuildingNo = address.BuildingNo;
                result.Address.City = address.City;
                result.Address.CountryCode = address.CountryCode;
                result.Address.County = address.County;
                result.Address.CountryCode = address.CountryCode;
                result.Address.District = address.District;
                result.Address.EntityId = address.EntityId;
                result.Address.FlatNo = address.FlatNo;
                result.Address.Id = address.Id;
                result.Address.Post = address.Post;
                result.Address.StreetName = address.StreetName;
                // The street symbol and, below, the contact type are converted through the member
                // name, so the target enum needs a member of the same name.
                result.Address.StreetSymbol = address.StreetSymbol.ToString().GetEnumByName<StreetSymbol>();
                result.Address.Voivodeship = address.Voivodeship;
            }
            // Contacts is always a list, empty when the source has none.
            result.Contacts = new List<ContactModel>();
            if (sender.Contacts != null)
            {
                foreach (var contact in sender.Contacts)
                {
                    var conModel = new ContactModel();
                    conModel.ContactData = contact.ContactData;
                    conModel.ContactType = contact.ContactType.ToString().GetEnumByName<ContactType>();
                    conModel.Id = contact.Id;
                    result.Contacts.Add(conModel);
                }
            }
            return result;
        }
        private EmployeeModel MapEmploye(Services.OfficeMailboxService.User employee)
        {
            var result = new EmployeeModel();
            result.FirstName = employee.FirstName;
            // A null last name becomes an empty string; FirstName is copied as it is.
            result.LastName = employee.LastName == null ? "" : employee.LastName;
            return result;
        }

        /// <summary>
        /// Replaces the whole attachment collection with what the mapper builds from the legal
        /// acts. It is virtual so that derived requests can build attachments differently.
        /// </summary>
        protected virtual void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            this.Content.Attachments = this.attachmentMapperService.GenerateAttachments(legalActs);
        }

        private XDocumentContent GenerateDocumentContent(ProposalRequestModel requestInfo, bool isSignRequired)
        {
            // The city, the signature flag, the information text, the user annotations and the
            // version all go into the content part.
            return this.documentGeneratorPartService.GenerateDocumentXContent(requestInfo.RequestCity, isSignRequired, this.DocumentContentInformation, this.UserAdnotations, this.RequestVersion);
        }


        private XDocumentHeader GenerateDocumentDataHeader()
        {
            // The header name is the category kind, and the Symbol is stored as an id named
            // Symbol.
            return new XDocumentHeader()
            {
                Name = this.DocumentCategoryKind
            }.AddId("Symbol", this.Symbol);
        }

        private XDate GenerateDocumentDataDate(DateTime date)
        {
            // The date is marked as the creation date and formatted with ToShortDateStringPL.
            return new XDate()
            {
                Type = XDateType.stworzony,
                Value = new XDateTime() { Value = date.ToShortDateStringPL() }
            };
        }


        private XRecipients GenerateDocumentDataRecipients(List<InstitutionModel> recipient)
        {
            var result = new XRecipients();
            // Each recipient becomes one entity, in list order.
            foreach (var item in recipient)
            {
                XInstitution xinst = MapInstModelToXInstitution(item);
                result.Add(new XEntity { Value = xinst });
            }
            return result;
        }

        private XInstitution MapInstModelToXInstitution(InstitutionModel item)
        {
            XInstitution xinst = new XInstitution();
            // The id combines the institution id and NIP. The contact is the first email contact,
            // or null when there is none or no contacts list.
            xinst.Id = XInstitutionId.Create(item.Id, item.NIP);
            xinst.Name = item.Name;
            xinst.Address = XAddress.Create(item.Address != null ? item.Address : null);
            xinst.DistrictType = new XDistrictType() { Name = item.DistrictType.Name, Description = item.DistrictType.Description, Id = item.DistrictType.Id };
            xinst.Contact = XContact.Create(item.Contacts != null ? item.Contacts.Where(r => r.ContactType == ContactType.Email).FirstOrDefault() : null);
            return xinst;
        }

        /// <summary>
        /// Returns an empty list when the institution has no departments; otherwise it returns one
        /// node per department with its name and symbol.
        /// </summary>
        public List<XDepartment> MapDepartmentsToMailboxModel(InstitutionModel institution)
        {
            List<XDepartment> departments = new List<XDepartment>();
            if (institution.Departments == null)
            {
                return departments;
            }
            foreach (var department in institution.Departments)
            {
                XDepartment node = new XDepartment();
                node.Name = department.Name;
                node.Symbol = department.Symbol;
                departments.Add(node);
            }
            return departments;
        }

        private XSender GenerateDocumentDataSender(ProposalRequestModel requestInfo)
        {

            var sender = requestInfo.Sender;
            var employee = requestInfo.Employee;

            // The surname list holds only the employee's last name.
            List<XPersonSurname> list = new List<XPersonSurname>();
            list.Add(XPersonSurname.Create(employee.LastName));

            XInstitution xinst = this.MapInstModelToXInstitution(requestInfo.Sender);

            // Only the sender institution carries the employee, and a null function is written as
            // an empty string.
            xinst.Employee = new XEmployee()
            {
                FirstName = employee.FirstName,
                Surname = list,
                Function = employee.Function ?? string.Empty
            };

            return new XSender()
                .Add(new XEntity { Value = xinst });
        }


        private void GenerateDocumentData(ProposalRequestModel requestInfo)
        {
            // All four data sections are rebuilt together; the sender comes from the mapped sender
            // institution and employee.
            this.DocumentData = new XDocumentData()
            {
                Header = this.GenerateDocumentDataHeader(),
                Date = this.GenerateDocumentDataDate(requestInfo.Date),
                Recipients = this.GenerateDocumentDataRecipients(requestInfo.Recipients),
                Sender = this.GenerateDocumentDataSender(requestInfo)
            };
        }


        private XDocumentDescription GenerateDocumentDescription(IRequestBaseMetadata requestInfo)
        {
            // The description text and category come from virtual members, so each derived request
            // writes its own.
            var description = this.DocumentDescriptionDescription;
            var type = this.DocumentCategoryKind;
            return this.documentGeneratorPartService.GenerateXDocumentDescription(requestInfo.Id, requestInfo.Date, requestInfo.Number, description, type, this.Symbol);
        }


        private XComment GetGenerator()
        {

            // The generator comment combines the Generator property with the entry assembly's
            // product name.
            var productName = this.GetProductNameFromAssembly();

            return this.documentGeneratorPartService.GetGeneratorVersion(this.Generator, productName);
        }

        private string GetProductNameFromAssembly()
        {
            // GetEntryAssembly can be null, for example when called from unmanaged code. In that
            // case, or when no product attribute is present, the name is empty.
            var asseblyEntry = Assembly.GetEntryAssembly();
            if (asseblyEntry != null)
            {
                object[] attributes = asseblyEntry.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes != null && attributes.Length != 0)
                {
                    AssemblyProductAttribute productAttributes = (AssemblyProductAttribute)attributes[0];
                    return productAttributes.Product;
                }
            }

            return String.Empty;
        }

        #endregion
    }



}
