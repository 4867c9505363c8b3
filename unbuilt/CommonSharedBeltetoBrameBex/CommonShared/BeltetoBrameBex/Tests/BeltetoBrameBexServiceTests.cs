/*
 * Integration tests that run the real service classes over HttpClient against a fixed base
 * address, so they need network access and depend on the server's data. Each test builds its own
 * HttpClient, so each test logs in on its own and no session is shared between tests.
 */
using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;
using CommonShared.BeltetoBrameBex.Interfaces;
using CommonShared.BeltetoBrameBex.Services;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CommonShared.BeltetoBrameBex.Tests
{
    [TestClass]
    public class BeltetoBrameBexServiceTests
    {
        /// <summary>
        /// MSTest creates a new class instance for each test method, so both services are rebuilt
        /// per test. The units service instance is the one injected into the client service.
        /// </summary>
        IBeltetoBrameBexService _beltetoClientService;
        IBeltetoBrameBexUnitsService _beltetoBrameBexUnitsService;

        public BeltetoBrameBexServiceTests()
        {
            _beltetoBrameBexUnitsService = new BeltetoBrameBexUnitsService();
            _beltetoClientService = new BeltetoBrameBexService(_beltetoBrameBexUnitsService);
        }

        [TestMethod]
        public async Task EnsureClientIsLoggedTest()
        {
            var handler = new HttpClientHandler();

            var client = new HttpClient(handler);
            client.BaseAddress = new Uri("https://legal-service.example/");

            // The loop runs for i from 0 to 10, so it makes eleven calls about five seconds apart,
            // roughly 55 seconds in total. Only the first call logs in; the rest find the
            // Authorization header already set and return true without a request.
            for (int i = 0; i <= 10; i++)
            {
                Thread.Sleep(5000);

                var result = await _beltetoClientService.EnsureClientIsLogged(client);
                Assert.IsTrue(result);
            }
        }

        [TestMethod]
        public async Task FullCheckUnitTest_MultipleValues()
        {
            var handler = new HttpClientHandler();

            var client = new HttpClient(handler);
            client.BaseAddress = new Uri("https://legal-service.example/");

            JournalBeltetoModel journal = new JournalBeltetoModel { Type = JournalType.DziennikUstaw, Year = 2019, Position = 506 };

            // A hyphenated article range; the assertion below expects FullCheckUnit to return 5
            // units for it.
            LegalActUnitBeltetoModel unitModel = new LegalActUnitBeltetoModel { ArticleUnit = "10c-11b" };

            var result = await _beltetoClientService.FullCheckUnit(client, journal, unitModel, DateTime.Now);

            Assert.IsNotNull(result);
            Assert.AreEqual(5, result.Count);
        }

        [TestMethod]
        public async Task GetLegalActsByDate()
        {
            var handler = new HttpClientHandler();

            var client = new HttpClient(handler);
            client.BaseAddress = new Uri("https://legal-service.example/");

            var result = await _beltetoClientService.SearchByDate(client, new DateTime(2019, 1, 10));

            Assert.IsNotNull(result);
            // The count of 19 here, and 49 in the decisions test, reflect the server's data for
            // that date and change if that data changes.
            Assert.AreEqual(19, result.Count);
        }

        [TestMethod]
        public async Task GetDecisionsByDate()
        {
            var handler = new HttpClientHandler();

            var client = new HttpClient(handler);
            client.BaseAddress = new Uri("https://legal-service.example/");

            var result = await _beltetoClientService.SearchDecisionsByDate(client, new DateTime(2019, 1, 10));

            Assert.IsNotNull(result);
            Assert.AreEqual(49, result.Count);
        }
    }
}
