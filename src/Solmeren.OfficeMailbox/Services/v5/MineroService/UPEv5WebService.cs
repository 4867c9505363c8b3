/*
 * Calls the UPE v5 SOAP operations over HTTP. Each method passes its operation name and its
 * arguments, in parameter order, to Invoke. Invoke serializes them with the types in this
 * namespace and posts them to Url with the SOAPAction from the method's attribute. It returns the
 * reply's values, and element 0 is the return value cast to the method's type. NewSession comes
 * first, because it yields the SPSession that every other operation takes.
 */
namespace Solmeren.OfficeMailbox.Services.v5.MineroService {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The UPE v5 web service (UPEv5WebService.asmx): SOAP 1.1, document/literal, namespace ePocztaV5Service.
    /// </summary>
    [WebServiceBinding(Name="UPEv5WebServiceSoap", Namespace="http://minero.com.pl/ePocztaV5Service")]
    public class UPEv5WebService : SoapHttpClientProtocol {

        /// <summary>
        /// No default address is set, so the caller's url decides where every request goes.
        /// </summary>
        public UPEv5WebService(string url) {
            this.Url = url;
        }

        [SoapDocumentMethod("http://minero.com.pl/ePocztaV5Service/NewSession", RequestNamespace="http://minero.com.pl/ePocztaV5Service", ResponseNamespace="http://minero.com.pl/ePocztaV5Service")]
        public SPSession NewSession(string applicationToken, string login, string password) {
            // The name passed to Invoke must equal the method's own name, because the framework
            // uses it to look up this method's SOAP attributes and parameter list.
            return (SPSession)this.Invoke("NewSession", new object[] { applicationToken, login, password })[0];
        }

        [SoapDocumentMethod("http://minero.com.pl/ePocztaV5Service/IsSupervisonCorrespondenceRedirectToEpuap", RequestNamespace="http://minero.com.pl/ePocztaV5Service", ResponseNamespace="http://minero.com.pl/ePocztaV5Service")]
        public SupervisonCorrespondenceResponse IsSupervisonCorrespondenceRedirectToEpuap(SPSession session) {
            return (SupervisonCorrespondenceResponse)this.Invoke("IsSupervisonCorrespondenceRedirectToEpuap", new object[] { session })[0];
        }

        [SoapDocumentMethod("http://minero.com.pl/ePocztaV5Service/GetAllRecipients", RequestNamespace="http://minero.com.pl/ePocztaV5Service", ResponseNamespace="http://minero.com.pl/ePocztaV5Service")]
        public Institution[] GetAllRecipients(SPSession session) {
            return (Institution[])this.Invoke("GetAllRecipients", new object[] { session })[0];
        }

        [SoapDocumentMethod("http://minero.com.pl/ePocztaV5Service/GetAvailableSymbolsForSpecificInstitution", RequestNamespace="http://minero.com.pl/ePocztaV5Service", ResponseNamespace="http://minero.com.pl/ePocztaV5Service")]
        public string[] GetAvailableSymbolsForSpecificInstitution(SPSession session) {
            return (string[])this.Invoke("GetAvailableSymbolsForSpecificInstitution", new object[] { session })[0];
        }

        [SoapDocumentMethod("http://minero.com.pl/ePocztaV5Service/GetOutgoingMessagesToRetreat", RequestNamespace="http://minero.com.pl/ePocztaV5Service", ResponseNamespace="http://minero.com.pl/ePocztaV5Service")]
        public Issue[] GetOutgoingMessagesToRetreat(SPSession session) {
            return (Issue[])this.Invoke("GetOutgoingMessagesToRetreat", new object[] { session })[0];
        }

        [SoapDocumentMethod("http://minero.com.pl/ePocztaV5Service/ChangeUserPassword", RequestNamespace="http://minero.com.pl/ePocztaV5Service", ResponseNamespace="http://minero.com.pl/ePocztaV5Service")]
        public bool ChangeUserPassword(SPSession session, string newPassword, string oldPassword) {
            // The array follows the parameter order, with the new password before the old one;
            // swapping them would send each value under the other's element name.
            return (bool)this.Invoke("ChangeUserPassword", new object[] { session, newPassword, oldPassword })[0];
        }

        [SoapDocumentMethod("http://minero.com.pl/ePocztaV5Service/CheckPassword", RequestNamespace="http://minero.com.pl/ePocztaV5Service", ResponseNamespace="http://minero.com.pl/ePocztaV5Service")]
        public PasswordResponseModel CheckPassword(SPSession session) {
            // Returns whether a password change is required and the RegexInfo rules, which the
            // proxy hands back to its caller unchanged.
            return (PasswordResponseModel)this.Invoke("CheckPassword", new object[] { session })[0];
        }
    }
}
