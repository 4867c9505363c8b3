/*
 * Checks the recognizers for amending, repealing, announcing and entry-into-force provisions and
 * for amendment footnotes, using short Polish sentences and one data file. Every service is built
 * with null for each constructor argument, so the calls asserted here must work without those
 * collaborators. The amendment-changes test chains two services: the content recognizer cuts the
 * file into a unit, and the amendment recognizer reads that unit's changes.
 */
using System;
using System.IO;
using System.Linq;
using CommonShared.Enumerations;
using CommonShared.Enumerations.Recognition;
using Solmeren.Recognition.AmendingFootnotes.Services;
using Solmeren.Recognition.AmendingRegulations.Services.RecognitionServices;
using Solmeren.Recognition.LegalAct.Services.TextRecognition;
using Xunit;

namespace Solmeren.Recognition.Tests
{
    public class AmendingRegulationTests
    {
        /// <summary>
        /// The changed act's title in the inflected form that follows "W" in an amending clause;
        /// the first test expects its number and subject back.
        /// </summary>
        private const string Resolution = "uchwale nr XII/98/2023 Rady Gminy Wiązowna z dnia 28 lutego 2023 r. w sprawie określenia zasad udzielania dotacji celowych";

        [Fact]
        public void AmendmentNamesTheChangedAct()
        {
            // Wraps the title in the amending formula; the string overload must flag the text as
            // an amendment and parse the act it names.
            var model = new AmendmentRecognitionService(null, null, null).Recognize("W " + Resolution + " wprowadza się następujące zmiany:");

            Assert.True(model.IsAmendmentRegulation);
            Assert.Equal(LegalActType.uchwala, model.ChangedLegalAct.LegalActType);
            Assert.Equal("XII/98/2023", model.ChangedLegalAct.Number);
            Assert.Equal("w sprawie określenia zasad udzielania dotacji celowych", model.ChangedLegalAct.Subject);
        }

        [Fact]
        public void AmendmentChangesComeFromTheRecognizedUnits()
        {
            // Line endings are reduced to \n, so the text is the same whichever way the data file
            // was saved.
            var text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "zmiana.txt")).Replace("\r", "");
            // Single fails the test unless the content recognizer finds exactly one unit in the
            // file.
            var unit = new LegalActContentTextRecognitionService(null, null, null).FindUnits(text, 0).Single();

            var changes = new AmendmentRecognitionService(null, null, null).Recognize(unit).Changes;

            // Changes keep the order of the changing points: point 1 gives § 2 new wording, point
            // 2 repeals § 3 and point 3 changes the content of § 4, as the next two asserts pair
            // them.
            Assert.Equal(new[] { LegalActUnitStatus.NewWording, LegalActUnitStatus.Annuled, LegalActUnitStatus.ChangeContent }, changes.Select(x => x.ChangedUnitStatus).ToArray());
            Assert.Equal(new[] { "§ 2", "§ 3", "§ 4" }, changes.Select(x => x.ChangedUnitFullMark).ToArray());
            Assert.Equal(new[] { "§ 1 pkt 1", "§ 1 pkt 2", "§ 1 pkt 3" }, changes.Select(x => x.ChangingUnitFullMark).ToArray());
            // The new wording keeps the replaced paragraph's own mark at its start.
            Assert.StartsWith("§ 2. Dotacja może być udzielona osobom fizycznym.", changes[0].NewWording.OriginalText);
            Assert.All(changes, x => Assert.True(x.IsCorrectChange));
        }

        [Fact]
        public void TextWithoutAmendmentIsNotOne()
        {
            // A clause with no amending formula still returns a model, with the flag false.
            Assert.False(new AmendmentRecognitionService(null, null, null).Recognize("Wykonanie uchwały powierza się Wójtowi Gminy.").IsAmendmentRegulation);
        }

        [Fact]
        public void RepealNamesTheRepealedAct()
        {
            // A repeal names its act in the nominative after "Traci moc"; the date's month,
            // written as a word, must be parsed into the DateTime.
            var model = new RepealRecognitionService(null).Recognize("Traci moc uchwała nr XII/98/2023 Rady Gminy Wiązowna z dnia 28 lutego 2023 r. w sprawie określenia zasad udzielania dotacji celowych.");

            Assert.True(model.IsRepealRegulation);
            Assert.Equal("XII/98/2023", model.LegalActs.Single().Number);
            Assert.Equal(new DateTime(2023, 2, 28), model.LegalActs.Single().Date);
        }

        [Fact]
        public void AnnouncementOfConsolidatedTextNamesTheAct()
        {
            // The act follows "jednolity tekst" inside the announcement; the body name comes back
            // in the genitive as written, and the subject stops before ", z uwzględnieniem zmian".
            var model = new AnnouncementRecognitionService(null).Recognize("Na podstawie art. 16 ust. 3 ustawy z dnia 20 lipca 2000 r. o ogłaszaniu aktów normatywnych i niektórych innych aktów prawnych ogłasza się w załączniku do niniejszego obwieszczenia jednolity tekst uchwały nr XII/98/2023 Rady Gminy Wiązowna z dnia 28 lutego 2023 r. w sprawie określenia zasad udzielania dotacji celowych, z uwzględnieniem zmian");

            Assert.True(model.IsAnnouncement);
            Assert.Equal("Rady Gminy Wiązowna", model.LegalAct.LegislativeBodyName);
            Assert.Equal("w sprawie określenia zasad udzielania dotacji celowych", model.LegalAct.Subject);
        }

        /// <summary>
        /// One case for each EntryIntoForceType; each expected date follows from the two dates
        /// passed at the end of the test.
        /// </summary>
        [Theory]
        [InlineData("Uchwała wchodzi w życie po upływie 14 dni od dnia ogłoszenia w Dzienniku Urzędowym Województwa Mazowieckiego.", EntryIntoForceType.After14DaysFromActPublishDate, "2023-03-25")]
        [InlineData("Zarządzenie wchodzi w życie z dniem 1 kwietnia 2023 r.", EntryIntoForceType.ExactDate, "2023-04-01")]
        [InlineData("Uchwała wchodzi w życie z dniem podjęcia.", EntryIntoForceType.DayOfAdopting, "2023-02-28")]
        [InlineData("Uchwała wchodzi w życie z dniem ogłoszenia.", EntryIntoForceType.DayOfAnnouncement, "2023-03-10")]
        [InlineData("Uchwała wchodzi w życie z dniem pierwszego dnia miesiąca następującego po dniu ogłoszenia.", EntryIntoForceType.DayNextMonthAfterAnnouncement, "2023-04-01")]
        public void EntryIntoForceGivesItsTypeAndDate(string text, EntryIntoForceType type, string date)
        {
            var service = new EntryIntoForceRecognitionService(null);
            var model = service.Recognize(text);

            Assert.True(model.IsEntryIntoForceRegulation);
            Assert.Equal(type, model.EntryIntoForceType);
            // The second argument serves as the publication date and the third as the adoption
            // date. DayOfAnnouncement returns the second and DayOfAdopting the third. ExactDate
            // returns the date in the text, and the next-month rule returns the first day of the
            // month after publication. The 14-day rule returns publication plus fifteen days, the
            // day after the fourteen have passed.
            Assert.Equal(DateTime.Parse(date), service.CalculateEntryIntoForceDate(model, new DateTime(2023, 3, 10), new DateTime(2023, 2, 28)));
        }

        [Fact]
        public void FootnoteGivesTheAmendingActItsUnitsAndDates()
        {
            // The footnote names the amending act, the unit it touched and when it took effect;
            // Single requires exactly one amending act.
            var act = new FootnotesRecognitionService(null).GetAmendingActsWithUnits("Art. 5 ust. 2 dodany ustawą z dnia 10 maja 2018 r. (Dz. U. poz. 1000), która weszła w życie z dniem 25 maja 2018 r.").Single();

            Assert.Equal(LegalActType.ustawa, act.Type);
            Assert.Equal(new DateTime(2018, 5, 10), act.DocumentDate);
            Assert.Equal(new DateTime(2018, 5, 25), act.ValidFrom);
            // The journal reference gives only a position, so the asserted year can only come from
            // the dates in the footnote.
            Assert.Equal(2018, act.Journal.Year);
            Assert.Equal(1000, act.Journal.Position);
            var regulation = act.Regulations.Single();
            // "dodany" maps to NewElement, and the unit text comes back with "art." in lower case.
            Assert.Equal(LegalActUnitStatus.NewElement, regulation.AmendmentStatus);
            Assert.Equal("art. 5 ust. 2", regulation.RegulationText);
        }

        [Fact]
        public void FootnoteRangeUnderPrimArticleKeepsTheArticle()
        {
            // "5[1]" is article 5 with prim 1, and the en-dash range "2–4" gives two regulations,
            // one for each endpoint, each keeping the article and its prim.
            var act = new FootnotesRecognitionService(null).GetAmendingActsWithUnits("Art. 5[1] ust. 2–4 dodany ustawą z dnia 10 maja 2018 r. (Dz. U. poz. 1000), która weszła w życie z dniem 25 maja 2018 r.").Single();

            Assert.Equal(new[] { "5", "5" }, act.Regulations.Select(x => x.Article_Value).ToArray());
            Assert.Equal(new[] { "1", "1" }, act.Regulations.Select(x => x.Article_ValuePrim).ToArray());
            Assert.Equal(new[] { "2", "4" }, act.Regulations.Select(x => x.SubParagraph_Value).ToArray());
        }

        [Fact]
        public void FootnoteEffectiveFromDayGivesTheDate()
        {
            // Here the effective date follows "od dnia" rather than a "która weszła w życie"
            // clause, and it must still fill ValidFrom.
            var act = new FootnotesRecognitionService(null).GetAmendingActsWithUnits("Art. 5 ust. 2 dodany ustawą z dnia 10 maja 2018 r. (Dz. U. poz. 1000) od dnia 25 maja 2018 r.").Single();

            Assert.Equal(new DateTime(2018, 5, 25), act.ValidFrom);
        }

        /// <summary>
        /// These footnotes cite the amending provision before the act; the status follows the verb,
        /// and the title starts with the words after the act's date.
        /// </summary>
        [Theory]
        [InlineData("Art. 3 pkt 4 uchylony przez art. 1 pkt 2 ustawy z dnia 10 maja 2018 r. o zmianie ustawy o samorządzie gminnym (Dz. U. poz. 1000), która weszła w życie z dniem 25 maja 2018 r.", LegalActUnitStatus.Annuled, "art. 3 pkt 4")]
        [InlineData("Art. 5 ust. 2 zmieniony przez art. 1 pkt 3 ustawy z dnia 10 maja 2018 r. o zmianie ustawy o samorządzie gminnym (Dz. U. poz. 1000), która weszła w życie z dniem 25 maja 2018 r.", LegalActUnitStatus.ChangeContent, "art. 5 ust. 2")]
        public void FootnoteNamingTheAmendingProvisionGivesTheStatus(string footnote, LegalActUnitStatus status, string regulation)
        {
            var act = new FootnotesRecognitionService(null).GetAmendingActsWithUnits(footnote).Single();

            Assert.Equal(status, act.Regulations.Single().AmendmentStatus);
            Assert.Equal(regulation, act.Regulations.Single().RegulationText);
            Assert.StartsWith("o zmianie ustawy o samorządzie gminnym", act.Title);
        }
    }
}
