// Stand-in for the SecureBlackbox unit SBX509Ext: the certificate extensions, as plain values read from
// the certificate.
using SBRDN;

namespace SBX509Ext
{
    public class TElCustomExtension
    {
        public byte[] OID { get; set; }
    }

    public class TElKeyUsageExtension : TElCustomExtension
    {
        public TElKeyUsageExtension()
        {
        }

        /// <summary>From the nine key-usage bits in RFC 5280 order (null when the certificate has none).</summary>
        internal TElKeyUsageExtension(bool[] bits)
        {
            bool[] b = bits ?? new bool[9];
            bool Bit(int i) => i < b.Length && b[i];
            DigitalSignature = Bit(0);
            NonRepudiation = Bit(1);
            KeyEncipherment = Bit(2);
            DataEncipherment = Bit(3);
            KeyAgreement = Bit(4);
            KeyCertSign = Bit(5);
            CRLSign = Bit(6);
            EncipherOnly = Bit(7);
            DecipherOnly = Bit(8);
        }

        public bool DigitalSignature { get; set; }
        public bool NonRepudiation { get; set; }
        public bool KeyEncipherment { get; set; }
        public bool DataEncipherment { get; set; }
        public bool KeyAgreement { get; set; }
        public bool KeyCertSign { get; set; }
        public bool CRLSign { get; set; }
        public bool EncipherOnly { get; set; }
        public bool DecipherOnly { get; set; }
    }

    public class TElExtendedKeyUsageExtension : TElCustomExtension
    {
        public bool ServerAuthentication { get; set; }
        public bool ClientAuthentication { get; set; }
        public bool CodeSigning { get; set; }
        public bool EmailProtection { get; set; }
        public bool TimeStamping { get; set; }
        internal byte[][] CustomUsages { get; set; } = new byte[0][];
        public int CustomUsageCount { get { return CustomUsages.Length; } }
        public byte[] get_CustomUsages(int index) { return CustomUsages[index]; }
    }

    public enum TSBGeneralName
    {
        gnRFC822Name, gnDNSName, gnDirectoryName, gnEdiPartyName, gnUniformResourceIdentifier, gnIPAddress,
        gnRegisteredID, gnOtherName, gnUnknown
    }

    public class TElEDIPartyName
    {
        public string NameAssigner { get; set; }
        public string PartyName { get; set; }
    }

    public class TElOtherName
    {
        public byte[] OID { get; set; }
        public byte[] Value { get; set; }
    }

    public class TElGeneralName
    {
        public TSBGeneralName NameType { get; set; }
        public string RFC822Name { get; set; }
        public string DNSName { get; set; }
        public TElRelativeDistinguishedName DirectoryName { get; set; }
        public TElEDIPartyName EdiPartyName { get; set; }
        public string UniformResourceIdentifier { get; set; }
        public string IpAddress { get; set; }
        public byte[] RegisteredID { get; set; }
        public TElOtherName OtherName { get; set; }
    }

    public class TElGeneralNames
    {
        internal TElGeneralName[] Names { get; set; } = new TElGeneralName[0];
        public int Count { get { return Names.Length; } }
        public TElGeneralName get_Names(int index) { return Names[index]; }
    }

    public class TElAlternativeNameExtension : TElCustomExtension
    {
        public TElGeneralNames Content { get; set; } = new TElGeneralNames();
    }

    public class TElAuthorityKeyIdentifierExtension : TElCustomExtension
    {
        public byte[] KeyIdentifier { get; set; }
        public byte[] AuthorityCertSerial { get; set; }
        public TElGeneralNames AuthorityCertIssuer { get; set; } = new TElGeneralNames();
    }

    public class TElBasicConstraintsExtension : TElCustomExtension
    {
        public bool CA { get; set; }
        public int PathLenConstraint { get; set; }
    }

    public class TElUserNotice
    {
        public string Organization { get; set; }
        internal int[] NoticeNumbers { get; set; } = new int[0];
        public int NoticeNumbersCount { get { return NoticeNumbers.Length; } }
        public int get_NoticeNumbers(int index) { return NoticeNumbers[index]; }
        public string ExplicitText { get; set; }
    }

    public class TElSinglePolicyQualifier
    {
        public string CPSURI { get; set; }
        public TElUserNotice UserNotice { get; set; }
    }

    public class TElSinglePolicyInformation
    {
        public byte[] PolicyIdentifier { get; set; }
        internal TElSinglePolicyQualifier[] Qualifiers { get; set; } = new TElSinglePolicyQualifier[0];
        public TElSinglePolicyQualifier get_Qualifiers(int index) { return index < Qualifiers.Length ? Qualifiers[index] : null; }
    }

    public class TElCertificatePoliciesExtension : TElCustomExtension
    {
        internal TElSinglePolicyInformation[] PolicyInformation { get; set; } = new TElSinglePolicyInformation[0];
        public int Count { get { return PolicyInformation.Length; } }
        public TElSinglePolicyInformation get_PolicyInformation(int index) { return PolicyInformation[index]; }
    }

    public class TElDistributionPoint
    {
        public TElGeneralNames Name { get; set; } = new TElGeneralNames();
        public TElGeneralNames CRLIssuer { get; set; } = new TElGeneralNames();
        public short[] ReasonFlags { get; set; } = new short[0];
    }

    public class TElCRLDistributionPointsExtension : TElCustomExtension
    {
        internal TElDistributionPoint[] DistributionPoints { get; set; } = new TElDistributionPoint[0];
        public int Count { get { return DistributionPoints.Length; } }
        public TElDistributionPoint get_DistributionPoints(int index) { return DistributionPoints[index]; }
    }
}
