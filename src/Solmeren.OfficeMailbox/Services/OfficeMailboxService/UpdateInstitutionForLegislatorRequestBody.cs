/*
 * Packs a session handle and an Institution together with seven boolean flags into one request
 * body, serialized in Order 0 through 8. Only the two reference members can be dropped when null.
 * The flags carry no EmitDefaultValue setting, so every flag is always written and a false value
 * is sent explicitly.
 */
namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace = "http://vendor.example/ePocztaV4Service")]
    public class UpdateInstitutionForLegislatorRequestBody
    {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Institution institution;
        
        /// <summary>
        /// Unlike the two fields above, a false flag still appears in the message, so the receiver
        /// gets all seven switches on every call.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool updateAddress;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool updateContacts;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool updateRegon;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool updateNip;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool updateInstitutionName;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool updateLogo;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool updateBip;
        
        public UpdateInstitutionForLegislatorRequestBody()
        {
        }
        
        /// <summary>
        /// Parameters map one to one onto the fields in declaration order. With seven adjacent
        /// bools, swapping two arguments still compiles, so naming them at the call site, as in
        /// updateLogo: true, keeps each value on the intended flag.
        /// </summary>
        public UpdateInstitutionForLegislatorRequestBody(SPSession sessionHandle, Institution institution, bool updateAddress, bool updateContacts, bool updateRegon, bool updateNip, bool updateInstitutionName, bool updateLogo, bool updateBip)
        {
            this.sessionHandle = sessionHandle;
            this.institution = institution;
            this.updateAddress = updateAddress;
            this.updateContacts = updateContacts;
            this.updateRegon = updateRegon;
            this.updateNip = updateNip;
            this.updateInstitutionName = updateInstitutionName;
            this.updateLogo = updateLogo;
            this.updateBip = updateBip;
        }
    }
}
