/*
 * Wraps a generated SOAP client for a remote mailbox web service and keeps one session token that
 * most calls pass along. A constructor picks the binding and endpoint, either from the application
 * configuration, from getBinding with a configured or fixed address, or takes a ready client. Two
 * constructors start a session at once through StartNewSession, which hashes the login with the
 * date into an application token. Calls that need no session send a method password instead of the
 * token. Uploads split a file into server-planned parts, raise progress events and finish with
 * ConfirmTransfer, which also ends the session; downloads append parts to a file. Failures are
 * handled per method: some return an error ActionResult, some log and return null, some log and
 * rethrow, and others let exceptions through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Configuration;
using System.Net;
using System.Collections.ObjectModel;
using Solmeren.Common.Cryptography;
using Solmeren.Common.Interfeces.Networking;
using Solmeren.Common.Logger;
using Solmeren.Common.Responses;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using System.IO;
using Solmeren.Common.Interfeces;


namespace Solmeren.OfficeMailbox.Services
{
    
    public class OfficeMailboxServiceProxy : IDisposable, IOfficeMailboxServiceProxy, ISupervisionNotification
    {
        /// <summary>
        /// The generated client that every call goes through. Each constructor sets it and nothing
        /// replaces it afterwards, so the binding chosen at construction holds for the life of the
        /// instance.
        /// </summary>
        private UPEv4WebServiceSoapClient proxy = null;
        /// <summary>
        /// Fallback endpoint read only by getAddress, which the settings-only constructor uses when
        /// the configuration flag is absent or false.
        /// </summary>
        private string SERVICE_URL = @"https://mailbox-service.example/ws/UPEv4WebService.asmx";

        /// <summary>
        /// Session returned by NewSession; null until StartNewSession runs. Methods that read
        /// token.InstitutionId or token.UserId outside a try block throw NullReferenceException
        /// while it is null, and those that read it inside one log the failure and return null.
        /// </summary>
        SPSession token = null;
        /// <summary>
        /// Returns -1 as a marker when there is no session. UpadateGeneralAddres passes this value
        /// straight to the service, so without a session it sends -1.
        /// </summary>
        public int InstitutionId
        {
            get
            {
                if (token != null)
                    return token.InstitutionId;
                else
                    return -1;
            }
        }
        /// <summary>
        /// Checks local state first and only then asks the server. Any exception from
        /// ValidateToken, such as a network error, is reported as false, so callers cannot tell an
        /// unreachable service from an expired session.
        /// </summary>
        public bool IsTokenActive()
        {
            if (token == null || !token.IsActive || proxy == null)
                return false;

            try
            {
                return proxy.ValidateToken(token);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the client on the configuration file's endpoint address and then starts a
        /// session, so any exception from NewSession escapes the constructor.
        /// </summary>
        public OfficeMailboxServiceProxy(IProxySettings settings, ServiceAuthorizationData authorizationData)
        {

            if (settings == null)
            {
                throw new Exception("Nie podano proxy!");
            }

            if (authorizationData == null)
            {
                throw new Exception("Nie podano danych wejściowych!");
            }

            // DefaultWebProxy is process-wide, so this affects every WebRequest in the process,
            // not only this client. The binding from getBinding has UseDefaultWebProxy set and
            // therefore picks this proxy up.
            if (settings.UseProxy)
            {
                WebRequest.DefaultWebProxy = settings.GetProxy();
            }
            Boolean temp = false;
            //Konfiguracja poprzez plik konfiguracyjny
            proxy = new UPEv4WebServiceSoapClient();
            if (!temp)
                proxy = new UPEv4WebServiceSoapClient(getBinding(), proxy.Endpoint.Address);

            StartNewSession(authorizationData);
        }

        /// <summary>
        /// Takes a client the caller already built and starts no session, so StartNewSession must
        /// run before any token-based method. The proxy settings are applied after the client is
        /// assigned.
        /// </summary>
        public OfficeMailboxServiceProxy(IProxySettings settings, UPEv4WebServiceSoapClient soapClient)
        {

            if (settings == null)
            {
                throw new Exception("Nie podano proxy!");
            }

            proxy = soapClient;

            if (settings.UseProxy)
            {
                WebRequest.DefaultWebProxy = settings.GetProxy();
            }

        }

        /// <summary>
        /// Creates the client without starting a session. When the appSettings flag read by
        /// GetBindingSettings is true, the binding and address both come from the configuration
        /// file. Otherwise getBinding and the fixed SERVICE_URL are used.
        /// </summary>
        public OfficeMailboxServiceProxy(IProxySettings settings)
        {

            if (settings == null)
            {
                throw new Exception("Nie podano proxy!");
            }

            if (settings.UseProxy)
            {
                WebRequest.DefaultWebProxy = settings.GetProxy();
            }

            bool setNewBinding = GetBindingSettings();

            if (setNewBinding == true)
                proxy = new UPEv4WebServiceSoapClient();
            else
                proxy = new UPEv4WebServiceSoapClient(getBinding(), getAddress());
        }

        /// <summary>
        /// Reads the address from the live channel, so it reports whichever endpoint the chosen
        /// constructor set, including one from the configuration file.
        /// </summary>
        public string GetServerAddres()
        {
            return proxy.InnerChannel.RemoteAddress.Uri.ToString();
        }

        /// <summary>
        /// Returns false when the key is missing. Boolean.Parse accepts only true or false,
        /// ignoring case and surrounding white space. Any other value, such as yes or 1, throws
        /// FormatException out of the constructor.
        /// </summary>
        private static bool GetBindingSettings()
        {
            bool setNewBinding = false;
            if (ConfigurationManager.AppSettings["UseWebConfigMinero4Binding"] != null)
                setNewBinding = Boolean.Parse(ConfigurationManager.AppSettings["UseWebConfigMinero4Binding"].ToString());
            return setNewBinding;
        }

        /// <summary>
        /// Same as the first constructor but with an explicit endpoint, and the binding always
        /// comes from getBinding. A null serviceAddres makes the EndpointAddress constructor throw
        /// before any session is attempted.
        /// </summary>
        public OfficeMailboxServiceProxy(IProxySettings settings, ServiceAuthorizationData authorizationData, Uri serviceAddres)
        {

            if (settings == null)
            {
                throw new Exception("Nie podano proxy!");
            }

            if (authorizationData == null)
            {
                throw new Exception("Nie podano danych wejściowych!");
            }

            if (settings.UseProxy)
            {
                WebRequest.DefaultWebProxy = settings.GetProxy();
            }

            proxy = new UPEv4WebServiceSoapClient(
                    getBinding(), new EndpointAddress(serviceAddres));

            StartNewSession(authorizationData);

        }

        /// <summary>
        /// Supplies the fixed method password that IsUserRegistered, GetInstitutionBy(string) and
        /// GetInstitutionByLegislativeBody send instead of a session token. Those methods therefore
        /// work before any session exists.
        /// </summary>
        private string GetMethodPassword()
        {
            return "METHOD_PASSWORD_PLACEHOLDER";
        }

        /// <summary>
        /// Public entry used by the two authorizing constructors and by callers who built the
        /// instance without a session.
        /// </summary>
        public void StartNewSession(IServiceAuthorizationData authorizationData)
        {
            CreateNewSession(authorizationData);
        }

        public bool IsInstitutionInPilotProgram()
        {
            return proxy.IsInstitutionInPilotProgram(token, token.InstitutionId);
        }

        /// <summary>
        /// Replaces any existing token with the new session, and the earlier session is not ended
        /// on the server here. The login is used twice: once hashed with today's date into the
        /// application token and once sent as it is.
        /// </summary>
        private void CreateNewSession(IServiceAuthorizationData authorizationData)
        {
            string applicationToken = ComputeApplicationToken(authorizationData.Login);
            token = proxy.NewSession(applicationToken, authorizationData.Login, authorizationData.EncryptedPassword);
        }

        internal static string ComputeApplicationToken(string login)
        {
            DateTime now = DateTime.Now;
            // The token depends on the login and the local calendar date only, so it stays the
            // same for a whole day and changes at local midnight. For example, login "solmeren" on
            // 2024-03-05 hashes a string built from "solmeren", 2024, 3 and 5, and the month and
            // day are not zero-padded.
            var stringToHash = string.Format("SALT_1{0}SALT_2{1}SALT_3{2}SALT_4{3}SALT_5", login, now.Year, now.Month, now.Day);
            string applicationToken = SimpleHash.ComputeHash(stringToHash);
            return applicationToken;
        }
        /// <summary>
        /// Sends EndSession only when a token exists. The token field stays set afterwards, so
        /// InstitutionId and later calls still use the ended session.
        /// </summary>
        public void EndSession()
        {
            if (token != null)
            {
                proxy.EndSession(token);
            }
        }

        /// <summary>
        /// Uses the session's own institution. Because token.InstitutionId is read here, outside
        /// the overload's try, a missing session throws instead of giving an error result.
        /// </summary>
        public ActionResult AddLegislativeBody(string nameNominative, string nameGenetive)
        {
            return AddLegislativeBody(token.InstitutionId, nameNominative, nameGenetive);
        }

        /// <summary>
        /// Any exception from the service call is logged as Critical and turned into an error
        /// result carrying its message.
        /// </summary>
        public ActionResult AddLegislativeBody(int institutionId, string nameNominative, string nameGenetive)
        {
            try
            {
                Body body = new Body { NameForm1 = nameNominative, NameForm2 = nameGenetive };
                proxy.AddBody(token, body, institutionId);
                return ActionResult.CreateSuccess();
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
                return ActionResult.CreateError(ex.Message);
            }
        }

        /// <summary>
        /// Reads token.InstitutionId outside any try, so without a session it throws instead of
        /// returning null.
        /// </summary>
        public ReadOnlyCollection<Body> GetLegislativeBodies()
        {
            return GetLegislativeBodies(token.InstitutionId);
        }

        /// <summary>
        /// Copies the service array into a new list and wraps it read-only. If the service returns
        /// null, AddRange throws ArgumentNullException, which is logged and yields null like any
        /// other failure.
        /// </summary>
        public ReadOnlyCollection<Body> GetLegislativeBodies(int institutionId)
        {
            try
            {
                List<Body> bodies = new List<Body>();
                bodies.AddRange(proxy.GetInstitutionBodies(token, institutionId));
                return bodies.AsReadOnly();
            }
            catch (Exception ex)
            {
                Solmeren.Common.Logger.SolmerenLogger.Log(ErrorLevels.Critical, ex);
            }
            return null;

        }

        /// <summary>
        /// Authenticates without a session, using the method password. SystemOfficeName is sent in
        /// the position the other overload calls dbName. A false answer and an exception both give
        /// an error result, but only an exception is logged, and its message is returned.
        /// </summary>
        public ActionResult IsUserRegistered(ServiceAuthorizationData authorizationData)
        {
            try
            {
                var password = GetMethodPassword();

                bool isRegistered = proxy.IsUserRegistered(password, authorizationData.SystemOfficeName, authorizationData.Login, authorizationData.EncryptedPassword);

                if (isRegistered)
                    return ActionResult.CreateSuccess();
                return ActionResult.CreateError("Niepoprawna nazwa użytkownika lub hasło!");
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
                return ActionResult.CreateError(ex.Message);
            }
        }

        /// <summary>
        /// Fetches the session's user. A missing token or a service failure is logged and yields
        /// null. GetEmployee makes the same call.
        /// </summary>
        public User GetLoggedUser()
        {
            try
            {
                return this.proxy.GetUserById(this.token, this.token.UserId);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
                return null;
            }
        }

        /// <summary>
        /// Performs the same check as the other overload with the three values passed in directly.
        /// </summary>
        public ActionResult IsUserRegistered(string dbName, string userName, string password)
        {
            try
            {
                var passwordMethod = GetMethodPassword();

                bool isRegistered = proxy.IsUserRegistered(passwordMethod, dbName, userName, password);

                if (isRegistered)
                    return ActionResult.CreateSuccess();
                return ActionResult.CreateError("Niepoprawna nazwa użytkownika lub hasło!");
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
                return ActionResult.CreateError(ex.Message);
            }
        }

        /// <summary>
        /// Makes the same service call as GetSender; both log failures and return null.
        /// </summary>
        public Institution GetInstitution()
        {
            try
            {
                return proxy.GetInstitutionById(token, token.InstitutionId);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
            }
            return null;
        }

        /// <summary>
        /// Has no exception handling, so a missing session or a service error reaches the caller.
        /// </summary>
        public SupervisionAccessModel GetSupervisionAccessList()
        {
            SupervisionAccessModel accessModel = proxy.GetSupervisionAccessList(token, token.InstitutionId);

            return accessModel;
        }

        /// <summary>
        /// Logs at Critical and rethrows, unlike the institution lookups below, which return null.
        /// GetTruncatedInstitutions and GetTruncatedUsers follow the same pattern.
        /// </summary>
        public List<Institution> GetReceiverInstitutions()
        {
            try
            {
                return proxy.GetReceiverInstitutions(token).ToList();
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
                throw ex;
            }
        }

        public List<Institution> GetTruncatedInstitutions()
        {
            try
            {
                return proxy.GetTruncatedInstitutions(token).ToList();
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
                throw ex;
            }
        }

        public List<User> GetTruncatedUsers()
        {
            try
            {
                return proxy.GetTruncatedUsers(token).ToList();
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Logs and returns null on failure. GetInstitutionById below makes the same call but lets
        /// exceptions through and skips id 0.
        /// </summary>
        public Institution GetInstitutionBy(int institutionId)
        {
            try
            {
                return proxy.GetInstitutionById(token, institutionId);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
            }
            return null;
        }

        /// <summary>
        /// Needs no session, because it uses the method password. Hyphens and spaces are removed
        /// before the lookup, so 123-456-78 90 becomes 1234567890. A null taxId throws inside the
        /// try and ends as a logged null result.
        /// </summary>
        public Institution GetInstitutionBy(string taxId)
        {
            try
            {
                var password = GetMethodPassword();
                taxId = taxId.Replace("-", string.Empty).Replace(" ", string.Empty).Trim();

                return proxy.GetInstitutionByNIP(password, taxId);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the new issue id, or null after logging when the call fails. Callers must check
        /// for null before passing the id to SendPackage.
        /// </summary>
        public int? CreateIssue()
        {
            try
            {
                return proxy.CreateEmptyIssue(token);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
            }
            return null;
        }

        public User GetEmployee()
        {
            try
            {
                return proxy.GetUserById(token, token.UserId);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
            }
            return null;
        }

        public Institution GetDefaultReceiver()
        {
            try
            {
                return proxy.GetDefaultReceiver(token);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
            }
            return null;
        }

        /// <summary>
        /// Resolves the default receiver for the given postbox client. Failures are logged and give
        /// null.
        /// </summary>
        public Institution GetDefaultReceiverByPostBox(PostboxClient client)
        {
            try
            {
                return proxy.GetDefaultInstitutionReceiverByPostBox(token, client);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
            }
            return null;
        }

        /// <summary>
        /// Sends the method password instead of the token, so it needs no session.
        /// </summary>
        public Institution GetInstitutionByLegislativeBody(string nameInNominative, string nameInGenetive)
        {
            try
            {
                return proxy.GetInstitutionByLegislativeBody(GetMethodPassword(), nameInNominative, nameInGenetive);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the institution of the current session. GetSenderContact relies on its null
        /// result to detect failure.
        /// </summary>
        public Institution GetSender()
        {
            try
            {
                return proxy.GetInstitutionById(token, token.InstitutionId);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
            }
            return null;
        }

        /// <summary>
        /// The Where and Select run lazily, over the Contacts of the fetched institution, each time
        /// the returned sequence is enumerated. When GetSender fails, this returns null rather than
        /// an empty sequence.
        /// </summary>
        public IEnumerable<string> GetSenderContact(ContactType type)
        {
            Institution sender = GetSender();
            if (sender != null)
                return sender.Contacts.Where(xe => xe.ContactType == type).Select(xe => xe.ContactData);
            else
                return null;
        }

        /// <summary>
        /// Checks the path and reads the whole file into memory. It then asks the server to plan an
        /// upload in parts of 524288 bytes (512 KiB), sends each part and confirms. The first
        /// progress event carries 0 of 0 because the size is not yet known.
        /// </summary>
        public ActionResult SendPackage(int issueId, string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return ActionResult.CreateError("Brak ścieżki do paczki archiwalnej!");
            }

            if (!File.Exists(filePath))
            {
                return ActionResult.CreateError(string.Format("Brak paczki archiwalnej w podanej lokalizacji {0}!", filePath));
            }

            try
            {
                int maxValue = 0;
                int value = 0;

                OnSendProgressChanged(value, maxValue);

                byte[] Data = null;

                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    Data = new byte[fs.Length];
                    fs.Read(Data, 0, Data.Length);
                }

                // The server decides the parts. Each part's offset comes from its 1-based PartId
                // and package.PartSize. With a 1,200,000-byte file and a PartSize of 524288, parts
                // 1 to 3 start at 0, 524288 and 1048576, and part 3 is 151424 bytes long.
                PackageInfo package = proxy.SetupPackageTransfer(token, issueId, Data.Length, 524288, PackageTransferMode.Upload);
                maxValue = Data.Length;

                foreach (PackagePart part in package.Parts)
                {
                    // Progress is counted in bytes: value grows by each part's size toward
                    // maxValue, the file length.
                    value += part.Size;
                    var packagePart = new byte[part.Size];
                    Array.Copy(Data, (part.PartId - 1) * package.PartSize, packagePart, 0, part.Size);
                    proxy.SendPackagePart(token, package, part.PartId, packagePart);
                    OnSendProgressChanged(value, maxValue);
                }

                // The final event reports completion before ConfirmTransferStarted tells listeners
                // that the confirm step has begun.
                OnSendProgressChanged(maxValue, maxValue);
                OnConfirmTransferStarted();

                // ConfirmTransfer also calls EndSession, so after a successful upload this
                // instance holds an ended session.
                ActionResult ret = ConfirmTransfer(package);
                if (ret.Success == false)
                    return ret;

            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);

                return ActionResult.CreateError(ex.Message);
            }

            return ActionResult.CreateSuccess();
        }


        /// <summary>
        /// Errors come back as an error result without being logged, as in the other update methods
        /// below.
        /// </summary>
        public ActionResult UpdateInstitutionLogo(byte[] bytelogo)
        {
            try
            {
                proxy.UpdateInstitutionLogo(token, bytelogo);
            }
            catch (Exception ex)
            {
                return ActionResult.CreateError(ex.Message);
            }

            return ActionResult.CreateSuccess();
        }
        /// <summary>
        /// Takes the institution id from the InstitutionId property, so without a session it sends
        /// -1 rather than throwing.
        /// </summary>
        public ActionResult UpadateGeneralAddres(Address generaladdres)
        {
            try
            {
                proxy.UpdateInstitutionGeneralAddress(token, InstitutionId, generaladdres);
            }
            catch (Exception ex)
            {
                return ActionResult.CreateError(ex.Message);
            }

            return ActionResult.CreateSuccess();
        }

        /// <summary>
        /// The boolean flags are passed through unchanged; the service decides which fields they
        /// select.
        /// </summary>
        public ActionResult UpadateInstitutionForLegislator(Institution institution
            , bool uAddress, bool uContact, bool uRegon, bool uNip, bool uInstName, bool uLogoImage, bool uBIP)
        {
            try
            {                
                proxy.UpdateInstitutionForLegislator(token, institution, uAddress, uContact, uRegon, uNip, uInstName, uLogoImage, uBIP);
            }
            catch (Exception ex)
            {
                return ActionResult.CreateError(ex.Message);
            }

            return ActionResult.CreateSuccess();
        }

        /// <summary>
        /// Returns page ids for the outgoing issue list and has no exception handling.
        /// </summary>
        public List<int> GetPagesID()
        {
            ArrayOfInt intresult = proxy.GetEntityOutgoingIssuesPages(token);                      

            return intresult;
        }

        /// <summary>
        /// Logs and rethrows; each call fetches a single page.
        /// </summary>
        public Issue[] GetEntityOutgoingIssues(int pageID)
        {
            try
            {               
                Issue[] result = proxy.GetEntityOutgoingIssues(token,  pageID);               
                return result; 
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);                
                throw ex;                 
            }            
        }

        /// <summary>
        /// Logs and rethrows, like GetEntityOutgoingIssues.
        /// </summary>
        public RequestAttachment[] GetIssueAttachments(int issuseID)
        {
            try
            {
                RequestAttachment[] result = proxy.GetIssueAttachments(token, issuseID);
                return result;
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Closes the channel only when it is Opened or Opening, and does nothing in any other
        /// state. Any exception from Close is swallowed.
        /// </summary>
        public void Close()
        {
            try
            {
                if (proxy.State == CommunicationState.Opened || proxy.State == CommunicationState.Opening)
                {
                    proxy.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Carries (value, max). These are bytes during SendPackage and part numbers during
        /// GetPackageForIssue, so listeners must not assume a unit.
        /// </summary>
        public event EventHandler<Solmeren.Common.Interfeces.EventArgs<int, int>> SendProgressChanged;
        /// <summary>
        /// Raised only by SendPackage, after all parts are sent and just before ConfirmTransfer.
        /// </summary>
        public event EventHandler ConfirmTransferStarted;

        /// <summary>
        /// These helpers raise the events only when a handler is attached, passing this instance as
        /// the sender.
        /// </summary>
        private void OnConfirmTransferStarted()
        {
            if (ConfirmTransferStarted != null)
            {
                ConfirmTransferStarted(this, new EventArgs());
            }
        }

        private void OnSendProgressChanged(int value, int max)
        {
            if (SendProgressChanged != null)
            {
                SendProgressChanged(this, new Solmeren.Common.Interfeces.EventArgs<int, int>(value, max));
            }
        }


        /// <summary>
        /// Asks only for issues in the Sent status. Exceptions reach the caller.
        /// </summary>
        public List<Issue> GetInstitutionIncomingIssues()
        {
            var result = proxy.GetInstitutionIncomingIssues(token, IssueStatus.Sent);
            return result.ToList();
        }
        /// <summary>
        /// Passes the service result through unchanged, with no exception handling.
        /// </summary>
        public List<string> GetEmailsForRefusePublish(int issueId)
        {
            return proxy.GetEmailsForRefusePublish(token, issueId);
        }

        /// <summary>
        /// Downloads an issue's package part by part straight to filePath, so only one part is held
        /// in memory at a time. A missing token, a setup failure and a fetch failure all end in the
        /// outer catch.
        /// </summary>
        public ActionResult GetPackageForIssue(int IssueOid, string filePath)
        {
            try
            {
                if (token == null) throw new Exception("Brak tokenu uwierzytelniania");

                // Pobierz pakiet
                PackageInfo package = proxy.SetupPackageTransfer(token, IssueOid, 0, 524288, PackageTransferMode.Download);

                // Skopiuj i zapisz od razu plik na dysk tak aby się niezeżarł pamięc ram
                SolmerenLogger.DirectoryPath = System.Windows.Forms.Application.StartupPath; 

                // SolmerenLogger.DirectoryPath was just set to the Windows Forms startup folder.
                // That setting is static, so it stays in effect for all later logging in the
                // process.
                SolmerenLogger.Log(ErrorLevels.Information, string.Format("Pobrano PackageInfo sprawy {1} do pobrania {0} części",package.Parts.Count(),IssueOid));                  

                foreach (PackagePart packagePart in package.Parts)
                {
                    // Fetches the part before writing it. Progress is reported as PartId out of
                    // the part count before the write, so the event for the last part fires before
                    // its bytes reach disk.
                    var packagePartS = proxy.GetPackagePart(token, package, packagePart.PartId);

                    SolmerenLogger.Log(ErrorLevels.Information, string.Format("Pobieranie części {0} z {1} ", packagePart.PartId, package.Parts.Length));
                    Console.WriteLine("Pobieranie części {0} z {1} ", packagePart.PartId, package.Parts.Length);

                    OnSendProgressChanged(packagePart.PartId, package.Parts.Length);

                    try
                    {
                        // The file is reopened for every part. OpenOrCreate together with the seek
                        // to the end appends each part. An existing file at filePath is
                        // truncated when the first part is written.
                        using (FileStream fs = new FileStream(filePath, packagePart == package.Parts[0] ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                        {
                            // Appends to the file. 
                            fs.Seek(0, SeekOrigin.End);
                            fs.Write(packagePartS, 0, packagePartS.Length);
                        }
                    }
                    catch(Exception ex)
                    {
                        // A write failure stops the download and returns at once; bytes already
                        // written stay in the file.
                        return ActionResult.CreateError("Nie udało się pobrać pliku na dysk "+ex.ToString());
                    }
                }

                SolmerenLogger.Log(ErrorLevels.Information, string.Format("Zakończono pobieranie paczkek"));

                OnSendProgressChanged(package.Parts.Length, package.Parts.Length);                   
            }
            catch(Exception ex)
            {
                // Failures here are logged at Information level. The result carries the full
                // exception text, not only the message.
                SolmerenLogger.Log(ErrorLevels.Information, "Błąd pobierania paczki "+ex.ToString());
                return ActionResult.CreateError("Błąd pobierania paczki " + ex.ToString());
            }

            return ActionResult.CreateSuccess();
        }

        /// <summary>
        /// Returns an error result for a null package. The session is ended only after the service
        /// confirms. If ConfirmTransfer throws, EndSession is skipped and the session stays open.
        /// An exception from EndSession is also returned as an error, even though the confirm call
        /// completed.
        /// </summary>
        public ActionResult ConfirmTransfer(PackageInfo package)
        {
            try
            {
                if (package == null) return ActionResult.CreateError("Paramert paczka jest null");              

                proxy.ConfirmTransfer(token, package);
                EndSession();
                return ActionResult.CreateSuccess();
            }
            catch (Exception ex)
            {
                return ActionResult.CreateError(ex.Message);
            }
        }

        /// <summary>
        /// Stamps the status change with DateTime.Now, the local time of this machine.
        /// </summary>
        public ActionResult SetIssueStatusConfirmTransfer(int issueID, IssueStatus issuestatus, string description)
        {
            try
            {
                proxy.SetIssueStatus(token, issueID, issuestatus, DateTime.Now, description);
            }
            catch (Exception ex)
            {
                return ActionResult.CreateError(ex.Message);
            }

            return ActionResult.CreateSuccess();
        }

        /// <summary>
        /// Makes the same service call as GetReceiverInstitutions but without logging.
        /// </summary>
        public List<Institution> GetDatabaseInstitutions(bool includeBodies)
        {
            var result = proxy.GetReceiverInstitutions(token);
            return result.ToList();
        }

        public List<Institution> GetInstitutions()
        {
            var result = proxy.GetInstitutions(token);
            return result.ToList();
        }

        public ActionResult SendPublishedJournalInfo(PublishedJournalInfo publishInfo, string email)
        {
            try
            {
                proxy.SendPublishedJournalInfo(token, publishInfo, email);
            }
            catch (Exception ex)
            {
                return ActionResult.CreateError(ex.Message);
            }

            return ActionResult.CreateSuccess();
        }

        /// <summary>
        /// Like GetInstitutions above, this method and the two below pass exceptions straight to
        /// the caller.
        /// </summary>
        public Institution[] FindInstitutionByName(string institutionName)
        {

            return proxy.FindInstitutionsByName(token, institutionName);
        }

        /// <summary>
        /// A null institution is ignored, with no call and no error.
        /// </summary>
        public void UpdateInstitutionData(Institution institution)
        {
            if (institution != null)
            {
                proxy.UpdateInstitutionData(token, institution);
            }
        }

        /// <summary>
        /// Id 0 returns null without a service call. Other ids, negative ones included, go to the
        /// service, and its exceptions reach the caller.
        /// </summary>
        public Institution GetInstitutionById(int id)
        {
            if (id != 0)
            {
                return proxy.GetInstitutionById(token, id);
            }
            return null;
        }





        /// <summary>
        /// Lists status ids. GetUPOReceiveStatusDocument fetches one of them by id, and
        /// ConfirmUppReceiveStatusDownload takes the same id. None of these methods handle
        /// exceptions.
        /// </summary>
        public List<int> GetUPOReceiveStatuses()
        {
            return proxy.GetUPOReceiveStatuses(token);
        }

        public UppReceiveStatusDto GetUPOReceiveStatusDocument(int uppReceiveStatusID)
        {
            return proxy.GetUPOReceiveStatusDocument(this.token, uppReceiveStatusID);

        }

        public void ConfirmUppReceiveStatusDownload(int uppReceiveStatusId)
        {
            proxy.ConfirmUppReceiveStatusDownload(this.token, uppReceiveStatusId);
        }

        /// <summary>
        /// These three Epuap methods mirror the three above through separate service operations;
        /// GetEpuapUPOReceiveStatusDocument calls GetUPOReceiveStatusDocumentFromEpuap.
        /// </summary>
        public List<int> GetEpuapUPOReceiveStatuses()
        {
            return proxy.GetEpuapUPOReceiveStatuses(this.token);
        }

        public UppReceiveStatusDto GetEpuapUPOReceiveStatusDocument(int uppReceiveStatusID)
        {
            return proxy.GetUPOReceiveStatusDocumentFromEpuap(this.token, uppReceiveStatusID);
        }

        public void ConfirmEpuapUppReceiveStatusDownload(int uppReceiveStatusId)
        {
            proxy.ConfirmEpuapUppReceiveStatusDownload(this.token, uppReceiveStatusId);
        }



        #region IDisposable Members

        /// <summary>
        /// Only closes the channel; it does not call EndSession, so disposal does not end the
        /// server session.
        /// </summary>
        public void Dispose()
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Builds the endpoint from SERVICE_URL and is used only by the settings-only constructor.
        /// </summary>
        private EndpointAddress getAddress()
        {
            return new EndpointAddress(SERVICE_URL);
        }
        /// <summary>
        /// Shared by every constructor that does not take its binding from the configuration file.
        /// UseDefaultWebProxy ties it to the DefaultWebProxy the constructors set. The timeouts are
        /// 3 minutes to open, 4 to close, 8 to send and 10 to receive.
        /// </summary>
        private Binding getBinding()
        {
            // Buffered transfer with limits near int.MaxValue lets a whole package part be held in
            // one message. MaxArrayLength is unbounded for the byte arrays, while
            // MaxStringContentLength 8192 still caps single string fields. Transport mode requires
            // HTTPS. The Message settings have no effect in Transport mode. The security settings are
            // set on the binding's own security objects, the only ones Mono lets a caller have.
            BasicHttpBinding binding = new BasicHttpBinding
            {
                OpenTimeout = new TimeSpan(0, 3, 0)
                , CloseTimeout = new TimeSpan(0, 4, 0)
                , ReceiveTimeout = new TimeSpan(0, 10, 0)
                , SendTimeout = new TimeSpan(0, 8, 0)
                , AllowCookies = false
                , BypassProxyOnLocal = false
                , HostNameComparisonMode = HostNameComparisonMode.StrongWildcard
                , MaxBufferSize = int.MaxValue
                , MaxBufferPoolSize = 2147483647
                , MaxReceivedMessageSize = 2147483647
                , MessageEncoding = WSMessageEncoding.Text
                , TextEncoding = System.Text.Encoding.UTF8
                , TransferMode = TransferMode.Buffered
                , UseDefaultWebProxy = true
                ,
                ReaderQuotas = new XmlDictionaryReaderQuotas
                {

                    MaxDepth = 32
                    , MaxStringContentLength = 8192
                    , MaxArrayLength = int.MaxValue
                    , MaxBytesPerRead = 4096
                    , MaxNameTableCharCount = 16384
                }
                ,
                Security =
                {
                    Mode = BasicHttpSecurityMode.Transport
                    ,
                    Transport =
                    {
                        ClientCredentialType = HttpClientCredentialType.None
                        , ProxyCredentialType = HttpProxyCredentialType.None
                        , Realm = string.Empty
                    }
                    ,
                    Message =
                    {
                        ClientCredentialType = BasicHttpMessageCredentialType.UserName
                        , AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default
                    }
                }
            };

            return binding;

        }
    }
}
