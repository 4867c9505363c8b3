using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Solmeren.StandIns;
using Solmeren.StandIns.TrustedList;
using Solmeren.Tsl.Client.Controllers;
using Solmeren.Tsl.Client.Model;
using Solmeren.Tsl.Client.Services;
using Xunit;

namespace Solmeren.OfficeMailbox.Tests
{
    /// <summary>
    /// The collection's fixture points XDG_CONFIG_HOME at a temporary profile, so the Root store
    /// written here belongs to that profile and not to the user. xUnit also runs the tests of one
    /// collection one at a time.
    /// </summary>
    [Collection("servers")]
    public class TrustedListTests : IDisposable
    {
        private readonly StandInServers servers;
        private readonly TrustedListServer lists = new TrustedListServer();
        /// <summary>
        /// Built from the DER bytes alone, so the instance carries no private key; only its
        /// thumbprint and its presence in the store are compared.
        /// </summary>
        private readonly X509Certificate2 qualified = new X509Certificate2(SelfSignedCertificate.Create("Centrum Kwalifikowane Test").RawData);
        private readonly X509Certificate2 timestamps = new X509Certificate2(SelfSignedCertificate.Create("Znakowanie Czasem Test").RawData);

        public TrustedListTests(StandInServers servers)
        {
            this.servers = servers;
            // Both PL certificates go under one provider and the DE one under another territory,
            // so a PL query must return one provider entry holding exactly these two.
            lists.AddService("PL", "Dostawca Testowy S.A.", qualified);
            lists.AddService("PL", "Dostawca Testowy S.A.", timestamps);
            lists.AddService("DE", "Anbieter GmbH", new X509Certificate2(SelfSignedCertificate.Create("Anbieter Test").RawData));
            // xUnit builds a new instance for each test, so every test starts with neither file in
            // the temp folder; the first name is the one the tests pass to GetTslXmlList.
            foreach (string cache in new[] { "tls-tl-mp.xml", "tls-tl-mp_PL.xml" })
                File.Delete(Path.Combine(Path.GetTempPath(), cache));
        }

        [Fact]
        public void InstallsCertificatesOfTerritoryFromTrustedList()
        {
            using (var service = new TslService())
            {
                XDocument listOfLists = service.GetTslXmlList("tls-tl-mp.xml", lists.ListOfListsUrl);
                string url = service.GetUrlForChosenList("PL", listOfLists);
                XDocument list = service.GetTslXmlListBySchemeTerritory("PL", url);
                var certificates = service.GetTslCertificates(list);

                // Certificates come back in registration order and the DE one is absent; CZ has no
                // pointer in the list of lists and yields an empty string.
                Assert.Equal(new[] { qualified.Thumbprint, timestamps.Thumbprint }, certificates.Single().CertificateList.Select(c => c.Thumbprint));
                Assert.Equal("", service.GetUrlForChosenList("CZ", listOfLists));
                using (var install = new InstallTslCertificatesController())
                    Assert.True(install.InstallTslCertificates(certificates));
            }

            var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            Assert.True(store.Certificates.Contains(qualified));
            Assert.True(store.Certificates.Contains(timestamps));
            store.Close();
            // Expects at least one trust file for each certificate installed here; it is a minimum
            // because the profile is shared across the whole collection.
            Assert.True(Directory.EnumerateFiles(Path.Combine(servers.Profile, ".mono", "certs", "Trust")).Count() >= 2);
            // Installing a certificate that the bulk install already put in the Root store reports
            // false.
            using (var install = new InstallCertificateInRootCertificatesStoreController())
                Assert.False(install.InstallCertificateInRootCertificatesStore(qualified));
        }

        [Fact]
        public void LeavesServiceCertificatesThatAreNoAuthorityOutOfTheRootStore()
        {
            // A time-stamp signer's own certificate, without the CA constraint.
            var keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            // Self-signed, with only a critical KeyUsage for signing and non-repudiation and no
            // BasicConstraints, so nothing marks it as an authority.
            var generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetIssuerDN(new X509Name("CN=Znacznik Czasu Test"));
            generator.SetSubjectDN(new X509Name("CN=Znacznik Czasu Test"));
            // Valid from a day ago to a year ahead, so it is current when it is installed.
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(pair.Public);
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation));
            var signer = new X509Certificate2(generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private)).GetEncoded());
            // Listed under the same PL provider as the qualified certificate, so only its
            // extensions set it apart.
            lists.AddService("PL", "Dostawca Testowy S.A.", signer);

            using (var service = new TslService())
            using (var install = new InstallTslCertificatesController())
            {
                XDocument list = service.GetTslXmlListBySchemeTerritory("PL", service.GetUrlForChosenList("PL", service.GetTslXmlList("tls-tl-mp.xml", lists.ListOfListsUrl)));
                // The bulk install still reports true even though one certificate is left out.
                Assert.True(install.InstallTslCertificates(service.GetTslCertificates(list)));
            }

            var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            Assert.True(store.Certificates.Contains(qualified));
            Assert.False(store.Certificates.Contains(signer));
            store.Close();
        }

        [Fact]
        public void ChoosesTheXmlListOfTerritoryWhenItsPdfEditionIsListedFirst()
        {
            // Builds the minimal list-of-lists shape: each OtherTSLPointer has a location, plus
            // the territory and the MIME type in separate OtherInformation entries, with the MIME
            // type in the additional-types namespace.
            XNamespace tsl = "http://uri.etsi.org/02231/v2#";
            XNamespace additional = "http://uri.etsi.org/02231/v2/additionaltypes#";
            Func<string, string, XElement> pointer = (location, mimeType) => new XElement(tsl + "OtherTSLPointer",
                new XElement(tsl + "TSLLocation", location),
                new XElement(tsl + "AdditionalInformation",
                    new XElement(tsl + "OtherInformation", new XElement(tsl + "SchemeTerritory", "PL")),
                    new XElement(tsl + "OtherInformation", new XElement(additional + "MimeType", mimeType))));
            // Both pointers name PL and the PDF one comes first, so taking the first PL match
            // would give the PDF location.
            var listOfLists = new XDocument(new XElement(tsl + "TrustServiceStatusList", new XElement(tsl + "SchemeInformation", new XElement(tsl + "PointersToOtherTSL",
                pointer("tl-PL.pdf", "application/pdf"),
                pointer("tl-PL.xml", "application/vnd.etsi.tsl+xml")))));

            using (var service = new TslService())
                Assert.Equal("tl-PL.xml", service.GetUrlForChosenList("PL", listOfLists));
        }

        public void Dispose()
        {
            lists.Dispose();
        }
    }
}
