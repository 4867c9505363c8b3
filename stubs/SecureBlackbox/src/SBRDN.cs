// Stand-in for the SecureBlackbox unit SBRDN: a distinguished name as (OID, value) pairs.
using System.Collections.Generic;
using System.Text;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;

namespace SBRDN
{
    public class TElRelativeDistinguishedName
    {
        private readonly List<byte[]> oids = new List<byte[]>();
        private readonly List<byte[]> values = new List<byte[]>();

        public TElRelativeDistinguishedName()
        {
        }

        internal TElRelativeDistinguishedName(X509Name name)
        {
            var nameOids = name.GetOidList();
            var nameValues = name.GetValueList();
            for (int i = 0; i < nameOids.Count; i++)
            {
                oids.Add(SBUtils.__Global.OIDContent(nameOids[i]));
                values.Add(Encoding.UTF8.GetBytes(nameValues[i]));
            }
        }

        public int Count { get { return oids.Count; } }

        /// <summary>The attribute type as the content octets of its DER OID.</summary>
        public byte[] get_OIDs(int index) { return oids[index]; }

        /// <summary>The attribute value as UTF-8.</summary>
        public byte[] get_Values(int index) { return values[index]; }
    }
}
