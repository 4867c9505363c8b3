using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using CommonShared.Enumerations;
using Legislator.Configuration.Models;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using DistrictType = Solmeren.OfficeMailbox.Services.OfficeMailboxService.DistrictType;
using Solmeren.StandIns;
using Solmeren.StandIns.OfficeMailbox;
using Solmeren.Zipx;
using VELVENEX.UI.CommandLine;
using Xunit;

namespace Legislator.UI.Tests
{
    /// <summary>
    /// The official mailbox's request wizard (020) started by the editor (VELVENEX.UI) from an instruction file, gone
    /// through by <see cref="RequestWizardHost"/> as a user would, against the UPE mailbox stand-in on a free port, whose
    /// address is in the host's configuration. The host has a
    /// Mono profile of its own (HOME, XDG_CONFIG_HOME), whose stores trust the mailbox and hold the clerk's certificate.
    /// </summary>
    [Collection("LocalApplicationData")]
    public class RequestWizardTests : LocalApplicationDataTest, IDisposable
    {
        private readonly OfficeMailboxServer mailbox;
        private readonly Institution voivode;

        public RequestWizardTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var https = SelfSignedCertificate.Create("localhost");
            mailbox = new OfficeMailboxServer(port, https);
            new XElement("client", new XElement("endpoint", new XAttribute("address", mailbox.Url), new XAttribute("binding", "basicHttpBinding"),
                    new XAttribute("bindingConfiguration", "UPEv4WebServiceSoap"), new XAttribute("contract", "OfficeMailboxService.UPEv4WebServiceSoap"),
                    new XAttribute("name", "UPEv4WebServiceSoap")))
                .Save(Path.Combine(Path.GetDirectoryName(typeof(RequestWizardHost).Assembly.Location), "RequestWizard.client.config"));
            File.WriteAllText(Path.Combine(DataHome, "upe.pem"), SelfSignedCertificate.ToPem(https));
            Run("cert-sync", "--quiet --user upe.pem");
            Run("certmgr", "-add -c -p haslo My " + SigningCertificate());

            voivode = mailbox.AddInstitution(new Institution
            {
                Name = "Urząd Wojewódzki w Opolu", NIP = "7540001234", VoivodeshipId = 8, EpuapMailBoxAddress = "/uwopole/SkrytkaESP",
                DistrictType = new DistrictType { Id = 16, Name = "UW", Description = "Urząd Wojewódzki" }, Contacts = new Contact[0],
                Addresses = new[] { new Address { AddressType = AddressType.General, City = "Opole", PostCode = "45-082", StreetName = "Piastowska", BuildingNo = "14", StreetSymbol = StreetSymbol.ul } }
            });
            var commune = mailbox.AddInstitution(new Institution
            {
                Name = "Gmina Dobrzeń Wielki", NIP = "9910305678", VoivodeshipId = 8, DefaultReceiverId = voivode.Id, EpuapMailBoxAddress = "/gmina-dobrzen/skrytka",
                DistrictType = new DistrictType { Id = 2, Name = "G", Description = "Gmina" }, Contacts = new Contact[0],
                Addresses = new[] { new Address { AddressType = AddressType.General, City = "Dobrzeń Wielki", PostCode = "46-081", StreetName = "Namysłowska", BuildingNo = "44", StreetSymbol = StreetSymbol.ul } },
                Bodies = new[] { new Body { NameForm1 = "Rada Gminy Dobrzeń Wielki", NameForm2 = "Rady Gminy Dobrzeń Wielki" } }
            });
            mailbox.Service.Data.Symbols[commune.Id] = new[] { "AN_F.W.MELBEREL", "e_Nadzor", "e_Nadzor_Protocol" };
            mailbox.AddUser(new User { LoginName = "jkowalski", Password = "Tajne.Haslo1", InstitutionId = commune.Id, IsActive = true });

            ConfigFileController.ConfigFile.Institutions.Add(new InstitutionData { Name = "Gmina Dobrzeń Wielki", TaxId = "9910305678", IsMain = true });
            ConfigFileController.Save();
        }

        private string Run(string program, string arguments, string display = null)
        {
            var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = DataHome };
            if (display != null)
                start.EnvironmentVariables["DISPLAY"] = display;
            // A profile of its own: the certificate stores, and the file dialog's last folder (~/.mono/mwf_config).
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = DataHome;
            start.EnvironmentVariables["HOME"] = DataHome;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>The clerk's certificate for qualified signatures (non-repudiation), as a .pfx file.</summary>
        private string SigningCertificate()
        {
            var keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            var name = new X509Name("CN=Jan Kowalski, O=Gmina Dobrzen Wielki");
            var generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(pair.Public);
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation));
            var store = new Pkcs12StoreBuilder().SetUseDerEncoding(true).Build();
            store.SetKeyEntry("signer", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private))) });
            using (var file = File.Create(Path.Combine(DataHome, "podpisujacy.pfx")))
            {
                store.Save(file, "haslo".ToCharArray(), new SecureRandom());
            }
            return "podpisujacy.pfx";
        }

        /// <summary>A resolution of the council (a .zipx with its mark).</summary>
        private string Act(string name, string number)
        {
            string act = Path.Combine(DataHome, name);
            XNamespace edap = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";
            using (var zipx = ZipxFileController.Create(act))
            {
                zipx.Save(ZipxFiles.XML, new XElement(edap + "uchwala", new XAttribute("id", Path.GetFileNameWithoutExtension(name)), new XElement(edap + "metryka", new XAttribute("id", "M1"),
                    new XAttribute("numer", number), new XElement(edap + "tytul", "w sprawie budżetu gminy"))), true);
                var mark = zipx.GetMark();
                mark.FullTitle.Type = LegalActType.uchwala;
                mark.FullTitle.SetDefaultNumber(number);
                mark.FullTitle.Date = new DateTime(2024, 3, 5);
                mark.FullTitle.Title = "w sprawie budżetu gminy";
                mark.FullTitle.LegislativeBodies.Add("Rada Gminy Dobrzeń Wielki", "Rady Gminy Dobrzeń Wielki");
                zipx.SaveConfig(mark, true);
            }
            return act;
        }

        /// <summary>
        /// The editor on an instruction file that signs the acts and opens the request wizard, with them when they are to
        /// be published; the user does the steps (signing in to the mailbox among them). What the host printed.
        /// </summary>
        private string Editor(string[] acts, bool publish, params string[] steps)
        {
            string instructions = Path.Combine(DataHome, "polecenie.xml");
            var controller = new CommandLineFileController(DataHome);
            controller.SaveCommandLineFile(publish ? controller.CreateRequest(acts) : controller.CreateRequest(), instructions);
            var xml = XElement.Load(instructions);
            xml.Element("SignDocument").Value = "true";
            xml.Element("FilesToOpen").Add(acts.Select(x => new XElement("FileToOpen", x)));
            xml.Save(instructions);
            steps = new[] { instructions }.Concat(steps).ToArray();
            // On a display of its own: the tests beside it answer the windows of their titles on theirs. Xvfb takes a free
            // display number itself (other test runs start theirs at the same time) and writes it once it accepts clients.
            using (var screen = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1280x1024x24 -nolisten tcp") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                screen.ErrorDataReceived += (s, e) => { };
                screen.BeginErrorReadLine();
                string display = ":" + (screen.StandardOutput.ReadLine() ?? throw new InvalidOperationException("Xvfb did not start"));
                try { return Run("mono", "\"" + typeof(RequestWizardHost).Assembly.Location + "\" " + string.Join(" ", steps.Select(s => "\"" + s + "\"")), display); }
                // Ended as it ends itself (SIGTERM): a killed one leaves its socket, whose number two servers started
                // beside it at once would both take.
                finally { Process.Start("kill", "-TERM " + screen.Id).WaitForExit(); screen.WaitForExit(); }
            }
        }

        [Fact]
        public void ASignedActGoesToTheVoivodeInAPublicationRequest()
        {
            string act = Act("uchwala.zipx", "XII/85/2024");
            string seen = Editor(new[] { act }, false, "click:Wybierz", "login:jkowalski|Tajne.Haslo1", "click:Publikacja w Dzienniku", "click:Wniosek o ogłoszenie", "type:OR.0050.12.2024",
                "click:Wybierz z", "file:" + act, "click:Dalej", "click:Dalej", "click:Wybierz", "see:Wniosek został wysłany!");

            Assert.True(seen.Contains(": Wniosek został wysłany!"), seen);
            StoredIssue sent = mailbox.Service.Data.Issues.Single();
            Assert.Equal(("OR.0050.12.2024", voivode.Id), (sent.Issue.IssueNumber, sent.Issue.TargetInstitution.Id));
            Assert.Equal(new[] { "XII/85/2024" }, sent.Attachments.Select(a => a.ActNumber));
        }

        [Fact]
        public void TheWizardStartedWithTwoSignedActsSendsThemOnceInTheFormChosenAndEndsWithTheRequestsPdf()
        {
            string[] acts = { Act("uchwala1.zipx", "XII/85/2024"), Act("uchwala2.zipx", "XII/86/2024") };
            // The acts are signed with the certificate of the options (simple signing), the request in the wizard's dialog.
            var signing = ConfigFileController.ConfigFile.Administrative;
            signing.SimpleSigning.UseSimpleSigning = true;
            signing.SimpleSigning.SimpleSigningCertificate = new X509Certificate2(Path.Combine(DataHome, "podpisujacy.pfx"), "haslo").SerialNumber;
            // A login of an earlier session: signing in then asks the mailbox, which redirects supervision letters (the
            // voivode has an ePUAP box). The request's own PDF is saved.
            ConfigFileController.ConfigFile.MineroLogin.Login = "jkowalski";
            ConfigFileController.Save();
            string pdf = Path.Combine(DataHome, "wniosek.pdf");
            string seen = Editor(acts, true, "login:jkowalski|Tajne.Haslo1", "click:Publikacja w Dzienniku", "click:Wniosek o ogłoszenie", "type:OR.0050.13.2024",
                "click:Dalej", "click:Dalej", "click:Wybierz", "see:Wniosek został wysłany!", "click:Zapisz jako", "file:" + pdf, "click:Zakończ");

            Assert.True(seen.Contains("Step: click:Zakończ"), seen);
            Assert.True(File.Exists(pdf), seen);
            Assert.DoesNotContain("Nie udało się", seen);
            StoredIssue sent = mailbox.Service.Data.Issues.Single();
            Assert.Equal(new[] { "XII/85/2024", "XII/86/2024" }, sent.Attachments.Select(a => a.ActNumber));
        }

        public new void Dispose()
        {
            mailbox.Dispose();
            base.Dispose();
        }
    }
}
