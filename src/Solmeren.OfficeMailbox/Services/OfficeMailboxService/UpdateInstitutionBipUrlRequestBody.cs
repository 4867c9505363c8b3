/*
 * Carries the two arguments of a request that replaces an institution's Bip URL. The data contract
 * serializer writes them as a message body in the service's XML namespace, with sessionHandle
 * before newBipUrl.
 */
namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace = "http://vendor.example/ePocztaV4Service")]
    public class UpdateInstitutionBipUrlRequestBody
    {
        
        /// <summary>
        /// EmitDefaultValue=false leaves a null handle out of the message instead of sending an
        /// empty element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string newBipUrl;
        
        public UpdateInstitutionBipUrlRequestBody()
        {
        }
        
        /// <summary>
        /// Both arguments are stored as given, with no null or format check.
        /// </summary>
        public UpdateInstitutionBipUrlRequestBody(SPSession sessionHandle, string newBipUrl)
        {
            this.sessionHandle = sessionHandle;
            this.newBipUrl = newBipUrl;
        }
    }
}
