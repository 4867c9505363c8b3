/*
 * Reads X509Certificate elements out of signed XML documents and adds them to the current user's
 * AddressBook store. It also downloads root certificates from a fixed certification-authority site
 * into the Root store: two direct files plus every link scraped from an HTML list. It can also
 * look certificates up by serial number across all store names. Each install path adds a
 * certificate only when the target store does not already contain it. Download failures are
 * gathered as text and thrown as one exception at the end. A second type wraps a library
 * certificate as a display row holding its serial number, subject name, a parent id and an image
 * index set from a validation result.
 */
using Solmeren.Common;
using Solmeren.Security.Common;
using Solmeren.Security.SBXML.Verification;
using Solmeren.Common.Interfeces;
using HtmlAgilityPack;
using SBCertValidator;
using SBX509;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace Solmeren.Security.SBXML.Common
{
    public static class CertificateHelper
    {
        /// <summary>
        /// Message prefixes: the first is followed by the failing certificate's subject, the second
        /// by the inner message, so a nested failure yields both texts in one message.
        /// </summary>
        public const String CANT_INSTALL_CERT = "Nie można zarejestrować certyfikatu ";
        public const String CANT_INSTALL_CERTS = "Nie można zarejestrować certyfikatów.\r\n";

        private const String CertificateOfficeUnizeto = "UNIZETO TECHNOLOGIES S.A";
        private const String CertificateOfficeKir = "KIR S.A";
        private const String CertificateOfficeEnigma = "Enigma";
        private const String CertificateOfficeSigillum = "Sigillum";
        private const String CertificateOfficeCentrumMobiCert = "Centrum MobiCert";
        private const String CertificateOfficeSafeTechnologies = "Safe Technologies S.A.";
        /// <summary>
        /// Serves as the description in error text for the two fixed root downloads in
        /// InstallRootCertificates.
        /// </summary>
        private const String CertificateOfficeInternationOfficeCertificate = "Narodowego Centrum Certyfikacji";
        private const String CertificateOfficeEuroCert = "EuroCert sp. z o.o.";

        /// <summary>
        /// Instaluj certyfikaty które znajdują się w pliku podpisanym
        /// </summary>
        /// <param name="signedDocument"></param>
        public static void InstallCertificates(XmlDocument signedDocument)
        {
            try
            {
                // The document's certificates go to the current user's AddressBook store;
                // ReadWrite is required for Add to succeed.
                X509Store store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                var certificates = GetCertificates(signedDocument);
                foreach (var c in certificates)
                {
                    // Certificates already present are skipped, so installing from the same
                    // document twice adds nothing the second time.
                    if (!store.Certificates.Contains(c))
                    {
                        try
                        {
                            store.Add(c);
                        }
                        catch (Exception ex)
                        {
                            // Rethrown with the subject and then caught by the outer handler, so
                            // the final text is CANT_INSTALL_CERTS, CANT_INSTALL_CERT, the subject
                            // and the original message; certificates after this one are not
                            // attempted.
                            throw new Exception($"{CANT_INSTALL_CERT}{c.Subject}\r\n{ex.Message}");
                        }
                    }
                }
                store.Close();
            }
            catch (Exception ex)
            {
                // Any failure, including one from GetCertificates parsing the document, is wrapped
                // here; the original exception survives only as message text, not as
                // InnerException.
                throw new Exception(CANT_INSTALL_CERTS + ex.Message);
            }
        }

        /// <summary>
        /// Instaluj certyfikaty które znajdują się w pliku podpisanym
        /// </summary>
        /// <param name="signedFileName"></param>
        public static void InstallCertificates(string signedFileName)
        {
            try
            {
                X509Store store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                // The file overload of GetCertificates swallows load and parse errors and returns
                // an empty collection, so an unreadable file installs nothing and raises no error.
                var certificates = GetCertificates(signedFileName);
                foreach (var c in certificates)
                {
                    if (!store.Certificates.Contains(c))
                    {
                        try
                        {
                            store.Add(c);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"{CANT_INSTALL_CERT}{c.Subject}\r\n{ex.Message}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(CANT_INSTALL_CERTS + ex.Message);
            }
        }

        /// <summary>
        /// Adds one certificate to the chosen store and location unless it is already there; the
        /// finally block closes the store even when Open or Add throws.
        /// </summary>
        public static void InstallCertificate(X509Certificate2 c, StoreName storeName, StoreLocation location = StoreLocation.CurrentUser)
        {
            var store = new X509Store(storeName, location);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                if (!store.Certificates.Contains(c))
                {
                    try
                    {
                        store.Add(c);
                    }
                    catch (System.Exception ex)
                    {
                        throw new Exception($"{CANT_INSTALL_CERT}{c.Subject}\r\n{ex.Message}");
                    }
                }
            }
            finally
            {                
                store.Close();                
            }
        }

        /// <summary>
        /// Parses the downloaded bytes as a certificate; a network failure or unparsable data
        /// throws out of this method rather than producing null.
        /// </summary>
        public static X509Certificate2 DownloadCertificate(string url, IWebProxy proxy)
        {
            using (WebClient client = new WebClient() { Proxy = proxy })
            {
                var dataBytes = client.DownloadData(url);
                if (dataBytes != null)
                {
                    return new X509Certificate2(dataBytes);
                }
            }
            return null;
        }

        /// <summary>
        /// Scrapes a fixed certificate listing page: finds the element with id leftcol and takes
        /// its first ol child. For each element child of that list, the first strong child gives
        /// the description and the first a child's href gives the download path.
        /// </summary>
        private static void InstallRootCertificatesFromNCCERT(IWebProxy proxy, StoreLocation location = StoreLocation.CurrentUser)
        {
            string nccertUrl = "https://www.nccert.pl/zaswiadczenia.htm";
            string errors = String.Empty;
            using (WebClient client = new WebClient() { Proxy = proxy })
            {
                var pageData = client.DownloadString(nccertUrl);
                if (pageData.IsNotNullOrEmpty())
                {
                    HtmlDocument document = new HtmlDocument();
                    document.LoadHtml(pageData);
                    // When the leftcol element or its list is missing, the method returns without
                    // installing anything and without reporting an error.
                    var mainNode = document.GetElementbyId("leftcol");
                    if (mainNode.IsNotNull())
                    {
                        var bodyChildNode = mainNode.ChildNodes.Cast<HtmlNode>()
                            .Where(x => x.NodeType == HtmlNodeType.Element && x.Name == "ol")
                            .FirstOrDefault();
                        if (bodyChildNode.IsNotNull())
                        {
                            var innerChilds = bodyChildNode.ChildNodes.Cast<HtmlNode>()
                            .Where(x => x.NodeType == HtmlNodeType.Element);

                            foreach (var domNode in innerChilds)
                            {
                                var name = domNode.ChildNodes.Cast<HtmlNode>()
                                    .Where(x => x.NodeType == HtmlNodeType.Element && x.Name == "strong")
                                    .FirstOrDefault();

                                // An item without a strong child keeps an empty description, which
                                // then appears as empty quotes in any error text.
                                string certDescription = string.Empty;
                                if (name.IsNotNull())
                                {
                                    certDescription = name.InnerText;
                                }


                                string certificatePath = string.Empty;
                                var downloadLink = domNode.ChildNodes.Cast<HtmlNode>()
                                    .Where(x => x.NodeType == HtmlNodeType.Element && x.Name == "a")
                                    .FirstOrDefault();

                                if (downloadLink.IsNotNull())
                                {
                                    certificatePath = downloadLink.Attributes["href"].Value;
                                }
              

								// Items without a link are skipped silently.
								if (certificatePath.IsNotNullOrEmpty())
								{
                                    // A relative href is joined to the site root, which ends in a
                                    // slash; for example, the root joined with files/x.crt gives
                                    // root/files/x.crt.
                                    certificatePath = Path.Combine("https://www.nccert.pl/", certificatePath);
									// Each failure returns a text block that is appended, so one
									// bad link does not stop the rest; all collected messages are
									// thrown together once the loop ends.
									errors += InstalCertificateFromWeb(certificatePath, certDescription, proxy, String.Empty, location);
								}
							}
                            if (errors != String.Empty)
                            {
                                throw new Exception(errors);
                            }
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Installs two fixed root certificate files, then everything listed on the page. Errors
        /// from the two fixed downloads are thrown only after the page step returns; if that step
        /// throws, its exception is the one the caller sees.
        /// </summary>
        public static void InstallRootCertificates(IWebProxy proxy, StoreLocation location = StoreLocation.CurrentUser)
        {
            string errors = String.Empty;
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CZiC_Centrast_SA.crt", CertificateOfficeInternationOfficeCertificate, proxy, String.Empty, location);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/nccert.crt", CertificateOfficeInternationOfficeCertificate, proxy, String.Empty, location);
            InstallRootCertificatesFromNCCERT(proxy, location);
            if (errors != String.Empty)
            {
                throw new Exception(errors);
            }
        }


        /// <summary>
        /// Does not throw for download or install problems. It returns the passed errors text with
        /// one formatted block added on failure, or that text unchanged on success. A null download
        /// result is turned into an exception so it is reported the same way.
        /// </summary>
        private static String InstalCertificateFromWeb(string certificatePath, string certDescription, IWebProxy proxy, string errors, StoreLocation location = StoreLocation.CurrentUser)
        {
            try
            {
                X509Certificate2 cert = DownloadCertificate(certificatePath, proxy);
                if (cert != null)
                {
                    InstallCertificate(cert, StoreName.Root, location);
                }
                else
                {
                    throw new Exception($@"Nie udało się pobrać certyfikatu '{certDescription}'.");
                }
            }
            catch (System.Exception ex)
            {
                errors += String.Format("Błąd podczas instalowania certyfikatu '{0}' znajdującego się pod adresem '{1}'.\r\n{2}\r\n", certDescription, certificatePath, ex.Message);
            }
            return errors;
        }

        /// <summary>
        /// Queries every StoreName value and maps it to that store's first match; stores without a
        /// match are left out, so an unknown serial gives an empty dictionary.
        /// </summary>
        public static Dictionary<StoreName, X509Certificate2> FindCertificate(string serialNumber)
        {
            Dictionary<StoreName, X509Certificate2> result = new Dictionary<StoreName, X509Certificate2>();
            var stores = Enum.GetValues(typeof(StoreName));

            foreach (StoreName storeName in stores)
            {
                var cert = FindCertificate(serialNumber, storeName);
                if (cert != null)
                {
                    result.Add(storeName, cert);
                }
            }
            return result;
        }

        /// <summary>
        /// Walks the stores in the same order as the dictionary search, but stops at the first
        /// store that has a match.
        /// </summary>
        public static X509Certificate2 FindFirstCertificate(string serialNumber)
        {
            var stores = Enum.GetValues(typeof(StoreName));

            foreach (StoreName storeName in stores)
            {
                var cert = FindCertificate(serialNumber, storeName);
                if (cert != null)
                {
                    return cert;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the current user's store first and falls back to the local machine store only
        /// when the user store has no match. Passing false for validOnly returns matches whether or
        /// not they are valid.
        /// </summary>
        public static X509Certificate2 FindCertificate(string serialNumber, StoreName storeName)
        {
            X509Store store = new X509Store(storeName, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            // FindBySerialNumber compares against the serial written as a hexadecimal string.
            X509Certificate2Collection fcol = store.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false);
            if (fcol.Count > 0)
            {
                return fcol[0];
            }

            X509Store localMachineStore = new X509Store(storeName, StoreLocation.LocalMachine);
            localMachineStore.Open(OpenFlags.ReadOnly);

            var fcolMachine = localMachineStore.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false);
            if (fcolMachine.Count > 0)
            {
                return fcolMachine[0];
            }

            return null;
        }


        /// <summary>
        /// Pobiera listę certyfikatów ze podanego pliku podpisanego
        /// </summary>
        /// <param name="signedFileName">Pelna ścieżka do podpisanego pliku</param>
        /// <returns>Lista certyfikatów</returns>
        public static Collection<X509Certificate2> GetCertificates(string signedFileName)
        {
            // Starts empty and is returned as is when loading fails, since the empty catch
            // discards every exception from Load and parsing.
            Collection<X509Certificate2> result = new Collection<X509Certificate2>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(signedFileName);
                getCertificates(ref result, doc);
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Pobiera listę certyfikatów dla dokumentu podpisanego
        /// </summary>
        /// <param name="signedDocument">Dokument podpisany</param>
        /// <returns>Lista certyfikatów</returns>
        public static Collection<X509Certificate2> GetCertificates(XmlDocument signedDocument)
        {
            Collection<X509Certificate2> result = new Collection<X509Certificate2>();
            // Unlike the file overload, errors from parsing or Base64 decoding propagate to the
            // caller.
            getCertificates(ref result, signedDocument);
            return result;
        }

        /// <summary>
        /// Pobiera listę certyfikatów podpisu z przekazango dokumentu
        /// </summary>
        /// <param name="certificates">Kontener na certyfikaty</param>
        /// <param name="doc">Podpisany dokument</param>
        private static void getCertificates(ref Collection<X509Certificate2> certificates, XmlDocument doc)
        {
            // The document is serialized and reparsed, then matched on local name only, so
            // X509Certificate elements in any namespace and at any depth are taken in document
            // order.
            var elements = XElement.Parse(doc.OuterXml).DescendantsAndSelf().Where(xe => xe.Name.LocalName == "X509Certificate");
            foreach (var element in elements)
            {
                // Each element's text is Base64-decoded into certificate bytes; a certificate that
                // appears twice in the document is added twice.
                certificates.Add(new X509Certificate2(Convert.FromBase64String(element.Value)));
            }
        }
    }

    /// <summary>
    /// Wraps a library certificate as a row for a certificate path view; the certificate is fixed
    /// at construction, while Parent is a freely settable string.
    /// </summary>
    public sealed class CertificatePathTreeNode
    {
        private TElX509Certificate m_Certificate;
        /// <summary>
        /// 0 means valid and 1 means invalid, as set by SetValidationFlag; a new node starts at 0.
        /// </summary>
        int imageIndex = 0;

        public TElX509Certificate GetCertificate()
        {
            return m_Certificate;
        }

        public int ImageIndex
        {
            get
            {
                return imageIndex;
            }
        }

        /// <summary>
        /// Zwraca nr seryjny jako ID certyfikatu
        /// </summary>
        [DisplayName("Numer seryjny")]
        public string Id
        {
            get
            {
                if (m_Certificate != null)
                {
                    // Serial bytes are rendered as dash-separated hex pairs; for example, bytes
                    // 0x01 and 0xAB give 01-AB.
                    return System.BitConverter.ToString(m_Certificate.SerialNumber);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Zwraca nazwę podmiotu, dla którego wydano certyfikat
        /// </summary>
        [DisplayName("Wydany dla")]
        public string CommonName
        {
            get
            {
                if (m_Certificate != null)
                {
                    // Returns the subject's common name.
                    return m_Certificate.SubjectName.CommonName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Zwraca ID Certyfikatu który podpisał certyfikat.
        /// </summary>
        [DisplayName("Rodzic")]
        public string Parent { get; set; }

        public CertificatePathTreeNode(TElX509Certificate cert)
        {
            m_Certificate = cert;
        }

        public void SetValidationFlag(bool isValid)
        {
            // Maps the validation result to the image index: true gives 0 and false gives 1.
            imageIndex = isValid ? 0 : 1;
        }

        /// <summary>
        /// Returns true only when the validator reports cvOk; any other validity or any exception
        /// gives false, and the reason code is discarded.
        /// </summary>
        public static bool ValidateCertificate(TElX509Certificate cert)
        {
            try
            {
                TElX509CertificateValidator certVal = getCertificateValidator();

                // Starts as cvInvalid, so if Validate leaves it unchanged the result is false.
                TSBCertificateValidity cv = TSBCertificateValidity.cvInvalid;
                int validityReason = 0;

                certVal.Validate(cert, ref cv, ref validityReason);
                if (cv == TSBCertificateValidity.cvOk)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Builds a new validator on every call with CRL and OCSP checks turned off, so the outcome
        /// does not depend on revocation responses.
        /// </summary>
        private static TElX509CertificateValidator getCertificateValidator()
        {
            TElX509CertificateValidator certVal = new TElX509CertificateValidator
            {

                CheckCRL = false,//bool sprawdzanie listy zerwanych certyfikatów
                CheckOCSP = false, //bool sprawdzanie OCSP
                MandatoryCRLCheck = false, //bool wymagane sprawdzenie CRL
                MandatoryOCSPCheck = false, //bool wymagane sprawdzenie OSCP
            };
            return certVal;
        }
    }

}
