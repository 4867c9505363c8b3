/*
 * Tests the legislative rich-text editor with change tracking by feeding keys to its keyboard
 * service at a chosen caret, then reading back the plain text and the coloured runs that mark
 * changes. SimpleEditor builds the editor with tracking on, Press places the caret and sends one
 * key, and Changes walks the whole document through a tracking-changes visitor that merges
 * neighbouring runs. Each test therefore checks both what the text reads and how each change is
 * marked. The tests share the LocalApplicationData collection, so each one gets a fresh
 * configuration folder and the tests run one at a time.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Services;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Editor;
using Legislator.Editor.Services.Visitors;
using Solmeren.Zipx.Package.Properties;
using Xunit;

namespace Legislator.UI.Tests
{
    /// <summary>
    /// The rich-text editor (045) on the RichEditControl stand-in, typed into through its keyboard service as the
    /// control hands it the keys.
    /// </summary>
    [Collection("LocalApplicationData")]
    public class EditorTests : LocalApplicationDataTest
    {
        /// <summary>The editor with the configured tracking-changes author, as the editor windows build it.</summary>
        private class ConfiguredEditor : LegislatorEditor
        {
            /// <summary>
            /// Lets the last test hand in a configuration of its own, in which another author's
            /// changes were already begun, so that author's colour is known before the editor
            /// exists.
            /// </summary>
            public ConfiguredEditor(IZipxConfiguration zipxConf) : base(zipxConf) { }
        }

        private static LegislatorEditor SimpleEditor(string text)
        {
            // The simple editor type is reached by name through reflection, and the instance is
            // created with a fresh default configuration.
            var type = typeof(LegislatorEditor).Assembly.GetType("Legislator.Editor.SimpleLegislatorEditor");
            var editor = (LegislatorEditor)Activator.CreateInstance(type, new ZipxConfigurationBase());
            editor.Text = text;
            // Tracking is switched on only after the text is set, so the starting text is not
            // counted as an addition and Changes returns only later edits.
            editor.TrackingChanges = true;
            return editor;
        }

        private static void Press(LegislatorEditor editor, int caret, Keys key)
        {
            // Each key press first moves the caret, because the position decides what the key acts
            // on; Backspace at 9 works on the character at 8.
            editor.Document.CaretPosition = editor.Document.CreatePosition(caret);
            editor.GetService<IKeyboardHandlerService>().OnKeyDown(new KeyEventArgs(key));
        }

        private static TrackingChangesRun[] Changes(LegislatorEditor editor)
        {
            // ColoredTextOnly keeps only the runs that carry change marks, so unchanged text never
            // shows up in the result.
            var visitor = new TrackingChangesDocumentVisitor { ColoredTextOnly = true };
            using (var iterator = new DocumentIterator(editor.Document.Range, true))
                while (iterator.MoveNext()) iterator.Current.Accept(visitor);
            // Consolidation merges neighbouring runs of the same kind: the X and Y typed at 3 and
            // 4 come back as one run, "xy".
            return visitor.GetConsolidatedRunList().ToArray();
        }

        private static string Text(LegislatorEditor editor) => editor.Document.GetText(editor.Document.Range);

        [Fact]
        public void WithTrackingOnTypedTextIsMarkedAddedAndDeletedTextStaysStruckThrough()
        {
            using (var editor = SimpleEditor("Ala ma kota"))
            {
                // In "Alaxy ma kota", Backspace at 9 targets the space at 8 before "kota". The
                // text is unchanged because deleted text stays in place, struck through.
                Press(editor, 3, Keys.X);
                Press(editor, 4, Keys.Y);
                Press(editor, 9, Keys.Back);

                Assert.Equal("Alaxy ma kota", Text(editor));
                var changes = Changes(editor);
                Assert.Equal(2, changes.Length);
                Assert.Equal("xy", changes[0].Text);
                Assert.True(changes[0].Underline && !changes[0].Strikeout);
                Assert.Equal(Color.Red.ToArgb(), changes[0].ForeColor.ToArgb());
                Assert.Equal(" ", changes[1].Text);
                Assert.Equal(8, changes[1].Position);
                Assert.True(changes[1].Strikeout && !changes[1].Underline);
            }
        }

        [Fact]
        public void TheFreeEditionGetsNoTrackingKeyboardSoKeysEditPlainly()
        {
            // The free-edition flag is set before the editor is built, and in that case the editor
            // gets no tracking keyboard.
            ConfigFileController.ConfigFile.Register.IsFreeVersion = true;
            using (var editor = SimpleEditor("Ala ma kota"))
            {
                Press(editor, 3, Keys.Back);

                Assert.Equal("Al ma kota", Text(editor));
                Assert.Empty(Changes(editor));
            }
        }

        [Fact]
        public void CtrlBackspaceMarksTheWholeWordBeforeTheCaret()
        {
            using (var editor = SimpleEditor("Ala ma kota"))
            {
                // The caret is at 11, the end of the text, so the word before it is "kota" at
                // 7–10. It is struck through as a whole, and the caret moves to its start at 7.
                Press(editor, 11, Keys.Back | Keys.Control);

                Assert.Equal("Ala ma kota", Text(editor));
                var deleted = Assert.Single(Changes(editor));
                Assert.Equal("kota", deleted.Text);
                Assert.True(deleted.Strikeout);
                Assert.Equal(7, editor.Document.CaretPosition.ToInt());
            }
        }

        [Fact]
        public void TextPastedOverASelectionIsMarkedAddedWhole()
        {
            using (var editor = SimpleEditor("Ala ma kota"))
            {
                // Paste reads the clipboard, so this test depends on the clipboard being available
                // to the process.
                Clipboard.SetText("psa");
                // The range (7, 4) is "kota". The text asserted afterwards shows that it is
                // replaced, not kept struck through, and only "psa" is marked.
                editor.Document.Selection = editor.Document.CreateRange(7, 4);
                editor.GetService<IKeyboardHandlerService>().OnKeyDown(new KeyEventArgs(Keys.V | Keys.Control));

                Assert.Equal("Ala ma psa", Text(editor));
                var added = Assert.Single(Changes(editor));
                Assert.Equal("psa", added.Text);
                Assert.True(added.Underline);
            }
        }

        [Fact]
        public void CuttingASelectionMarksItDeletedAndTypesNothing()
        {
            using (var editor = SimpleEditor("Ala ma kota"))
            {
                // The range (4, 2) is "ma". Cutting leaves it in the text, marked deleted.
                editor.Document.Selection = editor.Document.CreateRange(4, 2);
                editor.GetService<IKeyboardHandlerService>().OnKeyDown(new KeyEventArgs(Keys.X | Keys.Control));

                Assert.Equal("Ala ma kota", Text(editor));
                var deleted = Assert.Single(Changes(editor));
                Assert.Equal("ma", deleted.Text);
                Assert.True(deleted.Strikeout);
            }
        }

        [Fact]
        public void APolishLetterTypedWithAltGrIsInsertedOnceAndMarkedAdded()
        {
            using (var editor = SimpleEditor("Ala ma kota"))
            {
                var keyboard = editor.GetService<IKeyboardHandlerService>();
                editor.Document.CaretPosition = editor.Document.CreatePosition(3);
                var key = new KeyEventArgs(Keys.A | Keys.Control | Keys.Alt);
                // Ctrl+Alt+A is how AltGr+A reaches the control. If the keyboard handled KeyDown
                // itself, no KeyPress would follow, and the letter would be missing from the text.
                keyboard.OnKeyDown(key);
                // As the control does, the character comes only after a key that was not handled.
                if (!key.Handled) keyboard.OnKeyPress(new KeyPressEventArgs('ą'));

                Assert.Equal("Alaą ma kota", Text(editor));
                var added = Assert.Single(Changes(editor));
                Assert.Equal("ą", added.Text);
                Assert.True(added.Underline && !added.Strikeout);
            }
        }

        [Fact]
        public void ALinkToAnotherUnitCannotBeDeletedWithBackspace()
        {
            using (var editor = SimpleEditor(string.Empty))
            {
                // The HYPERLINK field's result "art. 5" stands inside the text. The Backspace
                // below is aimed at the "5", which belongs to the field.
                editor.Document.AppendRtfText(@"{\rtf1 zob. {\field{\*\fldinst HYPERLINK ""ar://art5""}{\fldrslt art. 5}} ustawy}");

                Press(editor, 11, Keys.Back);

                Assert.Equal("zob. art. 5 ustawy", Text(editor));
                Assert.Empty(Changes(editor));
                // The key only moves the caret back by one: nothing is deleted and no change is
                // recorded.
                Assert.Equal(10, editor.Document.CaretPosition.ToInt());
            }
        }

        [Fact]
        public void DeletingOnesOwnAdditionRemovesItButAnotherAuthorsAdditionBecomesADoubleChange()
        {
            var settings = ConfigFileController.ConfigFile.EditorSettings;
            settings.UserName = "Jan Nowak";
            settings.UserFunction = "Referent";
            settings.UserOrganizationalUnit = "Wydział Prawny";
            var zipxConf = new ZipxConfigurationBase();
            zipxConf.UnitTrackingChanges.BeginUserChanges("Inny Autor", "Inny Autor", "Radca", "Biuro Prawne");
            var otherColor = zipxConf.UnitTrackingChanges.GetAuthorColor("Inny Autor").Value;
            using (var editor = new ConfiguredEditor(zipxConf) { Text = "Ala ma kota" })
            {
                // Coloring "Ala" with the other author's colour and underlining it makes the text
                // look like that author's addition before tracking starts.
                var range = editor.Document.CreateRange(0, 3);
                var properties = editor.Document.BeginUpdateCharacters(range);
                properties.ForeColor = otherColor;
                properties.Underline = UnderlineType.Single;
                editor.Document.EndUpdateCharacters(properties);
                // From here on, changes belong to the current user, whose colour differs from the
                // other author's.
                zipxConf.UnitTrackingChanges.BeginUserChanges(editor.UserName, settings.UserName, settings.UserFunction, settings.UserOrganizationalUnit);
                editor.TrackingChanges = true;

                Press(editor, 11, Keys.X);
                // The "x" was this user's own addition at 11, so Backspace at 12 removes it
                // outright and the text reads as it did at the start.
                Press(editor, 12, Keys.Back);
                Assert.Equal("Ala ma kota", Text(editor));

                // The "l" at 1 is the other author's addition. Deleting it keeps the underline in
                // that author's colour and adds a strikeout in this user's colour.
                Press(editor, 1, Keys.Delete);
                var change = Changes(editor).Single(x => x.Position == 1);
                Assert.True(change.Underline && change.Strikeout);
                Assert.Equal(editor.GetUserColor().ToArgb(), change.ForeColor.ToArgb());
                Assert.Equal(otherColor.ToArgb(), change.UnderlineColor.ToArgb());
            }
        }
    }
}
