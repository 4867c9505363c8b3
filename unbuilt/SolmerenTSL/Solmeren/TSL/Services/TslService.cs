using Solmeren.TSL.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;
using System.IO;

namespace Solmeren.TSL.Services
{
    public class TslService : IDisposable
    {
        public string TSL_LIST_NAME { get { return @"tls-tl-mp.xml"; } }
        public string TSL_LIST_URL { get { return @"https://ec.europa.eu/information_society/policy/esignature/trusted-list/tl-mp.xml"; } }

        /// <summary>
        /// 0. ew. pobranie z pliku lokalnego.
        /// 1. wczytuje i zwraca liste w formacie xml, pobrana z serwera.
        /// </summary>
        /// <param name="tslFileName">nazwa pliku.</param>
        /// <param name="url">url do listy.</param>
        /// <returns></returns>
        public XDocument GetTslXmlList(string tslFileName, string url)
        {
            return GetTslList(tslFileName, url);
        }


        /// <summary>
        /// Sprawdza scheme territory na podstawie certyfikatu i pobiera plik tslXmlList z serwera.
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public XDocument GetTslXmlListBySchemeTerritory(X509Certificate2 cert, string url)
        {
            var schemeTerritoryName = GetSchemeTerritoryFromCertyficate(cert);
            var tslXmlListName = string.Format("{0}_{1}.xml", TSL_LIST_NAME.Replace(".xml", ""), schemeTerritoryName);
            return GetTslList(tslXmlListName, url);
        }

        /// <summary>
        /// Sprawdza scheme territory i pobiera plik tslXmlList z serwera.
        /// </summary>
        /// <param name="schemeTerritory"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public XDocument GetTslXmlListBySchemeTerritory(string schemeTerritory, string url)
        {
            var tslXmlListName = string.Format("{0}_{1}.xml", TSL_LIST_NAME.Replace(".xml", ""), schemeTerritory);
            return GetTslList(tslXmlListName, url);
        }

        /// <summary>
        /// 1. Ze zmiennej cert pobiera wlasciwosc SchemeTerritory
        /// 2. Sprawdza lokalizacje dla schemeTerritory, z=listy pobranej z serwera 
        ///    world-wide-web. 
        ///    np.: <SchemeTerritory>PL</SchemeTerritory>
        /// w tym celu wczytuje plik tslXmlList, wyszukuje listy z info = schemeTerritory
        /// i wyszukuje do tego wezła lokalizacji
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        public string GetUrlForChosenList(X509Certificate2 cert, XDocument xml)
        {
            var schemeTerritoryName = GetSchemeTerritoryFromCertyficate(cert);
            return GetUrlForChosenList(schemeTerritoryName, xml);
        }

        /// <summary>
        /// Zwraca link do listy
        /// </summary>
        /// <param name="schemeTerritoryName"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        public string GetUrlForChosenList(string schemeTerritoryName, XDocument xml)
        {
            var locationValue = "";
            var otherTSLPointer = xml.Descendants().Where(p => p.Name.LocalName == "OtherTSLPointer");
            for (var i = 0; i < otherTSLPointer.Count(); i++)
            {
                var additionalInfo = otherTSLPointer.ElementAt(i).Elements()
                    .Where(p => p.Name.LocalName == "AdditionalInformation");
                var schemeTerritory = additionalInfo.Descendants()
                    .Where(p => p.Name.LocalName == "SchemeTerritory");
                var mimeType = otherTSLPointer.ElementAt(i).Descendants()
                    .Where(p => p.Name.LocalName == "MimeType").FirstOrDefault();
                if (schemeTerritory.SingleOrDefault().Value.Equals(schemeTerritoryName)
                    && (mimeType == null || !mimeType.Value.Contains("pdf")))
                {
                    locationValue = otherTSLPointer.ElementAt(i).Elements()
                        .SingleOrDefault(p => p.Name.LocalName == "TSLLocation").Value;
                    break;
                }
            }
            return locationValue;
        }

        /// <summary>
        /// Zwraca liste certyfikatów wyciągnietą z listy xml
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public List<TslCertificate> GetTslCertificates(XDocument xml)
        {
            var certificates = new List<TslCertificate>();
            var tspElements = xml.Descendants().Where((p) => p.Name.LocalName == "TrustServiceProvider");
            for (var i = 0; i < tspElements.Count(); i++)
            {
                var tspNameElements = tspElements.ElementAt(i).Descendants().Where((x) => x.Name.LocalName == "TSPName")
                                                .FirstOrDefault();
                var newTslCert = new TslCertificate();
                newTslCert.ProviderName = tspNameElements.Elements().First().Value;

                var tspServices = tspElements.ElementAt(i).Descendants().Where((x) => x.Name.LocalName == "TSPService");
                for (var j = 0; j < tspServices.Count(); j++)
                {
                    newTslCert.CertificateList.AddRange(tspServices.ElementAt(j).Descendants().Where((x) => x.Name.LocalName == "X509Certificate")
                                    .Select((x) => new X509Certificate2(GetBytes(x.Value))).ToList());
                }

                certificates.Add(newTslCert);
            }
            return certificates;
        }

        /// <summary>
        /// Sprawdza i zwraca true / false czy przekazany certyfikat jest zaufany
        /// lub nie przez TSL certificate list
        /// </summary>
        /// <param name="cert">certytikat przekazany do sprawdzenia</param>
        /// <param name="xml">plik xml z listą</param>
        /// <returns></returns>
        public bool CheckIfCertIsTslValid(X509Certificate2 cert, XDocument xml)
        {
            var certificates = GetTslCertificates(xml);
            return CheckIfCertIsTslValid(cert, certificates);
        }

        /// <summary>
        /// Sprawdza i zwraca true / false czy przekazany certyfikat jest zaufany
        /// lub nie przez TSL certificate list
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="certificates"></param>
        /// <returns></returns>
        public bool CheckIfCertIsTslValid(X509Certificate2 cert, List<TslCertificate> certificates)
        {
            var result = false;
            for (var i = 0; i < certificates.Count; i++)
            {
                for (var j = 0; j < certificates[i].CertificateList.Count; j++)
                {
                    if (certificates[i].CertificateList[j].SubjectName.Name
                        .Equals(cert.IssuerName.Name) && IsIssuedBy(cert, certificates[i].CertificateList[j]))
                    {
                        result = true;
                        return result;
                    }
                }
            }
            return result;
        }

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
        /// Sprawdza czy lista wygasła
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        private bool XmlIsExpired(XDocument xml)
        {
            var nextUpdateElements = xml.Descendants().Where((p) => p.Name.LocalName == "NextUpdate");
            var date = DateTime.Parse(nextUpdateElements.Elements().First().Value.ToString());
            var dateLocal = date.ToUniversalTime();
            var dateUtc = DateTime.UtcNow;
            if (dateUtc > dateLocal)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pobiera tylko dwuliterowy kod państwa z certyfikatu
        /// </summary>
        /// <param name="cert"></param>
        /// <returns></returns>
        private string GetSchemeTerritoryFromCertyficate(X509Certificate2 cert)
        {
            string schemeTerritoryName = "";
            try
            {
                var dictionary = cert.IssuerName.Name
                    .Split(',').Select(x => x.Split('='))
                    .ToDictionary(x => x[0].Trim(), x => x[1].Trim());

                schemeTerritoryName = dictionary["C"];
            }
            catch
            {
                schemeTerritoryName = "PL";
            }

            return schemeTerritoryName;
        }

        /// <summary>
        /// 1. Sprawdza czy plik tslList istnieje w Tempie
        /// 1.1 jeżeli istnieje wczytuje go, a gdy lista wygasła pobiera aktualną z serwera i zapisuje do Temp
        /// 1.2 w przeciwnym wypadku pobiera liste TSL z serwera, zapisuje do Temp 
        /// 2. Zwraca XmlDocument listy TSL
        /// </summary>
        /// <returns></returns>
        private XDocument GetTslList(string tslFileName, string url)
        {
            var tslPath = Path.Combine(Path.GetTempPath(), tslFileName);
            XDocument tslDocument = null;
            try
            {
                if (File.Exists(tslPath))
                {
                    tslDocument = XDocument.Load(tslPath);
                    if (XmlIsExpired(tslDocument))
                    {
                        //pliku wygasł, trzeba pobrać aktualny
                        tslDocument = XDocument.Load(url);
                        tslDocument.Save(tslPath);
                    }
                }
                else//pobranie xml-a z tls i zapisanie na dysk
                {
                    tslDocument = XDocument.Load(url);
                    tslDocument.Save(tslPath);
                }
            }
            catch
            {
                //blad przy pobieraniu listy tsl
                throw;
            }
            return tslDocument;
        }

        /// <summary>
        /// Zamienia tekst base64 na tablicę bajtów.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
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
