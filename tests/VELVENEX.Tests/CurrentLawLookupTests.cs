/*
 * Runs the current-law controller against a local server started for each test. The controller
 * runs inside a second application domain whose configuration points both service settings at that
 * server. The test side sees only strings and ids returned through remoting. Dispose stops the
 * server after each test.
 */
using System;
using System.Linq;
using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;
using VELVENEX.Meltaza;
using VELVENEX.Meltaza.Controllers;
using Xunit;

namespace VELVENEX.Tests
{
    /// <summary>
    /// Current-law lookup (012): the controller searches the acts in force by title in the BELTETO stand-in on this
    /// machine, which the BeltetoServiceUrl and RecognitionServiceUrl settings of the program's configuration point at.
    /// </summary>
    public class CurrentLawLookupTests : IDisposable
    {
        /// <summary>
        /// The server is kept in this field so Dispose can stop it whichever assertion fails.
        /// </summary>
        private BrameBexServer.BrameBexServer server;

        /// <summary>The lookup in a program configured with the server's address.</summary>
        public class Lookup : MarshalByRefObject
        {
            private readonly CurrentLegalRegulationsControllerSingleton controller = new CurrentLegalRegulationsControllerSingleton();

            /// <summary>Each act found as "title|valid from (yyyy-MM-dd)|the legal basis citing its art. 1".</summary>
            public string[] Find(string title, bool single, bool showDialog)
            {
                // Every lookup uses one fixed reference date, so which act is in force does not
                // depend on the clock.
                var date = new DateTime(2024, 1, 1);
                // With single set, the result is one act or none; a null result is filtered out,
                // so no match gives an empty array.
                var products = single
                    ? new[] { controller.FindProductByTitle(title, date, showDialog).Result }.Where(x => x != null)
                    : controller.FindProductsByTitle(title, date).Result;
                // Results leave the domain as plain "title|date|legal basis" strings, so the
                // caller splits on | to reach the legal basis.
                return products.Select(p => p.Title + "|" + p.ValidFrom.ToString("yyyy-MM-dd") + "|"
                    + new LegalBasisFindDialogFormResult { Product = p, ArticleString = "art. 1" }.GetOriginalString()).ToArray();
            }

            /// <summary>The ids of the acts the recognition service finds in a legal basis.</summary>
            public int[] Check(string legalBasis) =>
                controller.LegalBasisFullCheck(legalBasis, new DateTime(2024, 1, 1), null).Result.LegalBasisActsTree.Select(x => x.SolmerenBeltetoId).ToArray();
        }

        private Lookup Start(BrameBexServer.BrameBexServer started)
        {
            server = started;
            // Both service settings get the same base address, so the title search and the
            // legal-basis recognition both reach this one server.
            return TestFiles.InConfiguredDomain<Lookup>("BeltetoServiceUrl", server.BaseAddress.ToString(), "RecognitionServiceUrl", server.BaseAddress.ToString());
        }

        public void Dispose() => server?.Dispose();

        [Fact]
        public void FindsTheActInForceByItsTitleAndCitesItAsALegalBasis()
        {
            var lookup = Start(BrameBexServer.BrameBexServer.Start());

            var found = Assert.Single(lookup.Find("o samorządzie gminnym.", true, false));

            Assert.Equal("o samorządzie gminnym|2023-01-10|art. 1 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40)", found);
            // The third field, the generated legal basis, is passed to the recognition check,
            // which must find exactly the act with id 1001.
            Assert.Equal(new[] { 1001 }, lookup.Check(found.Split('|')[2]));
        }

        [Fact]
        public void OnlyATitleEndingInDigitsIsSearchedAgainWithoutThem()
        {
            var lookup = Start(BrameBexServer.BrameBexServer.Start());

            // "o finansach 2019" ends in digits, so it is searched again as "o finansach" and
            // finds the act. "o finansach z 2019 r" ends in "r", gets no second search, and finds
            // nothing.
            Assert.StartsWith("o finansach publicznych|", Assert.Single(lookup.Find("o finansach 2019", false, false)));
            Assert.Empty(lookup.Find("o finansach z 2019 r", false, false));
        }

        [Fact]
        public void OfActsUnderOneTitleTheLatestIsKeptAndAnExactTitleWinsWithoutTheDialog()
        {
            var data = new BrameBexServer.ServerData { Secrets = { "<BELTETO_AUTH_SECRET>_" } };
            // Two acts share a title but have different validity dates; the third act only starts
            // with that title.
            data.LegalActs.Add(Act(1, "o drogach publicznych", new DateTime(2020, 1, 1)));
            data.LegalActs.Add(Act(2, "o drogach publicznych", new DateTime(2023, 5, 1)));
            data.LegalActs.Add(Act(3, "o drogach publicznych w gminie", new DateTime(2021, 1, 1)));
            var lookup = Start(new BrameBexServer.BrameBexServer(data));

            // The older act under the shared title is dropped, so the list holds the later one and
            // the act with the longer title.
            Assert.Collection(lookup.Find("o drogach publicznych", false, false),
                p => Assert.StartsWith("o drogach publicznych|2023-05-01|", p),
                p => Assert.StartsWith("o drogach publicznych w gminie|", p));
            // With single and showDialog both true, the exact title match is returned without the
            // dialog.
            Assert.StartsWith("o drogach publicznych|2023-05-01|", Assert.Single(lookup.Find("o drogach publicznych", true, true)));
            // An unknown title gives an empty result, not an error.
            Assert.Empty(lookup.Find("o kolejach", true, false));
        }

        /// <summary>
        /// Each act's validity date serves as both its date and its start of force, and its id is
        /// also passed to the journal model.
        /// </summary>
        private static LegalActBeltetoModel Act(int id, string title, DateTime validFrom) => new LegalActBeltetoModel
        {
            PrimaryLegalActBeltetoSolmerenId = id,
            Title = title,
            ActType = LegalActType.ustawa,
            Date = validFrom,
            ValidFrom = validFrom,
            Journal = new JournalBeltetoModel(JournalType.DzU, validFrom.Year, null, id)
        };
    }
}
