/*
 * Persists SignSettings to an XML file and rebuilds it from one. SaveSettings writes one child
 * element per property under a SignSettings root, with enums as integers and the certificate as
 * base64 of its encoded buffer. GetSettings reads the same names back through GetElementValue,
 * which turns an empty or absent element into the type's default. The certificate from the file is
 * not kept as is: it is matched by serial number and expiry against the current user's MY store
 * and then AddressBook, and only the store's copy is assigned.
 */
using System;
using System.Xml.Linq;
using CommonShared;
using SBWinCertStorage;
using SBX509;

namespace Solmeren.Security.SBXML.Signing
{
    public static class SignSettingsExtensions
    {
        public const string FILENAME = "SignSettings.xml";

        /// <summary>
        /// Returns null when the file does not exist; a malformed file makes XElement.Load throw.
        /// </summary>
        public static SignSettings GetSettings(string filePath)
        {
            if (filePath.FileExists())
            {
                XElement xElement = XElement.Load(filePath);

                // DocumentDate is read first because the only public constructor needs it. A
                // missing element gives default(DateTime), which still passes through the
                // UTC-converting setter.
                var settings = new SignSettings(GetElementValue<DateTime>(xElement, "DocumentDate"));

                var certificateBuffer = GetElementValue<byte[]>(xElement, "Certificate");
                // An absent or empty Certificate element leaves Certificate null. So does a stored
                // certificate that neither store holds, because the lookup result is assigned even
                // when it is null.
                if (certificateBuffer.IsNotNull() && certificateBuffer.Length > 0)
                {
                    // Initialize runs before the certificate object is created and loaded; here it
                    // is called without checking Initialized.
                    SigningController.Initialize();
                    var certificate = new TElX509Certificate();
                    certificate.LoadFromBuffer(certificateBuffer);

                    settings.Certificate = GetCertificateFromStorage(certificate);
                }

                // Enum values come back from their integer text, so an element holding 4 becomes
                // the XadesType member whose numeric value is 4.
                settings.XAdESType = GetElementValue<XadesType>(xElement, "XAdESType");
                settings.CommitmentTypeIndication = GetElementValue<CommitmentTypeIndication>(xElement, "CommitmentTypeIndication");
                settings.HashType = GetElementValue<HashType>(xElement, "HashType");
                // Strings saved as null or empty both come back as null: AddElement writes an
                // empty element, and GetElementValue returns default for empty text.
                settings.FileName = GetElementValue<string>(xElement, "FileName");
                settings.CounterSignedOption = GetElementValue<bool>(xElement, "CounterSignedOption");

                settings.ProxyHost = GetElementValue<string>(xElement, "ProxyHost");
                settings.ProxyPort = GetElementValue<int>(xElement, "ProxyPort");
                settings.ProxyUserName = GetElementValue<string>(xElement, "ProxyUserName");
                settings.ProxyPassword = GetElementValue<string>(xElement, "ProxyPassword");
                settings.ProxyUse = GetElementValue<bool>(xElement, "ProxyUse");
                settings.TsaUrl = GetElementValue<string>(xElement, "TsaUrl");
                settings.TsaCertificateSerial = GetElementValue<string>(xElement, "TsaCertificateSerial");

                settings.CountryName = GetElementValue<string>(xElement, "CountryName");
                settings.City = GetElementValue<string>(xElement, "City");
                settings.PostalCode = GetElementValue<string>(xElement, "PostalCode");
                settings.State = GetElementValue<string>(xElement, "State");
                settings.SignerRole = GetElementValue<string>(xElement, "SignerRole");

                settings.UseEnvelopedTransform = GetElementValue<bool>(xElement, "UseEnvelopedTransform");
                settings.AddAttachmentReferences = GetElementValue<bool>(xElement, "AddAttachmentReferences");
                settings.QualifiedOnly = GetElementValue<bool>(xElement, "QualifiedOnly");
                settings.FirstCounterSignOption = GetElementValue<CounterSignOption>(xElement, "FirstCounterSignOption");

                return settings;
            }

            return null;
        }

        private static TElX509Certificate GetCertificateFromStorage(TElX509Certificate tempCert)
        {
            // The personal MY store is searched first, and AddressBook only when MY yields
            // nothing.
            var resultCert = GetCertificateFromStorage(tempCert, "MY");

            return resultCert ?? GetCertificateFromStorage(tempCert, "AddressBook");
        }

        private static TElX509Certificate GetCertificateFromStorage(TElX509Certificate tempCert, string storageName)
        {
            if (tempCert.IsNotNull())
            {
                var myWinCertStorage = new TElWinCertStorage();
                // Opens the named system store of the current user.
                myWinCertStorage.StorageType = TSBStorageType.stSystem;
                myWinCertStorage.AccessType = TSBStorageAccessType.atCurrentUser;
                myWinCertStorage.SystemStores.Text = storageName;

                for (int i = 0; i < myWinCertStorage.Count; i++)
                {
                    var certificate = myWinCertStorage.get_Certificates(i);
                    if (certificate != null)
                    {
                        // An exception while comparing one store entry is swallowed, and the scan
                        // moves on to the next entry.
                        try
                        {
                            // Serial numbers are compared as hyphenated hex strings (bytes 01 A2
                            // become "01-A2"), and the ValidTo values must also be equal before a
                            // store certificate is returned.
                            string sn1 = BitConverter.ToString(tempCert.SerialNumber);
                            string sn2 = BitConverter.ToString(certificate.SerialNumber);

                            if (sn1 == sn2 && certificate.ValidTo == tempCert.ValidTo)
                            {
                                return certificate;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Does nothing for null settings; otherwise it overwrites filePath with a freshly built
        /// document.
        /// </summary>
        public static void SaveSettings(this SignSettings settings, string filePath)
        {
            if (settings.IsNotNull())
            {
                XElement xElement = new XElement("SignSettings");

                if (settings.Certificate.IsNotNull())
                {
                    Byte[] certificateBuffer = null;
                    // The encoded certificate is stored as base64 text, which
                    // GetElementValue<byte[]> decodes back to bytes.
                    settings.Certificate.SaveToBuffer(out certificateBuffer);
                    if (certificateBuffer.IsNotNull())
                    {
                        xElement.AddElement("Certificate", Convert.ToBase64String(certificateBuffer));
                    }
                }

                // Enums are written as integers so that GetElementValue can rebuild them with
                // Enum.ToObject.
                xElement.AddElement("XAdESType", (int)settings.XAdESType);
                xElement.AddElement("CommitmentTypeIndication", (int)settings.CommitmentTypeIndication);
                xElement.AddElement("HashType", (int)settings.HashType);
                xElement.AddElement("FileName", settings.FileName);
                xElement.AddElement("CounterSignedOption", settings.CounterSignedOption);
                // DocumentDate is already UTC through its setter, and XElement writes it in XML
                // date format.
                xElement.AddElement("DocumentDate", settings.DocumentDate);

                xElement.AddElement("ProxyHost", settings.ProxyHost);
                xElement.AddElement("ProxyPort", settings.ProxyPort);
                xElement.AddElement("ProxyUserName", settings.ProxyUserName);
                xElement.AddElement("ProxyPassword", settings.ProxyPassword);
                xElement.AddElement("ProxyUse", settings.ProxyUse);
                xElement.AddElement("TsaUrl", settings.TsaUrl);
                xElement.AddElement("TsaCertificateSerial", settings.TsaCertificateSerial);

                xElement.AddElement("CountryName", settings.CountryName);
                xElement.AddElement("City", settings.City);
                xElement.AddElement("PostalCode", settings.PostalCode);
                xElement.AddElement("State", settings.State);
                xElement.AddElement("SignerRole", settings.SignerRole);

                xElement.AddElement("UseEnvelopedTransform", settings.UseEnvelopedTransform);
                xElement.AddElement("AddAttachmentReferences", settings.AddAttachmentReferences);
                xElement.AddElement("QualifiedOnly", settings.QualifiedOnly);
                xElement.AddElement("FirstCounterSignOption", (int)settings.FirstCounterSignOption);

                xElement.Save(filePath);
            }
        }

        /// <summary>
        /// Converts one child element's trimmed text to T: byte arrays via base64, enums via their
        /// integer value, and everything else via Convert.ChangeType with the current culture. A
        /// null element, a missing child or empty text gives default(T). Text that does not parse
        /// throws; for example, a non-numeric enum value makes Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        private static T GetElementValue<T>(this XElement e, string localName)
        {
            if (e.IsNotNull())
            {
                var xe = e.Element(localName);
                if (xe.IsNotNull())
                {
                    string value = xe.Value;
                    if (value.IsNotNullOrEmpty())
                    {
                        if (typeof(T) == typeof(Byte[]))
                        {
                            Byte[] result = Convert.FromBase64String(value.Trim());

                            // ChangeType passes the array, which is already of the requested type,
                            // through unchanged so it can be cast to T.
                            return (T)Convert.ChangeType(result, typeof(T));
                        }

                        if (typeof(T).IsEnum)
                        {
                            var id = Convert.ToInt32(value.Trim());

                            return (T)Enum.ToObject(typeof(T), id);
                        }

                        return (T)Convert.ChangeType(value.Trim(), typeof(T));
                    }
                }
            }

            return default(T);
        }

        /// <summary>
        /// A null value yields an empty element rather than no element, so each call leaves its
        /// named element in the file.
        /// </summary>
        private static void AddElement(this XElement e, string localName, object value)
        {
            var xe = new XElement(localName);
            if (value.IsNotNull())
            {
                xe.Add(value);
            }

            e.Add(xe);
        }
    }
}
