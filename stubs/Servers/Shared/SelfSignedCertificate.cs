// Stand-in support: the HTTPS certificate of a server's stand-in, made on this machine for "localhost"
// with BouncyCastle (RSA 2048, SHA-256, a year's validity) and handed to .NET with its private key.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Solmeren.StandIns
{
    public static class SelfSignedCertificate
    {
        public static X509Certificate2 Create(string subject)
        {
            var random = new SecureRandom();
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(random, 2048));
            AsymmetricCipherKeyPair keys = generator.GenerateKeyPair();

            var name = new X509Name("CN=" + subject);
            var builder = new X509V3CertificateGenerator();
            builder.SetSerialNumber(BigInteger.ProbablePrime(120, random));
            builder.SetIssuerDN(name);
            builder.SetSubjectDN(name);
            builder.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            builder.SetNotAfter(DateTime.UtcNow.AddYears(1));
            builder.SetPublicKey(keys.Public);
            builder.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(new GeneralName(GeneralName.DnsName, subject)));
            builder.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(true));
            Org.BouncyCastle.X509.X509Certificate certificate = builder.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private, random));

            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry(subject, new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate) });
            using (var pfx = new MemoryStream())
            {
                store.Save(pfx, "stand-in".ToCharArray(), random);
                return new X509Certificate2(pfx.ToArray(), "stand-in", X509KeyStorageFlags.Exportable);
            }
        }

        /// <summary>
        /// The certificate in PEM, for cert-sync to trust it.
        /// </summary>
        public static string ToPem(X509Certificate2 certificate)
        {
            return "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(certificate.RawData, Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n";
        }
    }
}
