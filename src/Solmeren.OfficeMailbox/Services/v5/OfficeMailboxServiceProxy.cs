using System;
using System.Net;
using Solmeren.Common.Interfeces.Networking;
using UPEv4WebServiceSoapClient = Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoapClient;
using Solmeren.OfficeMailbox.Services.v5.MineroService;

namespace Solmeren.OfficeMailbox.Services.v5
{
    /// <summary>
    /// Client of the UPE v5 service. It logs in when it is built, as the v4 proxy does, and every call
    /// sends that session. The service lives beside the v4 one: UPEv5WebService.asmx in place of
    /// UPEv4WebService.asmx in the configured v4 endpoint, unless the login data names its own Url.
    /// </summary>
    public class OfficeMailboxServiceProxy : IDisposable
    {
        private readonly UPEv5WebService service;
        private readonly MineroService.SPSession session;

        public OfficeMailboxServiceProxy(ProxySettingsBase settings, ServiceAuthorizationData authorizationData)
        {
            if (settings == null)
                throw new Exception("Nie podano proxy!");
            if (authorizationData == null)
                throw new Exception("Nie podano danych wejściowych!");

            string url = authorizationData.Url;
            if (string.IsNullOrEmpty(url))
            {
                var v4 = new UPEv4WebServiceSoapClient();
                url = v4.Endpoint.Address.Uri.ToString().Replace("UPEv4WebService.asmx", "UPEv5WebService.asmx");
            }

            service = new UPEv5WebService(url);
            if (settings.UseProxy)
                service.Proxy = settings.GetProxy();

            string applicationToken = Services.OfficeMailboxServiceProxy.ComputeApplicationToken(authorizationData.Login);
            session = service.NewSession(applicationToken, authorizationData.Login, authorizationData.EncryptedPassword);
        }

        public Issue[] GetIssues()
        {
            return service.GetOutgoingMessagesToRetreat(session);
        }

        public Institution[] GetAllRecipients()
        {
            return service.GetAllRecipients(session);
        }

        public string[] GetAvailableSymbolsForSpecificInstitution()
        {
            return service.GetAvailableSymbolsForSpecificInstitution(session);
        }

        public PasswordResponseModel CheckPassword()
        {
            return service.CheckPassword(session);
        }

        public bool ChangePassword(string newPassword, string oldPassword)
        {
            return service.ChangeUserPassword(session, newPassword, oldPassword);
        }

        public SupervisonCorrespondenceResponse IsSupervisonCorrespondenceRedirectToEpuap()
        {
            return service.IsSupervisonCorrespondenceRedirectToEpuap(session);
        }

        public void Dispose()
        {
            service.Dispose();
        }
    }
}
