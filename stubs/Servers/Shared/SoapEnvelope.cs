// Stand-in support: SOAP 1.1 envelopes and faults as the servers' stand-ins read and write them.
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.StandIns
{
    public static class SoapEnvelope
    {
        public static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// The first element of the body, or null when the text is no SOAP envelope.
        /// </summary>
        public static XElement BodyContent(string envelope, out XElement header)
        {
            XElement root = XElement.Parse(envelope);
            header = root.Elements().FirstOrDefault(e => e.Name.LocalName == "Header");
            return root.Elements().FirstOrDefault(e => e.Name.LocalName == "Body")?.Elements().FirstOrDefault();
        }

        public static HttpResponseData Answer(XElement content)
        {
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", content));
            return HttpResponseData.Text(200, "text/xml; charset=utf-8", envelope.ToString(SaveOptions.DisableFormatting));
        }

        public static HttpResponseData Fault(string message, XElement detail = null)
        {
            // Every fault carries the faultcode soap:Server, even one caused by the request,
            // whereas SOAP 1.1 also defines the VersionMismatch, MustUnderstand and Client codes.
            var fault = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", message));
            if (detail != null)
                fault.Add(new XElement("detail", detail));
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", fault));
            return HttpResponseData.Text(500, "text/xml; charset=utf-8", envelope.ToString(SaveOptions.DisableFormatting));
        }
    }
}
