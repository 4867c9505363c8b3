/*
 * Wraps two generations of the remote office mailbox service client behind one controller, turning
 * their results into the app's own models. It reads the saved institution, legislative bodies,
 * login and proxy settings from ConfigFileController, and it writes downloaded institution and
 * body data back there. Most calls go through one proxy that is cached in MailboxProxy and rebuilt
 * when the default institution changes or its token expires. Issue listing, the recipient list,
 * symbols, password checks and supervision queries use a v5 proxy that is built anew on every
 * call. Edits to legislative bodies and institution data read the current institution from the
 * service, change it and send the whole object back.
 */
using Solmeren.Common.Extensions;
using Solmeren.Common.Interfeces.Networking;
using Solmeren.Common.Responses;
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Legislator.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Legislator.Configuration.Controllers
{
    public class OfficeMailboxHelperControllerSingleton : IOfficeMailboxHelperControllerSingleton
    {
        /// <summary>
        /// Cached proxy, filled and replaced only by the parameterless
        /// GetOfficeMailboxServiceProxy, and cleared by GetUserData to force a rebuild.
        /// </summary>
        private OfficeMailboxServiceProxy MailboxProxy;
        /// <summary>
        /// Cache for the Url getter; once it holds a non-empty value it is never worked out again.
        /// </summary>
        private string url = string.Empty;
        /// <summary>
        /// Last fallback for Url, used when neither the proxy nor the config file gives an address.
        /// </summary>
        private string SERVICE_URL = @"https://mailbox.example/ws/UPEv4WebService.asmx";

        /// <summary>
        /// Service address, worked out on first read and then served from the url field.
        /// </summary>
        public string Url
        {
            get
            {
                if (url.IsNullOrEmpty())
                {
                    // When a proxy already exists, the server reports its own address.
                    if (MailboxProxy.IsNotNull())
                    {
                        url = GetOfficeMailboxServiceProxy().GetServerAddres();
                    }
                    else
                    {
                        // Without a proxy, the address comes from the endpoint named
                        // UPEv4WebServiceSoap in the entry assembly's .config file, with the v4
                        // page name swapped for this v5 one; for example an address ending in
                        // UPEv4WebService.asmx becomes the same address ending in
                        // UPEv5WebService.asmx.
                        var entry = "UPEv5WebService.asmx";
                        var config = Assembly.GetEntryAssembly().Location + ".config";
                        if (File.Exists(config))
                        {
                            var xConfig = XElement.Load(config);
                            var endpoint = xConfig.Descendants()
                                                         .Where(x => x.Name.LocalName == "endpoint" && x.Attribute("name") != null && x.Attribute("name").Value == "UPEv4WebServiceSoap")
                                                         .FirstOrDefault();
                            if (endpoint != null)
                            {
                                var endpointValue = endpoint.Attribute("address").Value.Replace("UPEv4WebService.asmx", entry);
                                if (endpointValue.IsNotNullOrEmpty())
                                    url = endpointValue;
                            }
                        }

                        // Reached when there is no config file, no matching endpoint or an empty
                        // address.
                        if (url.IsNullOrEmpty())
                            url = SERVICE_URL;
                    }
                }

                return url;
            }
        }

        /// <summary>
        /// Cache for GetDefaultRecipient; the public setter lets callers replace or clear it, and
        /// clearing it makes the next call fetch again.
        /// </summary>
        public InstitutionData DefaultRecipient
        {
            get;
            set;
        }

        public IConfigFileControllerSingleton ConfigFileController
        {
            get;
            private set;
        }

        public ILogFileControllerSingleton LogFileController
        {
            get;
            private set;
        }

        /// <summary>
        /// Both controllers are needed by almost every member: the config file supplies login,
        /// proxy and institution data, and the log file records swallowed exceptions.
        /// </summary>
        public OfficeMailboxHelperControllerSingleton(IConfigFileControllerSingleton configFileController, ILogFileControllerSingleton logFileController)
        {
            this.ConfigFileController = configFileController;
            this.LogFileController = logFileController;
        }

        /// <summary>
        /// Lists issues from the v5 service, skipping certain request types and any issue without a
        /// usable attachment.
        /// </summary>
        public List<IssueData> GetIssuesData()
        {
            List<IssueData> issues = new List<IssueData>();
            var service = GetOfficeMailboxService5Proxy();
            foreach (var item in service.GetIssues())
            {
                // The check runs before each item, so once 51 issues are held the loop stops;
                // after 50 are added one more can still be added.
                if (issues.Count > 50)
                    break;
                // The procedure name is matched against the descriptions of RequestTypes to pick
                // the enum value.
                var requestType = item.ProcedureName.GetEnumByDescription<RequestTypes>();
                switch (requestType)
                {
                    // Issues of these request types are never returned.
                    case RequestTypes.Zalacznika:
                    case RequestTypes.OtrzymanieWspólnego:
                    case RequestTypes.Wsadowy:
                    case RequestTypes.RIO:
                    case RequestTypes.OpublikowanieTreści://odbieranie UPD
                    case RequestTypes.WniosekOPublikację://Wniosek o publikację
                        break;
                    default:
                        IssueData issueData = new IssueData()
                        {
                            Id = item.Id,
                            IssueNumber = item.IssueNumber,
                            IssueTitle = requestType.GetDescription(),
                            IssueDate = item.IssueDate,
                            RequestType = requestType,
                            TargetInstitution = item.TargetInstitution.IsNotNull() ? item.TargetInstitution.Id : 0
                        };

                        // Only attachments with a non-empty BodyForm1 are kept, because that field
                        // fills LegislativeBodyNominative.
                        foreach (var attachment in item.Attachments)
                        {
                            if (!attachment.BodyForm1.IsNullOrEmpty())
                            {
                                issueData.Attachments.Add(new IssueAttachmentData()
                                {
                                    Id = attachment.FileHash,
                                    LegalActType = (LegalActType)attachment.AttachmentKind,
                                    LegislativeBodyNominative = attachment.BodyForm1,
                                    Name = attachment.Name,
                                    Number = attachment.AttachmentNumber,
                                    Title = GetTitleFromFullTitle(attachment.Title),
                                    Date = attachment.AttachmentDate.IsNull() || attachment.AttachmentDate.Equals(DateTime.MinValue.ToShortDateStringPL()) ? item.IssueDate : attachment.AttachmentDate.ToDateTime(),
                                    AdditionalReceiver = attachment.AdditionalReceiver
                                });
                            }
                        }
                        // An issue whose attachments were all filtered out is dropped.
                        if (issueData.Attachments.Count != 0)
                            issues.Add(issueData);
                        break;
                }
            }
            return issues;
        }

        /// <summary>
        /// Cuts a title down to the part that begins at the first "w sprawie"; for example
        /// "Resolution No. 5 w sprawie budget" becomes "w sprawie budget", while a title that
        /// already starts with that phrase, lacks it, or is empty is returned unchanged.
        /// </summary>
        private string GetTitleFromFullTitle(string title)
        {
            if (title.IsNotNullOrEmpty() && title.Contains("w sprawie") && !title.StartsWith("w sprawie"))
            {
                return title.Substring(title.IndexOf("w sprawie"));
            }
            return title;
        }

        /// <summary>
        /// Asks the cached proxy to create a new issue; the result is null when the service gives
        /// no id.
        /// </summary>
        public int? CreateIssue()
        {
            return GetOfficeMailboxServiceProxy().CreateIssue();
        }

        /// <summary>
        /// Sends the package file at packageFilePath under the given issue id and passes the
        /// service result through.
        /// </summary>
        public ActionResult SendIssue(int issueId, string packageFilePath)
        {
            return GetOfficeMailboxServiceProxy().SendPackage(issueId, packageFilePath);
        }

        /// <summary>
        /// Builds the user model from the logged-in user, trying once more with a fresh proxy if
        /// the first answer is null.
        /// </summary>
        public UserData GetUserData()
        {
            var user = GetOfficeMailboxServiceProxy().GetLoggedUser();
            if (user.IsNull())
            {
                // Clearing the cache makes the next call build a new proxy with fresh
                // authorization, which handles a session the service no longer accepts.
                MailboxProxy = null;
                user = GetOfficeMailboxServiceProxy().GetLoggedUser();
            }

            if (user.IsNotNull())
            {
                return new UserData()
                {
                    FirstName = user.FirstName,
                    LastName = user.LastName,
                    LoginName = user.LoginName,
                    MiddleName = user.MiddleName,
                    IsAdmin = user.Roles.IsNotNull() && user.Roles.Where(x => x.RoleId == 4).Count() > 0
                };
            }

            // Null when the user is still missing after the retry.
            return null;
        }

        /// <summary>
        /// Fetches one institution through the cached proxy and converts it; null comes back when
        /// the service returns no institution.
        /// </summary>
        public InstitutionData GetInstitution(int id)
        {
            return this.ToInstitutionData(this.GetInstitutionById(id));
        }

        /// <summary>
        /// Builds the recipient list from the v5 service, loading each institution's full data
        /// through the cached proxy.
        /// </summary>
        public List<InstitutionData> GetAllRecipients()
        {
            List<InstitutionData> list = new List<InstitutionData>();
            foreach (var i in GetOfficeMailboxService5Proxy().GetAllRecipients())
            {
                try
                {
                    var s = this.GetInstitutionById(i.Id);
                    // Institutions whose name contains "test" in any letter case are left out.
                    if (s.Name.IsNotNullOrEmpty() && s.Name.ToLower().Contains("test"))
                    {
                        continue;
                    }
                    list.Add(this.ToInstitutionData(s));
                }
                catch (Exception e)
                {
                    // A failure for one recipient is logged with its id and only that recipient is
                    // skipped, so the rest of the list still loads.
                    this.LogFileController.LogException(e, "problem z zaczytaniem danych instytucji " + i.Id);
                }
            }
            // Sorted by name so the list order does not depend on the service.
            return list.OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Passes the v5 service's symbol list straight through.
        /// </summary>
        public string[] GetAvailableSymbolsForSpecificInstitution()
        {
            return GetOfficeMailboxService5Proxy().GetAvailableSymbolsForSpecificInstitution();
        }

        /// <summary>
        /// Returns the default recipient, fetching it only on the first call or after
        /// DefaultRecipient was cleared.
        /// </summary>
        public InstitutionData GetDefaultRecipient()
        {
            if (this.DefaultRecipient.IsNull())
            {
                var service = this.GetOfficeMailboxServiceProxy();
                var result = service.GetDefaultReceiver();
                // A null answer is not cached, so the next call asks the service again.
                if (result.IsNotNull())
                {
                    DefaultRecipient = this.ToInstitutionData(result);
                }
            }
            return DefaultRecipient;
        }

        /// <summary>
        /// Converts a service institution into InstitutionData, or returns null for a null input.
        /// </summary>
        private InstitutionData ToInstitutionData(Institution i)
        {
            if (i.IsNotNull())
            {
                // Only the first e-mail contact is used, and Email becomes empty when there is
                // none.
                var contactEmail = i.Contacts.ToList().Where(x => x.ContactType == ContactType.Email).FirstOrDefault();
                var result = new InstitutionData()
                {
                    Name = i.Name,
                    IsMain = true,
                    TaxId = i.NIP,
                    Email = contactEmail.IsNotNull() ? contactEmail.ContactData : string.Empty,
                    Regon = i.REGON,
                    MineroId = i.Id,
                    DistrictType = new Models.DistrictType
                    {
                        Description = i.DistrictType.Description,
                        Id = i.DistrictType.Id,
                        Name = i.DistrictType.Name
                    }
                };
                // Only the first address is copied and it is always marked General; further
                // addresses are ignored.
                var firstAddress = i.Addresses.FirstOrDefault();
                if (firstAddress.IsNotNull())
                {
                    result.Addresses.Add(new InstitutionAddressData()
                    {
                        AddressType = InstitutionAddressType.General,
                        BuildingNumber = firstAddress.BuildingNo,
                        City = firstAddress.City,
                        CountryCode = firstAddress.CountryCode,
                        County = firstAddress.District,
                        District = firstAddress.County,
                        FlatNumber = firstAddress.FlatNo,
                        Post = firstAddress.Post,
                        PostBoxNumber = firstAddress.PostBoxNo,
                        PostCode = firstAddress.PostCode,
                        Street = firstAddress.StreetName,
                        StreetSymbol = firstAddress.StreetSymbol.ToString(),
                        Voivodeship = firstAddress.Voivodeship
                    });
                }

                return result;
            }
            return null;
        }

        /// <summary>
        /// Replaces the config's legislative body list with the one from the service.
        /// </summary>
        public bool DownloadLegislativeBodies(bool saveInFile = true)
        {
            var service = GetOfficeMailboxServiceProxy();
            if (service.IsNotNull())
            {
                // The list is cleared first, so the result holds exactly the service's bodies
                // rather than a merge.
                ConfigFileController.ConfigFile.LegislativeBodies.Clear();
                foreach (var body in service.GetLegislativeBodies())
                {
                    ConfigFileController.ConfigFile.LegislativeBodies.Add(new LegislativeBodyData()
                    {
                        NameNominative = body.NameForm1,
                        NameGenitive = body.NameForm2,
                        IsBelongToUs = true
                    });
                }
                // Passing false leaves the change only in memory, so a caller can batch it with
                // other edits before one Save.
                if (saveInFile)
                {
                    ConfigFileController.Save();
                }
                return true;
            }
            // False only when no proxy could be obtained.
            return false;
        }

        /// <summary>
        /// Stores the service's own institution in the config; false means the service returned
        /// none or an exception was thrown and logged.
        /// </summary>
        public bool DownloadInstitution(bool saveInFile = true)
        {
            try
            {
                var service = this.GetOfficeMailboxServiceProxy();
                var institution = service.GetInstitution();
                if (institution.IsNotNull())
                {
                    this.SaveInstitutionInConfig(institution, saveInFile);
                    return true;
                }
            }
            catch (Exception e)
            {
                this.LogFileController.LogException(e, "Wystąpił problem podczas pobierania instytcji z MINERO");
            }
            return false;
        }

        /// <summary>
        /// Adds a body to the institution on the service unless one with the same nominative name
        /// already exists.
        /// </summary>
        public void AddLegislativeBodyInOfficeMailbox(LegislativeBodyData e)
        {
            var service = this.GetOfficeMailboxServiceProxy();
            if (service.IsNotNull())
            {
                var result = service.GetInstitution();
                if (result.IsNotNull())
                {
                    bool ask = false;
                    foreach (Body r in result.Bodies)
                    {
                        // Names are compared after trimming and lowering case, so " Rada " and
                        // "rada" count as the same body.
                        if (r.NameForm1.ToLower().Trim() == e.NameNominative.ToLower().Trim())
                        {
                            ask = true;
                            break;
                        }
                    }

                    if (!ask)
                    {
                        // Bodies is an array, so a new array is built to append one item.
                        List<Body> bodies = result.Bodies.ToList();
                        bodies.Add(new Body()
                        {
                            NameForm1 = e.NameNominative,
                            NameForm2 = e.NameGenitive
                        });
                        result.Bodies = bodies.ToArray();
                        service.UpdateInstitutionData(result);
                    }
                }
            }
        }

        /// <summary>
        /// Renames the body matching the old nominative name, or adds the new one when no match is
        /// found.
        /// </summary>
        public void EditLegislativeBodyInOfficeMailbox(LegislativeBodyData old, LegislativeBodyData e)
        {
            var service = this.GetOfficeMailboxServiceProxy();
            if (service.IsNotNull())
            {
                var result = service.GetInstitution();
                if (result.IsNotNull())
                {
                    Body body = result.Bodies.Where(x => x.NameForm1.ToLower().Trim() == old.NameNominative.ToLower().Trim()).FirstOrDefault();
                    if (body.IsNotNull())
                    {
                        // The found body is an element of the fetched array, so editing it in
                        // place changes what UpdateInstitutionData sends.
                        body.NameForm1 = e.NameNominative;
                        body.NameForm2 = e.NameGenitive;
                    }
                    else
                    {
                        List<Body> bodies = result.Bodies.ToList();
                        bodies.Add(new Body()
                        {
                            NameForm1 = e.NameNominative,
                            NameForm2 = e.NameGenitive
                        });
                        result.Bodies = bodies.ToArray();
                    }
                    // The update is sent whenever the institution was fetched, in both branches.
                    service.UpdateInstitutionData(result);
                }
            }
        }

        /// <summary>
        /// Removes the named body from the institution on the service; nothing is sent when no body
        /// matches.
        /// </summary>
        public void RemoveLegislativeBodyInOfficeMailbox(LegislativeBodyData e)
        {
            var service = this.GetOfficeMailboxServiceProxy();
            if (service.IsNotNull())
            {
                var result = service.GetInstitution();
                if (result.IsNotNull())
                {
                    Body body = result.Bodies.Where(x => x.NameForm1.ToLower().Trim() == e.NameNominative.ToLower().Trim()).FirstOrDefault();
                    if (body.IsNotNull())
                    {
                        // Every body with a matching name is removed, so duplicates go too.
                        var newGodies = result.Bodies.ToList().Where(x => x.NameForm1.ToLower().Trim() != e.NameNominative.ToLower().Trim());
                        result.Bodies = newGodies.ToArray();
                        service.UpdateInstitutionData(result);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the config's institution list with this one institution, marked as main.
        /// </summary>
        public void SaveInstitutionInConfig(Institution institution, bool saveInFile = true)
        {
            // Clearing first leaves the config holding exactly one institution.
            ConfigFileController.ConfigFile.Institutions.Clear();
            InstitutionData data = new InstitutionData()
            {
                MineroId = institution.Id,
                Name = institution.Name,
                Regon = institution.REGON,
                TaxId = institution.NIP,
                Email = string.Empty,
                IsMain = true
            };
            foreach (var a in institution.Addresses)
            {
                var address = new InstitutionAddressData()
                {
                    BuildingNumber = a.BuildingNo,
                    City = a.City,
                    District = a.County,
                    CountryCode = a.CountryCode,
                    County = a.District,
                    FlatNumber = a.FlatNo,
                    Post = a.Post,
                    PostBoxNumber = a.PostBoxNo,
                    PostCode = a.PostCode,
                    Street = a.StreetName,
                    StreetSymbol = a.StreetSymbol.ToString(),
                    Voivodeship = a.Voivodeship
                };
                try
                {
                    // An address type that cannot be cast is stored as Invalid so the address is
                    // still kept.
                    address.AddressType = (InstitutionAddressType)a.AddressType;
                }
                catch
                {
                    address.AddressType = InstitutionAddressType.Invalid;
                }
                data.Addresses.Add(address);
            }

            // The BIP address goes into the contact data next to phone, e-mail and fax.
            var contact = new InstitutionContactData()
            {
                BIP = institution.BIPUrl
            };

            // When several contacts share a type, the last one wins; types other than phone,
            // e-mail and fax are ignored.
            foreach (var ic in institution.Contacts)
            {
                switch (ic.ContactType)
                {
                    case ContactType.Phone:
                        contact.Phone = ic.ContactData;
                        break;

                    case ContactType.Email:
                        contact.Email = ic.ContactData;
                        break;

                    case ContactType.Fax:
                        contact.Fax = ic.ContactData;
                        break;
                }
            }
            data.Contact = contact;
            try
            {
                // The stream is left open because Image.FromStream needs it for as long as the
                // image is used.
                if (institution.LogoBytes.IsNotNull())
                {
                    MemoryStream ms = new MemoryStream(institution.LogoBytes);
                    data.Logo = Image.FromStream(ms);
                }
            }
            catch { }
            ConfigFileController.ConfigFile.Institutions.Add(data);

            if (saveInFile)
            {
                ConfigFileController.Save();
            }
        }

        /// <summary>
        /// Writes the edited institution back to the service by changing the fetched current record
        /// and sending it whole; false means no input, no proxy or no institution.
        /// </summary>
        public bool SaveInstitutionInMinero(InstitutionData newInstitution)
        {
            if (newInstitution.IsNotNull())
            {
                var service = GetOfficeMailboxServiceProxy();
                if (service.IsNotNull())
                {
                    var institution = service.GetInstitution();
                    if (institution.IsNotNull())
                    {
                        institution.BIPUrl = newInstitution.Contact.BIP;
                        institution.Name = newInstitution.Name;
                        // The tax id is not copied, so the service keeps its current value.
                        institution.REGON = newInstitution.Regon;

                        institution.LogoBytes = Models.DrawingEx.GetBytes(newInstitution.Logo);
                        List<Contact> contacts = new List<Contact>();
                        // The contacts are copied into a list so missing types can be appended
                        // before turning it back into an array.
                        contacts.AddRange(institution.Contacts);

                        // For e-mail, fax and phone alike, the first contact of the type is
                        // overwritten, or a new one of entity type Person is added when none
                        // exists.
                        var email = contacts.Where(x => x.ContactType == ContactType.Email).FirstOrDefault();
                        if (email.IsNotNull())
                        {
                            email.ContactData = newInstitution.Contact.Email;
                        }
                        else
                        {
                            contacts.Add(new Contact()
                            {
                                ContactType = ContactType.Email,
                                ContactData = newInstitution.Contact.Email,
                                EntityType = EntityType.Person
                            });
                        }

                        var fax = contacts.Where(x => x.ContactType == ContactType.Fax).FirstOrDefault();
                        if (fax.IsNotNull())
                        {
                            fax.ContactData = newInstitution.Contact.Fax;
                        }
                        else
                        {
                            contacts.Add(new Contact()
                            {
                                ContactType = ContactType.Fax,
                                ContactData = newInstitution.Contact.Fax,
                                EntityType = EntityType.Person
                            });
                        }
                        var phone = contacts.Where(x => x.ContactType == ContactType.Phone).FirstOrDefault();
                        if (phone.IsNotNull())
                        {
                            phone.ContactData = newInstitution.Contact.Phone;
                        }
                        else
                        {
                            contacts.Add(new Contact()
                            {
                                ContactType = ContactType.Phone,
                                ContactData = newInstitution.Contact.Phone,
                                EntityType = EntityType.Person
                            });
                        }

                        institution.Contacts = contacts.ToArray();

                        // Only the first address on the service is updated; if the institution has
                        // none, no address is created.
                        var address = institution.Addresses.FirstOrDefault();
                        var newAddress = newInstitution.GetDefaultAddress();
                        if (address.IsNotNull())
                        {
                            address.Post = newAddress.Post;
                            address.PostCode = newAddress.PostCode;
                            address.PostBoxNo = newAddress.PostBoxNumber;
                            address.BuildingNo = newAddress.BuildingNumber;
                            address.City = newAddress.City;
                            address.CountryCode = newAddress.CountryCode;
                            address.County = newAddress.District;
                            address.District = newAddress.County;
                            address.FlatNo = newAddress.FlatNumber;
                            address.StreetName = newAddress.Street;
                            // The street symbol text is turned back into the enum by name, the
                            // reverse of the ToString used when reading.
                            address.StreetSymbol = newAddress.StreetSymbol.GetEnumByName<StreetSymbol>();
                            address.Voivodeship = newAddress.Voivodeship;
                        }
                        service.UpdateInstitutionData(institution);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reports whether a proxy can be obtained, turning any exception, including a login
        /// failure, into false.
        /// </summary>
        public bool CheckOfficeMailboxServiceProxy()
        {
            try
            {
                var service = GetOfficeMailboxServiceProxy();
                return service.IsNotNull();
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Maps the v5 password check into PasswordResponseModel, copying every regex rule; null
        /// when the service returns nothing.
        /// </summary>
        public PasswordResponseModel CheckPassword()
        {
            var result = GetOfficeMailboxService5Proxy().CheckPassword();
            if (result.IsNotNull())
            {
                var response = new PasswordResponseModel()
                {
                    IsPasswordChangeRequired = result.IsPasswordChangeRequired,
                };
                if (result.RegexInfo.IsNotNull() && result.RegexInfo.Length > 0)
                {
                    foreach (var ri in result.RegexInfo)
                    {
                        response.RegexInfo.Add(new RegexInfoModel()
                        {
                            Info = ri.Info,
                            Pattern = ri.Pattern
                        });
                    }
                }
                return response;
            }
            return null;
        }

        /// <summary>
        /// Passes the new password first and the old one second, in the order the v5 service
        /// expects.
        /// </summary>
        public bool ChangePassword(string newPassword, string oldPassword)
        {
            return GetOfficeMailboxService5Proxy().ChangePassword(newPassword, oldPassword);
        }

        /// <summary>
        /// Copies the v5 service's redirect answer for supervision correspondence into the app's
        /// response type.
        /// </summary>
        public SupervisonCorrespondenceResponse IsSupervisonCorrespondenceRedirectToEpuap()
        {
            var result = GetOfficeMailboxService5Proxy().IsSupervisonCorrespondenceRedirectToEpuap();
            return new SupervisonCorrespondenceResponse()
            {
                IsRedirected = result.IsRedirected,
                MailBox = result.MailBox,
                MailBoxResponse = result.MailBoxResponse
            };
        }

        /// <summary>
        /// Loads an institution by id through the cached proxy.
        /// </summary>
        private Institution GetInstitutionById(int id)
        {
            var service = GetOfficeMailboxServiceProxy();
            return service.GetInstitutionById(id);
        }

        /// <summary>
        /// Overload for callers that do not need the authorization data.
        /// </summary>
        private Solmeren.OfficeMailbox.Services.v5.OfficeMailboxServiceProxy GetOfficeMailboxService5Proxy()
        {
            Solmeren.OfficeMailbox.Services.ServiceAuthorizationData auth = null;
            return GetOfficeMailboxService5Proxy(out auth);
        }

        /// <summary>
        /// Builds a new v5 proxy from the configured journal, login, encrypted password and proxy
        /// settings; nothing is cached.
        /// </summary>
        private Solmeren.OfficeMailbox.Services.v5.OfficeMailboxServiceProxy GetOfficeMailboxService5Proxy(out ServiceAuthorizationData auth)
        {
            try
            {
                auth = new ServiceAuthorizationData(ConfigFileController.ConfigFile.Register.Journal.ToString(), ConfigFileController.ConfigFile.MineroLogin.Login, ConfigFileController.ConfigFile.MineroLogin.EncryptedPassword);
                var p = ConfigFileController.ConfigFile.Proxy;
                return new Solmeren.OfficeMailbox.Services.v5.OfficeMailboxServiceProxy(new ProxySettingsBase()
                {
                    Address = p.Address,
                    BypassProxyOnLocal = p.Local,
                    CredentialsType = p.CredentialsType,
                    Domain = p.Domain,
                    Password = p.Password,
                    Port = p.Port,
                    UseCustomProxy = p.CustomProxy,
                    UseProxy = p.UseProxy,
                    UserName = p.UserName
                }, auth);
            }
            catch (Exception e)
            {
                LogFileController.LogException(e);
                // Any failure is logged and then rethrown as a general "invalid login or password"
                // error, so callers do not see the original exception type.
                throw new Exception("Nieprawidłowy login lub hasło.");
            }
        }

        /// <summary>
        /// Returns the RIO institution from the supervision access list, converted, or null when it
        /// is missing.
        /// </summary>
        public InstitutionData GetRIOInstitution()
        {
            var service = GetOfficeMailboxServiceProxy();
            return ToInstitutionData(service.GetSupervisionAccessList().RIOInstitution);
        }

        /// <summary>
        /// Returns the cached proxy, rebuilding it when there is none, when its institution id is
        /// not the config's default institution, or when its token is no longer active.
        /// </summary>
        private OfficeMailboxServiceProxy GetOfficeMailboxServiceProxy()
        {
            if (MailboxProxy.IsNull() || MailboxProxy.InstitutionId != ConfigFileController.ConfigFile.Institutions.GetDefault().MineroId || !MailboxProxy.IsTokenActive())
            {
                Solmeren.OfficeMailbox.Services.ServiceAuthorizationData auth = null;
                MailboxProxy = GetOfficeMailboxServiceProxy(out auth);
            }
            return MailboxProxy;
        }

        /// <summary>
        /// Same construction as the v5 overload but for the cached proxy type, using the same
        /// config values and the same error handling.
        /// </summary>
        private OfficeMailboxServiceProxy GetOfficeMailboxServiceProxy(out ServiceAuthorizationData authoryzation)
        {
            try
            {
                authoryzation = new ServiceAuthorizationData(ConfigFileController.ConfigFile.Register.Journal.ToString(), ConfigFileController.ConfigFile.MineroLogin.Login, ConfigFileController.ConfigFile.MineroLogin.EncryptedPassword);

                var p = ConfigFileController.ConfigFile.Proxy;

                return new OfficeMailboxServiceProxy(new ProxySettingsBase()
                {
                    Address = p.Address,
                    BypassProxyOnLocal = p.Local,
                    CredentialsType = p.CredentialsType,
                    Domain = p.Domain,
                    Password = p.Password,
                    Port = p.Port,
                    UseCustomProxy = p.CustomProxy,
                    UseProxy = p.UseProxy,
                    UserName = p.UserName
                }, authoryzation);
            }
            catch (Exception e)
            {
                LogFileController.LogException(e);
                throw new Exception("Nieprawidłowy login lub hasło.");
            }
        }
    }
}
