/*
 * Declares the SOAP request and response message types for each operation of the mailbox service,
 * together with the body classes that carry parameters and results. Each message has a single Body
 * field and IsWrapped false, so that object becomes the element directly under the SOAP Body. It
 * is named after the operation for a request and gets a Response suffix for a reply. Request
 * parameters are public fields written in Order under their exact field names, and results sit in
 * a field named after the operation with a Result suffix. Most calls carry an SPSession from
 * StartNewSession or NewSession. The part calls need the PackageInfo that SetupPackageTransfer
 * returns.
 */
namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService {
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class StartNewSessionRequest {
        /// <summary>
        /// The request element is named StartNewSession in the service namespace. Because the
        /// message is not wrapped, this name appears on the wire, not the class name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StartNewSession", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public StartNewSessionRequestBody Body;
        /// <summary>
        /// This constructor leaves Body null, so it must be set before the message is used. The
        /// other constructor sets it in one step.
        /// </summary>
        public StartNewSessionRequest() {
        }
        public StartNewSessionRequest(StartNewSessionRequestBody Body) {
            // The body object is stored by reference, so changing its fields afterwards changes
            // what this message will send.
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class StartNewSessionRequestBody {
        /// <summary>
        /// With EmitDefaultValue false on all three strings, a null databaseName, login or password
        /// is left out of the XML entirely, not sent as an empty or nil element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string databaseName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string login;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string password;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class StartNewSessionResponse {
        /// <summary>
        /// The reply element is StartNewSessionResponse. Its body holds only the session handle.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StartNewSessionResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public StartNewSessionResponseBody Body;
        public StartNewSessionResponse() {
        }
        public StartNewSessionResponse(StartNewSessionResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class StartNewSessionResponseBody {
        /// <summary>
        /// The SPSession is null when the reply omits the element. Callers must check it before
        /// reading SessionId or sending it to later calls.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession StartNewSessionResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NewSessionRequest {
        /// <summary>
        /// NewSession takes the same three strings as StartNewSession and also returns an
        /// SPSession. On the wire, the two differ only in their element names.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NewSession", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public NewSessionRequestBody Body;
        public NewSessionRequest() {
        }
        public NewSessionRequest(NewSessionRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class NewSessionRequestBody {
        /// <summary>
        /// The field names and order match StartNewSessionRequestBody. Element names come from
        /// these field names, so renaming one changes what is sent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string databaseName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string login;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string password;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NewSessionResponse {
        /// <summary>
        /// The reply element is NewSessionResponse. Like StartNewSession, it returns one SPSession
        /// in its body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NewSessionResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public NewSessionResponseBody Body;
        public NewSessionResponse() {
        }
        public NewSessionResponse(NewSessionResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class NewSessionResponseBody {
        /// <summary>
        /// NewSessionResult is null when absent and must be checked before the handle is reused.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession NewSessionResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class EndSessionRequest {
        /// <summary>
        /// EndSession sends only the handle, in a body whose field is named session.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="EndSession", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public EndSessionRequestBody Body;
        public EndSessionRequest() {
        }
        public EndSessionRequest(EndSessionRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class EndSessionRequestBody {
        /// <summary>
        /// This field is named session, not sessionHandle as in most bodies. The field name becomes
        /// the element name, so the two spellings are not interchangeable.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession session;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class EndSessionResponse {
        /// <summary>
        /// The reply body class has no members. A completed EndSession gives the caller nothing to
        /// read back.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="EndSessionResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public EndSessionResponseBody Body;
        public EndSessionResponse() {
        }
        public EndSessionResponse(EndSessionResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class EndSessionResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionLogoRequest {
        /// <summary>
        /// UpdateInstitutionLogo and the update calls that follow share one shape: a request
        /// wrapping a body class named after the operation, and a reply whose body class has no
        /// members.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionLogo", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionLogoRequestBody Body;
        public UpdateInstitutionLogoRequest() {
        }
        public UpdateInstitutionLogoRequest(UpdateInstitutionLogoRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionLogoResponse {
        /// <summary>
        /// The reply carries UpdateInstitutionLogoResponseBody, which has no members, so the call
        /// returns no data.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionLogoResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionLogoResponseBody Body;
        public UpdateInstitutionLogoResponse() {
        }
        public UpdateInstitutionLogoResponse(UpdateInstitutionLogoResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class UpdateInstitutionLogoResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionBipUrlRequest {
        /// <summary>
        /// UpdateInstitutionBipUrl is an operation of its own, with its own request element. It is
        /// separate from the Www URL update and from the full institution update.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionBipUrl", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionBipUrlRequestBody Body;
        public UpdateInstitutionBipUrlRequest() {
        }
        public UpdateInstitutionBipUrlRequest(UpdateInstitutionBipUrlRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionBipUrlResponse {
        /// <summary>
        /// Like the logo update, the reply body is empty. Its element name
        /// UpdateInstitutionBipUrlResponse is the only thing that identifies it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionBipUrlResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionBipUrlResponseBody Body;
        public UpdateInstitutionBipUrlResponse() {
        }
        public UpdateInstitutionBipUrlResponse(UpdateInstitutionBipUrlResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class UpdateInstitutionBipUrlResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionWwwUrlRequest {
        /// <summary>
        /// UpdateInstitutionWwwUrl has its own request element, even though it follows the same
        /// pattern as the BIP URL update.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionWwwUrl", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionWwwUrlRequestBody Body;
        public UpdateInstitutionWwwUrlRequest() {
        }
        public UpdateInstitutionWwwUrlRequest(UpdateInstitutionWwwUrlRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionWwwUrlResponse {
        /// <summary>
        /// The reply body has no members, so this update returns nothing to the caller.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionWwwUrlResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionWwwUrlResponseBody Body;
        public UpdateInstitutionWwwUrlResponse() {
        }
        public UpdateInstitutionWwwUrlResponse(UpdateInstitutionWwwUrlResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class UpdateInstitutionWwwUrlResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionRequest {
        /// <summary>
        /// UpdateInstitution sends its body under the element UpdateInstitution. This is a
        /// different element from UpdateInstitutionData, which comes next.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitution", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionRequestBody Body;
        public UpdateInstitutionRequest() {
        }
        public UpdateInstitutionRequest(UpdateInstitutionRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionResponse {
        /// <summary>
        /// The reply body is empty, like those of the other update operations in this file.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionResponseBody Body;
        public UpdateInstitutionResponse() {
        }
        public UpdateInstitutionResponse(UpdateInstitutionResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class UpdateInstitutionResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionDataRequest {
        /// <summary>
        /// UpdateInstitutionData is separate from UpdateInstitution. The element names tell the two
        /// apart on the wire.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionData", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionDataRequestBody Body;
        public UpdateInstitutionDataRequest() {
        }
        public UpdateInstitutionDataRequest(UpdateInstitutionDataRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionDataResponse {
        /// <summary>
        /// The reply body has no members, so it carries no data.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionDataResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionDataResponseBody Body;
        public UpdateInstitutionDataResponse() {
        }
        public UpdateInstitutionDataResponse(UpdateInstitutionDataResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class UpdateInstitutionDataResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionGeneralAddressRequest {
        /// <summary>
        /// UpdateInstitutionGeneralAddress has its own request element. Its name points to the
        /// General member of AddressType.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionGeneralAddress", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionGeneralAddressRequestBody Body;
        public UpdateInstitutionGeneralAddressRequest() {
        }
        public UpdateInstitutionGeneralAddressRequest(UpdateInstitutionGeneralAddressRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionGeneralAddressResponse {
        /// <summary>
        /// The reply body is empty.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionGeneralAddressResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionGeneralAddressResponseBody Body;
        public UpdateInstitutionGeneralAddressResponse() {
        }
        public UpdateInstitutionGeneralAddressResponse(UpdateInstitutionGeneralAddressResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class UpdateInstitutionGeneralAddressResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionForLegislatorRequest {
        /// <summary>
        /// UpdateInstitutionForLegislator is another institution update with its own request
        /// element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionForLegislator", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionForLegislatorRequestBody Body;
        public UpdateInstitutionForLegislatorRequest() {
        }
        public UpdateInstitutionForLegislatorRequest(UpdateInstitutionForLegislatorRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateInstitutionForLegislatorResponse {
        /// <summary>
        /// The reply body has no members, so the caller receives no result.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateInstitutionForLegislatorResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateInstitutionForLegislatorResponseBody Body;
        public UpdateInstitutionForLegislatorResponse() {
        }
        public UpdateInstitutionForLegislatorResponse(UpdateInstitutionForLegislatorResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class UpdateInstitutionForLegislatorResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateUserRequest {
        /// <summary>
        /// UpdateUser is the only user update message here, and it follows the same request shape
        /// as the institution updates.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateUser", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateUserRequestBody Body;
        public UpdateUserRequest() {
        }
        public UpdateUserRequest(UpdateUserRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateUserResponse {
        /// <summary>
        /// The reply body is empty, like that of every other update call in this file.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateUserResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public UpdateUserResponseBody Body;
        public UpdateUserResponse() {
        }
        public UpdateUserResponse(UpdateUserResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class UpdateUserResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionJournalUrlRequest {
        /// <summary>
        /// GetInstitutionJournalUrl authenticates with methodPassword and names the institution by
        /// id. It takes no SPSession, so it can be sent without an open session.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionJournalUrl", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionJournalUrlRequestBody Body;
        public GetInstitutionJournalUrlRequest() {
        }
        public GetInstitutionJournalUrlRequest(GetInstitutionJournalUrlRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionJournalUrlRequestBody {
        /// <summary>
        /// methodPassword is left out when null. institutionId below has no EmitDefaultValue
        /// setting, so an id of 0 is still written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int institutionId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionJournalUrlResponse {
        /// <summary>
        /// The reply element is GetInstitutionJournalUrlResponse, and its body holds one string.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionJournalUrlResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionJournalUrlResponseBody Body;
        public GetInstitutionJournalUrlResponse() {
        }
        public GetInstitutionJournalUrlResponse(GetInstitutionJournalUrlResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionJournalUrlResponseBody {
        /// <summary>
        /// The URL arrives as a plain string. It is null when the server omits the element, so
        /// callers must handle null before using it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetInstitutionJournalUrlResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionByIdRequest {
        /// <summary>
        /// GetInstitutionById fetches one institution for a session.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionById", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionByIdRequestBody Body;
        public GetInstitutionByIdRequest() {
        }
        public GetInstitutionByIdRequest(GetInstitutionByIdRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionByIdRequestBody {
        /// <summary>
        /// sessionHandle comes first in Order, as it does in every body that carries a session.
        /// With EmitDefaultValue false, a null handle disappears from the XML instead of being sent
        /// empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// The int id has no EmitDefaultValue setting, so 0 is written explicitly rather than
        /// omitted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int institutionId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionByIdResponse {
        /// <summary>
        /// The reply element is GetInstitutionByIdResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionByIdResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionByIdResponseBody Body;
        public GetInstitutionByIdResponse() {
        }
        public GetInstitutionByIdResponse(GetInstitutionByIdResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionByIdResponseBody {
        /// <summary>
        /// The Institution is null when the reply omits it. It carries the nested arrays and logo
        /// bytes described in the data contracts.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Institution GetInstitutionByIdResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionsRequest {
        /// <summary>
        /// GetInstitutions takes only the session and returns an array of full institutions.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutions", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionsRequestBody Body;
        public GetInstitutionsRequest() {
        }
        public GetInstitutionsRequest(GetInstitutionsRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionsRequestBody {
        /// <summary>
        /// The session is the only parameter. A null session omits this element, so the request
        /// body is then empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionsResponse {
        /// <summary>
        /// The reply element is GetInstitutionsResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionsResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionsResponseBody Body;
        public GetInstitutionsResponse() {
        }
        public GetInstitutionsResponse(GetInstitutionsResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionsResponseBody {
        /// <summary>
        /// An absent array arrives as null, which differs from an empty array. Callers iterating
        /// the result must handle both.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Institution[] GetInstitutionsResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDefaultReceiverRequest {
        /// <summary>
        /// GetDefaultReceiver takes only the session and returns one institution.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDefaultReceiver", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetDefaultReceiverRequestBody Body;
        public GetDefaultReceiverRequest() {
        }
        public GetDefaultReceiverRequest(GetDefaultReceiverRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetDefaultReceiverRequestBody {
        /// <summary>
        /// This is the only parameter, and it is left out when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDefaultReceiverResponse {
        /// <summary>
        /// The reply element is GetDefaultReceiverResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDefaultReceiverResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetDefaultReceiverResponseBody Body;
        public GetDefaultReceiverResponse() {
        }
        public GetDefaultReceiverResponse(GetDefaultReceiverResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetDefaultReceiverResponseBody {
        /// <summary>
        /// The single Institution result is null when the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Institution GetDefaultReceiverResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDefaultRioReceiverRequest {
        /// <summary>
        /// GetDefaultRioReceiver has the same shape as GetDefaultReceiver and differs only in its
        /// element names.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDefaultRioReceiver", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetDefaultRioReceiverRequestBody Body;
        public GetDefaultRioReceiverRequest() {
        }
        public GetDefaultRioReceiverRequest(GetDefaultRioReceiverRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetDefaultRioReceiverRequestBody {
        /// <summary>
        /// The session is the only parameter, and it is omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDefaultRioReceiverResponse {
        /// <summary>
        /// The reply element is GetDefaultRioReceiverResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDefaultRioReceiverResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetDefaultRioReceiverResponseBody Body;
        public GetDefaultRioReceiverResponse() {
        }
        public GetDefaultRioReceiverResponse(GetDefaultRioReceiverResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetDefaultRioReceiverResponseBody {
        /// <summary>
        /// The Institution result is null when the reply omits it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Institution GetDefaultRioReceiverResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDefaultInstitutionReceiverByPostBoxRequest {
        /// <summary>
        /// GetDefaultInstitutionReceiverByPostBox takes the session and a PostboxClient value, and
        /// returns one institution.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDefaultInstitutionReceiverByPostBox", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetDefaultInstitutionReceiverByPostBoxRequestBody Body;
        public GetDefaultInstitutionReceiverByPostBoxRequest() {
        }
        public GetDefaultInstitutionReceiverByPostBoxRequest(GetDefaultInstitutionReceiverByPostBoxRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetDefaultInstitutionReceiverByPostBoxRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// postboxClient has no EmitDefaultValue setting, so it is written even when it holds its
        /// default value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public PostboxClient postboxClient;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDefaultInstitutionReceiverByPostBoxResponse {
        /// <summary>
        /// The reply element is GetDefaultInstitutionReceiverByPostBoxResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDefaultInstitutionReceiverByPostBoxResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetDefaultInstitutionReceiverByPostBoxResponseBody Body;
        public GetDefaultInstitutionReceiverByPostBoxResponse() {
        }
        public GetDefaultInstitutionReceiverByPostBoxResponse(GetDefaultInstitutionReceiverByPostBoxResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetDefaultInstitutionReceiverByPostBoxResponseBody {
        /// <summary>
        /// The Institution result is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Institution GetDefaultInstitutionReceiverByPostBoxResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTruncatedInstitutionsRequest {
        /// <summary>
        /// GetTruncatedInstitutions takes the same session-only body as GetInstitutions and returns
        /// the same Institution[] type. The contract does not show how the two results differ.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTruncatedInstitutions", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetTruncatedInstitutionsRequestBody Body;
        public GetTruncatedInstitutionsRequest() {
        }
        public GetTruncatedInstitutionsRequest(GetTruncatedInstitutionsRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetTruncatedInstitutionsRequestBody {
        /// <summary>
        /// The session is the only parameter, and it is omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTruncatedInstitutionsResponse {
        /// <summary>
        /// The reply element is GetTruncatedInstitutionsResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTruncatedInstitutionsResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetTruncatedInstitutionsResponseBody Body;
        public GetTruncatedInstitutionsResponse() {
        }
        public GetTruncatedInstitutionsResponse(GetTruncatedInstitutionsResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetTruncatedInstitutionsResponseBody {
        /// <summary>
        /// The array is typed Institution[], so any members the server leaves out arrive as null or
        /// default values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Institution[] GetTruncatedInstitutionsResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FindInstitutionsByNameRequest {
        /// <summary>
        /// FindInstitutionsByName sends the session and a name string, and returns an array of
        /// institutions.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FindInstitutionsByName", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public FindInstitutionsByNameRequestBody Body;
        public FindInstitutionsByNameRequest() {
        }
        public FindInstitutionsByNameRequest(FindInstitutionsByNameRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class FindInstitutionsByNameRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// The name is left out when null, so the request then carries only the session.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string name;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FindInstitutionsByNameResponse {
        /// <summary>
        /// The reply element is FindInstitutionsByNameResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FindInstitutionsByNameResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public FindInstitutionsByNameResponseBody Body;
        public FindInstitutionsByNameResponse() {
        }
        public FindInstitutionsByNameResponse(FindInstitutionsByNameResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class FindInstitutionsByNameResponseBody {
        /// <summary>
        /// The result is null when absent and may also be an empty array. Callers must handle both.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Institution[] FindInstitutionsByNameResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTruncatedUsersRequest {
        /// <summary>
        /// GetTruncatedUsers takes only the session and returns an array of User.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTruncatedUsers", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetTruncatedUsersRequestBody Body;
        public GetTruncatedUsersRequest() {
        }
        public GetTruncatedUsersRequest(GetTruncatedUsersRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetTruncatedUsersRequestBody {
        /// <summary>
        /// The session is the only parameter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTruncatedUsersResponse {
        /// <summary>
        /// The reply element is GetTruncatedUsersResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTruncatedUsersResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetTruncatedUsersResponseBody Body;
        public GetTruncatedUsersResponse() {
        }
        public GetTruncatedUsersResponse(GetTruncatedUsersResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetTruncatedUsersResponseBody {
        /// <summary>
        /// Each User nests its own addresses, roles and contacts, each of which may be null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public User[] GetTruncatedUsersResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionBodiesRequest {
        /// <summary>
        /// GetInstitutionBodies sends the session and an institution id, and returns that
        /// institution's Body entries.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionBodies", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionBodiesRequestBody Body;
        public GetInstitutionBodiesRequest() {
        }
        public GetInstitutionBodiesRequest(GetInstitutionBodiesRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionBodiesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// The id is always written, 0 included.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int institutionId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionBodiesResponse {
        /// <summary>
        /// The reply element is GetInstitutionBodiesResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionBodiesResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionBodiesResponseBody Body;
        public GetInstitutionBodiesResponse() {
        }
        public GetInstitutionBodiesResponse(GetInstitutionBodiesResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionBodiesResponseBody {
        /// <summary>
        /// Here Body is the data contract for an institution body, not the Body field that every
        /// message wrapper in this file declares.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Body[] GetInstitutionBodiesResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionByLegislativeBodyRequest {
        /// <summary>
        /// GetInstitutionByLegislativeBody returns one institution. Its request body is a separate
        /// class named after the operation.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionByLegislativeBody", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionByLegislativeBodyRequestBody Body;
        public GetInstitutionByLegislativeBodyRequest() {
        }
        public GetInstitutionByLegislativeBodyRequest(GetInstitutionByLegislativeBodyRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionByLegislativeBodyResponse {
        /// <summary>
        /// The reply element is GetInstitutionByLegislativeBodyResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionByLegislativeBodyResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionByLegislativeBodyResponseBody Body;
        public GetInstitutionByLegislativeBodyResponse() {
        }
        public GetInstitutionByLegislativeBodyResponse(GetInstitutionByLegislativeBodyResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionByLegislativeBodyResponseBody {
        /// <summary>
        /// The single Institution result is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Institution GetInstitutionByLegislativeBodyResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddBodyRequest {
        /// <summary>
        /// AddBody's wrapper field is named Body, the same name as the Body data contract. Here,
        /// though, it holds AddBodyRequestBody.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddBody", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public AddBodyRequestBody Body;
        public AddBodyRequest() {
        }
        public AddBodyRequest(AddBodyRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddBodyResponse {
        /// <summary>
        /// The reply body class has no members, so AddBody returns no data.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddBodyResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public AddBodyResponseBody Body;
        public AddBodyResponse() {
        }
        public AddBodyResponse(AddBodyResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class AddBodyResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsUserRegisteredRequest {
        /// <summary>
        /// IsUserRegistered takes no session. It sends methodPassword, databaseName, username and
        /// userPassword.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsUserRegistered", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public IsUserRegisteredRequestBody Body;
        public IsUserRegisteredRequest() {
        }
        public IsUserRegisteredRequest(IsUserRegisteredRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class IsUserRegisteredRequestBody {
        /// <summary>
        /// All four strings are left out when null. A missing value is therefore absent from the
        /// XML, not sent as an empty string.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string databaseName;
        /// <summary>
        /// The field names username and userPassword differ from login and password in the other
        /// session and registration bodies. The element names follow them exactly.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string username;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string userPassword;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsUserRegisteredResponse {
        /// <summary>
        /// The reply element is IsUserRegisteredResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsUserRegisteredResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public IsUserRegisteredResponseBody Body;
        public IsUserRegisteredResponse() {
        }
        public IsUserRegisteredResponse(IsUserRegisteredResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class IsUserRegisteredResponseBody {
        /// <summary>
        /// The bool result has no EmitDefaultValue setting, so false is written. On read, a missing
        /// element also yields false, so the two cases cannot be told apart.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool IsUserRegisteredResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsUserRegisteredMd5Request {
        /// <summary>
        /// IsUserRegisteredMd5 also takes no session. It sends methodPassword, login and password
        /// in place of the four fields above.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsUserRegisteredMd5", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public IsUserRegisteredMd5RequestBody Body;
        public IsUserRegisteredMd5Request() {
        }
        public IsUserRegisteredMd5Request(IsUserRegisteredMd5RequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class IsUserRegisteredMd5RequestBody {
        /// <summary>
        /// All three strings are omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string login;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string password;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsUserRegisteredMd5Response {
        /// <summary>
        /// The reply element is IsUserRegisteredMd5Response.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsUserRegisteredMd5Response", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public IsUserRegisteredMd5ResponseBody Body;
        public IsUserRegisteredMd5Response() {
        }
        public IsUserRegisteredMd5Response(IsUserRegisteredMd5ResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class IsUserRegisteredMd5ResponseBody {
        /// <summary>
        /// Like the plain variant, the result is a bool that is always written. A false value and a
        /// missing element read the same.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool IsUserRegisteredMd5Result;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetIssueStatusRequest {
        /// <summary>
        /// SetIssueStatus has its own request element, and its body is a separate class named after
        /// the operation.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetIssueStatus", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public SetIssueStatusRequestBody Body;
        public SetIssueStatusRequest() {
        }
        public SetIssueStatusRequest(SetIssueStatusRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetIssueStatusResponse {
        /// <summary>
        /// The reply body has no members, so the call returns nothing to read.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetIssueStatusResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public SetIssueStatusResponseBody Body;
        public SetIssueStatusResponse() {
        }
        public SetIssueStatusResponse(SetIssueStatusResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class SetIssueStatusResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntityOutgoingIssuesPagesRequest {
        /// <summary>
        /// GetEntityOutgoingIssuesPages sends only the session and returns a list of ints.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEntityOutgoingIssuesPages", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetEntityOutgoingIssuesPagesRequestBody Body;
        public GetEntityOutgoingIssuesPagesRequest() {
        }
        public GetEntityOutgoingIssuesPagesRequest(GetEntityOutgoingIssuesPagesRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetEntityOutgoingIssuesPagesRequestBody {
        /// <summary>
        /// The session is the only parameter, and it is omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntityOutgoingIssuesPagesResponse {
        /// <summary>
        /// The reply element is GetEntityOutgoingIssuesPagesResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEntityOutgoingIssuesPagesResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetEntityOutgoingIssuesPagesResponseBody Body;
        public GetEntityOutgoingIssuesPagesResponse() {
        }
        public GetEntityOutgoingIssuesPagesResponse(GetEntityOutgoingIssuesPagesResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetEntityOutgoingIssuesPagesResponseBody {
        /// <summary>
        /// The result uses the ArrayOfInt collection contract, with each item in an int element.
        /// Each value is an int of the same type as the pageID that GetEntityOutgoingIssues takes.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfInt GetEntityOutgoingIssuesPagesResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntityOutgoingIssuesRequest {
        /// <summary>
        /// GetEntityOutgoingIssues sends the session and a pageID, and returns an array of Issue.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEntityOutgoingIssues", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetEntityOutgoingIssuesRequestBody Body;
        public GetEntityOutgoingIssuesRequest() {
        }
        public GetEntityOutgoingIssuesRequest(GetEntityOutgoingIssuesRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetEntityOutgoingIssuesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// pageID is always written, 0 included. The field name keeps the capital ID on the wire.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int pageID;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntityOutgoingIssuesResponse {
        /// <summary>
        /// The reply element is GetEntityOutgoingIssuesResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEntityOutgoingIssuesResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetEntityOutgoingIssuesResponseBody Body;
        public GetEntityOutgoingIssuesResponse() {
        }
        public GetEntityOutgoingIssuesResponse(GetEntityOutgoingIssuesResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetEntityOutgoingIssuesResponseBody {
        /// <summary>
        /// Each Issue embeds its source and target Institution objects in full. A long page repeats
        /// that data once per issue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Issue[] GetEntityOutgoingIssuesResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetIssueAttachmentsRequest {
        /// <summary>
        /// GetIssueAttachments sends the session and an issue id, and returns RequestAttachment
        /// entries.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetIssueAttachments", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetIssueAttachmentsRequestBody Body;
        public GetIssueAttachmentsRequest() {
        }
        public GetIssueAttachmentsRequest(GetIssueAttachmentsRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetIssueAttachmentsRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// The field is spelled issueID with a capital ID, unlike issueId in most other bodies. The
        /// element name follows that spelling, so the two are not interchangeable.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int issueID;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetIssueAttachmentsResponse {
        /// <summary>
        /// The reply element is GetIssueAttachmentsResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetIssueAttachmentsResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetIssueAttachmentsResponseBody Body;
        public GetIssueAttachmentsResponse() {
        }
        public GetIssueAttachmentsResponse(GetIssueAttachmentsResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetIssueAttachmentsResponseBody {
        /// <summary>
        /// The array is null when absent. Each entry's ReceiversInstitutions array may also be
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public RequestAttachment[] GetIssueAttachmentsResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ValidateTokenRequest {
        /// <summary>
        /// ValidateToken sends only the session and returns a bool.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ValidateToken", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public ValidateTokenRequestBody Body;
        public ValidateTokenRequest() {
        }
        public ValidateTokenRequest(ValidateTokenRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class ValidateTokenRequestBody {
        /// <summary>
        /// This is the handle being checked. If it is null, the element is omitted and the request
        /// body is empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ValidateTokenResponse {
        /// <summary>
        /// The reply element is ValidateTokenResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ValidateTokenResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public ValidateTokenResponseBody Body;
        public ValidateTokenResponse() {
        }
        public ValidateTokenResponse(ValidateTokenResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class ValidateTokenResponseBody {
        /// <summary>
        /// The bool is always written. A missing element reads as false, the same as an explicit
        /// false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool ValidateTokenResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendPublishedJournalInfoRequest {
        /// <summary>
        /// SendPublishedJournalInfo sends a session, a PublishedJournalInfo and an email string,
        /// and its reply body is empty.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendPublishedJournalInfo", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public SendPublishedJournalInfoRequestBody Body;
        public SendPublishedJournalInfoRequest() {
        }
        public SendPublishedJournalInfoRequest(SendPublishedJournalInfoRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class SendPublishedJournalInfoRequestBody {
        /// <summary>
        /// Like EndSession, this body names its session field session rather than sessionHandle.
        /// The element name follows the field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession session;
        /// <summary>
        /// As declared in OfficeMailboxData.cs, PublishedJournalInfo has no data members, so it is
        /// written as an empty element unless it is null, in which case it is omitted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public PublishedJournalInfo publishedJournalInfo;
        /// <summary>
        /// email is left out when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string email;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendPublishedJournalInfoResponse {
        /// <summary>
        /// The reply body has no members.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendPublishedJournalInfoResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public SendPublishedJournalInfoResponseBody Body;
        public SendPublishedJournalInfoResponse() {
        }
        public SendPublishedJournalInfoResponse(SendPublishedJournalInfoResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class SendPublishedJournalInfoResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteEmptyIssueRequest {
        /// <summary>
        /// DeleteEmptyIssue sends the session and an issue id, and its reply body is empty.
        /// CreateEmptyIssue returns an int of the same type as this id.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteEmptyIssue", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public DeleteEmptyIssueRequestBody Body;
        public DeleteEmptyIssueRequest() {
        }
        public DeleteEmptyIssueRequest(DeleteEmptyIssueRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class DeleteEmptyIssueRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// issueId is always written, 0 included.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int issueId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteEmptyIssueResponse {
        /// <summary>
        /// The reply carries no data.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteEmptyIssueResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public DeleteEmptyIssueResponseBody Body;
        public DeleteEmptyIssueResponse() {
        }
        public DeleteEmptyIssueResponse(DeleteEmptyIssueResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class DeleteEmptyIssueResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetupPackageTransferRequest {
        /// <summary>
        /// SetupPackageTransfer opens a transfer and is the only operation here that returns a
        /// PackageInfo. SendPackagePart, GetPackagePart and ConfirmTransfer all take that
        /// PackageInfo, so this call must come first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetupPackageTransfer", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public SetupPackageTransferRequestBody Body;
        public SetupPackageTransferRequest() {
        }
        public SetupPackageTransferRequest(SetupPackageTransferRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class SetupPackageTransferRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// The issue id, sizes and mode have no EmitDefaultValue setting, so each is written even
        /// when it is 0 or Upload.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int issueId;
        /// <summary>
        /// packageSize and partSize are Int32, so neither can exceed 2,147,483,647.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int packageSize;
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int partSize;
        /// <summary>
        /// transferMode is sent by name, Upload or Download, not as 0 or 1.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public PackageTransferMode transferMode;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetupPackageTransferResponse {
        /// <summary>
        /// The reply element is SetupPackageTransferResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetupPackageTransferResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public SetupPackageTransferResponseBody Body;
        public SetupPackageTransferResponse() {
        }
        public SetupPackageTransferResponse(SetupPackageTransferResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class SetupPackageTransferResponseBody {
        /// <summary>
        /// The PackageInfo is null when the element is absent. Callers must check it before passing
        /// it to the part calls.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public PackageInfo SetupPackageTransferResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmTransferRequest {
        /// <summary>
        /// ConfirmTransfer sends the session and the PackageInfo, and its reply body is empty.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmTransfer", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public ConfirmTransferRequestBody Body;
        public ConfirmTransferRequest() {
        }
        public ConfirmTransferRequest(ConfirmTransferRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class ConfirmTransferRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// This field is named package, while SendPackagePart and GetPackagePart name the same type
        /// info. The element names follow the fields.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public PackageInfo package;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmTransferResponse {
        /// <summary>
        /// The reply body has no members, so it carries no data.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmTransferResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public ConfirmTransferResponseBody Body;
        public ConfirmTransferResponse() {
        }
        public ConfirmTransferResponse(ConfirmTransferResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class ConfirmTransferResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendPackagePartRequest {
        /// <summary>
        /// SendPackagePart uploads one part: the session, the PackageInfo, the part id and the
        /// part's bytes.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendPackagePart", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public SendPackagePartRequestBody Body;
        public SendPackagePartRequest() {
        }
        public SendPackagePartRequest(SendPackagePartRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class SendPackagePartRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public PackageInfo info;
        /// <summary>
        /// partId is always written, 0 included.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int partId;
        /// <summary>
        /// The bytes are written as base64. For example, a 1,000,000-byte part becomes 4 ×
        /// ceil(1,000,000 / 3) = 1,333,336 characters in the request. A null content array is left
        /// out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] content;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendPackagePartResponse {
        /// <summary>
        /// The reply body is empty.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendPackagePartResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public SendPackagePartResponseBody Body;
        public SendPackagePartResponse() {
        }
        public SendPackagePartResponse(SendPackagePartResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class SendPackagePartResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPackagePartRequest {
        /// <summary>
        /// GetPackagePart downloads one part by id, using the same session and PackageInfo fields
        /// as SendPackagePart, and returns the bytes.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPackagePart", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetPackagePartRequestBody Body;
        public GetPackagePartRequest() {
        }
        public GetPackagePartRequest(GetPackagePartRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetPackagePartRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public PackageInfo info;
        /// <summary>
        /// partId is always written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int partId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPackagePartResponse {
        /// <summary>
        /// The reply element is GetPackagePartResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPackagePartResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetPackagePartResponseBody Body;
        public GetPackagePartResponse() {
        }
        public GetPackagePartResponse(GetPackagePartResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetPackagePartResponseBody {
        /// <summary>
        /// The bytes arrive base64-decoded. The result is null when the element is absent, which
        /// differs from an empty array.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] GetPackagePartResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserByIdRequest {
        /// <summary>
        /// GetUserById sends the session and a user id, and returns one User.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUserById", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetUserByIdRequestBody Body;
        public GetUserByIdRequest() {
        }
        public GetUserByIdRequest(GetUserByIdRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetUserByIdRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// userId is always written, 0 included.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int userId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserByIdResponse {
        /// <summary>
        /// The reply element is GetUserByIdResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUserByIdResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetUserByIdResponseBody Body;
        public GetUserByIdResponse() {
        }
        public GetUserByIdResponse(GetUserByIdResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetUserByIdResponseBody {
        /// <summary>
        /// The User is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public User GetUserByIdResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllUsersRequest {
        /// <summary>
        /// GetAllUsers sends only the session and returns an array of User.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllUsers", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetAllUsersRequestBody Body;
        public GetAllUsersRequest() {
        }
        public GetAllUsersRequest(GetAllUsersRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetAllUsersRequestBody {
        /// <summary>
        /// The session is the only parameter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAllUsersResponse {
        /// <summary>
        /// The reply element is GetAllUsersResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllUsersResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetAllUsersResponseBody Body;
        public GetAllUsersResponse() {
        }
        public GetAllUsersResponse(GetAllUsersResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetAllUsersResponseBody {
        /// <summary>
        /// The array is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public User[] GetAllUsersResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionIncomingIssuesRequest {
        /// <summary>
        /// GetInstitutionIncomingIssues sends the session and an IssueStatus, and returns an array
        /// of Issue.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionIncomingIssues", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionIncomingIssuesRequestBody Body;
        public GetInstitutionIncomingIssuesRequest() {
        }
        public GetInstitutionIncomingIssuesRequest(GetInstitutionIncomingIssuesRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionIncomingIssuesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// statusMask is typed IssueStatus and has no EmitDefaultValue setting, so it is written
        /// even at its default value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public IssueStatus statusMask;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionIncomingIssuesResponse {
        /// <summary>
        /// The reply element is GetInstitutionIncomingIssuesResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionIncomingIssuesResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionIncomingIssuesResponseBody Body;
        public GetInstitutionIncomingIssuesResponse() {
        }
        public GetInstitutionIncomingIssuesResponse(GetInstitutionIncomingIssuesResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionIncomingIssuesResponseBody {
        /// <summary>
        /// The array is null when absent. Each Issue embeds full institutions.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Issue[] GetInstitutionIncomingIssuesResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetIssueByIdRequest {
        /// <summary>
        /// GetIssueById sends the session and an issue id, and returns one Issue.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetIssueById", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetIssueByIdRequestBody Body;
        public GetIssueByIdRequest() {
        }
        public GetIssueByIdRequest(GetIssueByIdRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetIssueByIdRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// issueId is always written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int issueId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetIssueByIdResponse {
        /// <summary>
        /// The reply element is GetIssueByIdResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetIssueByIdResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetIssueByIdResponseBody Body;
        public GetIssueByIdResponse() {
        }
        public GetIssueByIdResponse(GetIssueByIdResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetIssueByIdResponseBody {
        /// <summary>
        /// The Issue is null when the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Issue GetIssueByIdResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateEmptyIssueRequest {
        /// <summary>
        /// CreateEmptyIssue sends only the session and returns an int.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateEmptyIssue", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public CreateEmptyIssueRequestBody Body;
        public CreateEmptyIssueRequest() {
        }
        public CreateEmptyIssueRequest(CreateEmptyIssueRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class CreateEmptyIssueRequestBody {
        /// <summary>
        /// The session is the only parameter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateEmptyIssueResponse {
        /// <summary>
        /// The reply element is CreateEmptyIssueResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateEmptyIssueResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public CreateEmptyIssueResponseBody Body;
        public CreateEmptyIssueResponse() {
        }
        public CreateEmptyIssueResponse(CreateEmptyIssueResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class CreateEmptyIssueResponseBody {
        /// <summary>
        /// The int result has no EmitDefaultValue setting, so 0 is written. A missing element also
        /// reads as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int CreateEmptyIssueResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetReceiverInstitutionsRequest {
        /// <summary>
        /// GetReceiverInstitutions sends only the session and returns an array of institutions.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetReceiverInstitutions", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetReceiverInstitutionsRequestBody Body;
        public GetReceiverInstitutionsRequest() {
        }
        public GetReceiverInstitutionsRequest(GetReceiverInstitutionsRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetReceiverInstitutionsRequestBody {
        /// <summary>
        /// The session is the only parameter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetReceiverInstitutionsResponse {
        /// <summary>
        /// The reply element is GetReceiverInstitutionsResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetReceiverInstitutionsResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetReceiverInstitutionsResponseBody Body;
        public GetReceiverInstitutionsResponse() {
        }
        public GetReceiverInstitutionsResponse(GetReceiverInstitutionsResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetReceiverInstitutionsResponseBody {
        /// <summary>
        /// The array is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Institution[] GetReceiverInstitutionsResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsInstitutionInPilotProgramRequest {
        /// <summary>
        /// IsInstitutionInPilotProgram sends the session and an institution id, and returns a bool.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsInstitutionInPilotProgram", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public IsInstitutionInPilotProgramRequestBody Body;
        public IsInstitutionInPilotProgramRequest() {
        }
        public IsInstitutionInPilotProgramRequest(IsInstitutionInPilotProgramRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class IsInstitutionInPilotProgramRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// The field is spelled institutionID with a capital ID, unlike institutionId in other
        /// bodies. The element name follows it exactly.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int institutionID;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsInstitutionInPilotProgramResponse {
        /// <summary>
        /// The reply element is IsInstitutionInPilotProgramResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsInstitutionInPilotProgramResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public IsInstitutionInPilotProgramResponseBody Body;
        public IsInstitutionInPilotProgramResponse() {
        }
        public IsInstitutionInPilotProgramResponse(IsInstitutionInPilotProgramResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class IsInstitutionInPilotProgramResponseBody {
        /// <summary>
        /// The bool is always written. A missing element reads as false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool IsInstitutionInPilotProgramResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSupervisionAccessListRequest {
        /// <summary>
        /// GetSupervisionAccessList returns a single SupervisionAccessModel, not an array.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSupervisionAccessList", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetSupervisionAccessListRequestBody Body;
        public GetSupervisionAccessListRequest() {
        }
        public GetSupervisionAccessListRequest(GetSupervisionAccessListRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetSupervisionAccessListRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// institutionID again uses a capital ID and is always written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int institutionID;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSupervisionAccessListResponse {
        /// <summary>
        /// The reply element is GetSupervisionAccessListResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSupervisionAccessListResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetSupervisionAccessListResponseBody Body;
        public GetSupervisionAccessListResponse() {
        }
        public GetSupervisionAccessListResponse(GetSupervisionAccessListResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetSupervisionAccessListResponseBody {
        /// <summary>
        /// The model is null when absent. Its RIOInstitution may also be null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SupervisionAccessModel GetSupervisionAccessListResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEmailsForRefusePublishRequest {
        /// <summary>
        /// GetEmailsForRefusePublish sends the session and an issue id, and returns strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEmailsForRefusePublish", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetEmailsForRefusePublishRequestBody Body;
        public GetEmailsForRefusePublishRequest() {
        }
        public GetEmailsForRefusePublishRequest(GetEmailsForRefusePublishRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetEmailsForRefusePublishRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// issueId is always written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int issueId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEmailsForRefusePublishResponse {
        /// <summary>
        /// The reply element is GetEmailsForRefusePublishResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEmailsForRefusePublishResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetEmailsForRefusePublishResponseBody Body;
        public GetEmailsForRefusePublishResponse() {
        }
        public GetEmailsForRefusePublishResponse(GetEmailsForRefusePublishResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetEmailsForRefusePublishResponseBody {
        /// <summary>
        /// The result uses the ArrayOfString collection contract, with each item in a string
        /// element. It is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfString GetEmailsForRefusePublishResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendEmailToInstitutionsRequest {
        /// <summary>
        /// SendEmailToInstitutions has its own request element, and its body is a separate class
        /// named after the operation.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendEmailToInstitutions", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public SendEmailToInstitutionsRequestBody Body;
        public SendEmailToInstitutionsRequest() {
        }
        public SendEmailToInstitutionsRequest(SendEmailToInstitutionsRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendEmailToInstitutionsResponse {
        /// <summary>
        /// The reply body has no members, so the call returns no data.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendEmailToInstitutionsResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public SendEmailToInstitutionsResponseBody Body;
        public SendEmailToInstitutionsResponse() {
        }
        public SendEmailToInstitutionsResponse(SendEmailToInstitutionsResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class SendEmailToInstitutionsResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionByNIPRequest {
        /// <summary>
        /// GetInstitutionByNIP returns one institution. Its request body is a separate class named
        /// after the operation.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionByNIP", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionByNIPRequestBody Body;
        public GetInstitutionByNIPRequest() {
        }
        public GetInstitutionByNIPRequest(GetInstitutionByNIPRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetInstitutionByNIPResponse {
        /// <summary>
        /// The reply element is GetInstitutionByNIPResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstitutionByNIPResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetInstitutionByNIPResponseBody Body;
        public GetInstitutionByNIPResponse() {
        }
        public GetInstitutionByNIPResponse(GetInstitutionByNIPResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetInstitutionByNIPResponseBody {
        /// <summary>
        /// The Institution is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Institution GetInstitutionByNIPResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUPOReceiveStatusesRequest {
        /// <summary>
        /// GetUPOReceiveStatuses sends only the session and returns a list of ints.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUPOReceiveStatuses", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetUPOReceiveStatusesRequestBody Body;
        public GetUPOReceiveStatusesRequest() {
        }
        public GetUPOReceiveStatusesRequest(GetUPOReceiveStatusesRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetUPOReceiveStatusesRequestBody {
        /// <summary>
        /// The session is the only parameter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUPOReceiveStatusesResponse {
        /// <summary>
        /// The reply element is GetUPOReceiveStatusesResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUPOReceiveStatusesResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetUPOReceiveStatusesResponseBody Body;
        public GetUPOReceiveStatusesResponse() {
        }
        public GetUPOReceiveStatusesResponse(GetUPOReceiveStatusesResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetUPOReceiveStatusesResponseBody {
        /// <summary>
        /// The result uses ArrayOfInt. Each value is an int of the same type as the
        /// uppReceiveStatusID that GetUPOReceiveStatusDocument takes.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfInt GetUPOReceiveStatusesResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEpuapUPOReceiveStatusesRequest {
        /// <summary>
        /// GetEpuapUPOReceiveStatuses has the same shape as GetUPOReceiveStatuses and differs only
        /// in its element names.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEpuapUPOReceiveStatuses", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetEpuapUPOReceiveStatusesRequestBody Body;
        public GetEpuapUPOReceiveStatusesRequest() {
        }
        public GetEpuapUPOReceiveStatusesRequest(GetEpuapUPOReceiveStatusesRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetEpuapUPOReceiveStatusesRequestBody {
        /// <summary>
        /// The session is the only parameter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEpuapUPOReceiveStatusesResponse {
        /// <summary>
        /// The reply element is GetEpuapUPOReceiveStatusesResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEpuapUPOReceiveStatusesResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetEpuapUPOReceiveStatusesResponseBody Body;
        public GetEpuapUPOReceiveStatusesResponse() {
        }
        public GetEpuapUPOReceiveStatusesResponse(GetEpuapUPOReceiveStatusesResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetEpuapUPOReceiveStatusesResponseBody {
        /// <summary>
        /// The result uses ArrayOfInt and is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfInt GetEpuapUPOReceiveStatusesResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUPPRequest {
        /// <summary>
        /// GetUPP sends the session and an issue id, and returns an UppDto.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUPP", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetUPPRequestBody Body;
        public GetUPPRequest() {
        }
        public GetUPPRequest(GetUPPRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetUPPRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// issueId is always written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int issueId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUPPResponse {
        /// <summary>
        /// The reply element is GetUPPResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUPPResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetUPPResponseBody Body;
        public GetUPPResponse() {
        }
        public GetUPPResponse(GetUPPResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetUPPResponseBody {
        /// <summary>
        /// As declared in OfficeMailboxData.cs, UppDto has no data members. Reading it yields an
        /// object with nothing to read, or null when the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public UppDto GetUPPResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUPOReceiveStatusDocumentRequest {
        /// <summary>
        /// GetUPOReceiveStatusDocument sends the session and a receive-status id, and returns an
        /// UppReceiveStatusDto.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUPOReceiveStatusDocument", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetUPOReceiveStatusDocumentRequestBody Body;
        public GetUPOReceiveStatusDocumentRequest() {
        }
        public GetUPOReceiveStatusDocumentRequest(GetUPOReceiveStatusDocumentRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetUPOReceiveStatusDocumentRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// The field is spelled uppReceiveStatusID with a capital ID.
        /// ConfirmUppReceiveStatusDownload spells its id uppReceiveStatusId, and the element names
        /// follow each spelling.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int uppReceiveStatusID;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUPOReceiveStatusDocumentResponse {
        /// <summary>
        /// The reply element is GetUPOReceiveStatusDocumentResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUPOReceiveStatusDocumentResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetUPOReceiveStatusDocumentResponseBody Body;
        public GetUPOReceiveStatusDocumentResponse() {
        }
        public GetUPOReceiveStatusDocumentResponse(GetUPOReceiveStatusDocumentResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetUPOReceiveStatusDocumentResponseBody {
        /// <summary>
        /// As declared in OfficeMailboxData.cs, UppReceiveStatusDto has no data members. It is null
        /// when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public UppReceiveStatusDto GetUPOReceiveStatusDocumentResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUPOReceiveStatusDocumentFromEpuapRequest {
        /// <summary>
        /// The ePUAP variant takes an issue id instead of a receive-status id and returns the same
        /// UppReceiveStatusDto type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUPOReceiveStatusDocumentFromEpuap", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetUPOReceiveStatusDocumentFromEpuapRequestBody Body;
        public GetUPOReceiveStatusDocumentFromEpuapRequest() {
        }
        public GetUPOReceiveStatusDocumentFromEpuapRequest(GetUPOReceiveStatusDocumentFromEpuapRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetUPOReceiveStatusDocumentFromEpuapRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// issueId is always written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int issueId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUPOReceiveStatusDocumentFromEpuapResponse {
        /// <summary>
        /// The reply element is GetUPOReceiveStatusDocumentFromEpuapResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUPOReceiveStatusDocumentFromEpuapResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public GetUPOReceiveStatusDocumentFromEpuapResponseBody Body;
        public GetUPOReceiveStatusDocumentFromEpuapResponse() {
        }
        public GetUPOReceiveStatusDocumentFromEpuapResponse(GetUPOReceiveStatusDocumentFromEpuapResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class GetUPOReceiveStatusDocumentFromEpuapResponseBody {
        /// <summary>
        /// The result is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public UppReceiveStatusDto GetUPOReceiveStatusDocumentFromEpuapResult;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmUppReceiveStatusDownloadRequest {
        /// <summary>
        /// ConfirmUppReceiveStatusDownload sends the session and a receive-status id, and its reply
        /// body is empty.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmUppReceiveStatusDownload", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public ConfirmUppReceiveStatusDownloadRequestBody Body;
        public ConfirmUppReceiveStatusDownloadRequest() {
        }
        public ConfirmUppReceiveStatusDownloadRequest(ConfirmUppReceiveStatusDownloadRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class ConfirmUppReceiveStatusDownloadRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// The field is spelled uppReceiveStatusId with a lower-case d, unlike the ID in
        /// GetUPOReceiveStatusDocument. The id is always written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int uppReceiveStatusId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmUppReceiveStatusDownloadResponse {
        /// <summary>
        /// The reply body has no members.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmUppReceiveStatusDownloadResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public ConfirmUppReceiveStatusDownloadResponseBody Body;
        public ConfirmUppReceiveStatusDownloadResponse() {
        }
        public ConfirmUppReceiveStatusDownloadResponse(ConfirmUppReceiveStatusDownloadResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class ConfirmUppReceiveStatusDownloadResponseBody {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmEpuapUppReceiveStatusDownloadRequest {
        /// <summary>
        /// The ePUAP confirmation takes an issue id rather than a receive-status id, matching
        /// GetUPOReceiveStatusDocumentFromEpuap.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmEpuapUppReceiveStatusDownload", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public ConfirmEpuapUppReceiveStatusDownloadRequestBody Body;
        public ConfirmEpuapUppReceiveStatusDownloadRequest() {
        }
        public ConfirmEpuapUppReceiveStatusDownloadRequest(ConfirmEpuapUppReceiveStatusDownloadRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class ConfirmEpuapUppReceiveStatusDownloadRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        /// <summary>
        /// issueId is always written, 0 included.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int issueId;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmEpuapUppReceiveStatusDownloadResponse {
        /// <summary>
        /// The reply body has no members, so confirming returns nothing to read.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmEpuapUppReceiveStatusDownloadResponse", Namespace="http://minero.com.pl/ePocztaV4Service", Order=0)]
        public ConfirmEpuapUppReceiveStatusDownloadResponseBody Body;
        public ConfirmEpuapUppReceiveStatusDownloadResponse() {
        }
        public ConfirmEpuapUppReceiveStatusDownloadResponse(ConfirmEpuapUppReceiveStatusDownloadResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class ConfirmEpuapUppReceiveStatusDownloadResponseBody {
    }
}
