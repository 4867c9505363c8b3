/*
 * Drives the add-in's unit commands through the shared Word fixture. Each test opens a resolution
 * with OpenAct and places the cursor by a character position. It then presses a ribbon control by
 * its id and compares the document's paragraphs, the structure pane's tree lines or the recorded
 * dialog texts. All tests share one host and its dialog answer, so a test that changes the answer
 * sets it back.
 */
using System.Linq;
using Xunit;

namespace WordAddInTests
{
    /// <summary>Units inserted, changed and renumbered from the ribbon (tab "Jednostki").</summary>
    [Collection("Word")]
    public class UnitsTests
    {
        private readonly Word word;
        public UnitsTests(Word word) { this.word = word; }

        /// <summary>
        /// Paragraphs 0 to 3 are the heading. The sections are numbered 1, 3 and 5, which leaves
        /// gaps for renumbering to close; the other tests use it as a plain act.
        /// </summary>
        private static readonly string[] Gaps =
        {
            "UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
            "§ 1. Uchwała określa zasady ochrony zieleni w mieście.", "§ 3. Wykonanie uchwały powierza się Prezydentowi Miasta.",
            "§ 5. Uchwała wchodzi w życie z dniem podjęcia.",
        };

        [Fact]
        public void RenumberingNumbersTheParagraphsInTurn()
        {
            word.OpenAct(Gaps);

            word.Host.Press("btnRenumerateUnits");

            // Traced: 3 becomes 2 and 5 becomes 3. Only the rewritten labels get no-break spaces
            // round the number, while § 1 was already right and keeps its typed spaces.
            Assert.Equal(new[]
            {
                "§ 1. Uchwała określa zasady ochrony zieleni w mieście.", "§\u00A02.\u00A0Wykonanie uchwały powierza się Prezydentowi Miasta.",
                "§\u00A03.\u00A0Uchwała wchodzi w życie z dniem podjęcia.",
            }, word.Paragraphs().Skip(4));
            // Each tree line holds the unit's short name and its text cut off with dots. No-break
            // spaces are turned into spaces so the comparison ignores which kind the label has.
            Assert.Equal(new[] { "§1 § 1. Uchwała określa zasady o...", "§2 § 2. Wykonanie uchwały powier...", "§3 § 3. Uchwała wchodzi w życie ..." },
                word.Tree().Skip(4).Select(n => n.Replace('\u00A0', ' ')));
            Assert.Contains(word.Host.Dialogs, d => d.Contains("Czy na pewno chcesz przenumerować jednostki"));
        }

        [Fact]
        public void RenumberingAnsweredNoLeavesTheNumbers()
        {
            word.OpenAct(Gaps);
            word.Host.Answer = System.Windows.Forms.DialogResult.No;
            // The finally block puts back Yes, since the fixture answers Yes for every other test
            // in the collection.
            try { word.Host.Press("btnRenumerateUnits"); }
            finally { word.Host.Answer = System.Windows.Forms.DialogResult.Yes; }

            Assert.Equal(Gaps, word.Paragraphs());
        }

        [Fact]
        public void AChapterIsInsertedAfterTheUnitAtTheCursor()
        {
            var doc = word.OpenAct(Gaps);
            // Word's Paragraphs is 1-based, so [5] is the § 1 paragraph and +3 lands inside it.
            // Cursor takes the position as a string.
            word.Host.Cursor(doc.Paragraphs[5].Range.Start + 3 + "");

            word.Host.Press("btnAddUnit_Chapter");

            // The new chapter lands straight after § 1 and before § 3, and no section number
            // changes.
            Assert.Equal(new[] { "Rozdział 1", "§ 3. Wykonanie uchwały powierza się Prezydentowi Miasta." }, word.Paragraphs().Skip(5).Take(2));
            Assert.Equal("Rozdział 1 Rozdział 1", word.Tree()[5]);
        }

        [Fact]
        public void APointMovedOneLevelDownBecomesALetterInTheTextAndInTheTree()
        {
            var doc = word.OpenAct("UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
                "§ 1. Ochronie podlegają:", "1) drzewa w parkach:", "2) w dni robocze.", "§ 2. Uchwała wchodzi w życie z dniem podjęcia.");
            // [7] is the paragraph of point 2, the one moved down.
            word.Host.Cursor(doc.Paragraphs[7].Range.Start + 4 + "");

            word.Host.Press("btnLevelDown");

            Assert.Equal("a) w dni robocze.", word.Paragraphs()[6].Replace('\u00A0', ' '));
            // The tree indents two spaces per level, so point 1 is at depth 1 and the new letter a
            // is at depth 2 under it.
            Assert.Equal(new[] { "  pkt. 1 - wprowadz. do wylicz.", "    lit.a" }, word.Tree().Skip(5).Take(2));
        }

        [Fact]
        public void TheParagraphAtTheCursorIsChangedIntoAnArticle()
        {
            var doc = word.OpenAct(Gaps);
            word.Host.Cursor(doc.Paragraphs[5].Range.Start + 3 + "");

            word.Host.Press("UnitsChange_Article");

            Assert.Equal(new[] { "Art. 1. Uchwała określa zasady ochrony zieleni w mieście." }.Concat(Gaps.Skip(5)),
                word.Paragraphs().Skip(4).Select(p => p.Replace('\u00A0', ' ')));
        }

        [Fact]
        public void TheParagraphSignButtonTypesTheSignAtTheCursor()
        {
            var doc = word.OpenAct(Gaps);
            // End - 1 is just before the paragraph mark, so the sign is typed after the full stop.
            word.Host.Cursor(doc.Paragraphs[5].Range.End - 1 + "");

            word.Host.Press("btnInsertNewParagraphUnit");

            Assert.Equal("§ 1. Uchwała określa zasady ochrony zieleni w mieście.§", word.Paragraphs()[4]);
        }
    }
}
