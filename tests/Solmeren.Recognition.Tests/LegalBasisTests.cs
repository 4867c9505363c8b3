/*
 * Exercises the legal-basis and signature recognisers of RecognitionController on Polish
 * resolution and judgment texts. Each test builds a controller with a null argument and passes it
 * a string directly, so the recogniser works on the text alone. The assertions then read the
 * returned acts, their journal data and their nested tree of article, subparagraph and point
 * units. The same municipal-law preamble feeds the plain and the derogation entry points, so its
 * expected shape is checked from both. A last pair of tests reads case signatures, and one of them
 * bounds how long the reading may take.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CommonShared.Enumerations;
using Solmeren.Recognition.LegalBasis;
using Xunit;

namespace Solmeren.Recognition.Tests
{
    public class LegalBasisTests
    {
        /// <summary>
        /// Preamble citing an article, subparagraph and point of a statute, with its journal in
        /// brackets; the first test and the derogation test both use it, so both must read the same
        /// act from it.
        /// </summary>
        private const string MunicipalLaw = "Na podstawie art. 18 ust. 2 pkt 15 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40) Rada Gminy Wiązowna uchwala, co następuje:";

        [Fact]
        public void LegalBasisGivesTheActItsUnitsAndJournal()
        {
            // Single() asserts that exactly one act is recognised, so a second or missing act
            // fails here before any field is checked.
            var act = new RecognitionController(null).GetLegalBasis(MunicipalLaw).Single();

            Assert.Equal(LegalActType.ustawa, act.Type);
            Assert.Equal("o samorządzie gminnym", act.ShortTitle);
            Assert.Equal(new DateTime(1990, 3, 8), act.Journal.DocumentDate);
            Assert.Equal(JournalType.DzU, act.Journal.Type);
            Assert.Equal(2023, act.Journal.Year);
            Assert.Equal(40, act.Journal.Position);
            // Units form a tree: the article holds the subparagraph, which holds the point, so
            // each level is reached through the Units of the level above rather than from a flat
            // list.
            var article = act.Units.Single();
            Assert.Equal(LegalActUnitType.Article, article.Type);
            Assert.Equal("18", article.Value);
            var subParagraph = article.Units.Single();
            Assert.Equal(LegalActUnitType.SubParagraph, subParagraph.Type);
            Assert.Equal("2", subParagraph.Value);
            Assert.Equal(LegalActUnitType.Point, subParagraph.Units.Single().Type);
            Assert.Equal("15", subParagraph.Units.Single().Value);
        }

        [Fact]
        public void TextWithoutLegalBasisGivesAnEmptyList()
        {
            // A sentence with no 'Na podstawie' phrase and no unit citation gives an empty list,
            // not null, because Assert.Empty would throw on null.
            Assert.Empty(new RecognitionController(null).GetLegalBasis("Rada Gminy Wiązowna przyjmuje sprawozdanie z wykonania budżetu."));
        }

        [Fact]
        public void ActAfterInConnectionWithCarriesThatRelation()
        {
            // Two acts joined by 'w związku z'; the relation kind is stored on the act that
            // follows the phrase, while the first act keeps None.
            var acts = new RecognitionController(null).GetLegalBasis("Na podstawie art. 7 ust. 1 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40) w związku z art. 211 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych (Dz. U. z 2023 r. poz. 1270) Rada Gminy uchwala");

            Assert.Equal(2, acts.Count);
            Assert.Equal(LegalBasisRelationKind.None, acts[0].LegalBasisRelationKind);
            Assert.Equal(LegalBasisRelationKind.InConnectionWith, acts[1].LegalBasisRelationKind);
            Assert.Equal("o finansach publicznych", acts[1].ShortTitle);
            Assert.Equal(1270, acts[1].Journal.Position);
        }

        [Fact]
        public void ActWithoutUnitsAfterInPerformanceOfIsFound()
        {
            // The second act is a resolution cited by number, with no article or paragraph, after
            // 'w wykonaniu'; it must still be found, with an empty unit list and its number kept
            // in LegalBasisInfo.
            var acts = new RecognitionController(null).GetLegalBasis("Na podstawie art. 30 ust. 1 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40), w wykonaniu uchwały nr X/50/2019 Rady Gminy Wiązowna z dnia 12 czerwca 2019 r. w sprawie zasad udzielania dotacji zarządza się, co następuje:");

            var resolution = acts.Last();
            Assert.Equal(LegalActType.uchwala, resolution.Type);
            Assert.Equal(LegalBasisRelationKind.PerformedBy, resolution.LegalBasisRelationKind);
            Assert.Empty(resolution.Units);
            Assert.Equal("X/50/2019", resolution.LegalBasisInfo.DocumentNumber);
        }

        [Fact]
        public void LocalActTakesBodyNumberAndVoivodeshipJournal()
        {
            // A local act cited by paragraph sign: the issuing body's name is read from between
            // the number and the date, and the voivodeship journal abbreviation selects the
            // Mazowieckie journal type.
            var act = new RecognitionController(null).GetLegalBasis("Na podstawie § 5 uchwały nr X/50/2019 Rady Gminy Wiązowna z dnia 12 czerwca 2019 r. w sprawie zasad udzielania dotacji (Dz. Urz. Woj. Maz. z 2019 r. poz. 7890) zarządza się, co następuje:").Single();

            Assert.Equal(LegalActType.uchwala, act.Type);
            Assert.Equal("Rady Gminy Wiązowna", act.LegalBasisInfo.LegislativeBodyName);
            Assert.Equal(JournalType.DzUrzWojMazowieckiego, act.Journal.Type);
            Assert.Equal(7890, act.Journal.Position);
        }

        [Fact]
        public void WarminskoMazurskieJournalAbbreviatedWithMazIsNotMazowieckie()
        {
            // 'Warmińsko-Maz.' contains 'Maz.', so this text fails if the shorter abbreviation is
            // matched first and gives the Mazowieckie journal type.
            var act = new RecognitionController(null).GetLegalBasis("Na podstawie § 5 uchwały nr X/50/2019 Rady Gminy Barczewo z dnia 12 czerwca 2019 r. w sprawie zasad udzielania dotacji (Dz. Urz. Woj. Warmińsko-Maz. z 2019 r. poz. 7890) zarządza się, co następuje:").Single();

            Assert.Equal(JournalType.DzUrzWojWarminskoMazurskiego, act.Journal.Type);
            Assert.Equal(7890, act.Journal.Position);
        }

        [Fact]
        public void UnifiedTextPhraseEarlierInTheTextIsNotTakenIntoTheJournal()
        {
            // Here the journal follows the phrase about the unified text instead of sitting in
            // brackets, and it must still be read as this act's journal with its position.
            var act = new RecognitionController(null).GetLegalBasis("Na podstawie art. 18 ust. 2 pkt 15 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym, której jednolity tekst ogłoszono w Dz. U. z 2023 r. poz. 40, Rada Gminy uchwala, co następuje:").Single();

            Assert.Equal(JournalType.DzU, act.Journal.Type);
            Assert.Equal(40, act.Journal.Position);
        }

        [Fact]
        public void RegulationInMonitorPolskiIsRead()
        {
            // A minister's regulation with its journal abbreviated 'M.P.' is read as a regulation
            // in the Monitor Polski journal type.
            var act = new RecognitionController(null).GetLegalBasis("Na podstawie art. 5 ust. 2 rozporządzenia Ministra Finansów z dnia 2 marca 2010 r. w sprawie klasyfikacji dochodów (M.P. z 2010 r. poz. 100) zarządzam, co następuje:").Single();

            Assert.Equal(LegalActType.rozporzadzenie, act.Type);
            Assert.Equal(JournalType.MP, act.Journal.Type);
            Assert.Equal(2010, act.Journal.Year);
        }

        [Fact]
        public void CivilCodeAbbreviationIsAStatute()
        {
            // The bare abbreviation 'kc' after an article, with no title or journal, is enough to
            // yield one act typed as a statute.
            var act = new RecognitionController(null).GetLegalBasis("Na podstawie art. 415 kc sąd zasądza odszkodowanie").Single();

            Assert.Equal(LegalActType.ustawa, act.Type);
        }

        [Fact]
        public void ArticleAfterAnActWithoutUnitsKeepsItsPlaceInTheText()
        {
            // The resolution without units comes first here, so the article of the later statute
            // has to keep its own offset in the full text.
            const string text = "W wykonaniu uchwały nr X/50/2019 Rady Gminy Wiązowna z dnia 12 czerwca 2019 r. w sprawie zasad udzielania dotacji oraz na podstawie art. 18 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40) zarządza się, co następuje:";
            var act = new RecognitionController(null).GetLegalBasis(text).Last();

            // StartIndexOfUnitText is an index into the whole input string, and it is checked
            // against the position of 'art. 18' that IndexOf finds.
            Assert.Equal(text.IndexOf("art. 18"), act.Units.Single().StartIndexOfUnitText);
        }

        [Fact]
        public void SingleUnitsAreTheLeavesOfTheUnitTree()
        {
            // 'ust. 1 i 2' lists two subparagraphs under one article; the single-units form turns
            // each leaf into its own branch and repeats the article for each.
            var act = new RecognitionController(null).GetLegalBasisWithSingleUnits("Na podstawie art. 5 ust. 1 i 2 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40) uchwala się").Single();

            // Two top-level units, both article 5, each holding one subparagraph: 1 and then 2, in
            // text order.
            Assert.Equal(new[] { "5", "5" }, act.Units.Select(x => x.Value).ToArray());
            Assert.Equal(new[] { "1", "2" }, act.Units.Select(x => x.Units.Single().Value).ToArray());
            Assert.All(act.Units, x => Assert.Equal(LegalActUnitType.SubParagraph, x.Units.Single().Type));
        }

        [Fact]
        public void DerogationRecognitionReadsTheSameBasis()
        {
            // The derogation entry point reads the same preamble but exposes the act's title as
            // Title rather than ShortTitle.
            var act = new RecognitionController(null).GetLegalBasisWithDerogations(MunicipalLaw).Single();

            Assert.Equal(LegalActType.ustawa, act.Type);
            Assert.Equal("o samorządzie gminnym", act.Title);
            Assert.Equal("18", act.Units.Single().Value);
        }

        [Fact]
        public void SignaturesAreReadWithTheirSymbols()
        {
            // Both signatures follow 'sygn. akt' and come back in text order with their full
            // symbols, including the part after the slash.
            var signatures = new RecognitionController(null).GetSignatures("Wyrok WSA w Warszawie z dnia 5 marca 2024 r., sygn. akt II SA/Wa 1234/23, oraz sygn. akt III OSK 45/24");

            Assert.Equal(new[] { "II SA/Wa 1234/23", "III OSK 45/24" }, signatures.Select(x => x.SignatureSymbol).ToArray());
        }

        [Fact]
        public void SignatureFollowedByAnAccountNumberIsReadAtOnce()
        {
            // The reading runs on a worker task so that a slow match fails the test after twenty
            // seconds instead of blocking it; after 'sygn. akt' come words and a long run of
            // digits rather than a signature, so the result must be empty.
            var reading = Task.Run(() => new RecognitionController(null).GetSignatures("Wyrok WSA, sygn. akt wpłata na rachunek 12345678901234567890123456 z dnia 5 marca 2024 r."));

            Assert.True(reading.Wait(TimeSpan.FromSeconds(20)));
            Assert.Empty(reading.Result);
        }
    }
}
