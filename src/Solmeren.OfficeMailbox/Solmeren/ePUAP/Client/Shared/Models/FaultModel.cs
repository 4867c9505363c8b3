namespace Solmeren.ePUAP.Client.Shared.Models
{
    /// <summary>
    /// A SOAP fault of an ePUAP service: its code and text, and the service's own exception
    /// (Wyjatek) with its code and message.
    /// </summary>
    public class FaultModel
    {
        public string FaultCode { get; set; }

        public string FaultString { get; set; }

        public FaultDetail Detail { get; set; }
    }

    public class FaultDetail
    {
        public FaultException Wyjatek { get; set; }
    }

    public class FaultException
    {
        public string Kod { get; set; }

        public string Komunikat { get; set; }
    }

    /// <summary>
    /// A SOAP header entry sent with a request, e.g. the sending entity.
    /// </summary>
    public class HeaderAttribute
    {
        public string Name { get; set; }

        public string Namespace { get; set; }

        public string Value { get; set; }
    }
}
