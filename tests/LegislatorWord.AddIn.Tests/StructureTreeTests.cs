/*
 * Acts are opened in the shared "Word" fixture, and the structure tree and error list are read
 * back as text lines. A child node is indented by two spaces, and a long paragraph text is cut
 * short with "...". The editing tests compare the tree kept after an edit with the tree of the
 * edited text opened again as a new act. That way the add-in's incremental update has to match a
 * full parse. Documents that are not acts must get no tree, no tabs and no changed keys.
 */
using System.Linq;
using Xunit;

namespace WordAddInTests
{
    /// <summary>An act opened in Word gets its structure tree and its error control (ZTP) beside it.</summary>
    [Collection("Word")]
    public class StructureTreeTests
    {
        private readonly Word word;
        public StructureTreeTests(Word word) { this.word = word; }

        [Fact]
        public void OpeningAnActShowsItsStructureTreeAndErrorPane()
        {
            word.OpenAct(Act.Resolution);
            word.Host.Press("btnShowOrHideControlPane");

            // Each node shows its label, such as "§1", before the start of the paragraph's text.
            Assert.Equal(new[]
            {
                " UCHWAŁA", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024", "przedmiot regulacjiw sprawie ochrony zieleni",
                "Na podstawie art. 18 ust. 2 p...", "§1 § 1. Uchwała określa zasady o...", "§2 § 2. Wykonanie uchwały powier...", "§3 § 3. Uchwała wchodzi w życie ...",
            }, word.Tree());
            // Only panes of the active window are compared, since documents opened by earlier
            // tests keep their own panes in the host.
            Assert.Equal(new[] { "Struktura dokumentu", "Kontrola błędów" }, word.Host.Panes.Where(p => p.Window == word.Active.ActiveWindow).Select(p => p.Title));
            Assert.Empty(word.Errors());
        }

        [Fact]
        public void PointsStandUnderTheParagraphThatIntroducesThem()
        {
            word.OpenAct("UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
                "§ 1. Ochronie podlegają:", "1) drzewa;", "2) krzewy.", "§ 2. Uchwała wchodzi w życie z dniem podjęcia.");

            // The points stand two spaces in, under § 1, and the introduction is labelled as such.
            Assert.Equal(new[] { "§1 § 1. Ochronie podlegają: - wprowadz. do wylicz.", "  pkt. 1", "  pkt. 2", "§2 § 2. Uchwała wchodzi w życie ..." },
                word.Tree().Skip(4));
        }

        [Fact]
        public void AChapterInsertedMidActTakesTheParagraphsAfterItAsInTheActOpenedAgain()
        {
            var doc = word.OpenAct(Act.Resolution);
            // Cursor takes the position as a string; Start + 3 puts it three characters into
            // paragraph 6.
            word.Host.Cursor(doc.Paragraphs[6].Range.Start + 3 + "");

            word.Host.Press("btnAddUnit_Chapter");
            var tree = word.Tree();
            // Opens the edited text as a new act, so its freshly parsed tree becomes the
            // reference.
            word.OpenAct(word.Paragraphs());

            Assert.Equal(word.Tree(), tree);
            // The indent shows § 2 now standing under the chapter inserted before it.
            Assert.Contains("  §2 § 2. Wykonanie uchwały powier...", tree);
        }

        [Fact]
        public void AParagraphMovedOneLevelDownStandsUnderItsNewParentAsInTheActOpenedAgain()
        {
            var doc = word.OpenAct("UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
                "§ 1. Kontrola odbywa się:", "1) co tydzień;", "2) co miesiąc.", "§ 2. Wykonanie uchwały powierza się Prezydentowi Miasta.");
            // Paragraph 8 (1-based) is "§ 2. Wykonanie…", after the two points of § 1; the cursor
            // goes four characters into it.
            word.Host.Cursor(doc.Paragraphs[8].Range.Start + 4 + "");

            word.Host.Key(5);
            var tree = word.Tree();
            word.OpenAct(word.Paragraphs());

            // The tree after the key must equal the tree parsed from scratch.
            Assert.Equal(word.Tree(), tree);
        }

        [Fact]
        public void TheErrorPaneListsUnitsWithoutTheirClosingMark()
        {
            word.OpenAct("UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
                "§ 1. Ochronie podlegają:", "1) drzewa;", "2) krzewy,", "§ 2. Uchwała wchodzi w życie z dniem podjęcia");
            word.Host.Press("btnShowOrHideControlPane");

            // Each entry gives the 1-based paragraph number, the unit's address and the message:
            // paragraph 7 is "2) krzewy," and paragraph 8 is § 2.
            Assert.Equal(new[] { "7 §1 pkt 2: Dodaj/zamień na znak interpunkcyjny: kropka [.]", "8 §2: Dodaj/zamień na znak interpunkcyjny: kropka [.]" }, word.Errors());
        }

        [Fact]
        public void TheErrorPaneListsAParagraphNumberWrittenTwice()
        {
            word.OpenAct("UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
                "§ 1. Uchwała określa zasady ochrony zieleni.", "§ 2. Wykonanie uchwały powierza się Prezydentowi Miasta.", "§ 2. Uchwała wchodzi w życie z dniem podjęcia.");
            word.Host.Press("btnShowOrHideControlPane");

            // The second "§ 2", paragraph 7, is the one flagged for breaking the numbering.
            Assert.Equal(new[] { "7 §2: Brak zachowania ciągłości numerowania. Przenumeruj jednostki w dokumencie" }, word.Errors());
        }

        [Fact]
        public void ADocumentThatIsNotAnActGetsNoTree()
        {
            word.OpenDocument("Notatka ze spotkania", "Omówiono harmonogram prac.");

            // Pane gives null when no pane has this title.
            Assert.Null(word.Pane("Struktura dokumentu"));
        }

        [Fact]
        public void ADocumentThatIsNotAnActHasNoneOfTheAddInsTabsAndItsEnterIsWords()
        {
            var doc = word.OpenDocument("Notatka ze spotkania", "Omówiono harmonogram prac.");
            // End - 1 puts the cursor before the first paragraph's mark.
            word.Host.Cursor(doc.Paragraphs[1].Range.End - 1 + "");

            // Press returns false because the add-in's button is not shown for this document.
            bool pressed = word.Host.Press("btnRenumerateUnits");
            word.Host.Key(1);

            Assert.False(pressed);
            Assert.All(new[] { "TabFormatting", "TabMagicUnits", "TabMagicDocument" }, tab => Assert.False(word.Host.Shown(tab)));
            // Enter (key 1) only split the paragraph as Word does; the new paragraph is empty and
            // gets no unit number.
            Assert.Equal(new[] { "Notatka ze spotkania", "", "Omówiono harmonogram prac." }, word.Paragraphs());
            Assert.Empty(word.Host.Dialogs);
        }
    }
}
