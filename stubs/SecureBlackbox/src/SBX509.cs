// Stand-in for the SecureBlackbox unit SBX509: an X.509 certificate read with BouncyCastle, with the
// private key of a System.Security certificate (Windows/Mono store or PKCS#12 file) when it has one.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using SBRDN;
using SBX509Ext;
using BcCertificate = Org.BouncyCastle.X509.X509Certificate;

namespace SBX509
{
    /// <summary>The parts of a distinguished name the code reads.</summary>
    public class TName
    {
        public string CommonName { get; set; }
        public string Organization { get; set; }

        public TName()
        {
            CommonName = Organization = string.Empty;
        }

        internal TName(X509Name name) : this()
        {
            CommonName = First(name, X509Name.CN);
            Organization = First(name, X509Name.O);
        }

        private static string First(X509Name name, DerObjectIdentifier oid)
        {
            var values = name.GetValueList(oid);
            return values.Count > 0 ? values[0] : string.Empty;
        }
    }

    public class TElX509Certificate : IDisposable
    {
        private byte[] binary = new byte[0];
        private BcCertificate certificate;
        private X509Certificate2 systemCertificate;

        public TElX509Certificate()
        {
        }

        internal TElX509Certificate(X509Certificate2 source) : this()
        {
            Load(source.RawData);
            systemCertificate = source;
        }

        internal BcCertificate Bc
        {
            get
            {
                if (certificate == null)
                {
                    throw new InvalidOperationException("Certificate not loaded");
                }
                return certificate;
            }
        }

        internal bool Loaded { get { return certificate != null; } }

        private void Load(byte[] der)
        {
            certificate = new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(der);
            if (certificate == null)
            {
                throw new CryptographicException("No certificate in the data");
            }
            binary = certificate.GetEncoded();
            systemCertificate = null;
        }

        /// <summary>Reads a DER certificate, or its Base64 or PEM text.</summary>
        public void LoadFromBuffer(byte[] buffer)
        {
            if (buffer.Length > 0 && buffer[0] == 0x30)
            {
                Load(buffer);
                return;
            }
            string text = Encoding.ASCII.GetString(buffer);
            text = string.Concat(text.Split('\n').Where(l => !l.StartsWith("-----")));
            Load(Convert.FromBase64String(text.Trim()));
        }

        public void LoadFromStream(Stream stream, int count = 0)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            LoadFromBuffer(ms.ToArray());
        }

        public void SaveToBuffer(out byte[] buffer)
        {
            buffer = (byte[])binary.Clone();
        }

        public byte[] CertificateBinary { get { return (byte[])binary.Clone(); } }

        public TName SubjectName { get { return new TName(Bc.SubjectDN); } }

        public TName IssuerName { get { return new TName(Bc.IssuerDN); } }

        public TElRelativeDistinguishedName SubjectRDN { get { return new TElRelativeDistinguishedName(Bc.SubjectDN); } }

        public TElRelativeDistinguishedName IssuerRDN { get { return new TElRelativeDistinguishedName(Bc.IssuerDN); } }

        /// <summary>Big-endian serial number as it stands in the certificate.</summary>
        public byte[] SerialNumber { get { return Bc.CertificateStructure.SerialNumber.Value.ToByteArray(); } }

        internal DateTime ValidFrom { get { return Bc.NotBefore.ToUniversalTime(); } }

        public DateTime ValidTo { get { return Bc.NotAfter.ToUniversalTime(); } }

        /// <summary>The certificate's own signature value (empty when nothing is loaded).</summary>
        public byte[] Signature { get { return certificate == null ? new byte[0] : certificate.GetSignature(); } }

        /// <summary>Code, in the digest table of SBXMLDefs, of the digest the certificate's signature uses.</summary>
        public int SignatureAlgorithm { get { return SBXMLDefs.Algorithms.DigestCodeOfSignatureOid(Bc.SigAlgOid); } }

        public bool SelfSigned
        {
            get
            {
                if (!Bc.SubjectDN.Equivalent(Bc.IssuerDN))
                {
                    return false;
                }
                try
                {
                    Bc.Verify(Bc.GetPublicKey());
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public TElCertificateExtensions Extensions { get { return new TElCertificateExtensions(Bc); } }

        internal bool PrivateKeyExists { get { return PrivateKey != null; } }

        /// <summary>The private key of the system certificate this one was read from, if it holds one.</summary>
        internal AsymmetricAlgorithm PrivateKey
        {
            get
            {
                if (systemCertificate == null || !systemCertificate.HasPrivateKey)
                {
                    return null;
                }
                try
                {
                    // Only RSA keys are returned, because GetRSAPrivateKey gives null for a DSA or
                    // EC key. A certificate with such a key therefore shows no private key in this
                    // stub, while SecureBlackbox also handles DSA and EC keys.
                    return systemCertificate.GetRSAPrivateKey();
                }
                catch (CryptographicException)
                {
                    return null;
                }
            }
        }

        internal AsymmetricKeyParameter PublicKey { get { return Bc.GetPublicKey(); } }

        /// <summary>Signs data with the certificate's private key (RSA, PKCS#1 v1.5).</summary>
        internal byte[] SignData(byte[] data, string digestName)
        {
            RSA rsa = PrivateKey as RSA;
            if (rsa == null)
            {
                throw new SBCryptoProvWin32.EElWin32CryptoProviderError("Failed to acquire key context: the certificate has no private key");
            }
            return rsa.SignData(data, new HashAlgorithmName(digestName), RSASignaturePadding.Pkcs1);
        }

        /// <summary>The same certificate as a System.Security certificate, with its private key when it has one.</summary>
        public X509Certificate2 ToX509Certificate2(bool exportPrivateKey)
        {
            // The exportPrivateKey argument is not read. The result carries a private key only
            // when this certificate was read from a System.Security certificate that had one; a
            // certificate loaded from bytes comes back without a key.
            return systemCertificate ?? new X509Certificate2(binary);
        }

        public TElX509Certificate Clone()
        {
            var copy = new TElX509Certificate();
            copy.Load(binary);
            copy.systemCertificate = systemCertificate;
            return copy;
        }

        public void Dispose()
        {
        }
    }

    public class TElCertificateExtensions
    {
        private readonly BcCertificate certificate;

        internal TElCertificateExtensions(BcCertificate certificate)
        {
            this.certificate = certificate;
        }

        public TElKeyUsageExtension KeyUsage { get { return new TElKeyUsageExtension(certificate.GetKeyUsage()); } }
    }
}
