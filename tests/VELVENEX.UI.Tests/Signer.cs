using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace VELVENEX.UI.Tests
{
    /// <summary>
    /// A signer's certificate made as a .pfx and installed with its key in the personal store (of the test run's own profile), as a signer
    /// installs one (Mono's certmgr), its own root trusted; both are removed when the test run ends, with the private key
    /// that certmgr keeps in Mono's key pairs. The editor finds it by its serial number, so the certificates of test runs
    /// beside it do not stand in.
    /// </summary>
    public static class Signer
    {
        public static X509Certificate2 Install()
        {
            var keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            var name = new X509Name("CN=Jan Kowalski, O=Urząd Miasta Przykładowo");
            var generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(pair.Public);
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation));
            var certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private));

            var pkcs12 = new Pkcs12StoreBuilder().SetUseDerEncoding(true).Build();
            pkcs12.SetKeyEntry("signer", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(certificate) });
            string folder = Path.Combine(Path.GetTempPath(), "VelvenexUITests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string pfx = Path.Combine(folder, "podpisujacy.pfx");
            using (var file = File.Create(pfx))
            {
                pkcs12.Save(file, "haslo".ToCharArray(), new SecureRandom());
            }
            string cer = Path.Combine(folder, "podpisujacy.cer");
            File.WriteAllBytes(cer, certificate.GetEncoded());
            var installed = new X509Certificate2(certificate.GetEncoded());
            // certmgr is run again while the personal store lacks the certificate with its key; a third miss is reported
            // with what certmgr printed.
            for (int attempt = 1; ; attempt++)
            {
                string printed = Certmgr("-add -c -p haslo My", pfx);
                if (InStore(installed)) break;
                if (attempt == 3) throw new InvalidOperationException("certmgr did not install the signer's certificate: " + printed);
            }
            Certmgr("-add -c Trust", cer);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                foreach (var name in new[] { StoreName.My, StoreName.Root })
                {
                    var store = new X509Store(name, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadWrite);
                    store.Remove(installed);
                    store.Close();
                }
                string modulus = Convert.ToBase64String(((System.Security.Cryptography.RSA)installed.PublicKey.Key).ExportParameters(false).Modulus);
                string keyPairs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "keypairs");
                foreach (string file in Directory.Exists(keyPairs) ? Directory.GetFiles(keyPairs) : new string[0])
                {
                    if (File.ReadAllText(file).Contains(modulus)) File.Delete(file);
                }
                Directory.Delete(folder, true);
            };
            return installed;
        }

        private static bool InStore(X509Certificate2 certificate)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                return store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Cast<X509Certificate2>().Any(c => c.HasPrivateKey);
            }
            finally
            {
                store.Close();
            }
        }

        private static string Certmgr(string arguments, string file)
        {
            var start = new ProcessStartInfo("certmgr", arguments + " \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                string printed = process.StandardOutput.ReadToEnd() + error.Result;
                process.WaitForExit();
                return printed;
            }
        }
    }
}
