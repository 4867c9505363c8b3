// Stand-in for the UPE mailbox service (ePocztaV4Service): the operations the clients call, answered
// from what the clients have sent (institutions, users, legislative bodies, issues and their packages).
// Users and institutions are the server's own data (its data file, or AddUser/AddInstitution).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using CommonShared.Enumerations;
using Solmeren.Common.Cryptography;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.StandIns.OfficeMailbox
{
    [DataContract(Namespace = MailboxService.Namespace)]
    public class StoredIssue
    {
        [DataMember] public Issue Issue { get; set; }
        [DataMember] public byte[] Package { get; set; }
        [DataMember] public Dictionary<int, byte[]> Parts { get; set; } = new Dictionary<int, byte[]>();
        [DataMember] public List<RequestAttachment> Attachments { get; set; } = new List<RequestAttachment>();
    }

    [DataContract(Namespace = MailboxService.Namespace)]
    public class MailboxData
    {
        [DataMember] public List<Institution> Institutions { get; set; } = new List<Institution>();
        [DataMember] public List<User> Users { get; set; } = new List<User>();
        [DataMember] public List<StoredIssue> Issues { get; set; } = new List<StoredIssue>();
        [DataMember] public int LastId { get; set; }

        /// <summary>
        /// The symbols of the request forms that each institution (by id) may send.
        /// </summary>
        [DataMember] public Dictionary<int, string[]> Symbols { get; set; } = new Dictionary<int, string[]>();

        /// <summary>
        /// The rules a user's password must meet: a password that fails one must be changed.
        /// </summary>
        [DataMember] public List<PasswordRule> PasswordRules { get; set; } = new List<PasswordRule>
        {
            new PasswordRule { Info = "Hasło musi mieć co najmniej 8 znaków.", Pattern = ".{8,}" },
            new PasswordRule { Info = "Hasło musi zawierać wielką literę.", Pattern = "[A-ZĄĆĘŁŃÓŚŹŻ]" },
            new PasswordRule { Info = "Hasło musi zawierać cyfrę.", Pattern = "[0-9]" },
            new PasswordRule { Info = "Hasło musi zawierać znak inny niż litera i cyfra.", Pattern = "[^\\p{L}0-9]" }
        };
    }

    [DataContract(Namespace = MailboxService.Namespace)]
    public class PasswordRule
    {
        [DataMember] public string Info { get; set; }
        [DataMember] public string Pattern { get; set; }
    }

    public class MailboxService
    {
        public const string Namespace = "http://minero.com.pl/ePocztaV4Service";
        private const int IssuesPerPage = 20;

        private readonly Dictionary<string, SPSession> sessions = new Dictionary<string, SPSession>();

        public MailboxService(MailboxData data)
        {
            Data = data;
        }

        public MailboxData Data { get; }

        /// <summary>
        /// The password that the operations without a session (IsUserRegistered, GetInstitutionByNIP,
        /// UpdateInstitution, ...) must carry.
        /// </summary>
        public string MethodPassword { get; set; } = "METHOD_PASSWORD_PLACEHOLDER";

        public int NextId() => ++Data.LastId;

        // ---- sessions and users ----

        public SPSession Login(string login, string password)
        {
            User user = Data.Users.FirstOrDefault(u => string.Equals(u.LoginName, login, StringComparison.OrdinalIgnoreCase));
            if (user == null || user.Password != Plain(password) || user.IsSuspended)
                throw new Exception("Niepoprawna nazwa użytkownika lub hasło.");
            var session = new SPSession { SessionId = Guid.NewGuid().ToString("N"), InstitutionId = user.InstitutionId, UserId = user.Id, IsActive = true };
            sessions[session.SessionId] = session;
            return session;
        }

        /// <summary>
        /// Passwords come encrypted as the clients keep them; a text that is not such a cipher is
        /// taken as it is.
        /// </summary>
        public static string Plain(string password)
        {
            try { return CryptographyProvider.Decrypt(password); }
            catch { return password; }
        }

        public SPSession Session(SPSession handle)
        {
            SPSession session;
            if (handle == null || handle.SessionId == null || !sessions.TryGetValue(handle.SessionId, out session) || !session.IsActive)
                throw new Exception("Sesja wygasła lub nie została rozpoczęta.");
            return session;
        }

        private void CheckMethodPassword(string password)
        {
            if (password != MethodPassword)
                throw new Exception("Niepoprawne hasło metody.");
        }

        public User UserOf(SPSession session) => Data.Users.First(u => u.Id == session.UserId);

        public Institution Institution(int id)
        {
            Institution institution = Data.Institutions.FirstOrDefault(i => i.Id == id);
            if (institution == null)
                throw new Exception("Nie znaleziono instytucji " + id + ".");
            return institution;
        }

        private Institution Own(SPSession session) => Institution(session.InstitutionId);

        public IEnumerable<Institution> Receivers(SPSession session) => Data.Institutions.Where(i => i.Id != session.InstitutionId && !i.Banned);

        public NewSessionResponse NewSession(NewSessionRequest r) =>
            new NewSessionResponse(new NewSessionResponseBody { NewSessionResult = Login(r.Body.login, r.Body.password) });

        public StartNewSessionResponse StartNewSession(StartNewSessionRequest r) =>
            new StartNewSessionResponse(new StartNewSessionResponseBody { StartNewSessionResult = Login(r.Body.login, r.Body.password) });

        public EndSessionResponse EndSession(EndSessionRequest r)
        {
            Session(r.Body.session).IsActive = false;
            return new EndSessionResponse(new EndSessionResponseBody());
        }

        public ValidateTokenResponse ValidateToken(ValidateTokenRequest r)
        {
            SPSession session;
            bool valid = r.Body.sessionHandle?.SessionId != null && sessions.TryGetValue(r.Body.sessionHandle.SessionId, out session) && session.IsActive;
            return new ValidateTokenResponse(new ValidateTokenResponseBody { ValidateTokenResult = valid });
        }

        public IsUserRegisteredResponse IsUserRegistered(IsUserRegisteredRequest r)
        {
            CheckMethodPassword(r.Body.methodPassword);
            bool registered = Data.Users.Any(u => string.Equals(u.LoginName, r.Body.username, StringComparison.OrdinalIgnoreCase) && u.Password == Plain(r.Body.userPassword));
            return new IsUserRegisteredResponse(new IsUserRegisteredResponseBody { IsUserRegisteredResult = registered });
        }

        public GetUserByIdResponse GetUserById(GetUserByIdRequest r)
        {
            Session(r.Body.sessionHandle);
            return new GetUserByIdResponse(new GetUserByIdResponseBody { GetUserByIdResult = Data.Users.FirstOrDefault(u => u.Id == r.Body.userId) });
        }

        public GetAllUsersResponse GetAllUsers(GetAllUsersRequest r)
        {
            SPSession session = Session(r.Body.sessionHandle);
            return new GetAllUsersResponse(new GetAllUsersResponseBody { GetAllUsersResult = Data.Users.Where(u => u.InstitutionId == session.InstitutionId).ToArray() });
        }

        public GetTruncatedUsersResponse GetTruncatedUsers(GetTruncatedUsersRequest r)
        {
            SPSession session = Session(r.Body.sessionHandle);
            var users = Data.Users.Where(u => u.InstitutionId == session.InstitutionId)
                .Select(u => new User { Id = u.Id, FirstName = u.FirstName, LastName = u.LastName, LoginName = u.LoginName, InstitutionId = u.InstitutionId });
            return new GetTruncatedUsersResponse(new GetTruncatedUsersResponseBody { GetTruncatedUsersResult = users.ToArray() });
        }

        public UpdateUserResponse UpdateUser(UpdateUserRequest r)
        {
            CheckMethodPassword(r.Body.methodPassword);
            User user = r.Body.user;
            Data.Users.RemoveAll(u => u.Id == user.Id && user.Id != 0);
            if (user.Id == 0)
                user.Id = NextId();
            Data.Users.Add(user);
            return new UpdateUserResponse(new UpdateUserResponseBody());
        }

        // ---- institutions ----

        public GetInstitutionByIdResponse GetInstitutionById(GetInstitutionByIdRequest r)
        {
            Session(r.Body.sessionHandle);
            return new GetInstitutionByIdResponse(new GetInstitutionByIdResponseBody { GetInstitutionByIdResult = Institution(r.Body.institutionId) });
        }

        public GetInstitutionsResponse GetInstitutions(GetInstitutionsRequest r)
        {
            Session(r.Body.sessionHandle);
            return new GetInstitutionsResponse(new GetInstitutionsResponseBody { GetInstitutionsResult = Data.Institutions.ToArray() });
        }

        public GetReceiverInstitutionsResponse GetReceiverInstitutions(GetReceiverInstitutionsRequest r)
        {
            SPSession session = Session(r.Body.sessionHandle);
            return new GetReceiverInstitutionsResponse(new GetReceiverInstitutionsResponseBody { GetReceiverInstitutionsResult = Receivers(session).ToArray() });
        }

        public GetTruncatedInstitutionsResponse GetTruncatedInstitutions(GetTruncatedInstitutionsRequest r)
        {
            Session(r.Body.sessionHandle);
            var list = Data.Institutions.Select(i => new Institution { Id = i.Id, Name = i.Name, NIP = i.NIP, REGON = i.REGON });
            return new GetTruncatedInstitutionsResponse(new GetTruncatedInstitutionsResponseBody { GetTruncatedInstitutionsResult = list.ToArray() });
        }

        public FindInstitutionsByNameResponse FindInstitutionsByName(FindInstitutionsByNameRequest r)
        {
            Session(r.Body.sessionHandle);
            string name = r.Body.name ?? string.Empty;
            var found = Data.Institutions.Where(i => (i.Name ?? string.Empty).IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0);
            return new FindInstitutionsByNameResponse(new FindInstitutionsByNameResponseBody { FindInstitutionsByNameResult = found.ToArray() });
        }

        public GetInstitutionByNIPResponse GetInstitutionByNIP(GetInstitutionByNIPRequest r)
        {
            CheckMethodPassword(r.Body.methodPassword);
            Institution found = Data.Institutions.FirstOrDefault(i => (i.NIP ?? string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty) == r.Body.nipString);
            return new GetInstitutionByNIPResponse(new GetInstitutionByNIPResponseBody { GetInstitutionByNIPResult = found });
        }

        public GetInstitutionByLegislativeBodyResponse GetInstitutionByLegislativeBody(GetInstitutionByLegislativeBodyRequest r)
        {
            CheckMethodPassword(r.Body.methodPassword);
            Institution found = Data.Institutions.FirstOrDefault(i => (i.Bodies ?? new Body[0]).Any(b =>
                string.Equals(b.NameForm1, r.Body.bodyNominative, StringComparison.OrdinalIgnoreCase) || string.Equals(b.NameForm2, r.Body.bodyDative, StringComparison.OrdinalIgnoreCase)));
            return new GetInstitutionByLegislativeBodyResponse(new GetInstitutionByLegislativeBodyResponseBody { GetInstitutionByLegislativeBodyResult = found });
        }

        public GetDefaultReceiverResponse GetDefaultReceiver(GetDefaultReceiverRequest r)
        {
            SPSession session = Session(r.Body.sessionHandle);
            return new GetDefaultReceiverResponse(new GetDefaultReceiverResponseBody { GetDefaultReceiverResult = Data.Institutions.FirstOrDefault(i => i.Id == Own(session).DefaultReceiverId) });
        }

        public GetDefaultInstitutionReceiverByPostBoxResponse GetDefaultInstitutionReceiverByPostBox(GetDefaultInstitutionReceiverByPostBoxRequest r)
        {
            SPSession session = Session(r.Body.sessionHandle);
            Institution found = Data.Institutions.FirstOrDefault(i => i.Id == Own(session).DefaultReceiverId);
            return new GetDefaultInstitutionReceiverByPostBoxResponse(new GetDefaultInstitutionReceiverByPostBoxResponseBody { GetDefaultInstitutionReceiverByPostBoxResult = found });
        }

        public UpdateInstitutionResponse UpdateInstitution(UpdateInstitutionRequest r)
        {
            CheckMethodPassword(r.Body.methodPassword);
            Institution institution = r.Body.institution;
            Data.Institutions.RemoveAll(i => i.Id == institution.Id && institution.Id != 0);
            if (institution.Id == 0)
                institution.Id = NextId();
            Data.Institutions.Add(institution);
            return new UpdateInstitutionResponse(new UpdateInstitutionResponseBody());
        }

        public UpdateInstitutionDataResponse UpdateInstitutionData(UpdateInstitutionDataRequest r)
        {
            SPSession session = Session(r.Body.sessionHandle);
            Institution institution = r.Body.institution;
            if (institution.Id != session.InstitutionId)
                throw new Exception("Można zmieniać tylko dane własnej instytucji.");
            foreach (Body body in institution.Bodies ?? new Body[0])
            {
                if (body.Id == 0)
                    body.Id = NextId();
                body.EntityId = institution.Id;
            }
            Data.Institutions[Data.Institutions.IndexOf(Own(session))] = institution;
            return new UpdateInstitutionDataResponse(new UpdateInstitutionDataResponseBody());
        }

        public UpdateInstitutionForLegislatorResponse UpdateInstitutionForLegislator(UpdateInstitutionForLegislatorRequest r)
        {
            SPSession session = Session(r.Body.sessionHandle);
            Institution own = Own(session), sent = r.Body.institution;
            if (r.Body.updateAddress) own.Addresses = sent.Addresses;
            if (r.Body.updateContacts) own.Contacts = sent.Contacts;
            if (r.Body.updateRegon) own.REGON = sent.REGON;
            if (r.Body.updateNip) own.NIP = sent.NIP;
            if (r.Body.updateInstitutionName) own.Name = sent.Name;
            if (r.Body.updateLogo) own.LogoBytes = sent.LogoBytes;
            if (r.Body.updateBip) own.BIPUrl = sent.BIPUrl;
            return new UpdateInstitutionForLegislatorResponse(new UpdateInstitutionForLegislatorResponseBody());
        }

        public UpdateInstitutionLogoResponse UpdateInstitutionLogo(UpdateInstitutionLogoRequest r)
        {
            Own(Session(r.Body.sessionHandle)).LogoBytes = r.Body.newLogoBytes;
            return new UpdateInstitutionLogoResponse(new UpdateInstitutionLogoResponseBody());
        }

        public UpdateInstitutionBipUrlResponse UpdateInstitutionBipUrl(UpdateInstitutionBipUrlRequest r)
        {
            Own(Session(r.Body.sessionHandle)).BIPUrl = r.Body.newBipUrl;
            return new UpdateInstitutionBipUrlResponse(new UpdateInstitutionBipUrlResponseBody());
        }

        public UpdateInstitutionGeneralAddressResponse UpdateInstitutionGeneralAddress(UpdateInstitutionGeneralAddressRequest r)
        {
            SPSession session = Session(r.Body.sessionHandle);
            if (r.Body.institutionId != session.InstitutionId)
                throw new Exception("Można zmieniać tylko dane własnej instytucji.");
            Institution own = Own(session);
            Address address = r.Body.generalAddress;
            address.AddressType = AddressType.General;
            var addresses = (own.Addresses ?? new Address[0]).Where(a => a.AddressType != AddressType.General).ToList();
            addresses.Insert(0, address);
            own.Addresses = addresses.ToArray();
            return new UpdateInstitutionGeneralAddressResponse(new UpdateInstitutionGeneralAddressResponseBody());
        }

        public AddBodyResponse AddBody(AddBodyRequest r)
        {
            SPSession session = Session(r.Body.sessionHandle);
            if (r.Body.institutionId != session.InstitutionId)
                throw new Exception("Można dodawać organy tylko własnej instytucji.");
            Institution own = Own(session);
            Body body = r.Body.body;
            body.Id = NextId();
            body.EntityId = own.Id;
            own.Bodies = (own.Bodies ?? new Body[0]).Concat(new[] { body }).ToArray();
            return new AddBodyResponse(new AddBodyResponseBody());
        }

        public GetInstitutionBodiesResponse GetInstitutionBodies(GetInstitutionBodiesRequest r)
        {
            Session(r.Body.sessionHandle);
            return new GetInstitutionBodiesResponse(new GetInstitutionBodiesResponseBody { GetInstitutionBodiesResult = Institution(r.Body.institutionId).Bodies ?? new Body[0] });
        }

        // ---- issues and packages ----

        private StoredIssue StoredIssue(int id)
        {
            StoredIssue issue = Data.Issues.FirstOrDefault(i => i.Issue.Id == id);
            if (issue == null)
                throw new Exception("Nie znaleziono sprawy " + id + ".");
            return issue;
        }

        private StoredIssue OwnIssue(SPSession session, int id)
        {
            StoredIssue issue = StoredIssue(id);
            if (issue.Issue.SourceInstitution?.Id != session.InstitutionId && issue.Issue.TargetInstitution?.Id != session.InstitutionId)
                throw new Exception("Sprawa " + id + " nie należy do instytucji.");
            return issue;
        }

        public CreateEmptyIssueResponse CreateEmptyIssue(CreateEmptyIssueRequest r)
        {
            SPSession session = Session(r.Body.sessionHandle);
            var issue = new Issue { Id = NextId(), IssueDate = DateTime.Now, Status = IssueStatus.Working, SenderUserId = session.UserId, SourceInstitution = Own(session) };
            Data.Issues.Add(new StoredIssue { Issue = issue });
            return new CreateEmptyIssueResponse(new CreateEmptyIssueResponseBody { CreateEmptyIssueResult = issue.Id });
        }

        public DeleteEmptyIssueResponse DeleteEmptyIssue(DeleteEmptyIssueRequest r)
        {
            StoredIssue issue = OwnIssue(Session(r.Body.sessionHandle), r.Body.issueId);
            if (issue.Package != null)
                throw new Exception("Sprawa " + r.Body.issueId + " ma już paczkę.");
            Data.Issues.Remove(issue);
            return new DeleteEmptyIssueResponse(new DeleteEmptyIssueResponseBody());
        }

        public SetupPackageTransferResponse SetupPackageTransfer(SetupPackageTransferRequest r)
        {
            StoredIssue issue = OwnIssue(Session(r.Body.sessionHandle), r.Body.issueId);
            int size = r.Body.transferMode == PackageTransferMode.Upload ? r.Body.packageSize : (issue.Package ?? throw new Exception("Sprawa nie ma paczki.")).Length;
            int partSize = r.Body.partSize > 0 ? r.Body.partSize : 524288;
            var parts = new List<PackagePart>();
            for (int offset = 0, id = 1; offset < size; offset += partSize, id++)
                parts.Add(new PackagePart { PartId = id, Size = Math.Min(partSize, size - offset) });
            if (r.Body.transferMode == PackageTransferMode.Upload)
                issue.Parts.Clear();
            var info = new PackageInfo { IssueId = issue.Issue.Id, PackageSize = size, PartSize = partSize, TransferMode = r.Body.transferMode, Parts = parts.ToArray() };
            return new SetupPackageTransferResponse(new SetupPackageTransferResponseBody { SetupPackageTransferResult = info });
        }

        public SendPackagePartResponse SendPackagePart(SendPackagePartRequest r)
        {
            StoredIssue issue = OwnIssue(Session(r.Body.sessionHandle), r.Body.info.IssueId);
            PackagePart part = r.Body.info.Parts.FirstOrDefault(p => p.PartId == r.Body.partId);
            if (part == null || r.Body.content == null || r.Body.content.Length != part.Size)
                throw new Exception("Część " + r.Body.partId + " paczki nie zgadza się z ustaleniami transferu.");
            issue.Parts[r.Body.partId] = r.Body.content;
            return new SendPackagePartResponse(new SendPackagePartResponseBody());
        }

        public GetPackagePartResponse GetPackagePart(GetPackagePartRequest r)
        {
            StoredIssue issue = OwnIssue(Session(r.Body.sessionHandle), r.Body.info.IssueId);
            int offset = (r.Body.partId - 1) * r.Body.info.PartSize;
            byte[] part = issue.Package.Skip(offset).Take(r.Body.info.PartSize).ToArray();
            return new GetPackagePartResponse(new GetPackagePartResponseBody { GetPackagePartResult = part });
        }

        /// <summary>
        /// An upload ends here: the parts are joined into the package, the request inside it gives
        /// the issue's number, symbol, title, receiver and legal acts, and the issue is sent.
        /// </summary>
        public ConfirmTransferResponse ConfirmTransfer(ConfirmTransferRequest r)
        {
            StoredIssue issue = OwnIssue(Session(r.Body.sessionHandle), r.Body.package.IssueId);
            if (r.Body.package.TransferMode == PackageTransferMode.Upload)
            {
                PackagePart missing = r.Body.package.Parts.FirstOrDefault(p => !issue.Parts.ContainsKey(p.PartId));
                if (missing != null)
                    throw new Exception("Brak części " + missing.PartId + " paczki.");
                issue.Package = r.Body.package.Parts.OrderBy(p => p.PartId).SelectMany(p => issue.Parts[p.PartId]).ToArray();
                issue.Parts.Clear();
                ReadPackage(issue);
                issue.Issue.Status = IssueStatus.Sent;
                issue.Issue.IssueDate = DateTime.Now;
            }
            else
            {
                issue.Issue.Status |= IssueStatus.Received;
            }
            return new ConfirmTransferResponse(new ConfirmTransferResponseBody());
        }

        private void ReadPackage(StoredIssue issue)
        {
            XElement request = RequestOf(issue.Package);
            if (request == null)
                throw new Exception("Paczka nie zawiera wniosku.");
            Func<string, string> id = kind => request.Descendants().FirstOrDefault(e => e.Name.LocalName == "Identyfikator" && (string)e.Attribute("typIdentyfikatora") == kind)?.Value.Trim();
            issue.Issue.IssueNumber = id("Nr wniosku");
            issue.Issue.ProcedureSymbol = id("Symbol");
            issue.Issue.IssueTitle = request.Descendants().FirstOrDefault(e => e.Name.LocalName == "NazwaDokumentu")?.Value;
            issue.Issue.ProcedureName = issue.Issue.IssueTitle;
            issue.Issue.PackageHash = SimpleHash.ComputeHash(Convert.ToBase64String(issue.Package));

            XElement receivers = request.Descendants().FirstOrDefault(e => e.Name.LocalName == "Adresaci");
            string nip = receivers?.Descendants().FirstOrDefault(e => e.Name.LocalName == "NIP")?.Value;
            string name = receivers?.Descendants().FirstOrDefault(e => e.Name.LocalName == "NazwaInstytucji")?.Value;
            issue.Issue.TargetInstitution = Data.Institutions.FirstOrDefault(i => !string.IsNullOrEmpty(nip) && i.NIP == nip)
                                            ?? Data.Institutions.FirstOrDefault(i => !string.IsNullOrEmpty(name) && i.Name == name)
                                            ?? Data.Institutions.FirstOrDefault(i => i.Id == issue.Issue.SourceInstitution.DefaultReceiverId);

            issue.Attachments.Clear();
            foreach (XElement attachment in request.Descendants().Where(e => e.Name.LocalName == "Zalacznik"))
            {
                var description = ((string)attachment.Elements().FirstOrDefault(e => e.Name.LocalName == "OpisZalacznika") ?? string.Empty)
                    .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('|')).Where(p => p.Length > 1)
                    .GroupBy(p => p[0].Trim()).ToDictionary(g => g.Key, g => g.First()[1].Trim());
                Func<string, string> field = key => description.ContainsKey(key) ? description[key] : null;
                LegalActType kind;
                Enum.TryParse((string)attachment.Attribute("rodzajZalacznika"), out kind);
                issue.Attachments.Add(new RequestAttachment
                {
                    ID = field("Id") ?? (string)attachment.Attribute("Sh1Code"),
                    IssueID = issue.Issue.Id,
                    Kind = kind,
                    ActDate = field("Data"),
                    ActNumber = field("Numer") ?? (string)attachment.Attribute("AttachmentNr"),
                    Title = field("Tytul") ?? (string)attachment.Attribute("AttachmentTitle"),
                    FileName = (string)attachment.Attribute("nazwaPliku"),
                    LegislativeBodyNominative = field("Organ"),
                    LegislativeBodyGenetive = field("OrganDopelniacz"),
                    AdditionalReceiver = (string)attachment.Attribute("AdditionalReceiver"),
                    ReceiversInstitutions = issue.Issue.TargetInstitution == null ? new Institution[0] : new[] { issue.Issue.TargetInstitution }
                });
            }
        }

        /// <summary>
        /// The request of a package: its Wniosek.xml, or else the first XML that lists attachments,
        /// also inside packages packed in the package.
        /// </summary>
        private static XElement RequestOf(byte[] package)
        {
            using (var zip = new ZipArchive(new MemoryStream(package), ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entry in zip.Entries.OrderByDescending(e => e.Name == "Wniosek.xml"))
                {
                    var content = new MemoryStream();
                    using (Stream stream = entry.Open())
                        stream.CopyTo(content);
                    if (entry.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            XElement xml = XElement.Parse(System.Text.Encoding.UTF8.GetString(content.ToArray()).TrimStart('\uFEFF'));
                            if (xml.Descendants().Any(e => e.Name.LocalName == "Zalaczniki"))
                                return xml;
                        }
                        catch (System.Xml.XmlException) { }
                    }
                    else if (entry.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) || entry.Name.EndsWith(".zipx", StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            XElement inner = RequestOf(content.ToArray());
                            if (inner != null)
                                return inner;
                        }
                        catch (InvalidDataException) { }
                    }
                }
            }
            return null;
        }

        private IEnumerable<StoredIssue> Outgoing(SPSession session) =>
            Data.Issues.Where(i => i.Issue.SourceInstitution?.Id == session.InstitutionId && (i.Issue.Status & IssueStatus.Sent) != 0).OrderByDescending(i => i.Issue.IssueDate);

        public GetEntityOutgoingIssuesPagesResponse GetEntityOutgoingIssuesPages(GetEntityOutgoingIssuesPagesRequest r)
        {
            int count = Outgoing(Session(r.Body.sessionHandle)).Count();
            var pages = new ArrayOfInt();
            pages.AddRange(Enumerable.Range(1, (count + IssuesPerPage - 1) / IssuesPerPage));
            return new GetEntityOutgoingIssuesPagesResponse(new GetEntityOutgoingIssuesPagesResponseBody { GetEntityOutgoingIssuesPagesResult = pages });
        }

        public GetEntityOutgoingIssuesResponse GetEntityOutgoingIssues(GetEntityOutgoingIssuesRequest r)
        {
            var page = Outgoing(Session(r.Body.sessionHandle)).Skip((r.Body.pageID - 1) * IssuesPerPage).Take(IssuesPerPage).Select(i => i.Issue);
            return new GetEntityOutgoingIssuesResponse(new GetEntityOutgoingIssuesResponseBody { GetEntityOutgoingIssuesResult = page.ToArray() });
        }

        public GetIssueAttachmentsResponse GetIssueAttachments(GetIssueAttachmentsRequest r)
        {
            StoredIssue issue = OwnIssue(Session(r.Body.sessionHandle), r.Body.issueID);
            return new GetIssueAttachmentsResponse(new GetIssueAttachmentsResponseBody { GetIssueAttachmentsResult = issue.Attachments.ToArray() });
        }

        public GetIssueByIdResponse GetIssueById(GetIssueByIdRequest r)
        {
            StoredIssue issue = OwnIssue(Session(r.Body.sessionHandle), r.Body.issueId);
            return new GetIssueByIdResponse(new GetIssueByIdResponseBody { GetIssueByIdResult = issue.Issue });
        }

        public GetInstitutionIncomingIssuesResponse GetInstitutionIncomingIssues(GetInstitutionIncomingIssuesRequest r)
        {
            SPSession session = Session(r.Body.sessionHandle);
            var incoming = Data.Issues.Where(i => i.Issue.TargetInstitution?.Id == session.InstitutionId && (i.Issue.Status & r.Body.statusMask) != 0).Select(i => i.Issue);
            return new GetInstitutionIncomingIssuesResponse(new GetInstitutionIncomingIssuesResponseBody { GetInstitutionIncomingIssuesResult = incoming.ToArray() });
        }

        public SetIssueStatusResponse SetIssueStatus(SetIssueStatusRequest r)
        {
            StoredIssue issue = OwnIssue(Session(r.Body.sessionHandle), r.Body.issueId);
            issue.Issue.Status = r.Body.newStatus;
            issue.Issue.Description = r.Body.description;
            return new SetIssueStatusResponse(new SetIssueStatusResponseBody());
        }

        public IEnumerable<StoredIssue> OutgoingIssues(SPSession session) => Outgoing(session);
    }
}
