using System;
using System.Collections.Generic;
using CommonShared;
using CommonShared.Enumerations;
using SBWinCertStorage;
using SBX509;

namespace Solmeren.Security.SBXML.Signing
{
    /// <summary>
    /// Ustawienia podpisu elektronicznego.
    /// </summary>
    public sealed class SignSettings
    {
        #region Properties

        #region Certificate

        /// <summary>
        /// Wybrany certyfikat.
        /// </summary>
        public TElX509Certificate Certificate { get; set; }
        #endregion

        #region XAdESType

        /// <summary>
        /// Wybrany typ XAdES do podpisania.
        /// </summary>
        public XadesType XAdESType { get; set; }
        #endregion

        #region CommitmentTypeIndication

        /// <summary>
        /// Wybór identyfikatora wskazania zobowiązania.
        /// </summary>
        public CommitmentTypeIndication CommitmentTypeIndication { get; set; }
        #endregion

        #region HashType

        /// <summary>
        /// Wybrana wartość do obliczenia skrótu.
        /// </summary>
        public HashType HashType { get; set; }
        #endregion

        #region FileName

        /// <summary>
        /// Nazwa pliku.
        /// </summary>
        public string FileName { get; set; }
        #endregion

        #region CounterSignedOption

        /// <summary>
        /// Opcja kontrasygnaty.
        /// </summary>
        public bool CounterSignedOption { get; set; }
        #endregion

        #region DocumentDate

        /// <summary>
        /// Always held in UTC; the setter converts whatever kind of DateTime it is given.
        /// </summary>
        private DateTime m_DocumentDate;

        /// <summary>
        /// Wybrana data dokumentu.
        /// </summary>
        public DateTime DocumentDate
        {
            get { return m_DocumentDate; }
            // ToUniversalTime treats an Unspecified kind as local time, so a value loaded from a
            // file without an offset is shifted by the local offset.
            set { m_DocumentDate = value.ToUniversalTime(); }
        }
        #endregion

        #region DocumentDateEnabled

        /// <summary>
        /// Opcja włączona/wyłączona wybór daty.
        /// </summary>
        public bool DocumentDateEnabled { get; set; }
        #endregion

        #region InitialsSign

        /// <summary>
        /// Opcja dodania niepoprawnej sygnatury parafowania.
        /// </summary>
        public bool InitialsSign { get; set; }
        #endregion

        #region ProxyHost

        /// <summary>
        /// Host serwera proxy.
        /// </summary>
        public string ProxyHost { get; set; }
        #endregion

        #region ProxyPort

        /// <summary>
        /// Port serwera proxy.
        /// </summary>
        public int ProxyPort { get; set; }
        #endregion

        #region ProxyUserName

        /// <summary>
        /// Użytkownik logujący się do serwera proxy.
        /// </summary>
        public string ProxyUserName { get; set; }
        #endregion

        #region ProxyPassword

        /// <summary>
        /// Hasło logujące się do serwera proxy.
        /// </summary>
        public string ProxyPassword { get; set; }
        #endregion

        #region ProxyUse

        /// <summary>
        /// Włączenie/wyłączenie opcji używania serwera proxy.
        /// </summary>
        public bool ProxyUse { get; set; }
        #endregion

        #region TsaUrl

        /// <summary>
        /// Wybrana nazwa o adres serwera Tsa
        /// </summary>
        public string TsaUrl { get; set; }
        #endregion

        #region TsaCertificateSerial

        /// <summary>
        /// Numer seryjny certyfikatu serwera Tsa
        /// </summary>
        public string TsaCertificateSerial { get; set; }
        #endregion

        #region CountryName

        /// <summary>
        /// Wybrana nazwa kraju
        /// </summary>
        public string CountryName { get; set; }
        #endregion

        #region City

        /// <summary>
        /// Wybrana nazwa miasta z adresu podpisującego
        /// </summary>
        public string City { get; set; }
        #endregion

        #region PostalCode

        /// <summary>
        /// Wybrana nazwa kodu pocztowego z adresu podpisującego
        /// </summary>
        public string PostalCode { get; set; }
        #endregion

        #region State

        /// <summary>
        /// Wybrana nazwa województwa z adresu podpisującego
        /// </summary>
        public string State { get; set; }
        #endregion

        #region SignerRole

        /// <summary>
        /// Wybrana nazwa funkcja podpisującego
        /// </summary>
        public string SignerRole { get; set; }
        #endregion

        #region Location

        /// <summary>
        /// Format lokalizacja podpisującego w formacie: KOD_POCZTOWY Miasto WOJEWODZTWO NAZWA_KRAJU
        /// </summary>
        public string Location
        {
            // Joins the non-empty parts with single spaces in the order postal code, city, state,
            // country; for example "00-950", "Warszawa", empty state and "Polska" give "00-950
            // Warszawa Polska".
            get
            {
                string result = string.Empty;
                // Null and empty parts are skipped, so no double spaces appear; the trailing space
                // is removed by Trim below.
                if (PostalCode.IsNotNullOrEmpty())
                {
                    result += PostalCode + @" ";
                }

                if (City.IsNotNullOrEmpty())
                {
                    result += City + @" ";
                }

                if (State.IsNotNullOrEmpty())
                {
                    result += State + @" ";
                }

                if (CountryName.IsNotNullOrEmpty())
                {
                    result += CountryName + @" ";
                }

                // When every part is empty, the result is an empty string, not null.
                return result.Trim();
            }
        }
        #endregion

        #region UseEnvelopedTransform

        /// <summary>
        /// Czy używać kanonikalizacji w podpisywaniu załączników ?
        /// </summary>
        public bool UseEnvelopedTransform { get; set; }
        #endregion

        #region AddAttachmentReferences

        /// <summary>
        /// Czy należy dodać linki do załączników w podpisie ?
        /// </summary>
        public bool AddAttachmentReferences { get; set; }
        #endregion

        #region UseCurrentDate

        /// <summary>
        /// Czy używać aktaulnej daty ?
        /// </summary>
        public bool UseCurrentDate { get; set; }
        #endregion

        #region TypesThatNotRequiredNumber

        /// <summary>
        /// Lista typów dla których nie ma wymogu numerowania przed podpisem.
        /// </summary>
        public List<LegalActType> TypesThatNotRequiredNumber { get; set; }
        #endregion

        #region QualifiedOnly

        /// <summary>
        /// Czy ignorować podpis nie-kwalifikowany przy sprawdzaniu dokumentu ? 
        /// </summary>
        public bool QualifiedOnly { get; set; }
        #endregion

        #region FirstCounterSignOption
        /// <summary>
        /// Opcja pierwszego podpisu kontrasygnatury
        /// </summary>
        public CounterSignOption FirstCounterSignOption { get; set; } 
        #endregion 
        #endregion

        #region Constructor

        /// <summary>
        /// Private, so callers must supply a document date through the public constructor.
        /// </summary>
        private SignSettings()
        {
            // The chained constructor overwrites this default at once; it only gives the field a
            // defined value first.
            DocumentDate = DateTime.Now;
        }

        public SignSettings(DateTime documentDate) : this()
        {
            DocumentDate = documentDate;
        }
        #endregion

        #region GetDigestMethod

        /// <summary>
        /// Zwraca funkcję Digest.
        /// </summary>
        /// <returns>Zwraca funkcję Digest.</returns>
        public short GetDigestMethod()
        {
            // The numbers are the signing library's algorithm codes; 5 is the value for SHA-2
            // here, and it is also the fallback.
            switch (HashType)
            {
                case HashType.SHA2:
                    return 5;

                case HashType.Inherited:
                    // Requires Certificate to be set when HashType is Inherited, otherwise this
                    // throws a NullReferenceException.
                    var result = (short)Certificate.SignatureAlgorithm;
                    // A certificate algorithm code above 5 is capped at 5; codes of 5 or below
                    // pass through unchanged.
                    return (result <= 5) ? result : (short)5;

                default:
                    return 5;
            }
        }
        #endregion

        #region GetSignatureMethod

        /// <summary>
        /// Zwraca funkcję podpisu.
        /// </summary>
        /// <returns>Funkcja podpisu.</returns>
        public short GetSignatureMethod()
        {
            // Uses the same mapping and the same cap at 5 as GetDigestMethod, so the two values
            // always agree.
            switch (HashType)
            {
                case HashType.SHA2:
                    return 5;

                case HashType.Inherited:
                    var result = (short)Certificate.SignatureAlgorithm;
                    return (result <= 5) ? result : (short)5;

                default:
                    return 5;
            }
        }
        #endregion

        #region GetHMACMethod

        /// <summary>
        /// Zwraca metodę HMAC.
        /// </summary>
        /// <returns>Zwraca metodę HMAC.</returns>
        public short GetHMACMethod()
        {
            // Uses the same mapping as GetDigestMethod, with the same need for a certificate when
            // HashType is Inherited.
            switch (HashType)
            {
                case HashType.SHA2:
                    return 5;

                case HashType.Inherited:
                    var result = (short)Certificate.SignatureAlgorithm;
                    return (result <= 5) ? result : (short)5;

                default:
                    return 5;
            }
        }
        #endregion

        #region GetXadesForm

        /// <summary>
        /// Wartość komendy XadesForm.
        /// </summary>
        /// <returns>Wartość komendy XadesForm.</returns>
        public short GetXadesForm()
        {
            // These codes must match GetXadesType below; the pair 2, 4, 6, 7, 8 maps to BES, T, X,
            // XL, A in both directions.
            switch (XAdESType)
            {
                case XadesType.BES:
                    return 2;

                case XadesType.T:
                    return 4;

                case XadesType.X:
                    return 6;

                case XadesType.XL:
                    return 7;

                case XadesType.A:
                    return 8;

                default:
                    // Unreachable for defined enum values; 1 is returned only for an out-of-range
                    // XadesType cast.
                    return 1;
            }
        }
        #endregion

        #region GetCommitmentTypeIndicationIdentifier

        /// <summary>
        /// Wartość identyfikatora wskazania zobowiązania.
        /// </summary>
        /// <returns>Wartość identyfikatora wskazania zobowiązania.</returns>
        public string GetCommitmentTypeIndicationIdentifier()
        {
            switch (CommitmentTypeIndication)
            {
                case CommitmentTypeIndication.None:
                    // An empty identifier means no commitment type is used; callers should test
                    // for an empty string, not null.
                    return "";

                case CommitmentTypeIndication.Proof_of_approval:
                    return "http://uri.etsi.org/01903/v1.2.2#ProofOfApproval";

                case CommitmentTypeIndication.Proof_of_creation:
                    return "http://uri.etsi.org/01903/v1.2.2#ProofOfCreation";

                case CommitmentTypeIndication.Proof_of_delivery:
                    return "http://uri.etsi.org/01903/v1.2.2#ProofOfDelivery";

                case CommitmentTypeIndication.Proof_of_origin:
                    return "http://uri.etsi.org/01903/v1.2.2#ProofOfOrigin";

                case CommitmentTypeIndication.Proof_of_receipt:
                    return "http://uri.etsi.org/01903/v1.2.2#ProofOfReceipt";

                case CommitmentTypeIndication.Proof_of_sender:
                    return "http://uri.etsi.org/01903/v1.2.2#ProofOfSender";

                case CommitmentTypeIndication.Initials:
                    // Initials uses a non-ETSI identifier; this value marks a signature as an
                    // initials signature.
                    return "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02#Initials";

                default:
                    return "";
            }
        }
        #endregion

        #region GetXadesType

        /// <summary>
        /// Pobierz typ XAdES na podstawie podanej komendy.
        /// </summary>
        /// <param name="xadesForm">Komenda XadesForm.</param>
        /// <returns>Typ XAdES.</returns>
        public static XadesType GetXadesType(short xadesForm)
        {
            // Any unknown code, including 1 from GetXadesForm's default, falls back to BES, so the
            // round trip is not exact for that case.
            var result = XadesType.BES;
            switch (xadesForm)
            {
                case 2:
                    result = XadesType.BES;
                    break;

                case 4:
                    result = XadesType.T;
                    break;

                case 6:
                    result = XadesType.X;
                    break;

                case 7:
                    result = XadesType.XL;
                    break;

                case 8:
                    result = XadesType.A;
                    break;
            }

            return result;
        }
        #endregion

        #region ToString

        /// <summary>
        /// Pobiera nazwę podmiotu
        /// </summary>
        /// <returns>Zwraca Identyfikator.</returns>
        public override string ToString()
        {
            // Without a certificate the type name is shown instead of a subject name.
            if (Certificate.IsNotNull())
            {
                return Certificate.SubjectName.CommonName;
            }

            return base.ToString();
        }
        #endregion
    }
}
