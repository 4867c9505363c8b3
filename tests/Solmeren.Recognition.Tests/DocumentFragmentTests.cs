/*
 * Checks the judgment recognizers on the three fragments of a court ruling and on a supervisory
 * annulment. RecognizeJudgmentFragments takes the composition, subject-matter and conclusion texts
 * in that order and returns one model holding all three results. The other tests call the
 * subject-matter and conclusion recognizers directly. Every service is built with null for each
 * constructor argument.
 */
using System;
using System.Linq;
using CommonShared.Enumerations;
using CommonShared.Enumerations.Recognition;
using Solmeren.Recognition.DocumentFragment.Services;
using Xunit;

namespace Solmeren.Recognition.Tests
{
    public class DocumentFragmentTests
    {
        [Fact]
        public void JudgmentFragmentsGiveCompositionSubjectMatterAndConclusions()
        {
            // Arguments in order: court composition, subject matter, and the ruling's numbered
            // points.
            var model = new JudgmentFragmentRecognitionService(null, null).RecognizeJudgmentFragments(
                "Wojewódzki Sąd Administracyjny w Warszawie w składzie następującym:\nPrzewodniczący: Sędzia WSA Anna Nowak (spr.)\nSędziowie: Sędzia WSA Jan Kowalski, Asesor WSA Piotr Wiśniewski\nProtokolant: starszy sekretarz sądowy Ewa Zielińska",
                "po rozpoznaniu na posiedzeniu niejawnym w dniu 12 marca 2024 r. sprawy ze skargi Wojewody Mazowieckiego na uchwałę nr XII/98/2023 Rady Gminy Wiązowna z dnia 28 lutego 2023 r. w sprawie określenia zasad udzielania dotacji celowych",
                "1. stwierdza nieważność zaskarżonej uchwały w całości; 2. zasądza od Gminy Wiązowna na rzecz Wojewody Mazowieckiego kwotę 480 zł tytułem zwrotu kosztów postępowania.");

            var composition = model.JudgmentCourtComposition;
            Assert.Equal("Wojewódzki Sąd Administracyjny w Warszawie", composition.LegislativeBodyName);
            // Positions come in text order, each named by the label before its colon.
            Assert.Equal(new[] { "Przewodniczący", "Sędziowie", "Protokolant" }, composition.Positions.Select(x => x.PositionName).ToArray());
            // The second line lists two people separated by a comma; names come back without their
            // titles.
            Assert.Equal(new[] { "Jan Kowalski", "Piotr Wiśniewski" }, composition.Positions[1].People.Select(x => x.Name).ToArray());
            // For the chairperson, the title and the "(spr.)" marker are joined into Function, and
            // the name between them is taken out.
            Assert.Equal("Sędzia WSA (spr.)", composition.Positions[0].People.Single().Function);

            var subject = model.JudgmentSubjectMatter;
            Assert.False(subject.IsCassationAppeal);
            // Place is the phrase between "po rozpoznaniu" and the date.
            Assert.Equal("na posiedzeniu niejawnym", subject.Place);
            Assert.Equal(new DateTime(2024, 3, 12), subject.Date);
            // The complainant stays in the genitive, as it follows "ze skargi".
            Assert.Equal("Wojewody Mazowieckiego", subject.Complainant);
            var act = subject.LegalActTitleRecognitions.Single();
            Assert.Equal(LegalActType.uchwala, act.LegalActType);
            Assert.Equal("XII/98/2023", act.Number);

            var conclusion = model.Conclusions.Single();
            Assert.Equal(ConclusionType.AnnulWhole, conclusion.ConclusionType);
            // The ruling mentions only "zaskarżonej uchwały", yet the flag is set and LegalActs
            // holds a resolution, matching the act in the subject matter.
            Assert.True(conclusion.LegalActTitleFromSubjectMatter);
            Assert.Equal(LegalActType.uchwala, conclusion.LegalActs.Single().LegalActType);
        }

        [Fact]
        public void CassationAppealWithPlaceAfterDateIsRead()
        {
            // The date comes before the place here. The complainant is the party filing the
            // cassation appeal, not the one in the first-instance complaint, and the complaint
            // targets one paragraph of the act.
            var subject = new JudgmentFragmentRecognitionService(null, null).RecognizeJudgmentSubjectMatter(
                "po rozpoznaniu w dniu 5 kwietnia 2024 r. na posiedzeniu niejawnym w Izbie Ogólnoadministracyjnej skargi kasacyjnej Gminy Wiązowna od wyroku Wojewódzkiego Sądu Administracyjnego w Warszawie z dnia 12 marca 2024 r. w sprawie ze skargi Wojewody Mazowieckiego na § 3 uchwały nr XII/98/2023 Rady Gminy Wiązowna z dnia 28 lutego 2023 r. w sprawie określenia zasad udzielania dotacji celowych");

            Assert.True(subject.IsCassationAppeal);
            Assert.Equal(new DateTime(2024, 4, 5), subject.Date);
            Assert.Equal("Gminy Wiązowna", subject.Complainant);
            Assert.Equal("§ 3", subject.ComplainedRegulations);
            Assert.Equal("XII/98/2023", subject.LegalActTitleRecognitions.Single().Number);
        }

        /// <summary>
        /// Each ruling verb selects a type; Regulations stays null unless the ruling names units of
        /// the act.
        /// </summary>
        [Theory]
        [InlineData("oddala skargę.", ConclusionType.Dissmiss, null)]
        [InlineData("stwierdza, że zaskarżona uchwała została wydana z naruszeniem prawa.", ConclusionType.WithViolation, null)]
        [InlineData("uchyla zaskarżone zarządzenie w całości.", ConclusionType.RepealWhole, null)]
        [InlineData("stwierdza nieważność § 3 ust. 2 zaskarżonej uchwały.", ConclusionType.AnnulInPart, "§ 3 ust. 2")]
        public void ConclusionTypeFollowsTheRulingVerb(string text, ConclusionType type, string regulations)
        {
            var conclusion = new ConclusionFragmentRecognitionService(null).RecognizeJudgmentConclusion(text).Single();

            Assert.Equal(type, conclusion.ConclusionType);
            Assert.Equal(regulations, conclusion.Regulations);
        }

        [Fact]
        public void EachRulingIsItsOwnConclusion()
        {
            // The numbered points split the text into two conclusions; the second, "w pozostałej
            // części oddala", is a dismissal even though it covers the rest of the act.
            var conclusions = new ConclusionFragmentRecognitionService(null).RecognizeJudgmentConclusion("1. stwierdza nieważność § 3 zaskarżonej uchwały; 2. w pozostałej części oddala skargę.");

            Assert.Equal(new[] { ConclusionType.AnnulInPart, ConclusionType.Dissmiss }, conclusions.Select(x => x.ConclusionType).ToArray());
        }

        [Fact]
        public void SupervisoryAnnulmentNamesTheAnnulledAct()
        {
            // A first-person supervisory ruling, "stwierdzam nieważność", that names the whole act
            // yields AnnulWhole with that act.
            var conclusion = new ConclusionFragmentRecognitionService(null).RecognizeAnnulLegalActConclusion("Na podstawie art. 91 ust. 1 ustawy o samorządzie gminnym stwierdzam nieważność uchwały nr XII/98/2023 Rady Gminy Wiązowna z dnia 28 lutego 2023 r. w sprawie określenia zasad udzielania dotacji celowych.");

            Assert.Equal(ConclusionType.AnnulWhole, conclusion.ConclusionType);
            var act = conclusion.LegalActs.Single();
            Assert.Equal(LegalActType.uchwala, act.LegalActType);
            Assert.Equal("Rady Gminy Wiązowna", act.LegislativeBodyName);
        }

        [Fact]
        public void AnEntryIntoForceInATwoDigitParagraphLeavesTheAnnulmentWhole()
        {
            // The annulment still covers the whole act even though a two-digit "§ 10." follows the
            // title.
            var conclusion = new ConclusionFragmentRecognitionService(null).RecognizeAnnulLegalActConclusion("Na podstawie art. 91 ust. 1 ustawy o samorządzie gminnym stwierdzam nieważność uchwały nr XII/98/2023 Rady Gminy Wiązowna z dnia 28 lutego 2023 r. w sprawie określenia zasad udzielania dotacji celowych. § 10. Uchwała wchodzi w życie z dniem podjęcia.");

            Assert.Equal(ConclusionType.AnnulWhole, conclusion.ConclusionType);
        }
    }
}
