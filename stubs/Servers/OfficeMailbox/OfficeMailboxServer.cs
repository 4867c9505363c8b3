// Stand-in for the UPE mailbox server: UPEv4WebService.asmx (WCF message contracts, read and written
// with the service's own data contracts) and UPEv5WebService.asmx (ASMX, XmlSerializer: recipients,
// outgoing issues, the forms an institution may send, the password check against the server's rules,
// the supervision letters' ePUAP boxes) over HTTPS on this machine. Its data (institutions, users, issues and packages) is kept in memory and, when a data
// file is given, in that file after every call.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using V5 = Solmeren.OfficeMailbox.Services.v5.MineroService;

namespace Solmeren.StandIns.OfficeMailbox
{
    public class OfficeMailboxServer : IDisposable
    {
        private const string V5Namespace = "http://minero.com.pl/ePocztaV5Service";
        private readonly SmallHttpServer http;
        private readonly string dataFile;
        private readonly object sync = new object();

        public OfficeMailboxServer(int port, X509Certificate2 certificate, string dataFile = null)
        {
            this.dataFile = dataFile;
            MailboxData data = new MailboxData();
            if (dataFile != null && File.Exists(dataFile))
                using (var stream = File.OpenRead(dataFile))
                    data = (MailboxData)new DataContractSerializer(typeof(MailboxData)).ReadObject(stream);
            Service = new MailboxService(data);
            Certificate = certificate;
            // Each answer closes its connection: Mono's WCF client (the v4 service's), called on a window's thread,
            // waits forever for an answer that comes on a connection it used before.
            http = new SmallHttpServer(port, certificate, Handle) { KeepAlive = false };
        }

        public MailboxService Service { get; }

        public X509Certificate2 Certificate { get; }

        /// <summary>
        /// The v4 endpoint, as the clients' configuration names it.
        /// </summary>
        public string Url => http.BaseUrl + "ws/UPEv4WebService.asmx";

        public Institution AddInstitution(Institution institution)
        {
            lock (sync)
            {
                institution.Id = Service.NextId();
                Service.Data.Institutions.Add(institution);
                Save();
                return institution;
            }
        }

        public User AddUser(User user)
        {
            lock (sync)
            {
                user.Id = Service.NextId();
                Service.Data.Users.Add(user);
                Save();
                return user;
            }
        }

        private HttpResponseData Handle(HttpRequestData request)
        {
            string action = (request.Header("SOAPAction") ?? string.Empty).Trim('"');
            string operation = action.Substring(action.LastIndexOf('/') + 1);
            lock (sync)
            {
                try
                {
                    XElement header;
                    XElement content = SoapEnvelope.BodyContent(request.BodyText, out header);
                    HttpResponseData answer = request.Path.EndsWith("UPEv5WebService.asmx", StringComparison.OrdinalIgnoreCase)
                        ? V5Call(operation, content)
                        : V4Call(operation, content);
                    Save();
                    return answer;
                }
                catch (TargetInvocationException e)
                {
                    return SoapEnvelope.Fault(e.InnerException.Message);
                }
                catch (Exception e)
                {
                    return SoapEnvelope.Fault(e.Message);
                }
            }
        }

        private void Save()
        {
            if (dataFile == null)
                return;
            var settings = new XmlWriterSettings { Indent = true };
            using (var writer = XmlWriter.Create(dataFile, settings))
                new DataContractSerializer(typeof(MailboxData)).WriteObject(writer, Service.Data);
        }

        /// <summary>
        /// A v4 call: the body is read as the operation's request body type, handed to the service
        /// method of the operation's name, and its response body is written back.
        /// </summary>
        private HttpResponseData V4Call(string operation, XElement content)
        {
            MethodInfo method = typeof(MailboxService).GetMethods().FirstOrDefault(m => m.Name == operation && m.GetParameters().Length == 1
                                                                                       && m.GetParameters()[0].ParameterType.Name == operation + "Request");
            if (method == null)
                return SoapEnvelope.Fault("Operacja " + operation + " nie jest obsługiwana przez serwer zastępczy.");
            Type requestType = method.GetParameters()[0].ParameterType;
            FieldInfo requestBody = requestType.GetField("Body");
            object body = new DataContractSerializer(requestBody.FieldType, content.Name.LocalName, content.Name.NamespaceName).ReadObject(content.CreateReader());
            object request = Activator.CreateInstance(requestType);
            requestBody.SetValue(request, body);

            object response = method.Invoke(Service, new[] { request });
            FieldInfo responseBody = response.GetType().GetField("Body");
            var member = responseBody.GetCustomAttribute<MessageBodyMemberAttribute>();
            var answer = new MemoryStream();
            new DataContractSerializer(responseBody.FieldType, member.Name, member.Namespace).WriteObject(answer, responseBody.GetValue(response));
            return SoapEnvelope.Answer(XElement.Parse(System.Text.Encoding.UTF8.GetString(answer.ToArray())));
        }

        private HttpResponseData V5Call(string operation, XElement content)
        {
            Func<string, string> text = name => (string)content.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            Func<SPSession> session = () =>
            {
                var sent = (V5.SPSession)Read(typeof(V5.SPSession), content.Elements().First(e => e.Name.LocalName == "session"));
                return Service.Session(new SPSession { SessionId = sent.SessionId });
            };
            object result;
            switch (operation)
            {
                case "NewSession":
                    result = ToV5<V5.SPSession>(Service.Login(text("login"), text("password")));
                    break;
                case "GetAllRecipients":
                    result = Service.Receivers(session()).Select(ToV5<V5.Institution>).ToArray();
                    break;
                case "GetOutgoingMessagesToRetreat":
                    result = Service.OutgoingIssues(session()).Select(ToV5Issue).ToArray();
                    break;
                case "ChangeUserPassword":
                    User user = Service.UserOf(session());
                    bool changed = user.Password == MailboxService.Plain(text("oldPassword"));
                    if (changed)
                        user.Password = MailboxService.Plain(text("newPassword"));
                    result = changed;
                    break;
                case "GetAvailableSymbolsForSpecificInstitution":
                    string[] symbols = null;
                    Service.Data.Symbols?.TryGetValue(session().InstitutionId, out symbols);
                    result = symbols ?? new string[0];
                    break;
                case "CheckPassword":
                    string password = Service.UserOf(session()).Password ?? string.Empty;
                    var rules = Service.Data.PasswordRules ?? new System.Collections.Generic.List<PasswordRule>();
                    result = new V5.PasswordResponseModel
                    {
                        IsPasswordChangeRequired = rules.Any(r => !Regex.IsMatch(password, r.Pattern)),
                        RegexInfo = rules.Select(r => new V5.RegexInfo { Info = r.Info, Pattern = r.Pattern }).ToArray()
                    };
                    break;
                case "IsSupervisonCorrespondenceRedirectToEpuap":
                    // Supervision letters go to the ePUAP box of the institution's supervisor (its default
                    // receiver) when that one has a box; the answers come to the institution's own box.
                    Institution own = Service.Institution(session().InstitutionId);
                    Institution supervisor = Service.Data.Institutions.FirstOrDefault(i => i.Id == own.DefaultReceiverId);
                    result = new V5.SupervisonCorrespondenceResponse
                    {
                        IsRedirected = !string.IsNullOrEmpty(supervisor?.EpuapMailBoxAddress),
                        MailBox = supervisor?.EpuapMailBoxAddress,
                        MailBoxResponse = own.EpuapMailBoxAddress
                    };
                    break;
                default:
                    return SoapEnvelope.Fault("Operacja " + operation + " nie jest obsługiwana przez serwer zastępczy.");
            }
            var answer = new StringWriter();
            new XmlSerializer(result.GetType(), new XmlRootAttribute(operation + "Result") { Namespace = V5Namespace }).Serialize(answer, result);
            return SoapEnvelope.Answer(new XElement(XName.Get(operation + "Response", V5Namespace), XElement.Parse(answer.ToString())));
        }

        private static object Read(Type type, XElement element)
        {
            using (var reader = new StringReader(element.ToString()))
                return new XmlSerializer(type, new XmlRootAttribute(element.Name.LocalName) { Namespace = element.Name.NamespaceName }).Deserialize(reader);
        }

        /// <summary>
        /// The v5 form of a v4 object: the same values under the v5 namespace.
        /// </summary>
        private static T ToV5<T>(object v4)
        {
            var written = new MemoryStream();
            new DataContractSerializer(v4.GetType(), "value", V5Namespace).WriteObject(written, v4);
            XDocument document = XDocument.Parse(System.Text.Encoding.UTF8.GetString(written.ToArray()));
            XNamespace nil = "http://www.w3.org/2001/XMLSchema-instance";
            document.Descendants().Where(e => (string)e.Attribute(nil + "nil") == "true").ToList().ForEach(e => e.Remove());
            foreach (XElement element in document.Descendants())
            {
                element.Name = XName.Get(element.Name.LocalName, V5Namespace);
                element.Attributes().Where(a => a.IsNamespaceDeclaration || a.Name.Namespace == nil).Remove();
            }
            return (T)Read(typeof(T), document.Root);
        }

        private V5.Issue ToV5Issue(StoredIssue stored)
        {
            V5.Issue issue = ToV5<V5.Issue>(stored.Issue);
            issue.Attachments = stored.Attachments.Select(a => new V5.Attachment
            {
                FileHash = a.ID,
                Name = a.FileName,
                AttachmentKind = (int)a.Kind,
                AttachmentNumber = a.ActNumber,
                AttachmentDate = a.ActDate,
                Title = a.Title,
                BodyForm1 = a.LegislativeBodyNominative,
                AdditionalReceiver = a.AdditionalReceiver
            }).ToArray();
            return issue;
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
