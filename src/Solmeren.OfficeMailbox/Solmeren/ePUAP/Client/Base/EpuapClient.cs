/*
 * Carries typed ePUAP requests over SOAP and turns the answers back into typed responses. A
 * subclass calls Send, which builds the envelope: header entries come from the request, and the
 * body from its XML serialization. It signs the body unless proxy mode is on or no private key is
 * present, posts the envelope to the endpoint or the proxy, and deserializes either the body's
 * first element or its fault. Errors never leave Send; they become a failed response. Deserialize
 * is public and static so each response type's DeserializeSOAP can call it with its own type.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Solmeren.ePUAP.Client.Shared.Models;

namespace Solmeren.ePUAP.Client.Base
{
    /// <summary>
    /// SOAP 1.1 over HTTP to an ePUAP service. The request is serialized into the body, its header
    /// attributes into the header. Sent directly, the body is signed with the certificate (WS-Security,
    /// X.509 token); in the Legislator proxy mode the envelope goes unsigned to the proxy, which keeps
    /// the service's path (https://host/a/b becomes {LegislatorEpuapProxyUrl}/a/b) and signs it on.
    /// </summary>
    public abstract class EpuapClient : IEpuapClient
    {
        public const string TypesNamespace = "http://wsdl.epuap.gov.pl/types/";
        public const string FileRepoNamespace = "http://wsdl.epuap.gov.pl/filerepo/";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string WsuNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        /// <summary>
        /// The full service address; in proxy mode only its path and query are used.
        /// </summary>
        private readonly string endpoint;
        private readonly X509Certificate2 certificate;

        protected EpuapClient(string endpoint, X509Certificate2 certificate)
        {
            this.endpoint = endpoint;
            this.certificate = certificate;
        }

        /// <summary>
        /// Read on every send, both to decide on signing and to choose the address, so a change
        /// takes effect on the next call.
        /// </summary>
        public bool LegislatorEpuapProxyMode { get; set; }

        /// <summary>
        /// Used only in proxy mode; a trailing slash is trimmed before the endpoint's path is
        /// appended.
        /// </summary>
        public string LegislatorEpuapProxyUrl { get; set; }

        /// <summary>
        /// Sends the request and reads the answer. A SOAP fault gives Success false and the fault in
        /// Error; a failure to send gives Success false and the exception.
        /// </summary>
        protected TResponse Send<TResponse>(IRequest request) where TResponse : class, IResponse<TResponse>, new()
        {
            try
            {
                string answer = Post(BuildEnvelope(request), request.SOAPAction);
                FaultModel fault;
                // On a fault, DeserializeSOAP returns null, so an empty TResponse is made to carry
                // the fault. Success depends only on whether a fault came back, not on any status
                // inside the answer.
                var response = new TResponse().DeserializeSOAP(answer, out fault) ?? new TResponse();
                response.Error = fault;
                response.Success = fault == null;
                return response;
            }
            catch (Exception e)
            {
                // Network errors, XML parse errors and the missing-content InvalidDataException
                // all end here, with Error left null.
                return new TResponse { Success = false, Exception = e };
            }
        }

        public static T Deserialize<T>(string soapResponse, out FaultModel fault) where T : class
        {
            fault = null;
            // Elements are matched by local name only, so any envelope prefix or namespace passes;
            // the payload is the first child of Body.
            XElement body = XElement.Parse(soapResponse).Elements().FirstOrDefault(e => e.Name.LocalName == "Body");
            XElement content = body?.Elements().FirstOrDefault();
            if (content == null)
                throw new InvalidDataException("Odpowiedź usługi ePUAP nie zawiera treści.");
            // For a fault, faultcode and faultstring are read as unqualified children, while
            // Wyjatek is searched anywhere below by local name. A fault without Wyjatek gets a
            // Detail whose Wyjatek is null.
            if (content.Name.LocalName == "Fault")
            {
                XElement wyjatek = content.Descendants().FirstOrDefault(e => e.Name.LocalName == "Wyjatek");
                fault = new FaultModel
                {
                    FaultCode = (string)content.Element("faultcode"),
                    FaultString = (string)content.Element("faultstring"),
                    Detail = new FaultDetail
                    {
                        Wyjatek = wyjatek == null ? null : new FaultException
                        {
                            Kod = (string)wyjatek.Elements().FirstOrDefault(e => e.Name.LocalName == "kod"),
                            Komunikat = (string)wyjatek.Elements().FirstOrDefault(e => e.Name.LocalName == "komunikat")
                        }
                    }
                };
                return null;
            }
            // The payload is read again through XmlSerializer, so its root name and namespace must
            // match T's XmlRoot or the call throws.
            using (var reader = new StringReader(content.ToString()))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        private string BuildEnvelope(IRequest request)
        {
            // Whitespace is kept as built, so the signed body is written out exactly as it was
            // digested.
            var document = new XmlDocument { PreserveWhitespace = true };
            XmlElement envelope = document.CreateElement("soapenv", "Envelope", SoapNamespace);
            document.AppendChild(envelope);
            XmlElement header = document.CreateElement("soapenv", "Header", SoapNamespace);
            envelope.AppendChild(header);
            foreach (HeaderAttribute attribute in request.HeaderAttributes ?? new HeaderAttribute[0])
            {
                // Each header entry is created unprefixed in its own namespace, and a null Value
                // gives an empty element.
                XmlElement entry = document.CreateElement(attribute.Name, attribute.Namespace);
                entry.InnerText = attribute.Value ?? string.Empty;
                header.AppendChild(entry);
            }
            XmlElement body = document.CreateElement("soapenv", "Body", SoapNamespace);
            envelope.AppendChild(body);
            // XmlSerializer writes a whole document, so the request is serialized separately and
            // its root is deep-copied into the envelope with ImportNode.
            var content = new XmlDocument();
            using (var text = new StringWriter())
            {
                new XmlSerializer(request.GetType()).Serialize(text, request);
                content.LoadXml(text.ToString());
            }
            body.AppendChild(document.ImportNode(content.DocumentElement, true));

            // With no certificate, or one without a private key, the envelope is sent unsigned and
            // no error is raised.
            if (!LegislatorEpuapProxyMode && certificate != null && certificate.HasPrivateKey)
                Sign(document, header, body);
            return document.OuterXml;
        }

        private void Sign(XmlDocument document, XmlElement header, XmlElement body)
        {
            // The body is marked wsu:Id="Body", which is what the "#Body" reference below resolves
            // to through WsuSignedXml.
            XmlAttribute id = document.CreateAttribute("wsu", "Id", WsuNamespace);
            id.Value = "Body";
            body.Attributes.Append(id);

            XmlElement security = document.CreateElement("wsse", "Security", WsseNamespace);
            XmlElement token = document.CreateElement("wsse", "BinarySecurityToken", WsseNamespace);
            token.SetAttribute("ValueType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3");
            token.SetAttribute("EncodingType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary");
            // The certificate travels as a base64 BinarySecurityToken and, further down, again in
            // KeyInfo as X509Data.
            token.InnerText = Convert.ToBase64String(certificate.RawData);
            security.AppendChild(token);
            header.AppendChild(security);

            // Only the body is referenced, so the signature covers the body alone. Exclusive
            // canonicalization is used for SignedInfo and for the body. The Signature element ends
            // up in Security after the token.
            var signed = new WsuSignedXml(document) { SigningKey = certificate.GetRSAPrivateKey() };
            signed.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            var reference = new Reference("#Body");
            reference.AddTransform(new XmlDsigExcC14NTransform());
            signed.AddReference(reference);
            signed.KeyInfo = new KeyInfo();
            signed.KeyInfo.AddClause(new KeyInfoX509Data(certificate));
            signed.ComputeSignature();
            security.AppendChild(document.ImportNode(signed.GetXml(), true));
        }

        private string Post(string envelope, string soapAction)
        {
            string address = endpoint;
            if (LegislatorEpuapProxyMode)
                address = LegislatorEpuapProxyUrl.TrimEnd('/') + new Uri(endpoint).PathAndQuery;

            var request = (HttpWebRequest)WebRequest.Create(address);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // The SOAPAction header value is the action wrapped in double quotes.
            request.Headers.Add("SOAPAction", "\"" + soapAction + "\"");
            // The envelope is sent as UTF-8 to match the declared content type; the envelope
            // itself carries no XML declaration.
            byte[] data = Encoding.UTF8.GetBytes(envelope);
            using (Stream stream = request.GetRequestStream())
                stream.Write(data, 0, data.Length);
            try
            {
                // An HTTP error status throws a WebException. If the error response has an XML
                // content type, its body is still returned so a SOAP fault reaches Deserialize;
                // any other error propagates up to Send.
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (WebException e) when (e.Response != null && (e.Response.ContentType ?? string.Empty).Contains("xml"))
            {
                // A SOAP fault comes back with status 500 and the fault in the body.
                using (var reader = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Finds the element a reference names by its wsu:Id, as WS-Security marks the signed body.
        /// </summary>
        private class WsuSignedXml : SignedXml
        {
            public WsuSignedXml(XmlDocument document) : base(document)
            {
            }

            /// <summary>
            /// The base lookup matches only Id attributes without a namespace, so this falls back
            /// to an XPath search for an Id attribute in the wsu namespace. The value is pasted
            /// into the XPath text as is, which works for a plain value such as "Body".
            /// </summary>
            public override XmlElement GetIdElement(XmlDocument document, string idValue)
            {
                return base.GetIdElement(document, idValue)
                    ?? document.SelectSingleNode("//*[@*[local-name()='Id' and namespace-uri()='" + WsuNamespace + "']='" + idValue + "']") as XmlElement;
            }
        }
    }
}
