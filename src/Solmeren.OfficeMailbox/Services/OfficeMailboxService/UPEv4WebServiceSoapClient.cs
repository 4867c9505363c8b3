/*
 * Exposes the operations of the UPEv4WebServiceSoap contract as a WCF ClientBase client, so
 * callers can pass plain arguments instead of building SOAP messages. Every operation except
 * GetServiceVersion follows one path: a public method copies its arguments into a new request
 * object's Body, casts this to the contract interface to reach an explicit implementation, that
 * implementation hands the request to base.Channel, and the public method returns the single
 * result field of the response Body or nothing for void operations. StartNewSession and NewSession
 * return an SPSession, which most other operations take back as session or sessionHandle, ending
 * with EndSession. The rest take a methodPassword string or no argument at all. Every call is
 * synchronous and goes through the one channel the base class keeps for this instance, which is
 * opened on first use and released by Close, Abort or Dispose.
 */
namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UPEv4WebServiceSoapClient : System.ServiceModel.ClientBase<Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap>, Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap {
        
        /// <summary>
        /// Takes the endpoint for the UPEv4WebServiceSoap contract from the application's client
        /// configuration, so a matching endpoint element must be present or the base constructor
        /// throws. When the configuration lists more than one endpoint for this contract, use the
        /// overload that takes an endpoint configuration name, so the choice is explicit.
        /// </summary>
        public UPEv4WebServiceSoapClient() {
        }
        
        /// <summary>
        /// endpointConfigurationName is matched against the name attribute of a client endpoint
        /// element. That element supplies binding, behaviors and address together. A name that
        /// matches nothing makes the base constructor throw, so a wrong name fails when the client
        /// is built, not on the first call.
        /// </summary>
        public UPEv4WebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Keeps the named configuration's binding and behaviors but replaces its address with
        /// remoteAddress. The base builds an EndpointAddress from the string, so it must be an
        /// absolute URI. A malformed string throws here, before any call is made.
        /// </summary>
        public UPEv4WebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Like the string overload, but takes a ready EndpointAddress. An address built in code
        /// can carry an identity or address headers that a bare URI string cannot.
        /// </summary>
        public UPEv4WebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Builds the client entirely from code with no configuration lookup. The binding passed
        /// here decides transport, security and message limits such as MaxReceivedMessageSize.
        /// Those limits bound the byte arrays exchanged by UpdateInstitutionLogo, SendPackagePart
        /// and GetPackagePart.
        /// </summary>
        public UPEv4WebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Explicit interface implementation, the raw message-level form of the operation. It can
        /// only be reached through a reference typed as UPEv4WebServiceSoap, and the
        /// EditorBrowsable attribute hides it from code completion, so ordinary callers see only
        /// the argument-based overload below. It passes the request object to the channel unchanged
        /// and returns the response object as the channel produced it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.StartNewSession(Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionRequest request) {
            // The first access to base.Channel makes the base class create the channel, and the
            // first call opens it. A SOAP fault arrives as a FaultException, and a transport or
            // timeout problem arrives as a CommunicationException or TimeoutException. Either
            // propagates to the caller, and a faulted client cannot be reused and has to be
            // aborted.
            return base.Channel.StartNewSession(request);
        }
        
        /// <summary>
        /// Sends databaseName, login and password as three separate body fields, exactly as given.
        /// Nothing is trimmed, checked or hashed on this side. The SPSession it returns is what the
        /// session-based methods below expect as session or sessionHandle, and what EndSession
        /// takes back.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession StartNewSession(string databaseName, string login, string password) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionRequest();
            // The Body object has to exist before the next lines set its fields. Assigning a field
            // while inValue.Body is still null would throw NullReferenceException, so this line
            // must stay ahead of the field assignments.
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionRequestBody();
            inValue.Body.databaseName = databaseName;
            inValue.Body.login = login;
            inValue.Body.password = password;
            // The cast to the interface is what reaches the explicit implementation above. Without
            // it, a call by this class's name would not bind to the message-level overload at all.
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).StartNewSession(inValue);
            // Only the single result field of the response body is returned, and the response
            // wrapper is dropped. A reply whose Body is null would throw NullReferenceException
            // here. A Body carrying a null result passes that null straight back to the caller.
            return retVal.Body.StartNewSessionResult;
        }
        
        /// <summary>
        /// Message-level form of NewSession, hidden from code completion and only reachable through
        /// the interface. It forwards the request object unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.NewSessionResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.NewSession(Solmeren.OfficeMailbox.Services.OfficeMailboxService.NewSessionRequest request) {
            return base.Channel.NewSession(request);
        }
        
        /// <summary>
        /// Same three arguments and the same SPSession result as StartNewSession, but it travels as
        /// a separate operation with its own request and response types. The client code treats the
        /// two identically, so which one a caller should use depends on what the service does with
        /// each.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession NewSession(string databaseName, string login, string password) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.NewSessionRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.NewSessionRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.NewSessionRequestBody();
            inValue.Body.databaseName = databaseName;
            inValue.Body.login = login;
            inValue.Body.password = password;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.NewSessionResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).NewSession(inValue);
            return retVal.Body.NewSessionResult;
        }
        
        /// <summary>
        /// Message-level form of EndSession, forwarding the request object to the channel
        /// unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.EndSessionResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.EndSession(Solmeren.OfficeMailbox.Services.OfficeMailboxService.EndSessionRequest request) {
            return base.Channel.EndSession(request);
        }
        
        /// <summary>
        /// Puts the SPSession obtained from StartNewSession or NewSession into the request body as
        /// the field named session. Only SendPublishedJournalInfo shares that field name; other
        /// operations use sessionHandle. The method returns nothing, so the only signal of failure
        /// is an exception from the channel call.
        /// </summary>
        public void EndSession(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession session) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.EndSessionRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.EndSessionRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.EndSessionRequestBody();
            inValue.Body.session = session;
            // The call still waits for the service's reply before returning. A fault reported by
            // the service surfaces as an exception at this point rather than being ignored.
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.EndSessionResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).EndSession(inValue);
        }
        
        /// <summary>
        /// The one operation with neither a request wrapper nor an explicit overload. The contract
        /// method takes no arguments and returns an int directly, so the value comes straight from
        /// the channel with no Body to unpack. It needs no session and can be called before
        /// StartNewSession.
        /// </summary>
        public int GetServiceVersion() {
            return base.Channel.GetServiceVersion();
        }
        
        /// <summary>
        /// Message-level form of UpdateInstitutionLogo, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionLogoResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionLogo(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionLogoRequest request) {
            return base.Channel.UpdateInstitutionLogo(request);
        }
        
        /// <summary>
        /// Sends the whole logo as one byte array inside a single message, so its size is limited
        /// by the binding's message-size settings, not by anything here. The array reference is
        /// stored in the body as given, so changing the array before the call completes would
        /// change what is sent.
        /// </summary>
        public void UpdateInstitutionLogo(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, byte[] newLogoBytes) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionLogoRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionLogoRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionLogoRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.newLogoBytes = newLogoBytes;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionLogoResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionLogo(inValue);
        }
        
        /// <summary>
        /// Message-level form of UpdateInstitutionBipUrl, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionBipUrlResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionBipUrl(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionBipUrlRequest request) {
            return base.Channel.UpdateInstitutionBipUrl(request);
        }
        
        /// <summary>
        /// newBipUrl goes to the service as an unvalidated string. Whether it must be absolute, or
        /// whether an empty value is accepted, is decided entirely by the service.
        /// </summary>
        public void UpdateInstitutionBipUrl(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, string newBipUrl) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionBipUrlRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionBipUrlRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionBipUrlRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.newBipUrl = newBipUrl;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionBipUrlResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionBipUrl(inValue);
        }
        
        /// <summary>
        /// Message-level form of UpdateInstitutionWwwUrl, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionWwwUrlResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionWwwUrl(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionWwwUrlRequest request) {
            return base.Channel.UpdateInstitutionWwwUrl(request);
        }
        
        /// <summary>
        /// Same shape as UpdateInstitutionBipUrl, one session and one string, but it fills the
        /// newWwwUrl field. Passing the value to the wrong one of the two methods compiles without
        /// complaint.
        /// </summary>
        public void UpdateInstitutionWwwUrl(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, string newWwwUrl) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionWwwUrlRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionWwwUrlRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionWwwUrlRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.newWwwUrl = newWwwUrl;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionWwwUrlResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionWwwUrl(inValue);
        }
        
        /// <summary>
        /// Message-level form of UpdateInstitution, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitution(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionRequest request) {
            return base.Channel.UpdateInstitution(request);
        }
        
        /// <summary>
        /// Authenticates with a methodPassword string instead of a session, so it can be called
        /// without StartNewSession. UpdateInstitutionData sends the same Institution type under a
        /// session handle. The two differ only in how the caller is identified to the service.
        /// </summary>
        public void UpdateInstitution(string methodPassword, Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution institution) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.institution = institution;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitution(inValue);
        }
        
        /// <summary>
        /// Message-level form of UpdateInstitutionData, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionDataResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionData(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionDataRequest request) {
            return base.Channel.UpdateInstitutionData(request);
        }
        
        /// <summary>
        /// Sends a whole Institution object under a session handle. The object is placed in the
        /// body as given and serialized at call time, so any field the caller leaves unset travels
        /// with its default value.
        /// </summary>
        public void UpdateInstitutionData(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution institution) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionDataRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionDataRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionDataRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institution = institution;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionDataResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionData(inValue);
        }
        
        /// <summary>
        /// Message-level form of UpdateInstitutionGeneralAddress, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionGeneralAddressResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionGeneralAddress(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionGeneralAddressRequest request) {
            return base.Channel.UpdateInstitutionGeneralAddress(request);
        }
        
        /// <summary>
        /// The institution is picked by institutionId, which travels as its own body field next to
        /// the Address. The address object itself carries no link to an institution in this call.
        /// </summary>
        public void UpdateInstitutionGeneralAddress(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int institutionId, Solmeren.OfficeMailbox.Services.OfficeMailboxService.Address generalAddress) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionGeneralAddressRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionGeneralAddressRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionGeneralAddressRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institutionId = institutionId;
            inValue.Body.generalAddress = generalAddress;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionGeneralAddressResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionGeneralAddress(inValue);
        }
        
        /// <summary>
        /// Message-level form of UpdateInstitutionForLegislator, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionForLegislatorResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionForLegislator(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionForLegislatorRequest request) {
            return base.Channel.UpdateInstitutionForLegislator(request);
        }
        
        /// <summary>
        /// The seven bool flags are copied one to one into body fields of the same names, in this
        /// order: address, contacts, regon, nip, institution name, logo, bip. They are positional
        /// and all of one type, so swapped arguments compile silently. To mark only the logo, pass
        /// false, false, false, false, false, true, false, since updateLogo is the sixth flag. What
        /// each flag selects is decided by the service.
        /// </summary>
        public void UpdateInstitutionForLegislator(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution institution, bool updateAddress, bool updateContacts, bool updateRegon, bool updateNip, bool updateInstitutionName, bool updateLogo, bool updateBip) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionForLegislatorRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionForLegislatorRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionForLegislatorRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institution = institution;
            inValue.Body.updateAddress = updateAddress;
            inValue.Body.updateContacts = updateContacts;
            inValue.Body.updateRegon = updateRegon;
            inValue.Body.updateNip = updateNip;
            inValue.Body.updateInstitutionName = updateInstitutionName;
            inValue.Body.updateLogo = updateLogo;
            inValue.Body.updateBip = updateBip;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionForLegislatorResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionForLegislator(inValue);
        }
        
        /// <summary>
        /// Message-level form of UpdateUser, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateUserResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateUser(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateUserRequest request) {
            return base.Channel.UpdateUser(request);
        }
        
        /// <summary>
        /// Like UpdateInstitution, it identifies the caller by methodPassword rather than by
        /// session. The User object is serialized as given.
        /// </summary>
        public void UpdateUser(string methodPassword, Solmeren.OfficeMailbox.Services.OfficeMailboxService.User user) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateUserRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateUserRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateUserRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.user = user;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateUserResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateUser(inValue);
        }
        
        /// <summary>
        /// Message-level form of GetInstitutionJournalUrl, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionJournalUrl(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlRequest request) {
            return base.Channel.GetInstitutionJournalUrl(request);
        }
        
        /// <summary>
        /// Uses methodPassword and an institutionId, with no session. It returns the string from
        /// the response body unchanged, which may be null if the service sends none.
        /// </summary>
        public string GetInstitutionJournalUrl(string methodPassword, int institutionId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.institutionId = institutionId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionJournalUrl(inValue);
            return retVal.Body.GetInstitutionJournalUrlResult;
        }
        
        /// <summary>
        /// Message-level form of GetInstitutionById, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdRequest request) {
            return base.Channel.GetInstitutionById(request);
        }
        
        /// <summary>
        /// Returns one Institution for the given id. No lookup or caching happens on this side, so
        /// each call is a separate round trip to the service.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution GetInstitutionById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int institutionId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institutionId = institutionId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionById(inValue);
            return retVal.Body.GetInstitutionByIdResult;
        }
        
        /// <summary>
        /// Message-level form of GetInstitutions, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionsResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionsRequest request) {
            return base.Channel.GetInstitutions(request);
        }
        
        /// <summary>
        /// Returns the Institution array exactly as deserialized from the response body. Since that
        /// is a reference type, callers should handle a null array as well as an empty one before
        /// iterating.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution[] GetInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionsRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionsRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionsRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionsResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutions(inValue);
            return retVal.Body.GetInstitutionsResult;
        }
        
        /// <summary>
        /// Message-level form of GetDefaultReceiver, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetDefaultReceiver(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverRequest request) {
            return base.Channel.GetDefaultReceiver(request);
        }
        
        /// <summary>
        /// Takes only the session handle, so the service alone decides which Institution comes
        /// back. The result is a single object, not an array.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution GetDefaultReceiver(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetDefaultReceiver(inValue);
            return retVal.Body.GetDefaultReceiverResult;
        }
        
        /// <summary>
        /// Message-level form of GetDefaultRioReceiver, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultRioReceiverResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetDefaultRioReceiver(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultRioReceiverRequest request) {
            return base.Channel.GetDefaultRioReceiver(request);
        }
        
        /// <summary>
        /// Same signature and result type as GetDefaultReceiver, but a separate operation with its
        /// own request and response types, so the two can return different institutions.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution GetDefaultRioReceiver(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultRioReceiverRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultRioReceiverRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultRioReceiverRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultRioReceiverResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetDefaultRioReceiver(inValue);
            return retVal.Body.GetDefaultRioReceiverResult;
        }
        
        /// <summary>
        /// Message-level form of GetDefaultInstitutionReceiverByPostBox, forwarding the request
        /// unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultInstitutionReceiverByPostBoxResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetDefaultInstitutionReceiverByPostBox(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultInstitutionReceiverByPostBoxRequest request) {
            return base.Channel.GetDefaultInstitutionReceiverByPostBox(request);
        }
        
        /// <summary>
        /// Adds a PostboxClient value to the session handle, and the service uses both to pick the
        /// single Institution it returns.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution GetDefaultInstitutionReceiverByPostBox(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.PostboxClient postboxClient) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultInstitutionReceiverByPostBoxRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultInstitutionReceiverByPostBoxRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultInstitutionReceiverByPostBoxRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.postboxClient = postboxClient;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultInstitutionReceiverByPostBoxResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetDefaultInstitutionReceiverByPostBox(inValue);
            return retVal.Body.GetDefaultInstitutionReceiverByPostBoxResult;
        }
        
        /// <summary>
        /// Message-level form of GetTruncatedInstitutions, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetTruncatedInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsRequest request) {
            return base.Channel.GetTruncatedInstitutions(request);
        }
        
        /// <summary>
        /// Same input and Institution[] result type as GetInstitutions. Which fields are filled in
        /// each result is decided by the service, so callers should not assume the two arrays hold
        /// equally complete objects.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution[] GetTruncatedInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetTruncatedInstitutions(inValue);
            return retVal.Body.GetTruncatedInstitutionsResult;
        }
        
        /// <summary>
        /// Message-level form of FindInstitutionsByName, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.FindInstitutionsByName(Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameRequest request) {
            return base.Channel.FindInstitutionsByName(request);
        }
        
        /// <summary>
        /// The name is sent as given, with no trimming or case change here. Matching rules and how
        /// an empty or null name is treated belong to the service.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution[] FindInstitutionsByName(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, string name) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.name = name;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).FindInstitutionsByName(inValue);
            return retVal.Body.FindInstitutionsByNameResult;
        }
        
        /// <summary>
        /// Message-level form of GetTruncatedUsers, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetTruncatedUsers(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersRequest request) {
            return base.Channel.GetTruncatedUsers(request);
        }
        
        /// <summary>
        /// Returns a User array from a call that takes only the session. GetAllUsers further down
        /// has the same signature and result type but is a separate operation.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.User[] GetTruncatedUsers(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetTruncatedUsers(inValue);
            return retVal.Body.GetTruncatedUsersResult;
        }
        
        /// <summary>
        /// Message-level form of GetInstitutionBodies, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionBodies(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesRequest request) {
            return base.Channel.GetInstitutionBodies(request);
        }
        
        /// <summary>
        /// Body in the return type is a service data type, unrelated to the Body property every
        /// request and response wrapper has. It is the same type AddBody sends.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Body[] GetInstitutionBodies(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int institutionId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institutionId = institutionId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionBodies(inValue);
            return retVal.Body.GetInstitutionBodiesResult;
        }
        
        /// <summary>
        /// Message-level form of GetInstitutionByLegislativeBody, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionByLegislativeBody(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyRequest request) {
            return base.Channel.GetInstitutionByLegislativeBody(request);
        }
        
        /// <summary>
        /// Authenticated by methodPassword, with no session. bodyNominative and bodyDative are both
        /// plain strings, so swapping them at the call site compiles. Each one fills the body field
        /// of the same name.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution GetInstitutionByLegislativeBody(string methodPassword, string bodyNominative, string bodyDative) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.bodyNominative = bodyNominative;
            inValue.Body.bodyDative = bodyDative;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionByLegislativeBody(inValue);
            return retVal.Body.GetInstitutionByLegislativeBodyResult;
        }
        
        /// <summary>
        /// Message-level form of AddBody, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.AddBodyResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.AddBody(Solmeren.OfficeMailbox.Services.OfficeMailboxService.AddBodyRequest request) {
            return base.Channel.AddBody(request);
        }
        
        /// <summary>
        /// Takes body before institutionId, the opposite of GetInstitutionBodies, which takes the
        /// id right after the session. Each value goes into the field of its own name, so only the
        /// order of arguments in the call matters.
        /// </summary>
        public void AddBody(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.Body body, int institutionId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.AddBodyRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.AddBodyRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.AddBodyRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.body = body;
            inValue.Body.institutionId = institutionId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.AddBodyResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).AddBody(inValue);
        }
        
        /// <summary>
        /// Message-level form of IsUserRegistered, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.IsUserRegistered(Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredRequest request) {
            return base.Channel.IsUserRegistered(request);
        }
        
        /// <summary>
        /// All four arguments are strings placed in body fields by name. A call that mixes up
        /// methodPassword, databaseName, username and userPassword compiles and simply sends the
        /// wrong values. A false result is a normal reply, while a transport or service failure
        /// throws instead.
        /// </summary>
        public bool IsUserRegistered(string methodPassword, string databaseName, string username, string userPassword) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.databaseName = databaseName;
            inValue.Body.username = username;
            inValue.Body.userPassword = userPassword;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).IsUserRegistered(inValue);
            return retVal.Body.IsUserRegisteredResult;
        }
        
        /// <summary>
        /// Message-level form of IsUserRegisteredMd5, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5Response Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.IsUserRegisteredMd5(Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5Request request) {
            return base.Channel.IsUserRegisteredMd5(request);
        }
        
        /// <summary>
        /// Takes three strings instead of the four IsUserRegistered takes, with no databaseName.
        /// The password is sent exactly as passed and is not transformed here, so the caller must
        /// supply it in whatever form the service expects.
        /// </summary>
        public bool IsUserRegisteredMd5(string methodPassword, string login, string password) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5Request inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5Request();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5RequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.login = login;
            inValue.Body.password = password;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5Response retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).IsUserRegisteredMd5(inValue);
            return retVal.Body.IsUserRegisteredMd5Result;
        }
        
        /// <summary>
        /// Message-level form of SetIssueStatus, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetIssueStatusResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.SetIssueStatus(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetIssueStatusRequest request) {
            return base.Channel.SetIssueStatus(request);
        }
        
        /// <summary>
        /// Copies five values into the body: the issue id, an IssueStatus value, the status date,
        /// and a free description. The DateTime is passed as is, with its Kind, and is not
        /// converted here, so any time-zone handling rests with the caller and the serializer.
        /// </summary>
        public void SetIssueStatus(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId, Solmeren.OfficeMailbox.Services.OfficeMailboxService.IssueStatus newStatus, System.DateTime statusDate, string description) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetIssueStatusRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetIssueStatusRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetIssueStatusRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            inValue.Body.newStatus = newStatus;
            inValue.Body.statusDate = statusDate;
            inValue.Body.description = description;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetIssueStatusResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).SetIssueStatus(inValue);
        }
        
        /// <summary>
        /// Message-level form of GetEntityOutgoingIssuesPages, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetEntityOutgoingIssuesPages(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesRequest request) {
            return base.Channel.GetEntityOutgoingIssuesPages(request);
        }
        
        /// <summary>
        /// Returns the service's ArrayOfInt wrapper type, not an int[]. Callers read its contents
        /// through that type. GetEntityOutgoingIssues is the operation that takes an int pageID.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.ArrayOfInt GetEntityOutgoingIssuesPages(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetEntityOutgoingIssuesPages(inValue);
            return retVal.Body.GetEntityOutgoingIssuesPagesResult;
        }
        
        /// <summary>
        /// Message-level form of GetEntityOutgoingIssues, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetEntityOutgoingIssues(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesRequest request) {
            return base.Channel.GetEntityOutgoingIssues(request);
        }
        
        /// <summary>
        /// pageID is copied into the body as given, with no range check here. An Issue array comes
        /// back as deserialized and may be null.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Issue[] GetEntityOutgoingIssues(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int pageID) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.pageID = pageID;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetEntityOutgoingIssues(inValue);
            return retVal.Body.GetEntityOutgoingIssuesResult;
        }
        
        /// <summary>
        /// Message-level form of GetIssueAttachments, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetIssueAttachments(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsRequest request) {
            return base.Channel.GetIssueAttachments(request);
        }
        
        /// <summary>
        /// The issue is identified by issueID, spelled with a capital D in the body field, unlike
        /// issueId elsewhere. The result is an array of RequestAttachment.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.RequestAttachment[] GetIssueAttachments(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueID) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueID = issueID;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetIssueAttachments(inValue);
            return retVal.Body.GetIssueAttachmentsResult;
        }
        
        /// <summary>
        /// Message-level form of ValidateToken, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.ValidateTokenResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.ValidateToken(Solmeren.OfficeMailbox.Services.OfficeMailboxService.ValidateTokenRequest request) {
            return base.Channel.ValidateToken(request);
        }
        
        /// <summary>
        /// Sends only the session handle and returns the service's bool. A false result comes back
        /// as an ordinary value, while a failed call throws, so callers have to handle both
        /// outcomes separately.
        /// </summary>
        public bool ValidateToken(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.ValidateTokenRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.ValidateTokenRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.ValidateTokenRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.ValidateTokenResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).ValidateToken(inValue);
            return retVal.Body.ValidateTokenResult;
        }
        
        /// <summary>
        /// Message-level form of SendPublishedJournalInfo, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPublishedJournalInfoResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.SendPublishedJournalInfo(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPublishedJournalInfoRequest request) {
            return base.Channel.SendPublishedJournalInfo(request);
        }
        
        /// <summary>
        /// Like EndSession, it names its session field session rather than sessionHandle. The email
        /// string is sent unvalidated, next to the PublishedJournalInfo object.
        /// </summary>
        public void SendPublishedJournalInfo(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession session, Solmeren.OfficeMailbox.Services.OfficeMailboxService.PublishedJournalInfo publishedJournalInfo, string email) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPublishedJournalInfoRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPublishedJournalInfoRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPublishedJournalInfoRequestBody();
            inValue.Body.session = session;
            inValue.Body.publishedJournalInfo = publishedJournalInfo;
            inValue.Body.email = email;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPublishedJournalInfoResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).SendPublishedJournalInfo(inValue);
        }
        
        /// <summary>
        /// Message-level form of DeleteEmptyIssue, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.DeleteEmptyIssueResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.DeleteEmptyIssue(Solmeren.OfficeMailbox.Services.OfficeMailboxService.DeleteEmptyIssueRequest request) {
            return base.Channel.DeleteEmptyIssue(request);
        }
        
        /// <summary>
        /// Sends the issue id under the session and returns nothing. Whether the service refuses an
        /// issue that is not empty shows up only as an exception from the channel, if at all.
        /// </summary>
        public void DeleteEmptyIssue(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.DeleteEmptyIssueRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.DeleteEmptyIssueRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.DeleteEmptyIssueRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.DeleteEmptyIssueResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).DeleteEmptyIssue(inValue);
        }
        
        /// <summary>
        /// Message-level form of SetupPackageTransfer, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.SetupPackageTransfer(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferRequest request) {
            return base.Channel.SetupPackageTransfer(request);
        }
        
        /// <summary>
        /// packageSize and partSize are int, so neither can exceed 2,147,483,647. Nothing here
        /// checks that partSize is positive or no larger than packageSize. The PackageInfo returned
        /// is the type that SendPackagePart, GetPackagePart and ConfirmTransfer take, which links
        /// those calls to this one.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.PackageInfo SetupPackageTransfer(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId, int packageSize, int partSize, Solmeren.OfficeMailbox.Services.OfficeMailboxService.PackageTransferMode transferMode) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            inValue.Body.packageSize = packageSize;
            inValue.Body.partSize = partSize;
            inValue.Body.transferMode = transferMode;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).SetupPackageTransfer(inValue);
            return retVal.Body.SetupPackageTransferResult;
        }
        
        /// <summary>
        /// Message-level form of ConfirmTransfer, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmTransferResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.ConfirmTransfer(Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmTransferRequest request) {
            return base.Channel.ConfirmTransfer(request);
        }
        
        /// <summary>
        /// Sends a PackageInfo back to the service under the session. The object is the same type
        /// SetupPackageTransfer returns, so callers typically pass that result through.
        /// </summary>
        public void ConfirmTransfer(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.PackageInfo package) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmTransferRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmTransferRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmTransferRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.package = package;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmTransferResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).ConfirmTransfer(inValue);
        }
        
        /// <summary>
        /// Message-level form of SendPackagePart, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPackagePartResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.SendPackagePart(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPackagePartRequest request) {
            return base.Channel.SendPackagePart(request);
        }
        
        /// <summary>
        /// Each call carries one part as a byte array, labelled by partId and by the PackageInfo.
        /// The size of every content array is limited by the binding's message settings, and no
        /// part numbering or length check is done here.
        /// </summary>
        public void SendPackagePart(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.PackageInfo info, int partId, byte[] content) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPackagePartRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPackagePartRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPackagePartRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.info = info;
            inValue.Body.partId = partId;
            inValue.Body.content = content;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPackagePartResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).SendPackagePart(inValue);
        }
        
        /// <summary>
        /// Message-level form of GetPackagePart, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetPackagePart(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartRequest request) {
            return base.Channel.GetPackagePart(request);
        }
        
        /// <summary>
        /// Returns the raw bytes of one part, chosen by PackageInfo and partId. The array comes
        /// straight from the response body, so a reply without content yields null.
        /// </summary>
        public byte[] GetPackagePart(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.PackageInfo info, int partId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.info = info;
            inValue.Body.partId = partId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetPackagePart(inValue);
            return retVal.Body.GetPackagePartResult;
        }
        
        /// <summary>
        /// Message-level form of GetUserById, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetUserById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdRequest request) {
            return base.Channel.GetUserById(request);
        }
        
        /// <summary>
        /// Returns a single User for the given id as the service sends it. No caching happens here,
        /// so repeated calls mean repeated round trips.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.User GetUserById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int userId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.userId = userId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetUserById(inValue);
            return retVal.Body.GetUserByIdResult;
        }
        
        /// <summary>
        /// Message-level form of GetAllUsers, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetAllUsersResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetAllUsers(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetAllUsersRequest request) {
            return base.Channel.GetAllUsers(request);
        }
        
        /// <summary>
        /// Same signature and User[] result as GetTruncatedUsers but a separate operation. The
        /// array may be null if the response carries none.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.User[] GetAllUsers(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetAllUsersRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetAllUsersRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetAllUsersRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetAllUsersResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetAllUsers(inValue);
            return retVal.Body.GetAllUsersResult;
        }
        
        /// <summary>
        /// Message-level form of GetInstitutionIncomingIssues, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionIncomingIssues(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesRequest request) {
            return base.Channel.GetInstitutionIncomingIssues(request);
        }
        
        /// <summary>
        /// statusMask uses the same IssueStatus type that SetIssueStatus takes as newStatus. How
        /// the service matches issues against it is not decided here, since the value is only
        /// copied into the body.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Issue[] GetInstitutionIncomingIssues(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.IssueStatus statusMask) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.statusMask = statusMask;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionIncomingIssues(inValue);
            return retVal.Body.GetInstitutionIncomingIssuesResult;
        }
        
        /// <summary>
        /// Message-level form of GetIssueById, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetIssueById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdRequest request) {
            return base.Channel.GetIssueById(request);
        }
        
        /// <summary>
        /// Returns one Issue for the given issueId as deserialized from the response body.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Issue GetIssueById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetIssueById(inValue);
            return retVal.Body.GetIssueByIdResult;
        }
        
        /// <summary>
        /// Message-level form of CreateEmptyIssue, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.CreateEmptyIssue(Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueRequest request) {
            return base.Channel.CreateEmptyIssue(request);
        }
        
        /// <summary>
        /// Takes only the session and returns an int read from CreateEmptyIssueResult. Because int
        /// is a value type, a missing value cannot come back as null.
        /// </summary>
        public int CreateEmptyIssue(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).CreateEmptyIssue(inValue);
            return retVal.Body.CreateEmptyIssueResult;
        }
        
        /// <summary>
        /// Message-level form of GetReceiverInstitutions, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetReceiverInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsRequest request) {
            return base.Channel.GetReceiverInstitutions(request);
        }
        
        /// <summary>
        /// Same input and Institution[] result type as GetInstitutions. The service alone decides
        /// which institutions each operation includes.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution[] GetReceiverInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetReceiverInstitutions(inValue);
            return retVal.Body.GetReceiverInstitutionsResult;
        }
        
        /// <summary>
        /// Message-level form of IsInstitutionInPilotProgram, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsInstitutionInPilotProgramResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.IsInstitutionInPilotProgram(Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsInstitutionInPilotProgramRequest request) {
            return base.Channel.IsInstitutionInPilotProgram(request);
        }
        
        /// <summary>
        /// Sends institutionID, capitalized ID as in the body field, and returns the service's
        /// bool. A false result and a failed call are separate outcomes, one returned and one
        /// thrown.
        /// </summary>
        public bool IsInstitutionInPilotProgram(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int institutionID) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsInstitutionInPilotProgramRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsInstitutionInPilotProgramRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsInstitutionInPilotProgramRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institutionID = institutionID;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsInstitutionInPilotProgramResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).IsInstitutionInPilotProgram(inValue);
            return retVal.Body.IsInstitutionInPilotProgramResult;
        }
        
        /// <summary>
        /// Message-level form of GetSupervisionAccessList, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetSupervisionAccessListResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetSupervisionAccessList(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetSupervisionAccessListRequest request) {
            return base.Channel.GetSupervisionAccessList(request);
        }
        
        /// <summary>
        /// Despite List in its name, it returns one SupervisionAccessModel object, not an array,
        /// for the given institutionID.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.SupervisionAccessModel GetSupervisionAccessList(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int institutionID) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetSupervisionAccessListRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetSupervisionAccessListRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetSupervisionAccessListRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institutionID = institutionID;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetSupervisionAccessListResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetSupervisionAccessList(inValue);
            return retVal.Body.GetSupervisionAccessListResult;
        }
        
        /// <summary>
        /// Message-level form of GetEmailsForRefusePublish, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEmailsForRefusePublishResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetEmailsForRefusePublish(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEmailsForRefusePublishRequest request) {
            return base.Channel.GetEmailsForRefusePublish(request);
        }
        
        /// <summary>
        /// Returns the service's ArrayOfString wrapper type, not a string[], so callers reach the
        /// strings through that type.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.ArrayOfString GetEmailsForRefusePublish(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEmailsForRefusePublishRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEmailsForRefusePublishRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEmailsForRefusePublishRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEmailsForRefusePublishResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetEmailsForRefusePublish(inValue);
            return retVal.Body.GetEmailsForRefusePublishResult;
        }
        
        /// <summary>
        /// Message-level form of SendEmailToInstitutions, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendEmailToInstitutionsResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.SendEmailToInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendEmailToInstitutionsRequest request) {
            return base.Channel.SendEmailToInstitutions(request);
        }
        
        /// <summary>
        /// messageDictionary is an EmailMessage array, copied into the body as the same reference.
        /// The method returns nothing, and a failure on the service side reaches the caller only as
        /// an exception.
        /// </summary>
        public void SendEmailToInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.EmailMessage[] messageDictionary) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendEmailToInstitutionsRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendEmailToInstitutionsRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendEmailToInstitutionsRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.messageDictionary = messageDictionary;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendEmailToInstitutionsResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).SendEmailToInstitutions(inValue);
        }
        
        /// <summary>
        /// Message-level form of GetInstitutionByNIP, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionByNIP(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPRequest request) {
            return base.Channel.GetInstitutionByNIP(request);
        }
        
        /// <summary>
        /// Authenticated by methodPassword, with no session. nipString is passed as given, without
        /// stripping separators or checking its format here.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution GetInstitutionByNIP(string methodPassword, string nipString) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.nipString = nipString;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionByNIP(inValue);
            return retVal.Body.GetInstitutionByNIPResult;
        }
        
        /// <summary>
        /// Message-level form of GetUPOReceiveStatuses, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusesResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetUPOReceiveStatuses(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusesRequest request) {
            return base.Channel.GetUPOReceiveStatuses(request);
        }
        
        /// <summary>
        /// Returns an ArrayOfInt under the session. GetUPOReceiveStatusDocument is the operation
        /// that takes a single int uppReceiveStatusID.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.ArrayOfInt GetUPOReceiveStatuses(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusesRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusesRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusesRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusesResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetUPOReceiveStatuses(inValue);
            return retVal.Body.GetUPOReceiveStatusesResult;
        }
        
        /// <summary>
        /// Message-level form of GetEpuapUPOReceiveStatuses, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEpuapUPOReceiveStatusesResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetEpuapUPOReceiveStatuses(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEpuapUPOReceiveStatusesRequest request) {
            return base.Channel.GetEpuapUPOReceiveStatuses(request);
        }
        
        /// <summary>
        /// Same signature and ArrayOfInt result as GetUPOReceiveStatuses, but a separate operation
        /// with its own request and response types.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.ArrayOfInt GetEpuapUPOReceiveStatuses(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEpuapUPOReceiveStatusesRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEpuapUPOReceiveStatusesRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEpuapUPOReceiveStatusesRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEpuapUPOReceiveStatusesResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetEpuapUPOReceiveStatuses(inValue);
            return retVal.Body.GetEpuapUPOReceiveStatusesResult;
        }
        
        /// <summary>
        /// Message-level form of GetUPP, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPPResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetUPP(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPPRequest request) {
            return base.Channel.GetUPP(request);
        }
        
        /// <summary>
        /// Takes an issueId and returns a single UppDto read from GetUPPResult.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.UppDto GetUPP(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPPRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPPRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPPRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPPResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetUPP(inValue);
            return retVal.Body.GetUPPResult;
        }
        
        /// <summary>
        /// Message-level form of GetUPOReceiveStatusDocument, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetUPOReceiveStatusDocument(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentRequest request) {
            return base.Channel.GetUPOReceiveStatusDocument(request);
        }
        
        /// <summary>
        /// Keyed by uppReceiveStatusID. The Epuap variant below returns the same
        /// UppReceiveStatusDto type but is keyed by issueId, so the two cannot take the same int
        /// interchangeably.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.UppReceiveStatusDto GetUPOReceiveStatusDocument(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int uppReceiveStatusID) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.uppReceiveStatusID = uppReceiveStatusID;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetUPOReceiveStatusDocument(inValue);
            return retVal.Body.GetUPOReceiveStatusDocumentResult;
        }
        
        /// <summary>
        /// Message-level form of GetUPOReceiveStatusDocumentFromEpuap, forwarding the request
        /// unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentFromEpuapResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetUPOReceiveStatusDocumentFromEpuap(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentFromEpuapRequest request) {
            return base.Channel.GetUPOReceiveStatusDocumentFromEpuap(request);
        }
        
        /// <summary>
        /// Returns the same UppReceiveStatusDto type as GetUPOReceiveStatusDocument, but selects it
        /// by issueId instead of a receive-status id.
        /// </summary>
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.UppReceiveStatusDto GetUPOReceiveStatusDocumentFromEpuap(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentFromEpuapRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentFromEpuapRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentFromEpuapRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUPOReceiveStatusDocumentFromEpuapResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetUPOReceiveStatusDocumentFromEpuap(inValue);
            return retVal.Body.GetUPOReceiveStatusDocumentFromEpuapResult;
        }
        
        /// <summary>
        /// Message-level form of ConfirmUppReceiveStatusDownload, forwarding the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmUppReceiveStatusDownloadResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.ConfirmUppReceiveStatusDownload(Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmUppReceiveStatusDownloadRequest request) {
            return base.Channel.ConfirmUppReceiveStatusDownload(request);
        }
        
        /// <summary>
        /// Keyed by uppReceiveStatusId, with a lowercase d in the body field, matching the id
        /// GetUPOReceiveStatusDocument takes. It returns nothing, and failures surface as
        /// exceptions.
        /// </summary>
        public void ConfirmUppReceiveStatusDownload(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int uppReceiveStatusId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmUppReceiveStatusDownloadRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmUppReceiveStatusDownloadRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmUppReceiveStatusDownloadRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.uppReceiveStatusId = uppReceiveStatusId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmUppReceiveStatusDownloadResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).ConfirmUppReceiveStatusDownload(inValue);
        }
        
        /// <summary>
        /// Message-level form of ConfirmEpuapUppReceiveStatusDownload, forwarding the request
        /// unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmEpuapUppReceiveStatusDownloadResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.ConfirmEpuapUppReceiveStatusDownload(Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmEpuapUppReceiveStatusDownloadRequest request) {
            return base.Channel.ConfirmEpuapUppReceiveStatusDownload(request);
        }
        
        /// <summary>
        /// Keyed by issueId, like GetUPOReceiveStatusDocumentFromEpuap, not by a receive-status id.
        /// Passing a receive-status id here still compiles because both are int.
        /// </summary>
        public void ConfirmEpuapUppReceiveStatusDownload(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmEpuapUppReceiveStatusDownloadRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmEpuapUppReceiveStatusDownloadRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmEpuapUppReceiveStatusDownloadRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmEpuapUppReceiveStatusDownloadResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).ConfirmEpuapUppReceiveStatusDownload(inValue);
        }
    }
}
