using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Solmeren.Zipx;
using Xunit;

namespace VELVENEX.Tests
{
    /// <summary>
    /// A signer's certificate made as a .pfx file and installed in the personal store with Mono's certmgr, the way a
    /// signer installs one (trusted as its own root); removed when the tests end. The store is the test run's own: the
    /// run settings (tests/Directory.Build.targets) give the test host a configuration folder (XDG_CONFIG_HOME) of its own.
    /// </summary>
    public sealed class SignerCertificate : IDisposable
    {
        private readonly X509Certificate2 certificate;

        public SignerCertificate()
        {
            var keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            var name = new X509Name("CN=Anna Nowak, O=Urząd Gminy Wiązowna");
            var generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(pair.Public);
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation));
            var issued = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private));
            var pkcs12 = new Pkcs12StoreBuilder().SetUseDerEncoding(true).Build();
            pkcs12.SetKeyEntry("podpisujacy", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(issued) });
            string folder = TestFiles.NewFolder();
            string pfx = Path.Combine(folder, "podpisujacy.pfx");
            using (var file = File.Create(pfx))
                pkcs12.Save(file, "haslo".ToCharArray(), new SecureRandom());
            string cer = Path.Combine(folder, "podpisujacy.cer");
            File.WriteAllBytes(cer, issued.GetEncoded());
            certificate = new X509Certificate2(issued.GetEncoded());
            // certmgr is run again while the personal store lacks the certificate with its key; a third miss is reported
            // with what certmgr printed.
            for (int attempt = 1; ; attempt++)
            {
                string printed = Certmgr("-add -c -p haslo My", pfx);
                if (InStore(certificate)) break;
                if (attempt == 3) throw new InvalidOperationException("certmgr did not install the signer's certificate: " + printed);
            }
            Certmgr("-add -c Trust", cer);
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
            var process = Process.Start(new ProcessStartInfo("certmgr", arguments + " \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            var error = process.StandardError.ReadToEndAsync();
            string printed = process.StandardOutput.ReadToEnd() + error.Result;
            process.WaitForExit();
            return printed;
        }

        public void Dispose()
        {
            foreach (var name in new[] { StoreName.My, StoreName.Root })
            {
                var store = new X509Store(name, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                store.Remove(certificate);
                store.Close();
            }
        }
    }

    /// <summary>
    /// VELVENEX.ZipxSigner.UI.exe (015) started by its own entry point with the command lines of 037's controllers; the
    /// dialogs it opens (the signing dialog, the verification result, an error message) are confirmed as a user does.
    /// </summary>
    public class ZipxSignerTests : IClassFixture<SignerCertificate>
    {
        /// <summary>Runs the program with the arguments and returns its exit code; the titles of the dialogs it showed go to shown.</summary>
        private static int Run(out string[] shown, params string[] args)
        {
            var titles = new System.Collections.Concurrent.ConcurrentQueue<string>();
            int exitCode = -1;
            var program = new Thread(() => exitCode = (int)typeof(VELVENEX.ZipxSigner.UI.MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args }));
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            var seen = new System.Collections.Generic.List<Form>();
            while (!program.Join(300))
            {
                // A dialog is answered once it has been open for a round, as a user reads it first.
                System.Collections.Generic.List<Form> open;
                try { open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList(); }
                catch (InvalidOperationException) { continue; } // the program's thread opened or closed a window meanwhile
                var ready = open.Where(seen.Contains).ToList();
                seen = open;
                foreach (var dialog in ready)
                {
                    dialog.BeginInvoke(new Action(() =>
                    {
                        titles.Enqueue(dialog.Text);
                        // The signatures listed (one tab each), with the scope of each.
                        foreach (var tabs in Descendants(dialog).OfType<DevExpress.XtraTab.XtraTabControl>())
                            foreach (DevExpress.XtraTab.XtraTabPage page in tabs.TabPages)
                                titles.Enqueue(page.Text.Trim() + ": " + string.Join(", ", Descendants(page).OfType<ListView>()
                                    .SelectMany(l => l.Items.Cast<ListViewItem>()).Where(i => i.Text == "Zakres podpisu").Select(i => i.SubItems[1].Text)));
                        // In the signing dialog the signer picks their own certificate (other tests may have theirs installed).
                        foreach (var list in dialog.Controls.OfType<ListView>())
                            foreach (ListViewItem item in list.Items)
                                item.Selected = item.Text == "Anna Nowak";
                        if (dialog.AcceptButton is Button accept)
                            accept.PerformClick();
                        else
                            dialog.Close();
                    }));
                }
            }
            shown = titles.Distinct().ToArray();
            return exitCode;
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        private static string NewAct(bool withAttachments = true)
        {
            var act = XElement.Load(TestFiles.Data("uchwala.xml"));
            if (!withAttachments)
                act.Elements().Where(x => x.Name.LocalName == "zalaczniki").Remove();
            return Zipx.Create(Path.Combine(TestFiles.NewFolder(), "uchwala.zipx"), act);
        }

        /// <summary>Replaces a text of the act (akt.xml) in the package, as an editor does.</summary>
        private static void ChangeAct(string zipxPath, string text, string newText)
        {
            using (var zipx = ZipxFileController.Open(zipxPath, forceExtractAll: true))
            {
                string act = zipx.GetFilePath(ZipxFiles.XML);
                File.WriteAllText(act, File.ReadAllText(act).Replace(text, newText));
                zipx.Save(ZipxFiles.XML, act, true);
            }
        }

        [Fact]
        public void SignsTheWholeActWithTheChosenCertificateMarksItSignedAndStoresItsPdf()
        {
            // The act alone, which the PDF is written from as a whole, its signature included.
            string zipxPath = NewAct(withAttachments: false);
            string unsignedPdf = Path.Combine(Path.GetDirectoryName(zipxPath), "niepodpisany.pdf");
            Assert.Equal(0, Run(out _, "-pdf", zipxPath, unsignedPdf));

            Assert.Equal(0, Run(out var shown, zipxPath, "False", "False", "False"));

            Assert.Contains("Wybierz certyfikat", shown);
            using (var zipx = ZipxFileController.Open(zipxPath, forceExtractAll: true))
            {
                Assert.True(zipx.IsSigned);
                Assert.True(zipx.GetMark().IsSigned);
                Assert.False(zipx.GetMark().IsSignedPartial);
                // The act's PDF shows the act as it did unsigned, not its signature.
                var pdf = new iTextSharp.text.pdf.PdfReader(zipx.GetPdf());
                var unsigned = new iTextSharp.text.pdf.PdfReader(unsignedPdf);
                Assert.Equal(unsigned.NumberOfPages, pdf.NumberOfPages);
                for (int page = 1; page <= pdf.NumberOfPages; page++)
                    Assert.Equal(unsigned.GetPageContent(page), pdf.GetPageContent(page));
            }
            Assert.Equal(0, Run(out shown, "-show", zipxPath, "false"));
            Assert.Contains("1) Anna Nowak: Cały dokument", shown);

            // The act's number is signed too.
            ChangeAct(zipxPath, "XII/98/2023", "XII/99/2023");
            Assert.Equal(1, Run(out _, "-verify", zipxPath, "false"));
        }

        [Fact]
        public void VerifiesAndListsTheSignaturesOfAnActUntilItChangesAndRemovesThem()
        {
            string zipxPath = NewAct();
            Assert.Equal(0, Run(out _, zipxPath, "True", "True", "False"));

            Assert.Equal(0, Run(out var shown, "-verify", zipxPath, "false"));
            Assert.Contains("Wynik weryfikacji podpisu", shown);
            Assert.Equal(0, Run(out shown, "-show", zipxPath, "false"));
            Assert.Equal(new[] { "Lista podpisów", "1) Anna Nowak: Bez daty i numeru aktu prawnego" }, shown);
            using (var zipx = ZipxFileController.Open(zipxPath, forceExtractAll: true))
            {
                Assert.False(zipx.FileExists(ZipxFiles.PDF));
                Assert.True(zipx.GetMark().IsSigned);
                Assert.True(zipx.GetMark().IsSignedPartial);
            }

            // The act's date and number stay outside the signature, its text does not.
            ChangeAct(zipxPath, "XII/98/2023", "XII/99/2023");
            Assert.Equal(0, Run(out _, "-verify", zipxPath, "false"));
            ChangeAct(zipxPath, "14 dni", "30 dni");
            Assert.Equal(1, Run(out _, "-verify", zipxPath, "false"));

            Assert.Equal(0, Run(out _, "-r", zipxPath));
            using (var zipx = ZipxFileController.Open(zipxPath, forceExtractAll: true))
            {
                Assert.False(zipx.IsSigned);
                Assert.False(zipx.GetMark().IsSigned);
            }
        }

        [Fact]
        public void WritesTheActsPdfWithTheSignersAtTheFootAndJoinsPdfFiles()
        {
            string zipxPath = NewAct();
            string pdf = Path.Combine(Path.GetDirectoryName(zipxPath), "akt.pdf");
            Assert.Equal(0, Run(out _, zipxPath, "False", "True", "False"));

            Assert.Equal(0, Run(out _, "-pdf", zipxPath, pdf));
            Assert.Equal(0, Run(out _, "-pdffooter", zipxPath, pdf, "True"));

            var reader = new iTextSharp.text.pdf.PdfReader(pdf);
            Assert.Contains("(Dokument podpisany elektronicznie przez: Anna Nowak)", System.Text.Encoding.GetEncoding(1250).GetString(reader.GetPageContent(2)));
            using (var zipx = ZipxFileController.Open(zipxPath, forceExtractAll: true))
                Assert.Equal(File.ReadAllBytes(pdf), zipx.GetPdf());
            string joined = Path.Combine(Path.GetDirectoryName(zipxPath), "razem.pdf");
            Assert.Equal(0, Run(out _, "-mergePdf", joined, pdf, pdf));
            Assert.Equal(4, new iTextSharp.text.pdf.PdfReader(joined).NumberOfPages);
        }

        [Fact]
        public void SigningWithAnEmptyCertificateStoreEndsWithItsMessageAndExitCodeOne()
        {
            string zipxPath = NewAct(withAttachments: false), aside = TestFiles.NewFolder();
            // The personal store of the run's own profile is emptied while the signer runs, and filled again after.
            string my = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "certs", "My");
            foreach (string file in Directory.GetFiles(my))
                File.Move(file, Path.Combine(aside, Path.GetFileName(file)));
            try
            {
                Assert.Equal(1, Run(out var shown, zipxPath, "False", "True", "False"));
                Assert.Equal(new[] { "Wybierz certyfikat", "Legislator (x64)" }, shown);
            }
            finally
            {
                foreach (string file in Directory.GetFiles(aside))
                    File.Move(file, Path.Combine(my, Path.GetFileName(file)));
            }
            Assert.Contains("Brak ustawień podpisywania!", File.ReadAllText(Solmeren.Common.Utils.GetLogFilePath(false, "Legislator", "Legislator")));
        }

        [Fact]
        public void AMissingPackageEndsWithItsMessageAndExitCodeOne()
        {
            Assert.Equal(1, Run(out var shown, "-pdf", Path.Combine(TestFiles.NewFolder(), "brak.zipx"), "a.pdf"));
            Assert.Contains("Legislator (x64)", shown);
        }
    }
}
