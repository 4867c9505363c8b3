namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://vendor.example/ePocztaV4Service")]
    public class GetInstitutionByNIPRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string nipString;
        public GetInstitutionByNIPRequestBody() {
        }
        public GetInstitutionByNIPRequestBody(string methodPassword, string nipString) {
            this.methodPassword = methodPassword;
            this.nipString = nipString;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://vendor.example/ePocztaV4Service")]
    public class SendEmailToInstitutionsRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public EmailMessage[] messageDictionary;
        public SendEmailToInstitutionsRequestBody() {
        }
        public SendEmailToInstitutionsRequestBody(SPSession sessionHandle, EmailMessage[] messageDictionary) {
            this.sessionHandle = sessionHandle;
            this.messageDictionary = messageDictionary;
        }
    }
}
