namespace EllaNix.ZsiServices {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.akty.customer.example/", ConfigurationName="ZsiServices.LegislatorWS")]
    public interface LegislatorWS {
        
        // CODEGEN: Generating message contract since the operation create is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        createResponse create(createRequest request);

        // CODEGEN: Generating message contract since the operation load is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        loadResponse load(loadRequest request);
        
        // CODEGEN: Generating message contract since the operation save is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="")]
        void save(save request);
    }
}
