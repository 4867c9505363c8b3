// Stand-in for the trusted lists (ETSI TS 119 612): the EU list of lists at /tl-mp.xml points, for each
// territory it knows, at that territory's list (/tl-XX.xml), which names its trust service providers and
// the certificates of their services. The lists are made from the providers and certificates it is given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace Solmeren.StandIns.TrustedList
{
    public class TrustedListServer : IDisposable
    {
        private static readonly XNamespace Tsl = "http://uri.etsi.org/02231/v2#";
        private readonly SmallHttpServer http;
        private readonly object sync = new object();
        private readonly Dictionary<string, Dictionary<string, List<X509Certificate2>>> territories = new Dictionary<string, Dictionary<string, List<X509Certificate2>>>();

        public TrustedListServer(int port = 0)
        {
            http = new SmallHttpServer(port, null, Handle);
        }

        /// <summary>
        /// The address of the EU list of trusted lists.
        /// </summary>
        public string ListOfListsUrl => http.BaseUrl + "tl-mp.xml";

        public void AddService(string territory, string provider, X509Certificate2 certificate)
        {
            lock (sync)
            {
                if (!territories.ContainsKey(territory))
                    territories[territory] = new Dictionary<string, List<X509Certificate2>>();
                if (!territories[territory].ContainsKey(provider))
                    territories[territory][provider] = new List<X509Certificate2>();
                territories[territory][provider].Add(certificate);
            }
        }

        private HttpResponseData Handle(HttpRequestData request)
        {
            lock (sync)
            {
                XElement list = null;
                if (request.Path == "/tl-mp.xml")
                    list = List("EU", territories.Keys.Select(t => new XElement(Tsl + "OtherTSLPointer",
                        new XElement(Tsl + "TSLLocation", http.BaseUrl + "tl-" + t + ".xml"),
                        new XElement(Tsl + "AdditionalInformation", new XElement(Tsl + "OtherInformation", new XElement(Tsl + "SchemeTerritory", t))))));
                else if (request.Path.StartsWith("/tl-") && territories.ContainsKey(request.Path.Substring(4).Replace(".xml", string.Empty)))
                    list = List(request.Path.Substring(4).Replace(".xml", string.Empty), null);
                return list == null
                    ? HttpResponseData.Text(404, "text/plain", "Brak listy " + request.Path)
                    : HttpResponseData.Text(200, "application/xml; charset=utf-8", new XDocument(list).ToString());
            }
        }

        /// <summary>
        /// The lists made here carry no XML signature, unlike ETSI TS 119 612 lists, which are
        /// signed. Each service gives only its certificate, without the service type, name, status
        /// or status start time that a real list states for every service.
        /// </summary>
        private XElement List(string territory, IEnumerable<XElement> pointers)
        {
            var scheme = new XElement(Tsl + "SchemeInformation",
                new XElement(Tsl + "SchemeTerritory", territory),
                new XElement(Tsl + "ListIssueDateTime", DateTime.UtcNow.ToString("s") + "Z"),
                new XElement(Tsl + "NextUpdate", new XElement(Tsl + "dateTime", DateTime.UtcNow.AddMonths(6).ToString("s") + "Z")));
            if (pointers != null)
                scheme.Add(new XElement(Tsl + "PointersToOtherTSL", pointers));
            var list = new XElement(Tsl + "TrustServiceStatusList", new XAttribute("TSLTag", "http://uri.etsi.org/19612/TSLTag"), scheme);
            if (pointers == null)
                list.Add(new XElement(Tsl + "TrustServiceProviderList", territories[territory].Select(provider =>
                    new XElement(Tsl + "TrustServiceProvider",
                        new XElement(Tsl + "TSPInformation", new XElement(Tsl + "TSPName", new XElement(Tsl + "Name", new XAttribute(XNamespace.Xml + "lang", "pl"), provider.Key))),
                        new XElement(Tsl + "TSPServices", provider.Value.Select(certificate =>
                            new XElement(Tsl + "TSPService", new XElement(Tsl + "ServiceInformation",
                                new XElement(Tsl + "ServiceDigitalIdentity", new XElement(Tsl + "DigitalId", new XElement(Tsl + "X509Certificate", Convert.ToBase64String(certificate.RawData))))))))))));
            return list;
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
