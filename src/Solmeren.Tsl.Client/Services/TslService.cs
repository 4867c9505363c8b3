/*
 * Loads trusted lists as XML and caches each one in the temp folder until its NextUpdate time
 * passes. Reads the OtherTSLPointer entries of the list of lists to find one country's list URL.
 * Collects every provider's certificates and checks whether a certificate was issued by one of
 * them. The country code comes from the C= part of a certificate's issuer name and falls back to
 * "PL". A caller can chain these calls: load the default list, pick a URL by territory, load that
 * list under its territory file name, then extract certificates or check one.
 */
namespace Solmeren.Tsl.Client.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;

    using Solmeren.Tsl.Client.Controllers;
    using Model;

    public class TslService : IDisposable
    {
        public const string TSL_LIST_NAME = "tls-tl-mp.xml";
        public const string TSL_LIST_URL = "https://ec.europa.eu/information_society/policy/esignature/trusted-list/tl-mp.xml";

        /// <summary>
        /// The defaults load the EU list of trusted lists through the same temp cache that the
        /// per-country lists use.
        /// </summary>
        public XDocument GetTslXmlList(string tslFileName = TslService.TSL_LIST_NAME, string url = TslService.TSL_LIST_URL)
        {
            return GetTslList(tslFileName, url);
        }

        public XDocument GetTslXmlListBySchemeTerritory(X509Certificate2 cert, string url)
        {
            var schemeTerritoryName = GetSchemeTerritoryFromCertyficate(cert);

            // For territory "PL" the cache name becomes "tls-tl-mp_PL.xml", so each country's list
            // gets its own temp file.
            var tslListFileName = TSL_LIST_NAME.Replace(".xml", "") + "_" + schemeTerritoryName + ".xml";

            return GetTslList(tslListFileName, url);
        }

        public XDocument GetTslXmlListBySchemeTerritory(string schemeTerritory, string url)
        {
            // The territory string is not checked; it goes straight into the temp file name.
            var tslListFileName = TSL_LIST_NAME.Replace(".xml", "") + "_" + schemeTerritory + ".xml";

            return GetTslList(tslListFileName, url);
        }

        public string GetUrlForChosenList(X509Certificate2 cert, XDocument xml)
        {
            var schemeTerritoryName = GetSchemeTerritoryFromCertyficate(cert);

            return GetUrlForChosenList(schemeTerritoryName, xml);
        }

        /// <summary>
        /// Returns the TSLLocation of the first pointer that matches the territory and is not a PDF
        /// publication, or an empty string when none matches.
        /// </summary>
        public string GetUrlForChosenList(string schemeTerritoryName, XDocument xml)
        {
            var urlForChosenList = "";
            var otherTSLPointerList = xml.Descendants().Where(x => x.Name.LocalName == "OtherTSLPointer");
            for (var i = 0; i < otherTSLPointerList.Count(); ++i)
            {
                var schemeTerritory = otherTSLPointerList.ElementAt(i).Elements()
                .Where(x => x.Name.LocalName == "AdditionalInformation").Descendants()
                .Where(x => x.Name.LocalName == "SchemeTerritory").SingleOrDefault();
                var mimeType = otherTSLPointerList.ElementAt(i).Descendants()
                    .Where(x => x.Name.LocalName == "MimeType").FirstOrDefault();
                // Equals is an ordinal, case-sensitive comparison, so "pl" does not match "PL". A
                // pointer with no MimeType element counts as non-PDF.
                if (schemeTerritory.Value.Equals(schemeTerritoryName)
                    && (mimeType == null || !mimeType.Value.Contains("pdf")))
                {
                    urlForChosenList = otherTSLPointerList.ElementAt(i).Elements()
                         .Where(x => x.Name.LocalName == "TSLLocation").SingleOrDefault().Value;
                    break;
                }
            }
            return urlForChosenList;
        }

        /// <summary>
        /// Builds one TslCertificate per TrustServiceProvider. Every X509Certificate element
        /// anywhere under each of its TSPService elements is decoded into the list. For example, a
        /// provider with two services holding one certificate each gets a list of two.
        /// </summary>
        public List<TslCertificate> GetTslCertificates(XDocument xml)
        {
            var tslCertificates = new List<TslCertificate>();
            var trustServiceProviderList = xml.Descendants().Where(x => x.Name.LocalName == "TrustServiceProvider");
            for (var i = 0; i < trustServiceProviderList.Count(); ++i)
            {
                var tspElement = trustServiceProviderList.ElementAt(i).Descendants()
                    .Where(x => x.Name.LocalName == "TSPName")
                    .FirstOrDefault();

                var tslCertificate = new TslCertificate();
                // Takes the first child of TSPName, which is whichever language variant of the
                // name comes first.
                tslCertificate.ProviderName = tspElement.Elements().First().Value;
                var tspServices = trustServiceProviderList.ElementAt(i).Descendants().Where(x => x.Name.LocalName == "TSPService");
                for (var j = 0; j < tspServices.Count(); ++j)
                {
                    tslCertificate.CertificateList.AddRange(tspServices.ElementAt(j).Descendants()
                        .Where(x => x.Name.LocalName == "X509Certificate")
                        .Select(x => new X509Certificate2(this.GetBytes(x.Value)))
                        .ToList());
                }
                tslCertificates.Add(tslCertificate);
            }
            return tslCertificates;
        }

        public bool CheckIfCertIsTslValid(X509Certificate2 cert, XDocument xml)
        {
            var tslCertificates = GetTslCertificates(xml);
            return CheckIfCertIsTslValid(cert, tslCertificates);
        }

        /// <summary>
        /// Stops at the first list certificate whose subject name string equals the certificate's
        /// issuer name string and which IsIssuedBy confirms. The names are compared as exact
        /// strings, so a differing order or spacing of RDNs does not match. An empty list gives
        /// false.
        /// </summary>
        public bool CheckIfCertIsTslValid(X509Certificate2 cert, List<TslCertificate> certificates)
        {
            var result = false;
            for (var i = 0; i < certificates.Count; ++i)
            {
                for (var j = 0; j < certificates[i].CertificateList.Count; ++j)
                {
                    if (certificates[i].CertificateList[j].SubjectName.Name.Equals(cert.IssuerName.Name)
                        && IsIssuedBy(cert, certificates[i].CertificateList[j]))
                    {
                        result = true;
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a chain for cert with only the candidate issuer added as an extra store and
        /// revocation turned off. The decision rests on where that issuer lands in the chain and on
        /// the leaf's signature status.
        /// </summary>
        private static bool IsIssuedBy(X509Certificate2 cert, X509Certificate2 issuer)
        {
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllFlags;
                chain.ChainPolicy.ExtraStore.Add(issuer);
                chain.Build(cert);
                // A certificate that the builder cannot link to any issuer gives a chain with a
                // single element.
                if (chain.ChainElements.Count < 2)
                {
                    return false;
                }
                // Comparing thumbprints makes sure the builder chose this issuer and not another
                // certificate with the same name from the system stores.
                if (!string.Equals(chain.ChainElements[1].Certificate.Thumbprint, issuer.Thumbprint, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                // Only NotSignatureValid on the leaf rejects; other leaf statuses, such as expiry,
                // do not affect the result.
                return !chain.ChainElements[0].ChainElementStatus
                    .Any(s => s.Status == X509ChainStatusFlags.NotSignatureValid);
            }
        }

        /// <summary>
        /// Parses the first child of the first NextUpdate element and reports whether that moment
        /// has passed in UTC. ToUniversalTime treats a value without an offset as local time.
        /// </summary>
        private bool XmlIsExpired(XDocument xml)
        {
            var xmlDate = DateTime.Parse(xml.Descendants()
                .Where(p => p.Name.LocalName == "NextUpdate")
                .Elements().First().Value.ToString());

            var nextUpdate = xmlDate.ToUniversalTime();

            if (DateTime.UtcNow > nextUpdate)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Splits the issuer DN on commas and "=" and takes the value of "C". For example, "CN=X,
        /// O=Y, C=DE" gives "DE". A missing C, a repeated key or a comma inside a value throws, and
        /// all of these fall back to "PL".
        /// </summary>
        private string GetSchemeTerritoryFromCertyficate(X509Certificate2 cert)
        {
            var schemeTerritoryName = "";
            try
            {
                schemeTerritoryName = cert.IssuerName.Name.Split(',')
                    .Select(x => x.Split('='))
                    .ToDictionary(x => x[0].Trim(), x => x[1].Trim())["C"];
            }
            catch
            {
                schemeTerritoryName = "PL";
            }
            return schemeTerritoryName;
        }

        /// <summary>
        /// An existing cache file is used until it expires, then it is downloaded again and
        /// overwritten. Without a cache file the list is downloaded and saved. Load and network
        /// errors reach the caller, and the old file stays in place if a refresh fails.
        /// </summary>
        private XDocument GetTslList(string tslFileName, string url)
        {
            var tempPath = Path.Combine(Path.GetTempPath(), tslFileName);
            XDocument xml = null;
            try
            {
                if (System.IO.File.Exists(tempPath))
                {
                    xml = XDocument.Load(tempPath);
                    if (XmlIsExpired(xml))
                    {
                        xml = XDocument.Load(url);
                        xml.Save(tempPath);
                    }
                }
                else
                {
                    xml = XDocument.Load(url);
                    xml.Save(tempPath);
                }
            }
            catch
            {
                throw;
            }
            return xml;
        }

        private byte[] GetBytes(string str)
        {
            // The list holds each certificate as base64 DER.
            return Convert.FromBase64String(str.Trim());
        }

        public void Dispose()
        {
        }
    }
}
