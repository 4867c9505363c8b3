/*
 * Holds the arguments of a request that replaces an institution's WWW URL. The session handle is
 * serialized first and the new URL string second, both in the service's XML namespace.
 */
namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace = "http://vendor.example/ePocztaV4Service")]
    public class UpdateInstitutionWwwUrlRequestBody
    {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        
        /// <summary>
        /// With EmitDefaultValue=false a null URL is not written, while any non-null string,
        /// however short, is sent.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string newWwwUrl;
        
        public UpdateInstitutionWwwUrlRequestBody()
        {
        }
        
        /// <summary>
        /// Plain assignment; the URL text is not validated here.
        /// </summary>
        public UpdateInstitutionWwwUrlRequestBody(SPSession sessionHandle, string newWwwUrl)
        {
            this.sessionHandle = sessionHandle;
            this.newWwwUrl = newWwwUrl;
        }
    }
}
