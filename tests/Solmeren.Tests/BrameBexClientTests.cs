/*
 * Each test starts a BrameBexServer when the class is constructed and disposes it afterwards, so
 * every test sees its own server and its own login count. Clients get only a base address; the
 * services under test log in through the client on first use, and the server counts logins in
 * Logins. The tests cover lookups by journal and by title at a given date, search, keywords and
 * current regulations, the code-page 1250 login variants, logging in again after an unknown token,
 * and a refused login.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CommonShared.BrameBex.Services.BeltetoSolmeren;
using CommonShared.BrameBex.Services.Recognition;
using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;
using Xunit;

namespace Solmeren.Tests
{
    /// <summary>
    /// 103's BELTETO and recognition clients log in to the stand-in server on this machine (reached
    /// through the base address the caller gives the HttpClient) and call it.
    /// </summary>
    public class BrameBexClientTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so this field starts a separate server
        /// per test, and Dispose stops it.
        /// </summary>
        private readonly BrameBexServer.BrameBexServer server = BrameBexServer.BrameBexServer.Start();

        public void Dispose()
        {
            server.Dispose();
        }

        private HttpClient Client()
        {
            return new HttpClient { BaseAddress = server.BaseAddress };
        }

        [Fact]
        public async Task BeltetoClientLogsInAndFindsAnActByItsJournal()
        {
            var service = new BeltetoBrameBexService(null, null);
            using (var client = Client())
            {
                // Each lookup takes the date at which the status is judged: this act is Valid,
                // while the act looked up by title below is NotValid.
                var found = await service.GetLegalActByJournal(client, new JournalBeltetoSimpleModel { Type = JournalType.DzU, Year = 2023, Position = 40 }, new DateTime(2024, 1, 1));
                Assert.Equal("o samorządzie gminnym", found.LegalAct.Title);
                Assert.Equal(BELTETOLegalActStatus.Valid, found.Status);

                var expired = await service.GetLegalActByTitle(client, "O finansach publicznych", new DateTime(2024, 9, 1));
                Assert.Equal(BELTETOLegalActStatus.NotValid, expired.Status);

                // The search for 'finans' must return a single act, whose primary id is 1002.
                Assert.Equal(new[] { 1002 }, (await service.SearchByTitle(client, "finans", DateTime.Now)).Select(a => a.PrimaryLegalActBeltetoSolmerenId));
                Assert.Equal(2, (await service.GetKeywords(client)).Count);
                Assert.Equal(1001, (await service.GetCurrentLegalRegulations(client)).Items.Single().Id);
                // A journal position the server does not know gives null rather than an exception.
                Assert.Null(await service.GetLegalActByJournal(client, new JournalBeltetoSimpleModel { Type = JournalType.DzU, Year = 2023, Position = 41 }, DateTime.Now));
            }
            // All the calls above share one client, so the service logs in once and reuses that
            // login.
            Assert.Equal(1, server.Logins);
        }

        [Fact]
        public async Task RecognitionClientLogsInAndRecognisesTheActOfALegalBasis()
        {
            var service = new LegalBasisRecognitionClientService(null);
            using (var client = Client())
            {
                var result = await service.LegalBasisFullCheck(client, "Na podstawie art. 18 ust. 2 pkt 15 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40)", new DateTime(2024, 1, 1));
                var act = result.LegalBasisActsTree.Single();
                Assert.Equal(1001, act.ExternalActInfo.PrimaryLegalActBeltetoSolmerenId);
                Assert.Equal(BELTETOLegalActStatus.Valid, act.Status);
            }
        }

        [Fact]
        public async Task TheCodePage1250LoginVariantsAreAcceptedToo()
        {
            // Each encoding variant logs in on its own new client, so two logins are counted.
            using (var client = Client())
                Assert.True(await new BeltetoBrameBexBaseEncodingService().EnsureClientIsLogged(client));
            using (var client = Client())
                Assert.True(await new RecognitionBaseClientEncodingService().EnsureClientIsLogged(client));
            Assert.Equal(2, server.Logins);
        }

        [Fact]
        public async Task AUnitCheckWithATokenTheServerNoLongerKnowsLogsInAgain()
        {
            using (var client = Client())
            {
                // A bearer token the server does not know is set before the call; the unit check
                // must log in again and go on, which the single counted login shows.
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "expired");
                await new BeltetoBrameBexUnitsService(null).CheckUnit(client, new JournalBeltetoModel(JournalType.DzU, 2023, null, 40), new LegalActUnitBeltetoModel { ArticleUnit = "18" }, new DateTime(2024, 1, 1));
            }
            Assert.Equal(1, server.Logins);
        }

        [Fact]
        public async Task ARefusedLoginThrowsAndLeavesTheClientLoggedOut()
        {
            // A second server whose secrets do not include the one the client sends, so its login
            // is refused.
            using (var stranger = new BrameBexServer.BrameBexServer(new BrameBexServer.ServerData { Secrets = { "<ANOTHER_SECRET>" } }))
            using (var client = new HttpClient { BaseAddress = stranger.BaseAddress })
            {
                // The failure comes as a plain Exception whose message starts with the Polish
                // login-failure text, and the client is left with no Authorization header.
                var error = await Assert.ThrowsAsync<Exception>(() => new BeltetoBrameBexService(null, null).GetKeywords(client));
                Assert.StartsWith("Nieudane logowanie do SOLMEREN.BELTETO", error.Message);
                Assert.Null(client.DefaultRequestHeaders.Authorization);
            }
        }
    }
}
