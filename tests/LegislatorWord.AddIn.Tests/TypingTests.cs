/*
 * Each test opens the same six-paragraph act in the shared "Word" fixture and places the cursor
 * with word.Host.Cursor. It sends key codes through word.Host.Key and checks the paragraph texts,
 * the selection and the number of "§" nodes in the tree. Counting the "§" nodes shows whether the
 * add-in parsed the act again after the key: units that are joined away drop out of the tree, and
 * new units appear in it.
 */
using System.Linq;
using Xunit;

namespace WordAddInTests
{
    /// <summary>
    /// Keys typed in an act: the key-binding template hands Enter, Backspace and Delete to the add-in (CallKey 1, 2, 3),
    /// which writes the next unit's number and parses the paragraphs again.
    /// </summary>
    [Collection("Word")]
    public class TypingTests
    {
        private readonly Word word;
        public TypingTests(Word word) { this.word = word; }

        /// <summary>
        /// Four title lines, then § 1 and § 2 at Word's 1-based indexes 5 and 6.
        /// </summary>
        private static readonly string[] Paragraphs =
        {
            "UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
            "§ 1. Uchwała określa zasady ochrony zieleni w mieście.", "§ 2. Uchwała wchodzi w życie z dniem podjęcia.",
        };

        [Fact]
        public void EnterAfterAParagraphStartsTheNextOne()
        {
            var doc = word.OpenAct(Paragraphs);
            // End - 1 is the position just before § 1's paragraph mark.
            word.Host.Cursor(doc.Paragraphs[5].Range.End - 1 + "");

            word.Host.Key(1);

            // The new sixth paragraph holds only the next number, with a no-break space, so the
            // tree gains a third "§" node.
            Assert.Equal("§\u00A02.", word.Paragraphs()[5]);
            // The cursor is left at the end of the new paragraph, ready for its text.
            Assert.Equal(doc.Paragraphs[6].Range.End - 1, word.Host.App.Selection.Start);
            Assert.Equal(3, word.Tree().Count(n => n.Trim().StartsWith("§")));
        }

        [Fact]
        public void EnterAfterAnIntroductionStartsAPoint()
        {
            var doc = word.OpenAct(Paragraphs);
            word.Host.Cursor(doc.Paragraphs[5].Range.End - 1 + "");
            word.Host.Key(1);
            // Typed after "§ 2." with a leading space; the colon makes it an introduction, so the
            // next Enter writes "1)".
            word.Host.TypeText(" Ochronie podlegają:");

            word.Host.Key(1);
            word.Host.TypeText(" drzewa;");

            Assert.Equal(new[] { "§\u00A02. Ochronie podlegają:", "1) drzewa;" }, word.Paragraphs().Skip(5).Take(2));
            // (the tree shows the new point after its paragraph, not yet under it)
            Assert.Equal(new[] { "§2 §\u00A02. Ochronie podlegają: - wprowadz. do wylicz.", "pkt. 1" }, word.Tree().Skip(5).Take(2).Select(n => n.Trim()));
        }

        [Fact]
        public void EnterOverTwoParagraphsTakesTheJoinedOneOutOfTheTree()
        {
            var doc = word.OpenAct(Paragraphs);
            word.Host.Cursor(doc.Paragraphs[5].Range.End - 11 + "");
            // Selects from 11 before § 1's end, the start of "w mieście." (10 characters plus the
            // mark), to 13 characters into § 2, just past "§ 2. Uchwała ".
            word.Host.App.Selection.SetRange(doc.Paragraphs[5].Range.End - 11, doc.Paragraphs[6].Range.Start + 13);

            word.Host.Key(1);

            Assert.Equal("wchodzi w życie z dniem podjęcia.", word.Paragraphs().Last());
            // After Enter replaces the selection, the last paragraph no longer starts with a unit
            // number, so only one "§" node remains.
            Assert.Equal(1, word.Tree().Count(n => n.Trim().StartsWith("§")));
        }

        [Fact]
        public void BackspaceAtTheStartOfAParagraphJoinsItToThePreviousOne()
        {
            var doc = word.OpenAct(Paragraphs);
            // At the start of § 2, Backspace (key 2) removes the mark before it.
            word.Host.Cursor(doc.Paragraphs[6].Range.Start + "");

            word.Host.Key(2);

            // The two texts are joined with nothing between them.
            Assert.Equal("§ 1. Uchwała określa zasady ochrony zieleni w mieście.§ 2. Uchwała wchodzi w życie z dniem podjęcia.", word.Paragraphs().Last());
            Assert.Equal(1, word.Tree().Count(n => n.Trim().StartsWith("§")));
        }

        [Fact]
        public void DeleteAtTheEndOfAParagraphJoinsTheNextOne()
        {
            var doc = word.OpenAct(Paragraphs);
            word.Host.Cursor(doc.Paragraphs[5].Range.End - 1 + "");

            // Delete (key 3) at the end of § 1 removes its mark, leaving five paragraphs.
            word.Host.Key(3);

            Assert.Equal(5, word.Paragraphs().Length);
            Assert.Equal(1, word.Tree().Count(n => n.Trim().StartsWith("§")));
        }

        [Fact]
        public void BackspaceInsideTheTextDeletesOneCharacter()
        {
            var doc = word.OpenAct(Paragraphs);
            word.Host.Cursor(doc.Paragraphs[5].Range.End - 1 + "");

            // Not at a paragraph start, so Backspace deletes only the full stop before the cursor.
            word.Host.Key(2);

            Assert.Equal("§ 1. Uchwała określa zasady ochrony zieleni w mieście", word.Paragraphs()[4]);
        }
    }
}
