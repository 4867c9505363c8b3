/*
 * Holds a session handle and an Institution object as the body of a request that updates
 * institution data. The serializer writes them in Order 0 and then 1 under the service's XML
 * namespace. A null value for either one is left out of the message rather than sent empty.
 */
namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace = "http://vendor.example/ePocztaV4Service")]
    public class UpdateInstitutionDataRequestBody
    {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Institution institution;
        
        public UpdateInstitutionDataRequestBody()
        {
        }
        
        /// <summary>
        /// The constructor only assigns, so a null institution passes through and is simply absent
        /// from the serialized body.
        /// </summary>
        public UpdateInstitutionDataRequestBody(SPSession sessionHandle, Institution institution)
        {
            this.sessionHandle = sessionHandle;
            this.institution = institution;
        }
    }
}
