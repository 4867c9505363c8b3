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
    /// A signer's certificate made as a .pfx file and installed in the user's personal store with Mono's certmgr, the
    /// way a signer installs one (trusted as its own root); removed when the tests end.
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
            Certmgr("-add -c -p haslo My", pfx);
            Certmgr("-add -c Trust", cer);
            certificate = new X509Certificate2(issued.GetEncoded());
        }

        private static void Certmgr(string arguments, string file)
        {
            var process = Process.Start(new ProcessStartInfo("certmgr", arguments + " \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            process.StandardOutput.ReadToEnd();
            process.WaitForExit();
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
                var open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList();
                var ready = open.Where(seen.Contains).ToList();
                seen = open;
                foreach (var dialog in ready)
                {
                    dialog.BeginInvoke(new Action(() =>
                    {
                        titles.Enqueue(dialog.Text);
                        // The signatures listed (one tab each).
                        foreach (var tabs in Descendants(dialog).OfType<DevExpress.XtraTab.XtraTabControl>())
                            foreach (DevExpress.XtraTab.XtraTabPage page in tabs.TabPages)
                                titles.Enqueue(page.Text.Trim());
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

        private static string NewAct()
        {
            return Zipx.Create(Path.Combine(TestFiles.NewFolder(), "uchwala.zipx"), XElement.Load(TestFiles.Data("uchwala.xml")));
        }

        [Fact]
        public void SignsTheActWithTheChosenCertificateAndStoresItsPdf()
        {
            string zipxPath = NewAct();

            Assert.Equal(0, Run(out var shown, zipxPath, "False", "False", "False"));

            Assert.Contains("Wybierz certyfikat", shown);
            using (var zipx = ZipxFileController.Open(zipxPath, forceExtractAll: true))
            {
                Assert.True(zipx.IsSigned);
                Assert.Equal(2, new iTextSharp.text.pdf.PdfReader(zipx.GetPdf()).NumberOfPages);
            }
        }

        [Fact]
        public void VerifiesAndListsTheSignaturesOfAnActUntilItChangesAndRemovesThem()
        {
            string zipxPath = NewAct();
            Assert.Equal(0, Run(out _, zipxPath, "True", "True", "False"));

            Assert.Equal(0, Run(out var shown, "-verify", zipxPath, "false"));
            Assert.Contains("Wynik weryfikacji podpisu", shown);
            Assert.Equal(0, Run(out shown, "-show", zipxPath, "false"));
            Assert.Equal(new[] { "Lista podpisów", "1) Anna Nowak" }, shown);

            using (var zipx = ZipxFileController.Open(zipxPath, forceExtractAll: true))
            {
                Assert.False(zipx.FileExists(ZipxFiles.PDF));
                string act = zipx.GetFilePath(ZipxFiles.XML);
                File.WriteAllText(act, File.ReadAllText(act).Replace("14 dni", "30 dni"));
                zipx.Save(ZipxFiles.XML, act, true);
            }
            Assert.Equal(1, Run(out _, "-verify", zipxPath, "false"));

            Assert.Equal(0, Run(out _, "-r", zipxPath));
            using (var zipx = ZipxFileController.Open(zipxPath, forceExtractAll: true))
                Assert.False(zipx.IsSigned);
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
        public void AMissingPackageEndsWithItsMessageAndExitCodeOne()
        {
            Assert.Equal(1, Run(out var shown, "-pdf", Path.Combine(TestFiles.NewFolder(), "brak.zipx"), "a.pdf"));
            Assert.Contains("Legislator (x64)", shown);
        }
    }
}
