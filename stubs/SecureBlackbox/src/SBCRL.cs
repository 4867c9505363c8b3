// Stand-in for the SecureBlackbox units SBCRL and SBCRLStorage: certificate revocation lists read with
// BouncyCastle, and a collection of them for the validator.
using System.Collections.Generic;
using System.IO;
using Org.BouncyCastle.X509;

namespace SBCRL
{
    public class TElCertificateRevocationList
    {
        internal List<X509Crl> Lists { get; } = new List<X509Crl>();

        /// <summary>Reads the CRLs (DER or PEM) in the stream; 0 when it read one, else an error code.</summary>
        public int LoadFromStream(Stream stream, int count)
        {
            try
            {
                var read = new X509CrlParser().ReadCrls(stream);
                if (read.Count == 0)
                {
                    return 1;
                }
                Lists.AddRange(read);
                return 0;
            }
            catch (System.Exception)
            {
                return 1;
            }
        }
    }
}

namespace SBCRLStorage
{
    public class TElMemoryCRLStorage
    {
        internal List<SBCRL.TElCertificateRevocationList> Lists { get; } = new List<SBCRL.TElCertificateRevocationList>();

        public int Count { get { return Lists.Count; } }

        public int Add(SBCRL.TElCertificateRevocationList crl)
        {
            Lists.Add(crl);
            return Lists.Count - 1;
        }
    }
}
