namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://mailservice.example/ePocztaV4Service")]
    public class GetInstitutionByLegislativeBodyRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string bodyNominative;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string bodyDative;
        
        public GetInstitutionByLegislativeBodyRequestBody() {
        }
        
        public GetInstitutionByLegislativeBodyRequestBody(string methodPassword, string bodyNominative, string bodyDative) {
            this.methodPassword = methodPassword;
            this.bodyNominative = bodyNominative;
            this.bodyDative = bodyDative;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://mailservice.example/ePocztaV4Service")]
    public class AddBodyRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Body body;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int institutionId;
        
        public AddBodyRequestBody() {
        }
        
        public AddBodyRequestBody(SPSession sessionHandle, Body body, int institutionId) {
            this.sessionHandle = sessionHandle;
            this.body = body;
            this.institutionId = institutionId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://mailservice.example/ePocztaV4Service")]
    public class SetIssueStatusRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SPSession sessionHandle;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int issueId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public IssueStatus newStatus;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime statusDate;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string description;
        
        public SetIssueStatusRequestBody() {
        }
        
        public SetIssueStatusRequestBody(SPSession sessionHandle, int issueId, IssueStatus newStatus, System.DateTime statusDate, string description) {
            this.sessionHandle = sessionHandle;
            this.issueId = issueId;
            this.newStatus = newStatus;
            this.statusDate = statusDate;
            this.description = description;
        }
    }
}
