/*
 * Carries a methodPassword string and an Institution as a request body. Unlike the session-based
 * institution requests in this namespace, it has no session handle field. The serializer writes
 * methodPassword first and the institution second.
 */
namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace = "http://vendor.example/ePocztaV4Service")]
    public class UpdateInstitutionRequestBody
    {
        
        /// <summary>
        /// A null methodPassword is left out of the message entirely rather than sent as an empty
        /// element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Institution institution;
        
        public UpdateInstitutionRequestBody()
        {
        }
        
        /// <summary>
        /// Stores both arguments as passed, without checking either one.
        /// </summary>
        public UpdateInstitutionRequestBody(string methodPassword, Institution institution)
        {
            this.methodPassword = methodPassword;
            this.institution = institution;
        }
    }
}
