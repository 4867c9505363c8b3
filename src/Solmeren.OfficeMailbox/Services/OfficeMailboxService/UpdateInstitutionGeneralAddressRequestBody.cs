/*
 * Forms the body of a request that sets an institution's general address. The institution is named
 * by an integer id rather than by a full Institution object. Members serialize in this order:
 * session handle, id, address.
 */
namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace = "http://vendor.example/ePocztaV4Service")]
    public class UpdateInstitutionGeneralAddressRequestBody
    {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        
        /// <summary>
        /// There is no EmitDefaultValue=false here, so an id of 0 is still written. Unlike the null
        /// session handle or address, this value-type member is never omitted.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int institutionId;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Address generalAddress;
        
        public UpdateInstitutionGeneralAddressRequestBody()
        {
        }
        
        /// <summary>
        /// Assigns all three values without checking the id's range or testing for a null address.
        /// </summary>
        public UpdateInstitutionGeneralAddressRequestBody(SPSession sessionHandle, int institutionId, Address generalAddress)
        {
            this.sessionHandle = sessionHandle;
            this.institutionId = institutionId;
            this.generalAddress = generalAddress;
        }
    }
}
