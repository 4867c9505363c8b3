namespace EllaNix.ZsiServices {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public class createRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string dDocAuthor;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string fFileName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] content;
        
        public createRequestBody() {
        }
        
        public createRequestBody(string dDocAuthor, string fFileName, byte[] content) {
            this.dDocAuthor = dDocAuthor;
            this.fFileName = fFileName;
            this.content = content;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public class saveBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string dDocName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string dDocAuthor;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string fFileName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] content;
        
        public saveBody() {
        }
        
        public saveBody(string dDocName, string dDocAuthor, string fFileName, byte[] content) {
            this.dDocName = dDocName;
            this.dDocAuthor = dDocAuthor;
            this.fFileName = fFileName;
            this.content = content;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LegislatorWSClient : System.ServiceModel.ClientBase<LegislatorWS>, LegislatorWS {
        public LegislatorWSClient() {
        }

        public LegislatorWSClient(string endpointConfigurationName) : base(endpointConfigurationName) {
        }

        public LegislatorWSClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) {
        }

        public LegislatorWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) {
        }

        public LegislatorWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createResponse LegislatorWS.create(createRequest request) {
            return base.Channel.create(request);
        }

        public string create(string dDocAuthor, string fFileName, byte[] content) {
            createRequest inValue = new createRequest();
            inValue.Body = new createRequestBody();
            inValue.Body.dDocAuthor = dDocAuthor;
            inValue.Body.fFileName = fFileName;
            inValue.Body.content = content;
            createResponse retVal = ((LegislatorWS)(this)).create(inValue);
            return retVal.Body.dDocName;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        loadResponse LegislatorWS.load(loadRequest request) {
            return base.Channel.load(request);
        }

        public byte[] load(string dDocName) {
            loadRequest inValue = new loadRequest();
            inValue.Body = new loadRequestBody();
            inValue.Body.dDocName = dDocName;
            loadResponse retVal = ((LegislatorWS)(this)).load(inValue);
            return retVal.Body.content;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void LegislatorWS.save(save request) {
            base.Channel.save(request);
        }

        public void save(string dDocName, string dDocAuthor, string fFileName, byte[] content) {
            save inValue = new save();
            inValue.Body = new saveBody();
            inValue.Body.dDocName = dDocName;
            inValue.Body.dDocAuthor = dDocAuthor;
            inValue.Body.fFileName = fFileName;
            inValue.Body.content = content;
            ((LegislatorWS)(this)).save(inValue);
        }
    }
}
