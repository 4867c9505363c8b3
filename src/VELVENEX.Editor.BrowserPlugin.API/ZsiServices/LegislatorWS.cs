namespace VELVENEX.Editor.BrowserPlugin.API.ZsiServices
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://ws.legislator.example/", ConfigurationName = "ZsiServices.LegislatorWS")]
    public interface LegislatorWS
    {
        [System.ServiceModel.OperationContractAttribute(Action = "", ReplyAction = "*")]
        createResponse create(createRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "", ReplyAction = "*")]
        loadResponse load(loadRequest request);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true, Action = "")]
        void save(save request);
    }
}
