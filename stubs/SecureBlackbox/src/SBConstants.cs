// Stand-in for the SecureBlackbox unit SBConstants: the OIDs of name attributes, as DER content octets.
namespace SBConstants
{
    public static class __Global
    {
        private static byte[] Oid(string dotted) { return SBUtils.__Global.OIDContent(new Org.BouncyCastle.Asn1.DerObjectIdentifier(dotted)); }

        public static readonly byte[] SB_CERT_OID_COMMON_NAME = Oid("2.5.4.3");
        public static readonly byte[] SB_CERT_OID_SURNAME = Oid("2.5.4.4");
        public static readonly byte[] SB_CERT_OID_SERIAL_NUMBER = Oid("2.5.4.5");
        public static readonly byte[] SB_CERT_OID_COUNTRY = Oid("2.5.4.6");
        public static readonly byte[] SB_CERT_OID_LOCALITY = Oid("2.5.4.7");
        public static readonly byte[] SB_CERT_OID_STATE_OR_PROVINCE = Oid("2.5.4.8");
        public static readonly byte[] SB_CERT_OID_STREET_ADDRESS = Oid("2.5.4.9");
        public static readonly byte[] SB_CERT_OID_ORGANIZATION = Oid("2.5.4.10");
        public static readonly byte[] SB_CERT_OID_ORGANIZATION_UNIT = Oid("2.5.4.11");
        public static readonly byte[] SB_CERT_OID_TITLE = Oid("2.5.4.12");
        public static readonly byte[] SB_CERT_OID_DESCRIPTION = Oid("2.5.4.13");
        public static readonly byte[] SB_CERT_OID_BUSINESS_CATEGORY = Oid("2.5.4.15");
        public static readonly byte[] SB_CERT_OID_POSTAL_ADDRESS = Oid("2.5.4.16");
        public static readonly byte[] SB_CERT_OID_POSTAL_CODE = Oid("2.5.4.17");
        public static readonly byte[] SB_CERT_OID_TELEPHONE_NUMBER = Oid("2.5.4.20");
        public static readonly byte[] SB_CERT_OID_TELEX_NUMBER = Oid("2.5.4.21");
        public static readonly byte[] SB_CERT_OID_MEMBER = Oid("2.5.4.31");
        public static readonly byte[] SB_CERT_OID_OWNER = Oid("2.5.4.32");
        public static readonly byte[] SB_CERT_OID_GIVEN_NAME = Oid("2.5.4.42");
        public static readonly byte[] SB_CERT_OID_INITIALS = Oid("2.5.4.43");
        public static readonly byte[] SB_CERT_OID_PSEUDONYM = Oid("2.5.4.65");
        public static readonly byte[] SB_CERT_OID_EMAIL = Oid("1.2.840.113549.1.9.1");
    }
}
