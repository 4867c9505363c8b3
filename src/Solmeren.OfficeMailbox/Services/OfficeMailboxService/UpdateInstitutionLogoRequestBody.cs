/*
 * Wraps a session handle and a raw byte array as the body of a request that replaces an
 * institution's logo. The serializer writes the handle first and then the bytes, which appear as
 * base64 text in the XML.
 */
namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace = "http://vendor.example/ePocztaV4Service")]
    public class UpdateInstitutionLogoRequestBody
    {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        
        /// <summary>
        /// A null array is omitted from the message. An empty array is not the default value, so it
        /// is still sent as an element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public byte[] newLogoBytes;
        
        public UpdateInstitutionLogoRequestBody()
        {
        }
        
        /// <summary>
        /// The array is stored by reference, with no size or content check.
        /// </summary>
        public UpdateInstitutionLogoRequestBody(SPSession sessionHandle, byte[] newLogoBytes)
        {
            this.sessionHandle = sessionHandle;
            this.newLogoBytes = newLogoBytes;
        }
    }
}
