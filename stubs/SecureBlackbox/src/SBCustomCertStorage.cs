// Stand-in for the SecureBlackbox unit SBCustomCertStorage: certificate collections (in memory).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SBX509;

namespace SBCustomCertStorage
{
    public abstract class TElCustomCertStorage : IDisposable
    {
        /// <summary>The certificates the storage holds now.</summary>
        internal abstract IList<TElX509Certificate> List { get; }

        public int Count { get { return List.Count; } }

        public TElX509Certificate get_Certificates(int index)
        {
            return List[index];
        }

        public TElX509Certificate[] Certificates { get { return List.ToArray(); } }

        public IEnumerable CertificateList { get { return List.ToArray(); } }

        public virtual void Dispose()
        {
        }
    }

    public class TElMemoryCertStorage : TElCustomCertStorage
    {
        private readonly List<TElX509Certificate> certificates = new List<TElX509Certificate>();

        internal override IList<TElX509Certificate> List { get { return certificates; } }

        /// <summary>Adds the certificate; without copyPrivateKey the stored copy cannot sign.</summary>
        public int Add(TElX509Certificate certificate, bool copyPrivateKey)
        {
            TElX509Certificate copy = copyPrivateKey ? certificate.Clone() : new TElX509Certificate();
            if (!copyPrivateKey)
            {
                copy.LoadFromBuffer(certificate.CertificateBinary);
            }
            certificates.Add(copy);
            return certificates.Count - 1;
        }
    }
}
