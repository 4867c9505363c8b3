/*
 * Blocks and unblocks a saved act through the ribbon and checks each step in Word and in the ZIPX.
 * A blocked act must be read-only in Word, must reject typing, and must carry akt.pdf and akt.xml
 * in its ZIPX. It must also offer only the unblock button. Each confirmation question is answered
 * before the button that asks it is pressed. Declining the question must leave both the protection
 * and the package entries as they were.
 */
using System;
using System.Linq;
using Xunit;
using WordApi = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Tests
{
    /// <summary>The act blocked (saved with its XML and PDF, then open read-only) and unblocked again.</summary>
    public class BlockTests
    {
        /// <summary>
        /// Word's message for an edit on a document locked for editing. The typing test compares
        /// the exception message against it.
        /// </summary>
        private const string Locked = "Ta metoda lub właściwość jest niedostępna, ponieważ dokument jest zablokowany do edycji.";

        private static Word SavedAct(out string zipx)
        {
            var word = new Word();
            word.Start();
            zipx = word.File("opłaty.zipx");
            word.AnswerMetric("15", "w sprawie opłat targowych");
            word.Press("btnCreateSimpleLegalAct2");
            word.Press("btnArticle");
            word.AnswerFile(zipx);
            word.Press("btnSaveAsZipx2");
            return word;
        }

        private static WordApi.WdProtectionType Protection(Word word)
        {
            var protection = WordApi.WdProtectionType.wdNoProtection;
            // The protection type is read inside word.Do. The starting value is only a default
            // that the read overwrites.
            word.Do(() => protection = word.App.ActiveDocument.ProtectionType);
            return protection;
        }

        [Fact]
        public void Block_OpensTheActReadOnly_WithItsXmlAndPdfInTheZipx()
        {
            using (var word = SavedAct(out string zipx))
            {
                // Confirms the block question asked by the next press.
                word.AnswerButton("Yes");

                word.Press("btnBlockDocument");

                Assert.Equal("Czy chcesz zablokować ten dokument?", word.Shown.Last());
                Assert.Equal(WordApi.WdProtectionType.wdAllowOnlyReading, Protection(word));
                // Typing into the blocked act must fail, and word.Do surfaces Word's error as an
                // InvalidOperationException whose message is prefixed with "Word: ".
                var typing = Assert.Throws<InvalidOperationException>(() => word.Do(() => word.App.Selection.TypeText("zmiana")));
                Assert.Equal("Word: " + Locked, typing.Message);
                Assert.Contains("akt.pdf", Package.Entries(zipx));
                Assert.Contains("w sprawie opłat targowych", Package.Text(zipx, "akt.xml"));
                // Blocking hides the editing buttons such as "Artykuł" and swaps the block button
                // for the unblock one.
                Assert.False(word.Shows("Artykuł"));
                Assert.False(word.Shows("Zablokuj dokument"));
                Assert.True(word.Shows("Odblokuj dokument"));
                Assert.Contains("w sprawie opłat targowych", word.Text);
            }
        }

        [Fact]
        public void Unblock_MakesTheActEditableAgain()
        {
            using (var word = SavedAct(out _))
            {
                word.AnswerButton("Yes");
                word.Press("btnBlockDocument");
                // A second Yes, this time for the unblock question, queued after the block has
                // been done.
                word.AnswerButton("Yes");

                word.Press("btnUnlockDocument");

                Assert.Equal("Czy chcesz odblokować ten dokument?", word.Shown.Last());
                Assert.Equal(WordApi.WdProtectionType.wdNoProtection, Protection(word));
                // The cursor goes to the last character before the final paragraph mark, so the
                // new article follows Art. 1 and is numbered 2.
                word.Do(() => { var end = word.App.ActiveDocument.Content.End - 1; word.App.Selection.SetRange(end, end); });
                word.Press("btnArticle");
                Assert.Contains("Art. 2.", word.Text);
                Assert.True(word.Shows("Zablokuj dokument"));
            }
        }

        [Fact]
        public void Block_Declined_LeavesTheActEditable()
        {
            using (var word = SavedAct(out string zipx))
            {
                // The package entries are captured before the press so the test can show that a
                // declined block writes nothing new into the ZIPX.
                var entries = Package.Entries(zipx);
                word.AnswerButton("No");

                word.Press("btnBlockDocument");

                Assert.Equal(WordApi.WdProtectionType.wdNoProtection, Protection(word));
                Assert.Equal(entries, Package.Entries(zipx));
                Assert.True(word.Shows("Artykuł"));
            }
        }
    }
}
