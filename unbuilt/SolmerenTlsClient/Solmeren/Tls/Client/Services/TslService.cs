/*
 * Fetches trusted service lists as XML and caches each one in the temp directory under a
 * per-territory file name, downloading it again once its NextUpdate time has passed. From a list
 * it can pick the pointer URL for a certificate's issuing country and extract the certificates
 * grouped by provider. A certificate is judged valid when a listed certificate with a matching
 * subject name verifiably signed it. The territory comes from the issuer's C attribute.
 */
namespace Solmeren.Tls.Client.Services
{
    using Solmeren.Tls.Client.Model;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;

    public class TslService : IDisposable
    {
        public const string TSL_LIST_NAME = "tls-tl-mp.xml";

        public const string TSL_LIST_URL = "https://ec.europa.eu/information_society/policy/esignature/trusted-list/tl-mp.xml";

        public XDocument GetTslXmlList(string tslFileName = TSL_LIST_NAME, string url = TSL_LIST_URL)
        {
            return this.GetTslList(tslFileName, url);
        }

        public XDocument GetTslXmlListBySchemeTerritory(X509Certificate2 cert, string url)
        {
            var schemeTerritoryName = this.GetSchemeTerritoryFromCertyficate(cert);
            // Example: issuer country DE gives tls-tl-mp_DE.xml, so each territory's list is
            // cached in its own temp file.
            var tslFileName = TSL_LIST_NAME.Replace(".xml", "") + "_" + schemeTerritoryName + ".xml";
            return this.GetTslList(tslFileName, url);
        }

        public XDocument GetTslXmlListBySchemeTerritory(string schemeTerritory, string url)
        {
            var tslFileName = TSL_LIST_NAME.Replace(".xml", "") + "_" + schemeTerritory + ".xml";
            return this.GetTslList(tslFileName, url);
        }

        public string GetUrlForChosenList(X509Certificate2 cert, XDocument xml)
        {
            var schemeTerritoryName = this.GetSchemeTerritoryFromCertyficate(cert);
            return this.GetUrlForChosenList(schemeTerritoryName, xml);
        }

        /// <summary>
        /// Walks OtherTSLPointer entries in document order and takes the TSLLocation of the first
        /// one whose SchemeTerritory equals the name and that has no MimeType containing "pdf", so
        /// a territory's XML pointer wins over its PDF one. Returns an empty string when none
        /// matches.
        /// </summary>
        public string GetUrlForChosenList(string schemeTerritoryName, XDocument xml)
        {
            var url = "";

            var otherTslPointers = xml.Descendants().Where(p => p.Name.LocalName == "OtherTSLPointer");
            for (int i = 0; i < otherTslPointers.Count(); i++)
            {
                if (otherTslPointers.ElementAt(i).Elements().Where(p => p.Name.LocalName == "AdditionalInformation").Descendants().Where(p => p.Name.LocalName == "SchemeTerritory").SingleOrDefault().Value.Equals(schemeTerritoryName)
                    && !otherTslPointers.ElementAt(i).Descendants().Where(p => p.Name.LocalName == "MimeType").Any(p => p.Value.Contains("pdf")))
                {
                    url = otherTslPointers.ElementAt(i).Elements().Where(p => p.Name.LocalName == "TSLLocation").SingleOrDefault().Value;
                    break;
                }
            }

            return url;
        }

        /// <summary>
        /// Builds one TslCertificate per TrustServiceProvider, named by the first child of its
        /// TSPName. It collects every base64 X509Certificate found at any depth under that
        /// provider's TSPService elements. A malformed base64 value makes FromBase64String throw,
        /// which fails the whole call.
        /// </summary>
        public List<TslCertificate> GetTslCertificates(XDocument xml)
        {
            var tslCertificates = new List<TslCertificate>();

            var tspsList = xml.Descendants().Where(p => p.Name.LocalName == "TrustServiceProvider");
            for (int i = 0; i < tspsList.Count(); i++)
            {
                var tspName = tspsList.ElementAt(i).Descendants().Where(x => x.Name.LocalName == "TSPName").FirstOrDefault();

                var tslCert = new TslCertificate();
                tslCert.ProviderName = tspName.Elements().First().Value;

                var tspServices = tspsList.ElementAt(i).Descendants().Where(x => x.Name.LocalName == "TSPService");
                for (int j = 0; j < tspServices.Count(); j++)
                {
                    tslCert.CertificateList.AddRange(tspServices.ElementAt(j).Descendants().Where(x => x.Name.LocalName == "X509Certificate").Select(x => new X509Certificate2(this.GetBytes(x.Value))).ToList());
                }

                tslCertificates.Add(tslCert);
            }

            return tslCertificates;
        }

        public bool CheckIfCertIsTslValid(X509Certificate2 cert, XDocument xml)
        {
            var certificates = this.GetTslCertificates(xml);
            return this.CheckIfCertIsTslValid(cert, certificates);
        }

        /// <summary>
        /// Does the cheap string check first: a listed certificate's subject must exactly equal the
        /// certificate's issuer text, and only then is the signature verified. Returns on the first
        /// match, and returns false for an empty list.
        /// </summary>
        public bool CheckIfCertIsTslValid(X509Certificate2 cert, List<TslCertificate> certificates)
        {
            var isValid = false;

            for (int i = 0; i < certificates.Count; i++)
            {
                for (int j = 0; j < certificates[i].CertificateList.Count; j++)
                {
                    if (certificates[i].CertificateList[j].SubjectName.Name.Equals(cert.IssuerName.Name) && this.IsIssuedBy(cert, certificates[i].CertificateList[j]))
                    {
                        isValid = true;
                        return isValid;
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Builds a chain with the candidate issuer in the extra store, ignoring revocation,
        /// unknown roots and expiry, so the result of Build itself is not used. The issuer counts
        /// only if the chain's second element is that exact certificate by thumbprint and the
        /// leaf's signature was not flagged invalid.
        /// </summary>
        private bool IsIssuedBy(X509Certificate2 cert, X509Certificate2 issuer)
        {
            var chain = new X509Chain();
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority | X509VerificationFlags.IgnoreNotTimeValid;
            chain.ChainPolicy.ExtraStore.Add(issuer);
            chain.Build(cert);
            return chain.ChainElements.Count > 1
                && chain.ChainElements[1].Certificate.Thumbprint == issuer.Thumbprint
                && !chain.ChainElements[0].ChainElementStatus.Any(s => s.Status == X509ChainStatusFlags.NotSignatureValid);
        }

        /// <summary>
        /// Parses the first child of the first NextUpdate element as a date and treats the list as
        /// expired once the current UTC time is past it.
        /// </summary>
        private bool XmlIsExpired(XDocument xml)
        {
            var nextUpdate = DateTime.Parse(xml.Descendants().Where(p => p.Name.LocalName == "NextUpdate").Elements().First().Value.ToString());
            var nextUpdateUtc = nextUpdate.ToUniversalTime();
            if (DateTime.UtcNow > nextUpdateUtc)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Takes the C value from the issuer's distinguished name, so "CN=Root, O=Org, C=DE" gives
        /// "DE". A missing C, a repeated attribute key or a part without '=' throws inside the try,
        /// and "PL" is returned instead.
        /// </summary>
        private string GetSchemeTerritoryFromCertyficate(X509Certificate2 cert)
        {
            var schemeTerritoryName = "";
            try
            {
                schemeTerritoryName = cert.IssuerName.Name.Split(',')
                  .Select(x => x.Split('='))
                  .ToDictionary(x => x[0].Trim(),
                                x => x[1].Trim())["C"]; 
            }
            catch
            {
                schemeTerritoryName = "PL";
            }

            return schemeTerritoryName;
        }

        /// <summary>
        /// Serves the cached copy when it is present and not expired. Otherwise it downloads from
        /// url and saves over the cache. Load and save failures reach the caller.
        /// </summary>
        private XDocument GetTslList(string tslFileName, string url)
        {
            var tslPath = Path.Combine(Path.GetTempPath(), tslFileName);
            XDocument xml = null;
            try
            {
                if (File.Exists(tslPath))
                {
                    xml = XDocument.Load(tslPath);
                    if (this.XmlIsExpired(xml))
                    {
                        xml = XDocument.Load(url);
                        xml.Save(tslPath);
                    }
                }
                else
                {
                    xml = XDocument.Load(url);
                    xml.Save(tslPath);
                }
            }
            catch { throw; }
            return xml;
        }

        private byte[] GetBytes(string str)
        {
            byte[] bytes = Convert.FromBase64String(str);
            return bytes;
        }

        public void Dispose()
        {
        }
    }
}
