using System;
using System.Diagnostics;
using System.IO;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Legislator.Magic.Tests
{
    /// <summary>
    /// A signer's qualified certificate (its key usage allows non-repudiation, as the signer asks of an act's signature),
    /// made as a .pfx file and installed with Mono's certmgr (trusted as its own root), as a signer installs theirs, in the
    /// tests' own profile (Word.Profile, the XDG_CONFIG_HOME that the signing program inherits); removed when they end.
    /// The signing program shows its windows on an X server of the tests' own, where X11 answers them: other tests that
    /// sign on the shared screen have windows of the same titles.
    /// </summary>
    public sealed class Signer : IDisposable
    {
        public const string Name = "Ewa Podpisująca";

        private readonly Process screen;
        private readonly string shared = Environment.GetEnvironmentVariable("DISPLAY");
        private readonly string folder = Path.Combine(Path.GetTempPath(), "magic-signer-" + Guid.NewGuid().ToString("N"));

        public Signer()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Word.Profile);
            string pfx = Path.Combine(folder, "podpis.pfx"), cer = Path.Combine(folder, "podpis.cer");
            var keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            var subject = new X509Name("CN=" + Name + ", O=Ministerstwo Finansów");
            var generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetIssuerDN(subject);
            generator.SetSubjectDN(subject);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(pair.Public);
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation));
            var issued = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private));
            var store = new Pkcs12StoreBuilder().SetUseDerEncoding(true).Build();
            store.SetKeyEntry("podpis", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(issued) });
            using (var file = File.Create(pfx))
                store.Save(file, "haslo".ToCharArray(), new SecureRandom());
            File.WriteAllBytes(cer, issued.GetEncoded());
            Tool("certmgr", "-add -c -p haslo My \"" + pfx + "\"");
            Tool("certmgr", "-add -c Trust \"" + cer + "\"");

            // Word, in this process, stays on the shared screen; the programs it starts get the tests' own.
            _ = System.Windows.Forms.SystemInformation.WorkingArea;
            // Xvfb takes a free display number itself (other test runs start theirs at the same time) and writes it once it
            // accepts clients.
            screen = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1280x1024x24 -nolisten tcp") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            screen.ErrorDataReceived += (s, e) => { };
            screen.BeginErrorReadLine();
            string number = screen.StandardOutput.ReadLine() ?? throw new InvalidOperationException("Xvfb did not start");
            Environment.SetEnvironmentVariable("DISPLAY", ":" + number);
        }

        private static void Tool(string program, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
            }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("DISPLAY", shared);
            // Ended as it ends itself (SIGTERM): a killed one leaves its socket, whose number two servers started beside it
            // at once would both take.
            Process.Start("kill", "-TERM " + screen.Id).WaitForExit();
            screen.WaitForExit();
            screen.Dispose();
            try { Directory.Delete(Path.Combine(Word.Profile, ".mono"), true); } catch (IOException) { }
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }
}
