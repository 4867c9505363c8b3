// Stand-in for the SecureBlackbox unit SBUtils: the licence call (it checks nothing; no key is made) and
// the byte and OID helpers the code uses.
using System.Linq;
using Org.BouncyCastle.Asn1;

namespace SBUtils
{
    public static class __Global
    {
        /// <summary>Accepts any text: the stand-in has no licence of its own to check.</summary>
        public static void SetLicenseKey(string key)
        {
        }

        public static bool CompareContent(byte[] first, byte[] second)
        {
            return CompareMem(first, second);
        }

        public static bool CompareMem(byte[] first, byte[] second)
        {
            if (first == null || second == null)
            {
                return first == second;
            }
            return first.SequenceEqual(second);
        }

        /// <summary>Dotted text of an OID given as its DER content octets.</summary>
        public static string OIDToStr(byte[] oid)
        {
            if (oid == null || oid.Length == 0)
            {
                return string.Empty;
            }
            byte[] der = new byte[oid.Length + 2];
            der[0] = 0x06;
            der[1] = (byte)oid.Length;
            oid.CopyTo(der, 2);
            return DerObjectIdentifier.GetInstance(Asn1Object.FromByteArray(der)).Id;
        }

        internal static byte[] OIDContent(DerObjectIdentifier oid)
        {
            return oid.GetEncoded().Skip(2).ToArray();
        }
    }
}
