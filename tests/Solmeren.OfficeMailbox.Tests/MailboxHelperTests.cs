/*
 * Tests that drive OfficeMailboxHelperControllerSingleton against the servers of the shared
 * StandInServers fixture, then check either the program's configuration or the data the fixture's
 * service recorded. Each test writes a configuration file with an encrypted autologin to the temp
 * folder, loads it, and wraps it in a helper together with a log controller built on the same
 * configuration. Calls to the v5 service go through V5Answers, which OwnDomain.Call creates in a
 * new application domain, so each such call builds its own configuration and helper there. The
 * class belongs to the "servers" collection, so its tests share one fixture with MailboxTests and
 * see each other's changes to its data.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Solmeren.Common.Cryptography;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Responses;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Xunit;

namespace Solmeren.OfficeMailbox.Tests
{
    /// <summary>
    /// The editor's mailbox jobs (017's OfficeMailboxHelperControllerSingleton) against the UPE stand-in, with the
    /// login of the program's configuration (Legislator.Data.conf) and the server of its application settings.
    /// </summary>
    [Collection("servers")]
    public class MailboxHelperTests
    {
        /// <summary>
        /// The fixture xUnit hands to every class in the "servers" collection; data a test sets on
        /// it, such as symbols, mailbox addresses or users, stays for the tests that run after it.
        /// </summary>
        private readonly StandInServers servers;

        public MailboxHelperTests(StandInServers servers)
        {
            this.servers = servers;
        }

        /// <summary>
        /// A program's configuration (Legislator.Data.conf) with the login of a mailbox user. It is not saved again
        /// here: the test host has no entry assembly, whose folder the file records.
        /// </summary>
        internal static ConfigFileControllerSingleton Configuration(string login = StandInServers.Login, string password = StandInServers.Password)
        {
            // A fresh file name on every call, so no two configurations share a file; the file is
            // left in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".conf");
            // The journal is written as the enum's integer value, and the password only in the
            // form CryptographyProvider.Encrypt returns.
            new XElement("Register", new XAttribute("Journal", (int)OfficialJournal.OPOLSKI),
                new XElement("Autologin", new XAttribute("Login", login), new XAttribute("Password", CryptographyProvider.Encrypt(password)))).Save(file);
            var configuration = new ConfigFileControllerSingleton();
            configuration.LoadConfigFile(file);
            return configuration;
        }

        /// <summary>
        /// The helper and its log controller get the same configuration object, so whatever the
        /// helper downloads is read back by the tests from configuration.ConfigFile.
        /// </summary>
        internal static OfficeMailboxHelperControllerSingleton Helper(ConfigFileControllerSingleton configuration) =>
            new OfficeMailboxHelperControllerSingleton(configuration, new LogFileControllerSingleton(configuration, null));

        [Fact]
        public void DownloadsTheInstitutionAndSendsItsChangesBack()
        {
            ConfigFileControllerSingleton configuration = Configuration();
            OfficeMailboxHelperControllerSingleton helper = Helper(configuration);

            // The download fills configuration.ConfigFile.Institutions; its default entry must
            // carry the commune's id from the fixture, and exactly one address, of the general
            // type.
            Assert.True(helper.DownloadInstitution(false));
            InstitutionData own = configuration.ConfigFile.Institutions.GetDefault();
            Assert.Equal(servers.Commune.Id, own.MineroId);
            Assert.Equal("gmina@dobrzen.example", own.Contact.Email);
            Assert.Equal(InstitutionAddressType.General, own.Addresses.Single().AddressType);

            // Three fields are changed on the local copy only; SaveInstitutionInMinero sends them,
            // and the check reads the server's record straight from the fixture's service.
            own.Contact.BIP = "https://bip.dobrzen.example/urzad";
            own.Contact.Phone = "77 469 55 40";
            own.GetDefaultAddress().FlatNumber = "2";
            Assert.True(helper.SaveInstitutionInMinero(own));

            Institution sent = servers.Mailbox.Service.Institution(servers.Commune.Id);
            Assert.Equal("https://bip.dobrzen.example/urzad", sent.BIPUrl);
            Assert.Equal("77 469 55 40", sent.Contacts.Single(c => c.ContactType == ContactType.Phone).ContactData);
            Assert.Equal("2", sent.Addresses.First().FlatNo);
            // The street symbol is a string in the configuration but a different type on the
            // server, so it is compared through ToString.
            Assert.Equal(own.GetDefaultAddress().StreetSymbol, sent.Addresses.First().StreetSymbol.ToString());
        }

        [Fact]
        public void KeepsTheLegislativeBodiesInStepWithTheMailbox()
        {
            ConfigFileControllerSingleton configuration = Configuration();
            OfficeMailboxHelperControllerSingleton helper = Helper(configuration);

            // The second add differs from the first only in case and a trailing space; the final
            // check requires that no body whose name starts with "Komisja Rewizyjna", ignoring
            // case, survives these calls.
            helper.AddLegislativeBodyInOfficeMailbox(new LegislativeBodyData { NameNominative = "Komisja Rewizyjna", NameGenitive = "Komisji Rewizyjnej" });
            helper.AddLegislativeBodyInOfficeMailbox(new LegislativeBodyData { NameNominative = "komisja rewizyjna ", NameGenitive = "Komisji" });
            // The body to edit is given by its nominative name alone; after the edit it must carry
            // both new names.
            helper.EditLegislativeBodyInOfficeMailbox(new LegislativeBodyData { NameNominative = "Komisja Rewizyjna" }, new LegislativeBodyData { NameNominative = "Komisja Budżetowa", NameGenitive = "Komisji Budżetowej" });
            helper.AddLegislativeBodyInOfficeMailbox(new LegislativeBodyData { NameNominative = "Sołtys", NameGenitive = "Sołtysa" });
            // The removal names the body in lower case and must still remove "Sołtys".
            helper.RemoveLegislativeBodyInOfficeMailbox(new LegislativeBodyData { NameNominative = "sołtys" });
            // The download comes after all changes, so the configuration reflects the server's
            // list, which still includes the council the server already had.
            Assert.True(helper.DownloadLegislativeBodies(false));

            var bodies = configuration.ConfigFile.LegislativeBodies;
            // Exactly one body with the new names must exist, and it must be marked as belonging
            // to this institution.
            Assert.Single(bodies, b => b.NameNominative == "Komisja Budżetowa" && b.NameGenitive == "Komisji Budżetowej" && b.IsBelongToUs);
            Assert.Contains(bodies, b => b.NameNominative == "Rada Gminy Dobrzeń Wielki");
            Assert.DoesNotContain(bodies, b => b.NameNominative.StartsWith("Komisja Rewizyjna", StringComparison.OrdinalIgnoreCase) || b.NameNominative == "Sołtys");
        }

        [Fact]
        public void CreatesAnIssueAndSendsItsPackage()
        {
            OfficeMailboxHelperControllerSingleton helper = Helper(Configuration());

            // CreateIssue returns int?; calling .Value on a null result throws and fails the test
            // at this point.
            int? issueId = helper.CreateIssue();
            ActionResult sent = helper.SendIssue(issueId.Value, MailboxTests.Package(600 * 1024));

            Assert.True(sent.Success, sent.Message);
            Issue issue = servers.Mailbox.Service.Data.Issues.Single(i => i.Issue.Id == issueId).Issue;
            Assert.Equal(IssueStatus.Sent, issue.Status);
            // The same number the request file inside the package carries (see RequestPdfTests),
            // read from the data the fixture's service stored.
            Assert.Equal("OR.0050.12.2024", issue.IssueNumber);
            Assert.Equal(servers.Voivode.Id, issue.TargetInstitution.Id);
        }

        [Fact]
        public void AsksTheV5ServiceForFormsPasswordRulesAndSupervisionBoxes()
        {
            // Server data is set before any v5 call: symbols for the commune, the mailbox
            // addresses of both institutions, and a second user whose password "anowak12" has no
            // upper-case letter and no character other than letters and digits.
            servers.Mailbox.Service.Data.Symbols[servers.Commune.Id] = new[] { "AN_F.W.MELBEREL", "e_Nadzor" };
            servers.Mailbox.Service.Institution(servers.Voivode.Id).EpuapMailBoxAddress = StandInServers.VoivodeBox;
            servers.Mailbox.Service.Institution(servers.Commune.Id).EpuapMailBoxAddress = "/gmina-dobrzen/skrytka";
            servers.Mailbox.AddUser(new User { LoginName = "anowak", Password = "anowak12", InstitutionId = servers.Commune.Id, IsActive = true });

            // Each function makes one v5 call in a new application domain; only strings cross the
            // boundary, and the string arrays and strings returned come back by value.
            Func<string, string, string[]> symbols = (login, password) => OwnDomain.Call((V5Answers v5) => v5.Symbols(login, password));
            Func<string, string, string[]> rules = (login, password) => OwnDomain.Call((V5Answers v5) => v5.BrokenPasswordRules(login, password));
            Func<string, string, string> boxes = (login, password) => OwnDomain.Call((V5Answers v5) => v5.SupervisionBoxes(login, password));

            Assert.Equal(new[] { "AN_F.W.MELBEREL", "e_Nadzor" }, symbols(StandInServers.Login, StandInServers.Password));
            Assert.Empty(rules(StandInServers.Login, StandInServers.Password));
            Assert.Equal(new[] { "Hasło musi zawierać wielką literę.", "Hasło musi zawierać znak inny niż litera i cyfra." }, rules("anowak", "anowak12"));
            // The expected string is the redirect flag, then the voivode's box, then the commune's
            // box, joined by single spaces as SupervisionBoxes builds it.
            Assert.Equal("True " + StandInServers.VoivodeBox + " /gmina-dobrzen/skrytka", boxes(StandInServers.Login, StandInServers.Password));
        }
    }

    /// <summary>
    /// 017's calls of the v5 service, made in an application domain of its own (see OwnDomain).
    /// </summary>
    public class V5Answers : MarshalByRefObject
    {
        /// <summary>
        /// Builds a new configuration and helper inside whichever domain this object lives in, so
        /// the helper uses that domain's settings.
        /// </summary>
        private static OfficeMailboxHelperControllerSingleton Helper(string login, string password) =>
            MailboxHelperTests.Helper(MailboxHelperTests.Configuration(login, password));

        public string[] Symbols(string login, string password) => Helper(login, password).GetAvailableSymbolsForSpecificInstitution();

        /// <summary>
        /// The server's rules that the user's password breaks, when it says the password must be changed.
        /// </summary>
        public string[] BrokenPasswordRules(string login, string password)
        {
            PasswordResponseModel check = Helper(login, password).CheckPassword();
            // Only when the server requires a change are the rules checked: every rule whose
            // pattern the plain password does not match contributes its message, in the server's
            // order; otherwise the result is an empty array.
            return check.IsPasswordChangeRequired ? check.RegexInfo.Where(r => !Regex.IsMatch(password, r.Pattern)).Select(r => r.Info).ToArray() : new string[0];
        }

        public string SupervisionBoxes(string login, string password)
        {
            SupervisonCorrespondenceResponse boxes = Helper(login, password).IsSupervisonCorrespondenceRedirectToEpuap();
            // The bool becomes "True" or "False", followed by the two mailbox values, separated by
            // single spaces.
            return boxes.IsRedirected + " " + boxes.MailBox + " " + boxes.MailBoxResponse;
        }
    }
}
