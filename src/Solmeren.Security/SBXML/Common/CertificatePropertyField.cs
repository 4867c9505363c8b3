/*
 * Turns parts of an X.509 certificate into display text with Polish captions: issuer and subject
 * names, key usage, extended key usage, authority key identifier, basic constraints, certificate
 * policies, CRL distribution points and general names. Most builders grow a string piece by piece
 * and join the pieces through AddSt, which drops empty parts and collapses doubled CRLF pairs.
 * Byte arrays are rendered through BuildHexString. General names are gathered into one shared
 * Hashtable by GetGeneralName and AddValue, so names of one kind merge into a single
 * comma-separated entry, and GetHashTableText turns that table into "label = value" lines.
 * Instances of the class only carry a name, value, type and data string, all set once in the
 * constructor.
 */
using System;
using System.Collections;
using System.Text;

using SBConstants;
using SBRDN;
using SBStrUtils;
using SBUtils;
using SBX509Ext;

using static SBConstants.__Global;
using static SBStrUtils.__Global;
using static SBUtils.__Global;

namespace Solmeren.Security.SBXML.Common
{
    /// <summary>
    /// All four instance values are set only by the constructor, since the property setters are
    /// private; the static members never touch instance state.
    /// </summary>
    public sealed class CertificatePropertyField
    {
        public const string STANDARD_FIELD = "Pola standardowe";
        public const string CRITICAL_EXTENSION_FIELD = "Rozszerzenia krytyczne";
        public const string NONCRITICAL_EXTENSION_FIELD = "Rozszerzenia niekrytyczne";
        public const string PROPERTY_FIELD = "Właściwości";

        /// <summary>
        /// Reason codes tested by GetDistributionPointValue. Although they are powers of two, each
        /// is matched as a whole element of a point's ReasonFlags collection, not as a bit of one
        /// mask.
        /// </summary>
        private const short RDFUnspecified = 1;
        private const short RDFKeyCompromise = 2;
        private const short RDFCACompromise = 4;
        private const short RDFAffiliationChanged = 8;
        private const short RDFSuperseded = 16;
        private const short RDFCessationOfOperation = 32;
        private const short RDFCertificateHold = 64;
        private const short RDFObsolete1 = 128;
        private const short RDFRemoveFromCRL = 256;
        private const short RDFPrivilegeWithdrawn = 512;
        private const short RDFAACompromise = 1024;

        /// <summary>
        /// Integer algorithm codes that GetEncryptionAlghorithm switches on. Codes 13 and 14 have
        /// no constant here, so those values fall to its default label.
        /// </summary>
        private static class TELX509PublicKeyAlgorithm
        {
            public const int TELX509PublicKeyAlgorithmRSA = 0;
            public const int TELX509PublicKeyAlgorithmMD2RSA = 1;
            public const int TELX509PublicKeyAlgorithmMD5RSA = 2;
            public const int TELX509PublicKeyAlgorithmSHA1RSA = 3;
            public const int TELX509PublicKeyAlgorithmDSA = 4;
            public const int TELX509PublicKeyAlgorithmDSAWithSHA1 = 5;
            public const int TELX509PublicKeyAlgorithmDH = 6;
            public const int TELX509PublicKeyAlgorithmSHA224RSA = 7;
            public const int TELX509PublicKeyAlgorithmSHA256RSA = 8;
            public const int TELX509PublicKeyAlgorithmSHA384RSA = 9;
            public const int TELX509PublicKeyAlgorithmSHA512RSA = 10;
            public const int TELX509PublicKeyAlgorithmRSAPSS = 11;
            public const int TELX509PublicKeyAlgorithmRSAOAEP = 12;
            public const int TELX509PublicKeyAlgorithmSHA1ECDSA = 15;
            public const int TELX509PublicKeyAlgorithmECDSA = 16;
            public const int TELX509PublicKeyAlgorithmSHA224ECDSA = 17;
            public const int TELX509PublicKeyAlgorithmSHA256ECDSA = 18;
            public const int TELX509PublicKeyAlgorithmSHA384ECDSA = 19;
            public const int TELX509PublicKeyAlgorithmSHA512ECDSA = 20;
            public const int TELX509PublicKeyAlgorithmEC = 21;
            public const int TELX509PublicKeyAlgorithmSpecifiedECDSA = 22;
        }

        /// <summary>
        /// Kept apart from the three public properties and read only through GetData.
        /// </summary>
        private string m_Data;

        public string Name
        {
            get;
            private set;
        }

        public string Value
        {
            get;
            private set;
        }

        public string Type
        {
            get;
            private set;
        }

        public string GetData()
        {
            return m_Data;
        }

        public CertificatePropertyField(string name, string value, string type, string data)
        {
            this.Name = name;
            this.Value = value;
            this.Type = type;
            this.m_Data = data;
        }

        /// <summary>
        /// Strips every space, writes the characters back in pairs with one space after each pair,
        /// and lowercases the result. For "AB CD E" the stripped text is "ABCDE"; the counter j
        /// alternates 0, 1, so a space follows B and D, giving "ab cd e". An even length such as
        /// "ABCD" ends with a trailing space: "ab cd ".
        /// </summary>
        public static string FormatBinaryString(string s)
        {
            string Result = string.Empty;
            string t = s.Replace(" ", string.Empty);
            int j = 0;
            foreach (var i in t)
            {
                Result += i;

                // j is 1 after the first character of a pair, so the second character adds the
                // space and restarts the pair.
                if (j > 0)
                {
                    Result += " ";
                    j = 0;
                }
                else
                {
                    j++;
                }

            }

            return Result.ToLower();
        }

        /// <summary>
        /// Gives the same text as GetSubjectAltNameValue: the names as "label = value" lines from
        /// GetGeneralNames.
        /// </summary>
        public static string GetIssuerAlternativeNameValue(TElAlternativeNameExtension Ext)
        {
            return GetGeneralNames(Ext.Content, "");
        }

        /// <summary>
        /// The issuer common name, a blank line, then one captioned line per issuer RDN entry from
        /// GetRndText.
        /// </summary>
        public static string GetIssuerData(SBX509.TElX509Certificate cert)
        {
            string Issuer = cert.IssuerName.CommonName + "\r\n\r\n";
            Issuer += GetRndText(cert.IssuerRDN);
            return Issuer;
        }

        /// <summary>
        /// Same layout as GetIssuerData, built from the subject name and the subject RDN.
        /// </summary>
        public static string GetSubjectData(SBX509.TElX509Certificate cert)
        {
            string Subject = cert.SubjectName.CommonName + "\r\n\r\n";
            Subject += GetRndText(cert.SubjectRDN);
            return Subject;
        }

        /// <summary>
        /// Compares the OID bytes against each known attribute in turn and returns at the first
        /// match. Any other OID gets the generic "Pole" caption, so the result is never empty.
        /// </summary>
        public static string GetStringByOID(byte[] oid)
        {
            if (CompareContent(oid, SB_CERT_OID_COMMON_NAME))
            {
                return "Nazwa powszechna";
            }
            else if (CompareContent(oid, SB_CERT_OID_COUNTRY))
            {
                return "Kraj";
            }
            else if (CompareContent(oid, SB_CERT_OID_LOCALITY))
            {
                return "Lokalizacja";
            }
            else if (CompareContent(oid, SB_CERT_OID_STATE_OR_PROVINCE))
            {
                return "Region lub województwo";
            }
            else if (CompareContent(oid, SB_CERT_OID_ORGANIZATION))
            {
                return "Organizacja";
            }
            else if (CompareContent(oid, SB_CERT_OID_ORGANIZATION_UNIT))
            {
                return "Jednostka organizacyjna";
            }
            else if (CompareContent(oid, SB_CERT_OID_EMAIL))
            {
                return "Adres e-mail";
            }
            else if (CompareContent(oid, SB_CERT_OID_SERIAL_NUMBER))
            {
                return "Numer seryjny";
            }
            else if (CompareContent(oid, SB_CERT_OID_OWNER))
            {
                return "Własciciel";
            }
            else if (CompareContent(oid, SB_CERT_OID_GIVEN_NAME))
            {
                return "Imię";
            }
            else if (CompareContent(oid, SB_CERT_OID_POSTAL_ADDRESS))
            {
                return "Poczta";
            }
            else if (CompareContent(oid, SB_CERT_OID_POSTAL_CODE))
            {
                return "Kod pocztowy";
            }
            else if (CompareContent(oid, SB_CERT_OID_PSEUDONYM))
            {
                return "Pseudonim";
            }
            else if (CompareContent(oid, SB_CERT_OID_STREET_ADDRESS))
            {
                return "Ulica";
            }
            else if (CompareContent(oid, SB_CERT_OID_SURNAME))
            {
                return "Nazwisko";
            }
            else if (CompareContent(oid, SB_CERT_OID_TELEPHONE_NUMBER))
            {
                return "Telefon";
            }
            else if (CompareContent(oid, SB_CERT_OID_TELEX_NUMBER))
            {
                return "Telex";
            }
            else if (CompareContent(oid, SB_CERT_OID_TITLE))
            {
                return "Tytuł";
            }
            else if (CompareContent(oid, SB_CERT_OID_MEMBER))
            {
                return "Członkostwo";
            }
            else if (CompareContent(oid, SB_CERT_OID_INITIALS))
            {
                return "Inicjały";
            }
            else if (CompareContent(oid, SB_CERT_OID_DESCRIPTION))
            {
                return "Opis";
            }
            else if (CompareContent(oid, SB_CERT_OID_BUSINESS_CATEGORY))
            {
                return "Kategoria biznesowa";
            }
            return "Pole";
        }

        /// <summary>
        /// Writes one line per RDN entry: the caption from GetStringByOID, ": ", the value bytes
        /// decoded as UTF-8, then "&lt;br&gt;" when html is true or CRLF otherwise. An empty RDN
        /// gives "". Unlike GetRDNValue, the values here are decoded text, not hex.
        /// </summary>
        public static string GetRndText(TElRelativeDistinguishedName Data, bool html = false)
        {
            string Result;

            int I;
            string Value;
            string Text;

            Result = string.Empty;
            for (I = 0; I <= Data.Count - 1; I++)
            {
                var oid = Data.get_OIDs(I);
                Value = Encoding.UTF8.GetString(Data.get_Values(I));
                Text = GetStringByOID(oid);
                Result = Result + Text + ": " + Value + (html ? "<br>" : "\r\n");
            }

            return Result;
        }

        /// <summary>
        /// Appends a caption and its code for each set flag, each followed by ", ", then cuts the
        /// last two characters. With DigitalSignature and KeyEncipherment set, the result is
        /// "Podpis elektroniczny (80), Szyfrowanie klucza (20)". With no flag set, it is "".
        /// </summary>
        public static string GetKeyUsageValue(TElKeyUsageExtension Ext)
        {
            string Result = null;

            Result = string.Empty;
            if (Ext.DigitalSignature)
                Result = Result + "Podpis elektroniczny (80), ";
            if (Ext.NonRepudiation)
                Result = Result + "Weryfikacja tożsamości (40), ";
            if (Ext.KeyEncipherment)
                Result = Result + "Szyfrowanie klucza (20), ";
            if (Ext.DataEncipherment)
                Result = Result + "Szyfrowanie danych (10), ";
            if (Ext.KeyAgreement)
                Result = Result + "Akceptowanie kluczy (08), ";
            if (Ext.KeyCertSign)
                Result = Result + "Podpisywanie certyfikatów (04), ";
            if (Ext.CRLSign)
                Result = Result + "Podpisywanie listy CRL (02), ";
            if (Ext.EncipherOnly)
                Result = Result + "Tylko szyfrowanie (01), ";
            if (Ext.DecipherOnly)
                Result = Result + "Tylko deszyfrowanie (00), ";

            // Result only ever holds whole "caption, " pieces, so any non-empty value is longer
            // than two characters and the cut removes exactly the final separator.
            if (Result.Length > 2)
            {
                return Result.Substring(0, Result.Length - 2);
            }
            return string.Empty;

        }

        /// <summary>
        /// Follows the same pattern as GetKeyUsageValue for the standard purposes. After them comes
        /// one "Inne metody użycia: " prefix, followed by the bytes of each custom usage in hex.
        /// </summary>
        public static string GetExtendedKeyUsageValue(TElExtendedKeyUsageExtension Ext)
        {
            string OIDStr = OIDToStr(Ext.OID);

            string Result = string.Empty;
            if (Ext.ServerAuthentication)
                Result = Result + "Autentykacja serwera (1.3.6.1.5.5.7.3.1), ";
            if (Ext.ClientAuthentication)
                Result = Result + "Autentykacja klienta (1.3.6.1.5.5.7.3.2), ";
            if (Ext.CodeSigning)
                Result = Result + "Podpisywanie kodu (1.3.6.1.5.5.7.3.3), ";
            if (Ext.EmailProtection)
                Result = Result + "Zabezpieczenie poczty e-mail (1.3.6.1.5.5.7.3.4), ";
            if (Ext.TimeStamping)
                Result = Result + "Znakowanie czasem (1.3.6.1.5.5.7.3.8), ";
            if (Ext.CustomUsageCount > 0)
            {
                Result = Result + "Inne metody użycia: ";
                for (int I = 0; I <= Ext.CustomUsageCount - 1; I++)
                {
                    // BuildHexString already ends with a space, so bytes {0x0A, 0xFF} appear as "a
                    // ff , " before the next entry.
                    Result = Result + BuildHexString(Ext.get_CustomUsages(I)) + ", ";
                }
            }

            if (Result.Length > 2)
            {
                return Result.Substring(0, Result.Length - 2);
            }
            return string.Empty;
        }

        /// <summary>
        /// Joins St and AddSt with Separator. It returns St when AddSt is null or empty, returns
        /// AddSt alone when St is empty, and turns a null result into "". ("a", "b", ", ") gives
        /// "a, b", and ("", "b", ", ") gives "b". The final replace runs over the whole joined
        /// text, St included, in one non-overlapping pass, so two CRLF pairs become one, but three
        /// become two.
        /// </summary>
        public static string AddSt(string St, string AddSt, string Separator)
        {
            string Result = "";
            if (St != "")
            {
                Result = St + Separator + AddSt;
            }
            else
            {
                Result = AddSt;
            }

            // This check comes after the join so that it overrides it: ("a", null, ", ") first
            // builds "a, " and is then reset to "a".
            if (AddSt == "" | AddSt == null)
            {
                Result = St;
            }

            // Reached as null only when St is null and AddSt is null or empty; the replace below
            // then works on "".
            if (Result == null)
            {
                Result = "";
            }

            // Usuniecie nadmiarowego BR
            Result = Result.Replace("\r\n\r\n", "\r\n");

            return Result;
        }

        /// <summary>
        /// Writes each byte as lowercase hex with no zero padding, followed by one space: {0x0A,
        /// 0xFF} gives "a ff ". Null and empty arrays both give "".
        /// </summary>
        public static string BuildHexString(byte[] St)
        {
            if (St == null)
            {
                return "";
            }

            int I;
            string Result = "";
            for (I = 0; I <= St.Length - 1; I++)
            {
                Result = Result + St[I].ToString("x") + " ";
            }

            return Result;
        }

        /// <summary>
        /// Maps an algorithm code from the nested constants to a display label. Any code not
        /// listed, including negative values, yields "Nieznany".
        /// </summary>
        public static string GetEncryptionAlghorithm(int Algorithm)
        {
            string Result = null;

            switch (Algorithm)
            {
                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmRSA:
                    {
                        Result = "RSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmMD2RSA:
                    {
                        Result = "MD2 z RSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmMD5RSA:
                    {
                        Result = "MD5 z RSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmSHA1RSA:
                    {
                        Result = "SHA1 z RSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmDSA:
                    {
                        Result = "DSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmDSAWithSHA1:
                    {
                        Result = "DSA with SHA1";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmDH:
                    {
                        Result = "DH";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmSHA224RSA:
                    {
                        Result = "SHA224 z RSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmSHA256RSA:
                    {
                        Result = "SHA256 z RSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmSHA384RSA:
                    {
                        Result = "SHA384 z RSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmSHA512RSA:
                    {
                        Result = "SHA512 z RSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmRSAPSS:
                    {
                        Result = "RSA-PSS";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmRSAOAEP:
                    {
                        Result = "RSA-OAEP";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmEC:
                    {
                        Result = "EC";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmECDSA:
                    {
                        Result = "Rekomendowany ECDSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmSHA1ECDSA:
                    {
                        Result = "SHA1 z ECDSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmSHA224ECDSA:
                    {
                        Result = "SHA224 z ECDSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmSHA256ECDSA:
                    {
                        Result = "SHA256 z ECDSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmSHA384ECDSA:
                    {
                        Result = "SHA384 z ECDSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmSHA512ECDSA:
                    {
                        Result = "SHA512 z ECDSA";
                        break;
                    }

                case TELX509PublicKeyAlgorithm.TELX509PublicKeyAlgorithmSpecifiedECDSA:
                    {
                        Result = "Specyficzny ECDSA";
                        break;
                    }

                default:
                    {
                        Result = "Nieznany";
                        break;
                    }
            }

            return Result;
        }

        /// <summary>
        /// All names share one Hashtable, and each GetGeneralName call returns the text of the
        /// whole table so far. Keeping only the last call's text therefore still covers every name.
        /// With no names the loop never runs and "" is returned. Line order follows the Hashtable's
        /// key enumeration, not the order of the names.
        /// </summary>
        public static string GetGeneralNames(TElGeneralNames Names, string StartTag)
        {
            var Target = new System.Collections.Hashtable();
            string Result = "";
            int I;

            I = 0;
            string GeneralNameRes = "";
            while (I <= Names.Count - 1)
            {
                GeneralNameRes = GetGeneralName(ref Target, Names.get_Names(I), StartTag);
                I = I + 1;
            }

            Result = GeneralNameRes;

            return Result;
        }

        /// <summary>
        /// Joins up to three parts with CRLF through AddSt: the issuer certificate serial in hex,
        /// the key identifier in hex, and the issuer general names. A missing or empty part leaves
        /// no empty line behind.
        /// </summary>
        public static string GetAuthorityKeyIdentifierValue(TElAuthorityKeyIdentifierExtension Ext)
        {
            string Result = null;

            Result = "";
            if (Ext.AuthorityCertSerial != null)
            {
                string AuthorityCertSerial = BuildHexString(Ext.AuthorityCertSerial);
                if (!string.IsNullOrEmpty(AuthorityCertSerial))
                {
                    Result = AddSt(Result, "Numer seryjny urzędu certyfikacji=" + AuthorityCertSerial, "\r\n");
                }
            }

            if (Ext.KeyIdentifier != null)
            {
                // This local variable shadows the method's name, so the call needs the class
                // qualifier.
                string BuildHexString = CertificatePropertyField.BuildHexString(Ext.KeyIdentifier);
                if (!string.IsNullOrEmpty(BuildHexString))
                {
                    Result = AddSt(Result, "Identyfikator klucza=" + BuildHexString, "\r\n");
                }
            }
            
            // When the issuer names give "", AddSt returns Result unchanged.
            Result = AddSt(Result, GetGeneralNames(Ext.AuthorityCertIssuer, "Authority Cert Issuer."), "\r\n");

            return Result;
        }

        /// <summary>
        /// Produces two lines: the entity type, then the path length limit. For a CA, a
        /// PathLenConstraint above 0 is printed and 0 or less shows "Brak"; a non-CA always shows
        /// "Brak".
        /// </summary>
        public static string GetBasicConstraintValue(TElBasicConstraintsExtension Ext)
        {
            string Result = null;

            if (Ext.CA)
            {
                Result = "Typ podmiotu = Urząd certyfikacyjny" + "\r\n" + "Ograniczenie długości ścieżki = " + (Ext.PathLenConstraint > 0 ? Ext.PathLenConstraint.ToString() : "Brak");
            }
            else
            {
                Result = "Typ podmiotu = Jednostka końcowa" + "\r\n" + "Ograniczenie długości ścieżki = Brak";
            }

            return Result;
        }

        public static string GetSubjectAltNameValue(TElAlternativeNameExtension Ext)
        {
            string Result;

            Result = GetGeneralNames(Ext.Content, "");

            return Result;
        }

        /// <summary>
        /// Writes one block per policy, in extension order. Each block has an optional CPS URI and
        /// the policy identifier in hex. When a user notice is present, it adds the notice's
        /// organization, its notice numbers and its explicit text, each as a CRLF-joined line. Only
        /// the first qualifier of each policy is read.
        /// </summary>
        public static string GetCertificatePoliciesValue(TElCertificatePoliciesExtension Ext)
        {
            string Result = "";
            string resultString = "";
            for (int i = 0; i < Ext.Count; i++)
            {
                string UseCPSURI = string.Empty;
                TElUserNotice UserNotice = null;
                string UseNoticeNumbers = string.Empty;
                var info = Ext.get_PolicyInformation(i);
                var qualifier = info.get_Qualifiers(0);
                // Without a first qualifier, the CPS URI stays empty and UserNotice stays null, so
                // both blocks below are skipped.
                if (qualifier.IsNotNull())
                {
                    UseCPSURI = qualifier.CPSURI;
                    UserNotice = qualifier.UserNotice;
                }

                if (UseCPSURI.IsNotNullOrEmpty())
                {
                    resultString = AddSt(resultString, "CPS URI: " + UseCPSURI, "\r\n");
                }

                resultString = AddSt(resultString, "Identyfikator zasad: " + BuildHexString(Ext.get_PolicyInformation(i).PolicyIdentifier), "\r\n");

                if (UserNotice.IsNotNull())
                {
                    if (UserNotice.Organization.IsNotNullOrEmpty())
                    {
                        resultString = AddSt(resultString, "Organizacja: " + UserNotice.Organization, "\r\n");
                    }

                    for (int j = 0; j <= UserNotice.NoticeNumbersCount - 1; j++)
                    {
                        // Notice numbers are written in lowercase hex and separated by spaces: 1
                        // and 12 give "1 c".
                        UseNoticeNumbers = AddSt(UseNoticeNumbers, UserNotice.get_NoticeNumbers(j).ToString("x"), " ");
                    }

                    if (!string.IsNullOrEmpty(UseNoticeNumbers))
                    {
                        resultString = AddSt(resultString, "Kwalifikator: " + UseNoticeNumbers, "\r\n");
                    }

                    if (!string.IsNullOrEmpty(UserNotice.ExplicitText))
                    {
                        resultString =AddSt(resultString, "Informacje o kwalifikatorze zasad: " + UserNotice.ExplicitText, "\r\n");
                    }
                }
            }

            Result = resultString;
            return Result;
        }

        /// <summary>
        /// For each point, appends its CRL issuer names and its point names, then one "Reason="
        /// line that lists matched reasons in the fixed order of the checks below. Flags holding 2
        /// and 64 give "Reason=Key Compromise, Certificate Hold".
        /// </summary>
        public static string GetDistributionPointValue(TElCRLDistributionPointsExtension Ext)
        {
            string Result = null;
            string Reasons;

            int I;
            TElDistributionPoint Point;
            string ResultString = "";
            for (I = 0; I <= Ext.Count - 1; I++)
            {
                Point = Ext.get_DistributionPoints(I);
                // The separator is empty because the general-names text already ends each entry
                // with CRLF.
                ResultString = AddSt(ResultString, GetGeneralNames(Point.CRLIssuer, "CRL Issuer."), "");
                ResultString = AddSt(ResultString, GetGeneralNames(Point.Name, "Name."), "");
                Reasons = "";
                // ArrayList.Contains compares boxed values with Equals, so a match needs a boxed
                // Int16 of the same value; a boxed Int32 2 is not equal to the short 2.
                if (new ArrayList(Point.ReasonFlags).Contains((short)RDFUnspecified))
                {
                    Reasons = AddSt(Reasons, "Unspecified", ", ");
                }

                if (new ArrayList(Point.ReasonFlags).Contains((short)RDFKeyCompromise))
                {
                    Reasons = AddSt(Reasons, "Key Compromise", ", ");
                }

                if (new ArrayList(Point.ReasonFlags).Contains((short)RDFCACompromise))
                {
                    Reasons = AddSt(Reasons, "CA Compromise", ", ");
                }

                if (new ArrayList(Point.ReasonFlags).Contains((short)RDFAffiliationChanged))
                {
                    Reasons = AddSt(Reasons, "Affiliation Changed", ", ");
                }

                if (new ArrayList(Point.ReasonFlags).Contains((short)RDFSuperseded))
                {
                    Reasons = AddSt(Reasons, "Superseded", ", ");
                }

                if (new ArrayList(Point.ReasonFlags).Contains((short)RDFCessationOfOperation))
                {
                    Reasons = AddSt(Reasons, "Cessation Of Operation", ", ");
                }

                if (new ArrayList(Point.ReasonFlags).Contains((short)RDFCertificateHold))
                {
                    Reasons = AddSt(Reasons, "Certificate Hold", ", ");
                }

                if (new ArrayList(Point.ReasonFlags).Contains((short)RDFObsolete1))
                {
                    Reasons = AddSt(Reasons, "Obsolete1", ", ");
                }

                if (new ArrayList(Point.ReasonFlags).Contains((short)RDFRemoveFromCRL))
                {
                    Reasons = AddSt(Reasons, "Remove From CRL", ", ");
                }

                if (new ArrayList(Point.ReasonFlags).Contains((short)RDFPrivilegeWithdrawn))
                {
                    Reasons = AddSt(Reasons, "Privilege Withdrawn", ", ");
                }

                if (new ArrayList(Point.ReasonFlags).Contains((short)RDFAACompromise))
                {
                    Reasons = AddSt(Reasons, "AA Compromise", ", ");
                }

                // The reason line is added only when at least one flag matched.
                if (Reasons != "")
                {
                    ResultString = AddSt(ResultString, "Reason=" + Reasons, "\r\n");
                }
            }

            Result = ResultString;
            return Result;
        }

        /// <summary>
        /// Adds the name to Target under a caption for its type, merged with earlier names of the
        /// same caption, and returns the text of the whole table. An EDI party name fills two
        /// entries. A type outside the listed ones adds nothing but still returns the table's
        /// existing text.
        /// </summary>
        public static string GetGeneralName(ref System.Collections.Hashtable Target, TElGeneralName Name, string StartTag)
        {
            if (Name.NameType == TSBGeneralName.gnRFC822Name)
            {
                AddValue(ref Target, "Nazwa RFC822", Name.RFC822Name);
            }
            else if (Name.NameType == TSBGeneralName.gnDNSName)
            {
                AddValue(ref Target, "Nazwa DNS", Name.DNSName);
            }
            else if (Name.NameType == TSBGeneralName.gnDirectoryName)
            {
                AddValue(ref Target, "Nazwa katalogu", GetRDNValue(Name.DirectoryName));
            }
            else if (Name.NameType == TSBGeneralName.gnEdiPartyName)
            {
                AddValue(ref Target, "Edi Party Name.Name Assigner", Name.EdiPartyName.NameAssigner);
                AddValue(ref Target, "Edi Party Name.Party Name", Name.EdiPartyName.PartyName);
            }
            else if (Name.NameType == TSBGeneralName.gnUniformResourceIdentifier)
            {
                AddValue(ref Target, "Kwalifikator URI", Name.UniformResourceIdentifier);
            }
            else if (Name.NameType == TSBGeneralName.gnIPAddress)
            {
                AddValue(ref Target, "Adres IP", Name.IpAddress);
            }
            else if (Name.NameType == TSBGeneralName.gnRegisteredID)
            {
                AddValue(ref Target, "Zarejestrowany Identyfikator", BuildHexString(Name.RegisteredID));
            }
            else if (Name.NameType == TSBGeneralName.gnOtherName)
            {
                // An other-name entry shows the OID as text, "=", then the raw value bytes in hex.
                AddValue(ref Target, "Inna nazwa", OIDToStr(Name.OtherName.OID) + "=" + BuildHexString(Name.OtherName.Value));
            }
            else if (Name.NameType == TSBGeneralName.gnUnknown)
            {
                AddValue(ref Target, "Nieznany", "Nieznany");
            }

            return GetHashTableText(ref Target);
        }

        /// <summary>
        /// Joins "OID=hex value" pairs with ", ". The values stay as hex bytes, unlike in
        /// GetRndText, and an empty RDN gives "".
        /// </summary>
        public static string GetRDNValue(TElRelativeDistinguishedName Value)
        {
            string Result = null;

            int I;
            Result = "";
            for (I = 0; I <= Value.Count - 1; I++)
            {
                Result = AddSt(Result, OIDToStr(Value.get_OIDs(I)) + "=" + BuildHexString(Value.get_Values(I)), ", ");
            }

            return Result;
        }

        /// <summary>
        /// Writes one CRLF-ended "key = value" line per entry; the table is only read here.
        /// </summary>
        public static string GetHashTableText(ref System.Collections.Hashtable Hash)
        {
            string Result = "";
            foreach (var Item in Hash.Keys)
            {
                if (Item != null)
                {
                    Result = Result + Item.ToString() + " = " + Hash[Item].ToString() + "\r\n";
                }
            }

            return Result;
        }

        /// <summary>
        /// Ignores null or empty values. For a missing key, Hash[Key] is null, so ToString throws
        /// and the catch treats the entry as "", which starts a new one. Otherwise the value is
        /// appended after a comma with no space: "x" then "y" gives "x,y".
        /// </summary>
        public static void AddValue(ref System.Collections.Hashtable Hash, string Key, string Value)
        {
            if (Value == null)
            {
                return;
            }

            if (Value.Length == 0)
            {
                return;
            }

            string S;
            try
            {
                S = Hash[Key].ToString();
            }
            catch (Exception)
            {
                S = "";
            }

            if (S.Length == 0)
            {
                S = Value;
            }
            else
            {
                S = S + "," + Value;
            }

            Hash[Key] = S;
        }
    }
}
