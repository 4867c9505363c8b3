/*
 * Sets up one signing identity per test class and signs act packages and PDFs with it, then
 * verifies them. SignerFixture generates an RSA key pair and a self-signed certificate with
 * BouncyCastle and exports them as a password-protected PKCS#12 file. It installs that file with
 * its key into the personal store through certmgr, and trusts both the certificate and a local
 * time-stamp server's certificate. Through IClassFixture the fixture is built once and shared by
 * all tests in the class, so the store entries and the running server last for the whole class.
 * SignAct is the common path: sign the extracted act file in place, then save it back into the
 * package. Some tests then change signed content and expect verification to fail.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Linq;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Solmeren.CommonClasses.Networking;
using Solmeren.Security.Forms;
using Solmeren.Security.SBXML.Signing;
using Solmeren.Security.SBXML.Verification;
using Solmeren.Zipx;
using Xunit;
using BcCertificate = Org.BouncyCastle.X509.X509Certificate;

namespace Solmeren.Zipx.Tests
{
    /// <summary>
    /// A signing certificate made as a .pfx file and installed in the user's personal store, the
    /// way a signer installs one, and the local time-stamp server on a free port; the user is the test
    /// project's profile (its run settings' XDG_CONFIG_HOME, which Mono's stores read once per process).
    /// </summary>
    public sealed class SignerFixture : IDisposable
    {
        /// <summary>
        /// This copy is built only from the encoded certificate, so it has no private key. Its
        /// serial number is used to find the installed copy that does have one.
        /// </summary>
        public X509Certificate2 Certificate { get; }
        /// <summary>
        /// Counts the tokens it issues in Stamped, which the time-stamp test reads before and after
        /// signing.
        /// </summary>
        public TimestampServer.TimestampServer Server { get; }

        public SignerFixture()
        {
            var keys = new RsaKeyPairGenerator();
            // 2048-bit RSA with a fresh random source, so every fixture has a new key.
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            var name = new X509Name("CN=Jan Kowalski, O=Urząd Gminy Testowo");
            var generator = new X509V3CertificateGenerator();
            // Using the current tick count as the serial number gives each run a distinct serial.
            // The serial matters because the certificate is later looked up in the store by it.
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(pair.Public);
            // The extension is marked critical and allows only digital signature and
            // non-repudiation, the usages a document signer needs.
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation));
            BcCertificate certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private));

            // Uses DER encoding for the PKCS#12 file that certmgr imports.
            var pkcs12 = new Pkcs12StoreBuilder().SetUseDerEncoding(true).Build();
            pkcs12.SetKeyEntry("signer", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(certificate) });
            var pfx = ZipxPackageTests.NewPath("podpisujacy.pfx");
            using (var file = File.Create(pfx))
            {
                // The same password is given to certmgr in its "-p" argument. If the two differ,
                // the import loses the key.
                pkcs12.Save(file, "haslo".ToCharArray(), new SecureRandom());
            }

            // Mono's certmgr installs the certificate with its private key (X509Store.Add keeps
            // only the certificate); the signer's own certificate is its root, so it is trusted
            // too, and so is the time-stamp server's.
            Certmgr("-add -c -p haslo My", pfx);
            Certificate = new X509Certificate2(certificate.GetEncoded());
            Trust(Certificate.RawData);

            // Port 0 lets the system pick a free port. Url then reflects the port actually bound.
            Server = new TimestampServer.TimestampServer(0);
            Server.Start();
            // Signature verification also checks the time-stamp token's certificate, so the
            // server's certificate is trusted as well.
            Trust(Server.Certificate.GetEncoded());
        }

        private static void Certmgr(string arguments, string file)
        {
            // UseShellExecute must be false for standard output to be redirected.
            var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("certmgr", arguments + " \"" + file + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // The output is read to the end before WaitForExit. Otherwise a full output pipe could
            // block certmgr and leave the wait hanging.
            process.StandardOutput.ReadToEnd();
            process.WaitForExit();
        }

        private void Trust(byte[] certificate)
        {
            // Each call writes to a new random folder, so the two trusted certificates do not
            // overwrite each other's file.
            var file = ZipxPackageTests.NewPath("zaufany.cer");
            File.WriteAllBytes(file, certificate);
            Certmgr("-add -c Trust", file);
        }

        public SignSettings Settings(XadesType form)
        {
            return new SignSettings(DateTime.Now)
            {
                Certificate = WinCertStorageForm.GetCertificateBySerialNumber(Certificate.SerialNumber),
                XAdESType = form,
                HashType = HashType.Inherited,
                CommitmentTypeIndication = CommitmentTypeIndication.Proof_of_approval,
                UseEnvelopedTransform = true
            };
        }

        public void Dispose()
        {
            // Stops the time-stamp server once every test in the class has run. The certificates
            // stay in the store.
            Server.Dispose();
        }
    }

    /// <summary>
    /// Signing the act of a package with XAdES, verifying it, and what tampering and removing do;
    /// time-stamps from the local server.
    /// </summary>
    public class SigningTests : IClassFixture<SignerFixture>
    {
        private readonly SignerFixture signer;

        public SigningTests(SignerFixture signer)
        {
            this.signer = signer;
        }

        /// <summary>
        /// The default proxy settings are combined with the local server's address, so time-stamp
        /// requests go to the fixture's server.
        /// </summary>
        private static TspProxySettings Tsa(string url)
        {
            return TspProxySettings.Create(ProxySettings.GetDefault(), url);
        }

        private void SignAct(IZipxFileController zipx, XadesType form)
        {
            var act = zipx.GetFilePath(ZipxFiles.XML);
            // The act file is both input and output, so it is signed in place.
            // CounterSignOption.First and the two flags are passed unchanged by every caller. Sign
            // reports success as a bool, which is asserted.
            Assert.True(new SignSynchronouslyController().Sign(act, act, true, false, CounterSignOption.First, Tsa(signer.Server.Url), signer.Settings(form)));
            // The signed file exists only in the working folder until it is saved back into the
            // package here.
            zipx.Save(ZipxFiles.XML, act, true);
        }

        [Fact]
        public void SignedActVerifiesUntilABytChangesAndCanBeUnsigned()
        {
            var path = ZipxPackageTests.CreateAct();
            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                SignAct(zipx, XadesType.BES);
            }

            // Reopening with full extraction reads the signature from the saved package, not from
            // the earlier working copy.
            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                Assert.True(zipx.IsSigned);
                Assert.Equal(VerifyResult.vrOk, SecurityFormController.Verify(zipx, false).Result);

                var act = zipx.GetFilePath(ZipxFiles.XML);
                // Changing one word of the paragraph changes content that the signature covers.
                File.WriteAllText(act, File.ReadAllText(act).Replace("podjęcia", "podjęciu"));
                zipx.Save(ZipxFiles.XML, act, true);
                // The package is saved before verification, so it is the changed act that gets
                // verified.
                Assert.NotEqual(VerifyResult.vrOk, SecurityFormController.Verify(zipx, false).Result);

                // saveToZipx writes the unsigned act back into the package, which the reopen below
                // relies on.
                Assert.True(zipx.RemoveSignatures(saveToZipx: true));
            }

            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                Assert.False(zipx.IsSigned);
            }
        }

        [Fact]
        public void ActSignedWithoutItsMetricFailsVerificationOnceItsTextChanges()
        {
            // An act signed, as earlier signers did, with the XPath filter that leaves out the metric.
            var act = ZipxPackageTests.NewPath("uchwala.xml");
            var xml = new XmlDocument { PreserveWhitespace = true };
            xml.LoadXml(ZipxPackageTests.Act(ZipxPackageTests.Edap).ToString());
            var parameters = new XmlDocument();
            var filter = (XmlElement)parameters.AppendChild(parameters.CreateElement("XPath", SignedXml.XmlDsigNamespaceUrl));
            filter.SetAttribute("xmlns:a", ZipxPackageTests.Edap.NamespaceName);
            filter.InnerText = SigningController.COUNTER_SIGNED_OPTION;
            var xpath = new XmlDsigXPathTransform();
            xpath.LoadInnerXml(parameters.ChildNodes);
            var reference = new Reference("");
            // The transforms run in the order they are added: first the enveloped signature is
            // removed, then the XPath filter applies.
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(xpath);
            var certificate = Solmeren.StandIns.SelfSignedCertificate.Create("Jan Kowalski");
            // The key comes from a self-signed certificate made for this test, and the certificate
            // goes into KeyInfo so the verifier can find it.
            var signed = new SignedXml(xml) { SigningKey = certificate.PrivateKey };
            signed.AddReference(reference);
            signed.KeyInfo.AddClause(new KeyInfoX509Data(certificate));
            signed.ComputeSignature();
            // The signature is appended as the last child of the act's root element, which is the
            // enveloped form.
            xml.DocumentElement.AppendChild(xml.ImportNode(signed.GetXml(), true));
            xml.Save(act);
            // The first reference of the first signature is checked directly, so the result
            // reflects only the digest of the filtered content.
            Assert.Equal(VerifyResult.vrOk, VerificationController.Verify(act).Signatures[0].References[0].Result);

            File.WriteAllText(act, File.ReadAllText(act).Replace("podjęcia", "podjęciu"));
            // The changed paragraph is still inside the filtered content, so the digest no longer
            // matches and the reference is invalid.
            Assert.Equal(VerifyResult.vrInvalid, VerificationController.Verify(act).Signatures[0].References[0].Result);
        }

        [Fact]
        public void SignatureListOpensWithATabOfTheSigner()
        {
            var path = ZipxPackageTests.CreateAct();
            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                SignAct(zipx, XadesType.BES);
                using (var form = new Solmeren.Security.Forms.SignatureInfos.DigitalSignaturesListForm(zipx.GetXml()))
                {
                    // The form must contain exactly one tab control; Single throws if it has none
                    // or more than one.
                    var tabs = form.Controls.OfType<DevExpress.XtraTab.XtraTabControl>().Single().TabPages;
                    // One signature gives one tab, titled with a leading space, its number and
                    // ")", and the certificate's common name.
                    Assert.Equal(new[] { " 1) Jan Kowalski" }, tabs.Cast<DevExpress.XtraTab.XtraTabPage>().Select(t => t.Text));
                }
            }
        }

        [Fact]
        public void SignatureTreeOfAnUnsignedActIsEmpty()
        {
            using (var signatures = new Solmeren.Security.SignatureInfos.DigitalSignatures(ZipxPackageTests.Act(ZipxPackageTests.Edap)))
            {
                // An act with no Signature element gives no tree items, and no exception is
                // thrown.
                Assert.Empty(signatures.GetDigitalSignatureTreeItems());
            }
        }

        [Fact]
        public void TimestampedSignatureTakesItsTimestampFromTheServer()
        {
            var path = ZipxPackageTests.CreateAct();
            // Reading the counter first makes the check below independent of other tests in the
            // class that may already have stamped.
            int before = signer.Server.Stamped;
            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                SignAct(zipx, XadesType.T);
                // A T-form signature asks the server for exactly one token.
                Assert.Equal(before + 1, signer.Server.Stamped);
                // The token is embedded in the signed act as an "EncapsulatedTimeStamp" element.
                Assert.Contains(zipx.GetXml().Descendants(), x => x.Name.LocalName == "EncapsulatedTimeStamp");
                var result = SecurityFormController.Verify(zipx, false);
                // The result text is the assertion message, so a failure shows why verification
                // did not return vrOk.
                Assert.True(result.Result == VerifyResult.vrOk, result.ResultText);
            }
        }

        [Fact]
        public void ActWithALinkWithoutTypeSignsWithAttachmentReferences()
        {
            var path = ZipxPackageTests.CreateAct();
            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                var act = zipx.GetFilePath(ZipxFiles.XML);
                var xml = XElement.Load(act);
                // The link has only a "cel" target and no type attribute, which is the case this
                // test exercises.
                xml.Element(ZipxPackageTests.Edap + "paragraf").Add(new XElement(ZipxPackageTests.Edap + "link", new XAttribute("cel", "https://bip.testowo.pl"), "BIP"));
                xml.Save(act);
                var settings = signer.Settings(XadesType.BES);
                // With attachment references on, signing also has to deal with the link added
                // above, and it must still succeed.
                settings.AddAttachmentReferences = true;

                Assert.True(new SignSynchronouslyController().Sign(act, act, true, false, CounterSignOption.First, Tsa(signer.Server.Url), settings));
                zipx.Save(ZipxFiles.XML, act, true);
                Assert.Equal(VerifyResult.vrOk, SecurityFormController.Verify(zipx, false).Result);
            }
        }
    
        [Fact]
        public void SignedPdfVerifiesUntilItsContentChanges()
        {
            var pdf = ZipxPackageTests.NewPath("uchwala.pdf");
            using (var file = File.Create(pdf))
            {
                var document = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, file);
                document.Open();
                document.Add(new iTextSharp.text.Paragraph("Uchwala wchodzi w zycie z dniem podjecia."));
                document.Close();
            }

            // A PDF that was never signed does not verify.
            Assert.False(SigningFormController.VerifyPadesSignature(pdf));
            // SignPades signs the file in place, then the same path verifies.
            Assert.True(SigningFormController.SignPades(pdf, signer.Settings(XadesType.BES), DateTime.Now, false));
            Assert.True(SigningFormController.VerifyPadesSignature(pdf));
            using (var file = File.OpenRead(pdf))
            {
                // GetSigners returns the common names of the signing certificates, one per
                // signature.
                Assert.Equal(new[] { "Jan Kowalski" }, new Solmeren.Security.SBBPDF.Verification.PadesVerifier().GetSigners(file));
            }

            var bytes = File.ReadAllBytes(pdf);
            var text = System.Text.Encoding.ASCII.GetString(bytes);
            // "/Producer (" is 11 characters, so IndexOf plus 12 points at the second character of
            // the producer text. If the marker is missing, IndexOf gives -1 and the position
            // becomes 11.
            int at = text.IndexOf("/Producer (", StringComparison.Ordinal) + 12;
            // Overwriting one byte outside the signature value changes the signed byte range, so
            // verification has to fail.
            bytes[at] = (byte)'X';
            File.WriteAllBytes(pdf, bytes);
            Assert.False(SigningFormController.VerifyPadesSignature(pdf));
        }

        [Fact]
        public void PadesVerifierChecksAgainstItsOwnStorage()
        {
            var pdf = ZipxPackageTests.NewPath("uchwala.pdf");
            using (var file = File.Create(pdf))
            {
                var document = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, file);
                document.Open();
                document.Add(new iTextSharp.text.Paragraph("Uchwala wchodzi w zycie z dniem podjecia."));
                document.Close();
            }
            Assert.True(SigningFormController.SignPades(pdf, signer.Settings(XadesType.BES), DateTime.Now, false));

            // The verifier is given its own certificate storage instead of relying on a default
            // one.
            var verifier = new Solmeren.Security.SBBPDF.Verification.PadesVerifier(new Solmeren.Security.Common.PrivateCertStorage());
            // Another verifier whose CRL folder holds a list not yet downloaded (an empty file).
            var crls = Path.GetDirectoryName(ZipxPackageTests.NewPath("crl"));
            // A zero-length file stands for a list that has not been downloaded yet.
            File.WriteAllBytes(Path.Combine(crls, "lista.crl"), new byte[0]);
            new Solmeren.Security.SBBPDF.Verification.PadesVerifier(new Solmeren.Security.Common.PrivateCertStorage(string.Empty, crls));

            using (var file = File.OpenRead(pdf))
            {
                // The signature should be reported once, and its certificate should count as
                // valid.
                Assert.True(verifier.ValidateSignature(file).SignatureJson.Single().CertificateValue);
            }
        }
    }
}
