/*
 * Turns a request archive or its XML file into a DocumentModel for the PDF generator. An archive
 * is extracted and its request XML path is passed on. That XML is loaded twice: as a raw XElement
 * kept in the response, and as a typed request mapped by GetModel. The signer's name from
 * SignatureExtractService then replaces the employee name GetModel built. GetModel copies header
 * data, statement, text and attachments, then builds receiver and sender addresses and the sender
 * employee from institution entities. The only state is one shared SignatureExtractService.
 */
using CommonShared.Extensions;
using Solmeren.ArchivePackages;
using Solmeren.OfficeMailbox.ArchivePackagesExtesions;
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Request.Data;
using Solmeren.OfficeMailbox.Request.Meta;
using Solmeren.OfficeMailbox.RequestPdf.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Services
{
    using ArchivePackage = Solmeren.ArchivePackages.ArchivePackage;
    /// <summary>
    /// DocumentModel stays null when the XML cannot be read as a request. RequestXml always holds
    /// the loaded XML.
    /// </summary>
    public class DocumentModelResponse
    {
        public DocumentModel DocumentModel { get; set; }
        public XElement RequestXml { get; set; }
    }
    public class PdfDataModelService
    {
        SignatureExtractService sginatureExtractService = new SignatureExtractService();
        /// <summary>
        /// The model is built entirely inside the using block, before the extracted package is
        /// disposed.
        /// </summary>
        public DocumentModelResponse GetModelForPdfGenerator(string packagePath)
        {
            using (ArchivePackage ap = ArchivePackage.ExtractPackage(packagePath))
            {
                var path = ap.GetRequestPath();

                return GetModelForPdfGeneratorFromXmlRequest(path);

            }
        }

        public DocumentModelResponse GetModelForPdfGeneratorFromXmlRequest(string xmlPath)
        {
            var respomse = new DocumentModelResponse();
            // XElement.Load throws on a missing or malformed file before any mapping is attempted.
            var doc = XElement.Load(xmlPath);


            respomse.DocumentModel = null;
            respomse.RequestXml = doc;



            var request = ArchivePackagesExtesions.ArchivePackageExtensions.GetRequstFromXmlFile(xmlPath);

            if (request != null)
            {
                respomse.DocumentModel = GetModel(request);
                // The name from the first signature overwrites the sender employee name set by
                // GetModel. Function keeps the value GetModel read from the sender.
                EmployeeModel eModel = sginatureExtractService.GetSignatureInfo(doc);

                if (eModel != null)
                {
                    respomse.DocumentModel.Employee.Name = eModel.Name;
                }

            }
            return respomse;
        }



        /// <summary>
        /// Fills the model step by step. The statement is optional, but Content.Information,
        /// DocumentData.Recipients, DocumentData.Sender and DocumentData.Date are dereferenced
        /// without checks and must be present.
        /// </summary>
        public DocumentModel GetModel(IBaseRequest request)
        {
            var document = new DocumentModel();
            document.Symbol = request.Symbol;
            document.RequestCity = request.Content.City;
            document.RequestCreateDate = GetDateCreateProposalFromRequest(request);
            document.RequestNumber = request.CustomNumber;
            document.RequestXmlIssueID = request.Id.ToString();
            if (request.Content.Statement != null)
            {
                document.Statement = request.Content.Statement.Data.GetJoinTextWithAppendLine();
            }

            document.RequestVersion = request.Content.RequestVersion;

            // Only a LegalSupervisionLetterRequest fills ResponseToIssue and RequestCategory.
            // LetterType is obtained by looking the category description back up as a
            // SupervisionLetterType.
            var letterRequest = request as Request.LegalSupervisionLetterRequest;

            if (letterRequest != null)
            {
                document.ResponseToIssue = letterRequest.ResponseIssueId.ToString();
                document.RequestCategory = letterRequest.LetterType.GetDescription();
                document.LetterType = document.RequestCategory.GetEnumByDescription<SupervisionLetterType>();
            }

            document.Attachments = new List<AttachmentModel>();
            foreach (var docAtt in request.GetAttachments().AsEnumerable<XAttachment>())
            {
                var att = new AttachmentModel();
                att.AdditionalReceiver = docAtt.AdditionalReceiver;
                // FileHash is taken from the attachment description's Id.
                att.FileHash = docAtt.Description.Id;
                att.Name = docAtt.FileName;
                att.Title = docAtt.Title;
                att.AttachmentTitle = docAtt.GetAttachmentTitleOrFileName;
                att.GroupId = docAtt.Group;
                att.Description = docAtt.Description.Description;
                att.AttachmentNumber = docAtt.AttachmentNr;



                document.Attachments.Add(att);
            }

            // Runs after the attachment list is filled, because it receives the whole model.
            // Receiver and sender addresses are not yet set at this point.
            document.AdditionalReceiverType = AdditionalReceiverType.GetAdditionalReceiverType(document);
            // Only XmlRequest instances get generated group ids. Other request types keep their
            // attachments' group values as read.
            if (request is XmlRequest)
            {
                AddGroupIdForEachAttachmentWhenEmpty(document);
            }


            document.RequestText = request.Content.Information.Data.GetJoinTextWithAppendLine();


            document.ReceiverAddress = GetAddresFromRecipent(request.DocumentData.Recipients);
            document.SenderAddress = GetAddresFromSender(request.DocumentData.Sender);

            document.Employee = GetEmployeeFromRecipent(request.DocumentData.Sender);

            // The sender's city is a fallback only when the request names no city. It can still be
            // empty if the sender has no address.
            if (string.IsNullOrEmpty(document.RequestCity))
                document.RequestCity = document.SenderAddress.City;
            return document;
        }

        /// <summary>
        /// Returns null when the institution has no district type. Otherwise it copies name, id and
        /// description.
        /// </summary>
        private DistrictType GetDistrictType(XInstitution receiverInstitution)
        {
            var districtType = new DistrictType();

            if (receiverInstitution.DistrictType == null)
                return null;

            districtType.Name = receiverInstitution.DistrictType.Name;
            districtType.Id = receiverInstitution.DistrictType.Id;
            districtType.Description = receiverInstitution.DistrictType.Description;
            return districtType;
        }

        /// <summary>
        /// The test looks only at the first attachment. If its GroupId is empty, every attachment
        /// gets its own new GUID, overwriting any group set on later ones. For example, groups ["",
        /// "g1"] become two distinct GUIDs. An empty list changes nothing.
        /// </summary>
        private void AddGroupIdForEachAttachmentWhenEmpty(DocumentModel model)
        {
            var isEmpty = IsAttachmentGroupIdEmpty(model);

            if (isEmpty)
            {
                foreach (var att in model.Attachments)
                {
                    att.GroupId = Guid.NewGuid().ToString();
                }
            }
        }

        /// <summary>
        /// An empty attachment list counts as empty. Otherwise only the first attachment's GroupId
        /// decides.
        /// </summary>
        private bool IsAttachmentGroupIdEmpty(DocumentModel model)
        {
            var isEmpty = true;
            var att = model.Attachments.FirstOrDefault();
            if (att != null)
            {
                if (!string.IsNullOrEmpty(att.GroupId))
                    isEmpty = false;
            }
            return isEmpty;
        }


        /// <summary>
        /// Uses the first institution entity of the sender. The sender must contain one, because
        /// x.Value is read without a null check.
        /// </summary>
        private AddressModel GetAddresFromSender(XSender xRecipients)
        {
            var x = xRecipients.Entity.Where(x2 => x2.Value is XInstitution).FirstOrDefault();
            var recipient = (XInstitution)x.Value;
            return GetAddresFromRequest(recipient);

        }

        private List<DepartmentModel> GetDepartaments(XInstitution xRecipients)
        {
            List<DepartmentModel> departaments = new List<DepartmentModel>();
            foreach (var dep in xRecipients.Departments)
            {
                var depModel = new DepartmentModel { Name = dep.Name, Symbol = dep.Symbol };
                departaments.Add(depModel);
            }
            return departaments;
        }

        /// <summary>
        /// Every institution entity among the recipients becomes one address, in order. Other
        /// entity kinds are skipped.
        /// </summary>
        private List<AddressModel> GetAddresFromRecipent(XRecipients xRecipients)
        {
            var institution = xRecipients.Entity.Where(x => x.Value is XInstitution).ToList();

            return GetAddreses(institution);
        }

        /// <summary>
        /// Like the sender address, this needs an institution entity. Without an employee, the
        /// returned model is empty. The name is "FirstName Surname"; an empty surname leaves a
        /// trailing space.
        /// </summary>
        private EmployeeModel GetEmployeeFromRecipent(XSender xRecipients)
        {
            var emp = new EmployeeModel();
            var inst = xRecipients.Entity.Where(x => x.Value is XInstitution).FirstOrDefault();
            var institution = (XInstitution)inst.Value;
            if (institution != null)
            {
                if (institution.Employee != null)
                {
                    var surname = string.Empty;
                    if (institution.Employee.Surname != null && institution.Employee.Surname.Any())
                    {
                        // Only the first surname element is used. An empty Surname collection
                        // leaves the surname empty.
                        surname = institution.Employee.Surname.FirstOrDefault().Value;
                    }
                    emp.Name = string.Format("{0} {1}", institution.Employee.FirstName, surname);
                    emp.Function = institution.Employee.Function;
                }
            }
            return emp;
        }

        private List<AddressModel> GetAddreses(List<XEntity> institution)
        {
            var models = new List<AddressModel>();

            foreach (var inst in institution)
            {
                var xinst = (XInstitution)inst.Value;

                var model = GetAddresFromRequest(xinst);
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// TrimTo limits each part: street 65, PO box 200, postal code 6, building 10, apartment
        /// 10, city 36.
        /// </summary>
        private AddressModel GetAddresFromRequest(XInstitution xinst)
        {
            var model = new AddressModel();
            model.InstitutionName = xinst.Name;
            model.Departments = GetDepartaments(xinst);
            model.DistrictType = GetDistrictType(xinst);
            var xaddress = xinst.Address;
            if (xaddress != null)
            {

                var stret = string.Empty;
                var building = string.Empty;
                var apartament = string.Empty;
                // 0 stands for "no street given". Together with brak it suppresses the street-type
                // prefix.
                OfficeMailboxService.StreetSymbol streetSymbol = 0;
                if (xaddress.Street != null)
                {
                    streetSymbol = xaddress.Street.Type;
                    stret = xaddress.Street.Value.TrimTo(65);
                }
                // If any call here throws, the exception is swallowed and the fields after it keep
                // their empty or earlier values, so a partial address is returned.
                try
                {
                    model.PostBoxAddres = xaddress.POBox.TrimTo(200);
                    model.ZipCode = xaddress.PostalCode.TrimTo(6);
                    building = xaddress.Building.TrimTo(10);
                    apartament = xaddress.Appartment.TrimTo(10); ;
                    model.City = xaddress.City.TrimTo(36);
                }
                catch { }
                // With street symbol S, street "Main", building "5" and apartment "3", the text is
                // "S. Main 5/3". Without the building it is "S. Main 3". With no street it starts
                // with a space.
                StringBuilder sb = new StringBuilder();
                if (streetSymbol != OfficeMailboxService.StreetSymbol.brak && streetSymbol != 0)
                {
                    sb.AppendFormat("{0}. ", streetSymbol.ToString());
                }

                if (!string.IsNullOrEmpty(stret))
                {
                    sb.Append(stret);
                }

                AppendIFExist(building, sb);

                if (!string.IsNullOrEmpty(apartament))
                {
                    if (!string.IsNullOrEmpty(building))
                        sb.AppendFormat("/{0}", apartament);
                    else
                        sb.AppendFormat(" {0}", apartament);
                }
                model.StreetWithBuilding = sb.ToString();

            }
            return model;
        }

        private void AppendIFExist(string builiding, StringBuilder sb)
        {
            if (!string.IsNullOrEmpty(builiding))
            {
                sb.AppendFormat(" {0}", builiding);

            }
        }

        /// <summary>
        /// The date value must be an XDateTime; another type fails the cast. Text that pl-PL cannot
        /// parse makes DateTime.Parse throw.
        /// </summary>
        private DateTime GetDateCreateProposalFromRequest(IBaseRequest requst)
        {
            var date = DateTime.MinValue;

            var unProccessDate = (XDateTime)requst.DocumentData.Date.Value;
            // Parsed with the Polish culture the date text is written in, whatever the machine's
            // culture.
            date = DateTime.Parse(unProccessDate.Value, new System.Globalization.CultureInfo("pl-PL"));
            return date;
        }
    }
}
