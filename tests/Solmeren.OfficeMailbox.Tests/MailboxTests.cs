/*
 * Tests that call OfficeMailboxServiceProxy directly, logged in with the fixture's login and a
 * password encrypted by CryptographyProvider, and check what the server stores or answers. Package
 * builds a zip holding the request XML from the Data folder and one act of random bytes;
 * MailboxHelperTests uses it too. Tests that write and then read back open a second proxy for the
 * reading, so the answers come from the server rather than from the first proxy. OwnDomain creates
 * a MarshalByRefObject in a new application domain and unloads the domain after one call;
 * V5Recipients uses it to reach the v5 proxy.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Solmeren.Common.Cryptography;
using Solmeren.Common.Interfeces.Networking;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Xunit;

namespace Solmeren.OfficeMailbox.Tests
{
    /// <summary>
    /// Same collection as MailboxHelperTests, so both classes share one StandInServers instance and
    /// their tests do not run in parallel.
    /// </summary>
    [Collection("servers")]
    public class MailboxTests
    {
        private readonly StandInServers servers;

        public MailboxTests(StandInServers servers)
        {
            this.servers = servers;
        }

        /// <summary>
        /// The office name, the fixture's login and the given password after encryption; by default
        /// the fixture's valid password.
        /// </summary>
        private static ServiceAuthorizationData Authorization(string password = StandInServers.Password) =>
            new ServiceAuthorizationData("Dziennik Urzędowy Województwa Opolskiego", StandInServers.Login, CryptographyProvider.Encrypt(password));

        /// <summary>
        /// Every call returns a new proxy that already carries the authorization; callers dispose
        /// it with using.
        /// </summary>
        private static OfficeMailboxServiceProxy LogIn() => new OfficeMailboxServiceProxy(new ProxySettingsBase(), Authorization());

        /// <summary>
        /// A request package as the wizard packs it: Dokumenty/Wniosek/Wniosek.xml with the acts beside it.
        /// </summary>
        internal static string Package(int actBytes)
        {
            // A unique temp path per package; the file is not deleted afterwards.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                // The source path is relative, so it is resolved against the current directory,
                // where the Data folder must be found.
                zip.CreateEntryFromFile(Path.Combine("Data", "Wniosek.xml"), "Dokumenty/Wniosek/Wniosek.xml");
                var act = new byte[actBytes];
                // Seed 7 gives the same bytes for the same size on every run, and random bytes
                // barely compress.
                new Random(7).NextBytes(act);
                // NoCompression keeps the stored entry at actBytes, so the package size, and the
                // number of parts it is sent in, follow from the argument.
                using (var stream = zip.CreateEntry("Dokumenty/Wniosek/uchwala_12.zipx", CompressionLevel.NoCompression).Open())
                    stream.Write(act, 0, act.Length);
            }
            return path;
        }

        [Fact]
        public void SendsPackageInPartsAndListsItAmongSentIssues()
        {
            // 1300 KiB is 512 + 512 + 276 KiB, and the small request file and zip headers stay
            // within the third part, so the send takes three parts.
            string package = Package(1300 * 1024);
            using (OfficeMailboxServiceProxy proxy = LogIn())
            {
                var progress = 0;
                proxy.SendProgressChanged += (s, e) => progress++;
                int? issueId = proxy.CreateIssue();
                Assert.NotNull(issueId);

                // SendPackage returns a result with Success and Message; the Message is shown if
                // the assertion fails.
                var sent = proxy.SendPackage(issueId.Value, package);

                Assert.True(sent.Success, sent.Message);
                Assert.Equal(5, progress); // 0 of 0, three parts of 512 KiB at most, then the whole
            }
            using (OfficeMailboxServiceProxy proxy = LogIn())
            {
                // Single requires the server to report exactly one page of outgoing issues.
                int page = proxy.GetPagesID().Single();
                // The first issue on that page is taken to be the one just sent.
                Issue issue = proxy.GetEntityOutgoingIssues(page).First();
                Assert.Equal("OR.0050.12.2024", issue.IssueNumber);
                Assert.Equal(servers.Voivode.Id, issue.TargetInstitution.Id);
                RequestAttachment[] acts = proxy.GetIssueAttachments(issue.Id);
                // The act numbers, the body's genitive name and the additional receiver come from
                // the request inside the package.
                Assert.Equal(new[] { "XII/85/2024", "XII/86/2024" }, acts.Select(a => a.ActNumber));
                Assert.Equal("Rady Gminy Dobrzeń Wielki", acts[0].LegislativeBodyGenetive);
                Assert.Equal("RIO", acts[1].AdditionalReceiver);
            }
        }

        [Fact]
        public void APackageDownloadedAgainOverTheEarlierFileIsThePackageAlone()
        {
            // The download target is a separate unique path, so the comparison at the end reads
            // two different files.
            string package = Package(700 * 1024), downloaded = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            int issueId;
            using (OfficeMailboxServiceProxy proxy = LogIn())
            {
                issueId = proxy.CreateIssue().Value;
                Assert.True(proxy.SendPackage(issueId, package).Success);
            }
            using (OfficeMailboxServiceProxy proxy = LogIn())
            {
                Assert.True(proxy.GetPackageForIssue(issueId, downloaded).Success);
                // The second download writes to the same path; the byte-for-byte check below
                // passes only if it replaces the first file rather than adding to it.
                Assert.True(proxy.GetPackageForIssue(issueId, downloaded).Success);
            }

            Assert.Equal(File.ReadAllBytes(package), File.ReadAllBytes(downloaded));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            // A proxy with no authorization of its own; credentials are passed with each
            // IsUserRegistered call.
            using (var proxy = new OfficeMailboxServiceProxy(new ProxySettingsBase()))
            {
                var result = proxy.IsUserRegistered(Authorization("zle-haslo"));

                Assert.False(result.Success);
                // The refusal's message is compared word for word.
                Assert.Equal("Niepoprawna nazwa użytkownika lub hasło!", result.Message);
                // The same proxy accepts the right password after a refused one.
                Assert.True(proxy.IsUserRegistered(Authorization()).Success);
            }
        }

        [Fact]
        public void LooksUpInstitutionsAndReceivers()
        {
            using (OfficeMailboxServiceProxy proxy = LogIn())
            {
                Assert.Equal(servers.Voivode.Id, proxy.GetDefaultReceiver().Id);
                Assert.Equal(new[] { servers.Voivode.Id }, proxy.GetReceiverInstitutions().Select(i => i.Id));
                Assert.Equal(servers.Voivode.Id, proxy.FindInstitutionByName("wojewódzki").Single().Id);
                Assert.Equal(servers.Commune.Id, proxy.GetInstitutionBy("991-030-56 78").Id);
                Assert.Equal(servers.Commune.Id, proxy.GetInstitutionByLegislativeBody("Rada Gminy Dobrzeń Wielki", null).Id);
                Assert.Equal("Gmina Dobrzeń Wielki", proxy.GetInstitution().Name);
                // An id of 0 gives null instead of throwing.
                Assert.Null(proxy.GetInstitutionById(0));
            }
            // The v5 proxy is reached through a separate application domain, and only names are
            // compared.
            Assert.Equal(new[] { "Urząd Wojewódzki w Opolu" }, V5Recipients.Names(Authorization()));
        }

        [Fact]
        public void UpdatesInstitutionAndItsLegislativeBodies()
        {
            using (OfficeMailboxServiceProxy proxy = LogIn())
            {
                Assert.True(proxy.AddLegislativeBody("Wójt Gminy Dobrzeń Wielki", "Wójta Gminy Dobrzeń Wielki").Success);
                Institution institution = proxy.GetInstitution();
                institution.BIPUrl = "https://bip.dobrzen.example";
                proxy.UpdateInstitutionData(institution);
                Assert.True(proxy.UpadateGeneralAddres(new Address { City = "Dobrzeń Wielki", StreetName = "Namysłowska", BuildingNo = "46", PostCode = "46-081" }).Success);
            }
            using (OfficeMailboxServiceProxy proxy = LogIn())
            {
                // Read back through a new login; NameForm2 holds the genitive name given to
                // AddLegislativeBody.
                Assert.Contains("Wójta Gminy Dobrzeń Wielki", proxy.GetLegislativeBodies().Select(b => b.NameForm2));
                Institution institution = proxy.GetInstitution();
                Assert.Equal("https://bip.dobrzen.example", institution.BIPUrl);
                Assert.Equal("46", institution.Addresses.Single(a => a.AddressType == AddressType.General).BuildingNo);
                // Adding a body for the voivode's institution while logged in as the commune is
                // refused.
                Assert.False(proxy.AddLegislativeBody(servers.Voivode.Id, "Wojewoda", "Wojewody").Success);
            }
        }
    }

    /// <summary>
    /// Makes a T in an application domain of its own and calls it there: in the test host Mono's web
    /// services replace the domain's configuration with the host program's, which would hide this test
    /// assembly's settings from the calls that follow (so one call of the v5 service a domain).
    /// </summary>
    public static class OwnDomain
    {
        /// <summary>
        /// The new domain gets the current base directory and configuration file, so T's assembly
        /// and this assembly's settings load there. CreateInstanceAndUnwrap gives a proxy to a T
        /// living in that domain; call runs here but its work runs there, and TResult must cross
        /// back by value. The domain is unloaded in finally, so a failing call still frees it, and
        /// each call uses a new domain.
        /// </summary>
        public static TResult Call<T, TResult>(Func<T, TResult> call) where T : MarshalByRefObject
        {
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            AppDomain domain = AppDomain.CreateDomain("v5", null, setup);
            try
            {
                return call((T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }

    public class V5Recipients : MarshalByRefObject
    {
        /// <summary>
        /// Only the three strings of the authorization are passed across the domain boundary, not
        /// the object itself.
        /// </summary>
        public static string[] Names(ServiceAuthorizationData authorization) =>
            OwnDomain.Call((V5Recipients v5) => v5.Read(authorization.SystemOfficeName, authorization.Login, authorization.EncryptedPassword));

        public string[] Read(string office, string login, string encryptedPassword)
        {
            // ToArray runs before the using block ends, so all names are read while the proxy is
            // still open.
            using (var v5 = new Services.v5.OfficeMailboxServiceProxy(new ProxySettingsBase(), new ServiceAuthorizationData(office, login, encryptedPassword)))
                return v5.GetAllRecipients().Select(i => i.Name).ToArray();
        }
    }
}
