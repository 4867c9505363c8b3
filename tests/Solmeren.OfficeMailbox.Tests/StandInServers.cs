using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Solmeren.StandIns;
using Solmeren.StandIns.Crm;
using Solmeren.StandIns.Epuap;
using Solmeren.StandIns.OfficeMailbox;
using Xunit;

namespace Solmeren.OfficeMailbox.Tests
{
    /// <summary>
    /// The servers' stand-ins the tests run against, on free ports whose addresses the clients read from
    /// their own settings (the test configuration's v4 endpoint and crm appSetting, in the files it names),
    /// in a Mono profile of their own (a temporary XDG_CONFIG_HOME, whose trust store holds their certificate,
    /// and XDG_DATA_HOME, the LocalApplicationData where the clients log).
    /// </summary>
    public sealed class StandInServers : IDisposable
    {
        public const string Login = "jkowalski";
        public const string Password = "Tajne.Haslo1";

        public StandInServers()
        {
            int mailboxPort = FreePort(), crmPort = FreePort();
            Configure("https://localhost:" + mailboxPort + "/ws/UPEv4WebService.asmx", "http://localhost:" + crmPort + "/");
            Profile = Path.Combine(Path.GetTempPath(), "mailbox-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Profile);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Profile);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Profile);

            var certificate = SelfSignedCertificate.Create("localhost");
            string pem = Path.Combine(Profile, "localhost.pem");
            File.WriteAllText(pem, SelfSignedCertificate.ToPem(certificate));
            var trust = new ProcessStartInfo("cert-sync", "--quiet --user \"" + pem + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            trust.EnvironmentVariables["XDG_CONFIG_HOME"] = Profile;
            using (Process process = Process.Start(trust))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }

            Mailbox = new OfficeMailboxServer(mailboxPort, certificate);
            Voivode = Mailbox.AddInstitution(new Institution { Name = "Urząd Wojewódzki w Opolu", NIP = "7540001234", VoivodeshipId = 8 });
            Commune = Mailbox.AddInstitution(new Institution
            {
                Name = "Gmina Dobrzeń Wielki", NIP = "9910305678", REGON = "531413027", VoivodeshipId = 8, DefaultReceiverId = Voivode.Id,
                Addresses = new[] { new Address { AddressType = AddressType.General, City = "Dobrzeń Wielki", PostCode = "46-081", StreetName = "Namysłowska", BuildingNo = "44", StreetSymbol = StreetSymbol.ul } },
                Contacts = new[] { new Contact { ContactType = ContactType.Email, ContactData = "gmina@dobrzen.example" } },
                Bodies = new[] { new Body { NameForm1 = "Rada Gminy Dobrzeń Wielki", NameForm2 = "Rady Gminy Dobrzeń Wielki" } }
            });
            Epuap = new EpuapServer();
            Epuap.AddBox(VoivodeBox);

            Crm = new CrmServer(crmPort);
            // its projects, FAQ and a ticket with the support staff's answer, as CrmServer.exe --data takes them
            Crm.Load(Path.Combine("Data", "crm.json"));

            Clerk = Mailbox.AddUser(new User { LoginName = Login, Password = Password, FirstName = "Jan", LastName = "Kowalski", InstitutionId = Commune.Id, IsActive = true });
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Writes the files that the test configuration takes the v4 endpoint and the crm setting from, beside
        /// it, before anything reads the configuration.
        /// </summary>
        private static void Configure(string mailboxUrl, string crmUrl)
        {
            string folder = Path.GetDirectoryName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            new XElement("appSettings", new XElement("add", new XAttribute("key", "crm"), new XAttribute("value", crmUrl)))
                .Save(Path.Combine(folder, "StandIns.appSettings.config"));
            new XElement("client", new XElement("endpoint", new XAttribute("address", mailboxUrl), new XAttribute("binding", "basicHttpBinding"),
                    new XAttribute("bindingConfiguration", "UPEv4WebServiceSoap"), new XAttribute("contract", "OfficeMailboxService.UPEv4WebServiceSoap"),
                    new XAttribute("name", "UPEv4WebServiceSoap")))
                .Save(Path.Combine(folder, "StandIns.client.config"));
        }

        public string Profile { get; }

        public OfficeMailboxServer Mailbox { get; }

        public const string VoivodeBox = "/uwopole/SkrytkaESP";

        public EpuapServer Epuap { get; }

        public CrmServer Crm { get; }

        public Institution Voivode { get; }

        public Institution Commune { get; }

        public User Clerk { get; }

        public void Dispose()
        {
            Mailbox.Dispose();
            Epuap.Dispose();
            Crm.Dispose();
        }
    }

    [CollectionDefinition("servers")]
    public class ServersCollection : ICollectionFixture<StandInServers>
    {
    }
}
