/*
 * Sits between the DevExpress rich edit control and its default keyboard handler so that key
 * presses can become tracked changes. Key down is first offered to the editor's own key event, and
 * key up is too unless the editor is read-only; a key those events handle goes no further. Delete
 * and Backspace are then blocked next to hyperlinks with the special schemes. While
 * Editor.TrackingChanges is on, typed keys are inserted and marked as added, and removal keys
 * strike text through instead of erasing it. Most helpers take an optional SubDocument: when one
 * is passed, the caller owns the BeginUpdateDocument/EndUpdateDocument pair; otherwise the helper
 * opens and closes its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using CommonShared.Attributes;
using Legislator.Editor.Services.Model;
using Legislator.Editor.Services.Visitors;
using Legislator.Forms;
using DevExpress.Services;
using DevExpress.XtraRichEdit.API.Native;

namespace Legislator.Editor.Services {
    /// <summary>
    /// Overrides only key down, key up and key press; other keyboard calls are left to the base
    /// wrapper.
    /// </summary>
    public class LegislatorKeyboardHandlerService : KeyboardHandlerServiceWrapper {
        /// <summary>
        /// Editor whose document, selection, caret and tracking settings every handler reads; set
        /// once by the constructor.
        /// </summary>
        public ILegislatorEditor Editor { get; private set; }

        /// <summary>
        /// Converter for the key code text that MarkAsAdded inserts; created once in the
        /// constructor and reused for every key.
        /// </summary>
        private KeysConvert KeysConvert;

        /// <summary>
        /// Characters that OnKeyPress inserts itself under change tracking, because OnKeyDown lets
        /// their AltGr key combinations pass to the default handler.
        /// </summary>
        private readonly char[] POLISH_CHARS = { 'ą', 'ę', 'ź', 'ć', 'ż', 'ń', 'ł', 'ó', 'ś' };

        /// <summary>
        /// The wrapped service receives every key that this class passes to base.
        /// </summary>
        public LegislatorKeyboardHandlerService(IKeyboardHandlerService service, ILegislatorEditor editor) : base(
            service) {

            Editor = editor;
            KeysConvert = new KeysConvert();

        }

        /// <summary>
        /// A read-only editor skips the editor's key-up event entirely; otherwise that event may
        /// set Handled to keep the default handler from seeing the key.
        /// </summary>
        public override void OnKeyUp(KeyEventArgs e) {

            if (Editor.IsNotNull() && Editor.ReadOnly) {
                base.OnKeyUp(e);
                return;

            }

            Editor.OnKeyUpEvent(Editor, e);

            if (e.Handled) return;

            base.OnKeyUp(e);
        }

        public override void OnKeyDown(KeyEventArgs e) {

            // The editor's key-down event runs before the read-only check, so its listeners see
            // keys even in a read-only editor and can cancel them.
            Editor.OnKeyDownEvent(Editor, e);

            if (e.Handled) return;

            if (Editor.IsNotNull() && Editor.ReadOnly) {
                base.OnKeyDown(e);
                return;

            }

            // Delete and Backspace are checked against hyperlinks first, whether or not changes
            // are tracked, so that special links cannot be removed by either key.
            if (IsRemoveKey(e)) {

                var subdoc = Editor.Document.CaretPosition.BeginUpdateDocument();

                try {

                    DocumentRange range;

                    bool isWord = false;

                    // With a selection, the selection itself is searched for links, and isWord
                    // records that a selection exists; without one, the whole paragraph around the
                    // caret is searched.
                    if (Editor.Document.Selection.Length > 0) {

                        range = Editor.Document.Selection;
                        isWord = true;

                    } else {
                        range = subdoc.Paragraphs.Get(Editor.Document.CaretPosition).Range;
                    }

                    var list = subdoc.Hyperlinks.Get(range);

                    if (list.IsNotNull() && list.Count > 0) {


                        var direction = e.KeyCode == Keys.Back ? SearchDirection.Backward : SearchDirection.Forward;

                        // Backspace removes the character before the caret, so the tested position
                        // is one less: with the caret at 10, Backspace tests 9 and Delete tests
                        // 10.
                        int index = direction == SearchDirection.Forward
                                        ? Editor.Document.CaretPosition.ToInt()
                                        : Editor.Document.CaretPosition.ToInt() - 1;

                        // Start is inclusive and End exclusive, so a caret just after a link is
                        // still inside it for Backspace but not for Delete.
                        var hyperlink = list.Where(x => x.Range.Start.ToInt() <= index && x.Range.End.ToInt() > index)
                                            .FirstOrDefault();

                        // With a selection, any link inside it counts, even when the tested
                        // position is not within that link.
                        if (hyperlink.IsNull() && isWord) {
                            hyperlink = list.FirstOrDefault();
                        }

                        if (hyperlink.IsNotNull()) {

                            string uri = hyperlink.NavigateUri;

                            bool isSpecialLink = IsSpecialLink(uri);

                            if (isSpecialLink) {

                                // The key is swallowed. For Backspace the caret steps one place
                                // left, for Delete it stays where it is, and an index of -1 at
                                // document start fails the bounds check.
                                if (index >= 0 && index <= subdoc.Range.End.ToInt()) {
                                    Editor.Document.CaretPosition = Editor.Document.CreatePosition(index);
                                }

                                e.Handled = true;
                                return;
                            }
                        }

                    } else if (isWord) {

                        // The selection holds no link, so the paragraph at the caret is searched
                        // for a link spanning the selection start; both ends are inclusive here,
                        // so a selection starting just after a link is also blocked.
                        range = subdoc.Paragraphs.Get(Editor.Document.CaretPosition).Range;
                        list = subdoc.Hyperlinks.Get(range);

                        int selectionStart = Editor.Document.Selection.Start.ToInt();

                        if (list.IsNotNull() && list.Count > 0) {

                            foreach (var item in list) {

                                if (item.Range.Start.ToInt() <= selectionStart &&
                                    item.Range.End.ToInt() >= selectionStart) {

                                    string uri = item.NavigateUri;

                                    bool isSpecialLink = IsSpecialLink(uri);

                                    if (isSpecialLink) {
                                        e.Handled = true;
                                        return;
                                    }

                                }
                            }
                        }
                    }

                } finally {

                    Editor.Document.CaretPosition.EndUpdateDocument(subdoc);
                }
            }

            // With tracking off, every key that reaches this point goes to the default handler
            // unchanged.
            if (Editor.TrackingChanges) {

                var subdoc = Editor.Document.CaretPosition.BeginUpdateDocument();

                try {

                    // Insert and Ctrl+U skip every branch below and only reach e.Handled = true,
                    // so under tracking they are swallowed.
                    if (e.KeyCode != Keys.Insert && (e.KeyCode != Keys.U || !e.Control)) {

                        // These keys move the caret, change formatting or act on files, so the
                        // default handler runs them as they are; Enter is included in every
                        // combination except Shift alone.
                        if ((e.KeyCode == Keys.Return && !e.Control && !e.Shift)
                            || (e.KeyCode == Keys.Return && e.Control && e.Shift)
                            || (e.KeyCode == Keys.Return && e.Control && !e.Shift)
                            || e.KeyCode == Keys.Alt
                            || e.KeyCode == Keys.Menu
                            || e.KeyCode == Keys.RMenu
                            || e.KeyCode == Keys.LMenu
                            || e.KeyCode == Keys.Up
                            || e.KeyCode == Keys.Down
                            || e.KeyCode == Keys.Prior
                            || e.KeyCode == Keys.Next
                            || e.KeyCode == Keys.Right
                            || e.KeyCode == Keys.Left
                            || e.KeyCode == Keys.LShiftKey
                            || e.KeyCode == Keys.RShiftKey
                            || e.KeyCode == Keys.Shift
                            || e.KeyCode == Keys.ShiftKey
                            || e.KeyCode == (Keys.ShiftKey | Keys.Shift)
                            || e.Control && e.KeyCode == Keys.B //bold
                            || e.Control && e.KeyCode == Keys.I //italic
                            || e.Control && e.KeyCode == Keys.F //find
                            || e.Control && e.KeyCode == Keys.H //replace
                            || e.Control && e.KeyCode == Keys.O && !e.Alt //open
                            || e.Control && e.KeyCode == Keys.N && !e.Alt //new
                            || e.Control && e.KeyCode == Keys.S && !e.Alt //save
                            ) {
                            base.OnKeyDown(e);
                            return;
                        }

                        else if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete) {

                            // Removal with a selection strikes the whole selection through rather
                            // than erasing it.
                            if (Editor.Document.Selection.Length > 0) {

                                try {

                                    Editor.BeforeMarkAs();

                                    MarkAsDeleted(Editor.Document.Selection, e, subdoc);

                                    e.Handled = true;
                                    return;

                                } finally {
                                    Editor.AfterMarkAs();
                                }
                            }
                        }

                        // Without a selection, one character (or one word with Ctrl) is marked. A
                        // false result means the caret paragraph is blank, and the default handler
                        // then deletes normally.
                        if (e.KeyCode == Keys.Back) {

                            try {
                                Editor.BeforeMarkAs();

                                if (!MarkAsDeleted(SearchDirection.Backward, e, subdoc)) {

                                    base.OnKeyDown(e);
                                    return;
                                }

                                e.Handled = true;
                                return;
                            } finally {
                                Editor.AfterMarkAs();
                            }

                        } else if (e.KeyCode == Keys.Delete) {

                            try {
                                Editor.BeforeMarkAs();
                                if (!MarkAsDeleted(SearchDirection.Forward, e, subdoc)) {

                                    base.OnKeyDown(e);
                                    return;
                                }

                                e.Handled = true;
                                return;
                            } finally {
                                Editor.AfterMarkAs();
                            }

                        } else if (Editor.Document.Selection.Length > 0 && e.Control && e.KeyCode == Keys.X) {
                            // Cut copies the selection to the clipboard first, then marks it
                            // deleted with a synthetic Delete key so that nothing is inserted in
                            // its place.
                            try {
                                Editor.Document.Copy();
                                Editor.BeforeMarkAs();
                                MarkAsDeleted(Editor.Document.Selection, new KeyEventArgs(Keys.Delete), subdoc);

                                e.Handled = true;
                                return;
                            } finally {
                                Editor.AfterMarkAs();
                            }

                        } else if (Editor.Document.Selection.Length > 0 && e.Shift == false && e.Control && !e.Alt && !IsNavigateKey(e)) {
                            // Other Ctrl shortcuts applied to a selection go to the default
                            // handler without marking anything.
                            base.OnKeyDown(e);
                            return;

                        } else if (Editor.Document.Selection.Length > 0 && e.Shift == false && !IsNavigateKey(e)) {
                            // Typing over a selection: MarkAsDeleted strikes the selection through
                            // and inserts the typed key through MarkAsAdded, then the selection is
                            // collapsed at the caret.
                            try {
                                Editor.BeforeMarkAs();
                                MarkAsDeleted(Editor.Document.Selection, e, subdoc);
                                Editor.Document.Selection = subdoc.CreateRange(Editor.Document.CaretPosition, 0);

                                e.Handled = true;
                                return;
                            } finally {
                                Editor.AfterMarkAs();
                            }
                        }

                        // Any remaining key is inserted as text from its key code and marked as
                        // added, except Polish AltGr keys, which pass so that OnKeyPress inserts
                        // their character.
                        if (IsPolishKey(e)) {
                            base.OnKeyDown(e);
                            return;
                        }
                        // MarkKeyAsAdded also hands navigation and clipboard keys to the default
                        // handler instead of inserting them.
                        MarkKeyAsAdded(e, subdoc);
                    }

                    // Reached by Insert, Ctrl+U and keys already inserted by MarkKeyAsAdded;
                    // marking the key handled keeps the default handler from inserting it a second
                    // time.
                    e.Handled = true;
                } finally {
                    Editor.Document.CaretPosition.EndUpdateDocument(subdoc);
                }
            } else {
                base.OnKeyDown(e);
            }
        }

        public override void OnKeyPress(KeyPressEventArgs e) {
  
            // Under tracking, only the Polish characters are inserted here and their one-character
            // range is marked as added; every other character goes to the default handler.
            if (e.KeyChar.ContainsInTable(POLISH_CHARS) && Editor.TrackingChanges) {

                e.Handled = true;
                var subdoc = Editor.Document.CaretPosition.BeginUpdateDocument();

                try {
                    Editor.BeforeMarkAs();

                    var range = subdoc.InsertText(Editor.Document.CaretPosition, e.KeyChar.ToString());

                    Editor.MarkAsAdded(range, subdoc);

                } finally {
                    Editor.AfterMarkAs();
                    Editor.Document.CaretPosition.EndUpdateDocument(subdoc);
                }
            } else {
                base.OnKeyPress(e);
            }
        }

        /// <summary>
        /// Wraps MarkAsAdded in the editor's BeforeMarkAs/AfterMarkAs pair; AfterMarkAs runs even
        /// if the insertion throws.
        /// </summary>
        private void MarkKeyAsAdded(KeyEventArgs e, SubDocument subdoc) {

            try {
                Editor.BeforeMarkAs();

                MarkAsAdded(e, subdoc);

            } finally {
                Editor.AfterMarkAs();
            }

        }

        /// <summary>
        /// A link whose URI starts with one of these schemes is protected from Delete and
        /// Backspace; links with any other scheme are not.
        /// </summary>
        private bool IsSpecialLink(string uri) {
            return uri.StartsWith("ae://") || uri.StartsWith("aa://")
                   || uri.StartsWith("ac://")
                   || uri.StartsWith("ar://") || uri.StartsWith("island://");
        }

        /// <summary>
        /// True for Alt combined with one of eight letters, which covers AltGr on Windows because
        /// it arrives as Ctrl+Alt. The second group also accepts a KeyCode that carries the Alt bit
        /// itself.
        /// </summary>
        private bool IsPolishKey(KeyEventArgs e) {

            if (e.Alt) {

                if ((
                     e.KeyCode == Keys.S
                     || e.KeyCode == Keys.A
                     || e.KeyCode == Keys.C
                     || e.KeyCode == Keys.Z
                     || e.KeyCode == Keys.O
                     || e.KeyCode == Keys.E
                     || e.KeyCode == Keys.L
                     || e.KeyCode == Keys.N)
                    || (
                        e.KeyCode == (Keys.S | Keys.Alt)
                        || e.KeyCode == (Keys.A | Keys.Alt)
                        || e.KeyCode == (Keys.C | Keys.Alt)
                        || e.KeyCode == (Keys.Z | Keys.Alt)
                        || e.KeyCode == (Keys.O | Keys.Alt)
                        || e.KeyCode == (Keys.E | Keys.Alt)
                        || e.KeyCode == (Keys.L | Keys.Alt)
                        || e.KeyCode == (Keys.N | Keys.Alt))
                ) {

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Inserts the pressed key as text at the caret and asks the editor to mark that range as
        /// added. Navigation keys go to the default handler and removal keys are ignored, so
        /// MarkAsDeleted can pass any key through here.
        /// </summary>
        private void MarkAsAdded(KeyEventArgs e, SubDocument subDocument = null) {

            var subdoc = subDocument.IsNull() ? Editor.Document.CaretPosition.BeginUpdateDocument() : subDocument;

            try {
                if (IsNavigateKey(e)) {
                    base.OnKeyDown(e);
                    return;

                }

                if (IsRemoveKey(e)) {
                    return;
                }


                // Inserts the character KeysConvert gives for the key on a plain (US) layout, which
                // is not locale-aware. That is why the Polish characters go through OnKeyPress instead.
                var range = subdoc.InsertText(Editor.Document.CaretPosition, KeysConvert.ToString(e.KeyCode));

                Editor.MarkAsAdded(range, subdoc);
            } finally {
                // Only an update opened in this method is closed here; a SubDocument that was
                // passed in belongs to the caller.
                if (subDocument.IsNull())
                    Editor.Document.CaretPosition.EndUpdateDocument(subdoc);
            }
        }

        /// <summary>
        /// Marks one character beside the caret as deleted (one word with Ctrl) and moves the caret
        /// past it. Returns false only when the caret paragraph is blank, so that the caller lets
        /// the default handler remove it; at either end of the document it returns true and does
        /// nothing.
        /// </summary>
        private bool MarkAsDeleted(SearchDirection direction, KeyEventArgs e,
                                   SubDocument subDocument = null) {

            var subdoc = subDocument.IsNull() ? Editor.Document.CaretPosition.BeginUpdateDocument() : subDocument;

            try {

                if (direction == SearchDirection.Backward && Editor.Document.CaretPosition.ToInt() == 0) {
                    return true;

                } else if (direction == SearchDirection.Forward &&
                           Editor.Document.CaretPosition.ToInt() == Editor.Document.Range.End.ToInt()) {
                    return true;
                }

                DocumentRange range = null;

                int length = 1;

                if (e.Control) {
                    range = GetWholeWordRange(direction, subdoc);

                } else {

                    // Plain removal takes one character: with the caret at 10, Backspace gives the
                    // range 9..10 and Delete gives 10..11.
                    range = direction == SearchDirection.Backward
                                ? subdoc.CreateRange(Editor.Document.CaretPosition.ToInt() - length, length)
                                : subdoc.CreateRange(Editor.Document.CaretPosition.ToInt(), length);

                }

                if (range.IsNotNull()) {
                    var paragraph = subdoc.Paragraphs.Get(Editor.Document.CaretPosition);

                    // A blank paragraph is not tracked; returning false leaves its removal to the
                    // default handler.
                    if (paragraph.IsNotNull() && subdoc.GetText(paragraph.Range).IsNullOrWhiteSpace()) {
                        return false;
                    }

                    MarkAsDeleted(range, e, subdoc);

                    // The text stays in the document, struck through, so the caret is moved across
                    // it: to its start for Backspace and to its end for Delete.
                    Editor.Document.Selection = direction == SearchDirection.Backward
                                                    ? subdoc.CreateRange(range.Start, 0)
                                                    : subdoc.CreateRange(range.End, 0);

                    Editor.ScrollToCaret();

                } else {
                    // No word range was found, so the caret only steps one position, within the
                    // document bounds.
                    int newCaretPosition = direction == SearchDirection.Backward
                                               ? (Editor.Document.CaretPosition.ToInt() - 1)
                                               : (Editor.Document.CaretPosition.ToInt() + 1);

                    if (newCaretPosition >= 0 && newCaretPosition <= Editor.Document.Range.End.ToInt()) {
                        Editor.Document.Selection = subdoc.CreateRange(newCaretPosition, 0);
                    }

                    // return true bo inaczej naciśnięcie Delete na końcu paragrafu strzeli mi do MarkAsAdded

                }

                return true;

            } finally {
                if (subDocument.IsNull())
                    Editor.Document.CaretPosition.EndUpdateDocument(subdoc);
            }
        }

        /// <summary>
        /// Strikes through every run in the range that is not already struck, except runs the
        /// current user added; those are removed outright after the triggering key has been
        /// inserted.
        /// </summary>
        private void MarkAsDeleted(DocumentRange range, KeyEventArgs e, SubDocument subDocument = null) {

            var subdoc = subDocument.IsNull() ? Editor.Document.CaretPosition.BeginUpdateDocument() : subDocument;

            try {

                List<RangeInfo> list = GetRangeInfoList(range);

                IEnumerable<RangeInfo> doNotChange = null;

                if (list.IsNotNull() && list.Count > 0) {

                    // Added text coloured from the current user's own colour range is this
                    // author's pending insertion, so it is deleted rather than struck through.
                    var userColorRange = Editor.ZipxConf.UnitTrackingChanges.GetAuthorColorsRange(Editor.UserName);

                    doNotChange = list.Where(x => x.ForeColor.IsAdded(x.IsUnderlined) && x.IsStrikeThrough == false &&
                                                  x.ForeColor.IsNotNull() && x.ForeColor.Value.GetTrackingChangesColorsRange() == userColorRange);


                    foreach (var item in list) {

                        // Runs already struck through are skipped, so deleted text is not marked
                        // twice.
                        if (!doNotChange.Contains(item) && item.IsStrikeThrough == false) {

                            var itemRange = subdoc.CreateRange(item.Start, item.Length);
                            Editor.MarkAsDeleted(itemRange, subdoc);

                        }
                    }
                }

                if (Editor.Document.Selection.Length > 0) {
                    Editor.Document.Selection = subdoc.CreateRange(Editor.Document.CaretPosition, 0);
                }

                // Inserts the key that triggered the removal, such as the letter typed over a
                // selection; for Delete and Backspace it inserts nothing.
                MarkAsAdded(e, subdoc);


                if (doNotChange.IsNotNull()) {

                    // Runs are deleted from the highest start down, so removing one run does not
                    // shift the offsets of runs still waiting. For runs of length 3 at 5 and 20,
                    // deleting 20 first leaves 5 valid, whereas deleting 5 first would move the
                    // other run to 17.
                    var list_ = doNotChange.OrderByDescending(x => x.Start).ToList();
                    list_
                        .ForEach(x => subdoc.Delete(subdoc.CreateRange(x.Start, x.Length)));
                }

            } finally {
                if (subDocument.IsNull())
                    Editor.Document.CaretPosition.EndUpdateDocument(subdoc);
            }

        }

        /// <summary>
        /// Finds the text that Ctrl with Delete or Backspace removes, looking only within the
        /// caret's paragraph: from its start to the caret, or from the caret to its end. Returns
        /// null when no branch below picks a range, for example when that text is empty.
        /// </summary>
        private DocumentRange GetWholeWordRange(SearchDirection direction,
                                                SubDocument subDocument = null) {

            var subdoc = subDocument.IsNull() ? Editor.Document.CaretPosition.BeginUpdateDocument() : subDocument;

            try {

                char[] whiteSpaces = new char[] {' ', '\u00A0', '\u007F', '\t', '\u000B'};
                var rangeParagraph = subdoc.Paragraphs.Get(Editor.Document.CaretPosition).Range;

                var currentRange = direction == SearchDirection.Backward
                                       ? subdoc.CreateRange(rangeParagraph.Start,
                                                            Editor.Document.CaretPosition.ToInt() -
                                                            rangeParagraph.Start.ToInt())
                                       : subdoc.CreateRange(Editor.Document.CaretPosition, rangeParagraph.End.ToInt() -
                                                                                           Editor.Document.CaretPosition
                                                                                                 .ToInt());

                string currentText = subdoc.GetText(currentRange);

                if (currentText.IsNotNull()) {
                    // With no whitespace at all, the whole span is one word and is taken as it is.
                    if (!string.IsNullOrWhiteSpace(currentText) && currentText.WhiteSpaceCount() == 0) {
                        return currentRange;
                    }

                    if (direction == SearchDirection.Backward) {

                        int lastWhiteSpaceIndex = currentText.LastWhiteSpace();

                        if (lastWhiteSpaceIndex != -1) {

                            // For the text "foo bar" before the caret, the last whitespace is at 3
                            // and is not the last character, so "bar" is taken (start 4, length
                            // 3). For "foo " the space is last, which gives just that space, but
                            // the check below widens a single trailing space to the whole "foo ".
                            int startPosition = (lastWhiteSpaceIndex + 1 == currentText.Length)
                                                    ? (rangeParagraph.Start.ToInt() + lastWhiteSpaceIndex)
                                                    : (rangeParagraph.Start.ToInt() + lastWhiteSpaceIndex + 1);

                            int length = Editor.Document.CaretPosition.ToInt() - startPosition;

                            if (currentText.EndsWithWhiteSpace() &&
                                currentText
                                    .WhiteSpaceCount() == 1) {

                                startPosition = rangeParagraph.Start.ToInt();

                                length = currentText.Length;
                            }


                            return subdoc.CreateRange(startPosition, length);
                        }
                    } else {

                        // For the text "foo bar" after the caret, the first whitespace is at 3, so
                        // "foo" is taken. " foo", with its single leading space, is taken whole,
                        // and text starting with two spaces gives only the first space.
                        int firstWhiteSpaceIndex = currentText.IndexOfAny(whiteSpaces);

                        if (firstWhiteSpaceIndex != -1) {

                            int start = Editor.Document.CaretPosition.ToInt();
                            int length = firstWhiteSpaceIndex;

                            if (currentText.StartsWithWhiteSpace() && currentText.WhiteSpaceCount() == 1) {
                                length = currentText.Length;
                            }
                            else if (firstWhiteSpaceIndex == 0) {

                                length = 1;

                            }

                            return subdoc.CreateRange(start, length);
                        }
                    }
                }
            } finally {
                if (subDocument.IsNull())
                    Editor.Document.CaretPosition.EndUpdateDocument(subdoc);
            }

            return null;
        }

        /// <summary>
        /// Walks the range with the tracking-changes visitor and turns each consolidated run into a
        /// RangeInfo holding its position, length, colour, underline and strikeout. A null or empty
        /// range yields an empty list.
        /// </summary>
        private List<RangeInfo> GetRangeInfoList(DocumentRange range) {

            var toReturn = new List<RangeInfo>();

            if (range.IsNotNull() && range.Length > 0) {

                var visitor = new TrackingChangesDocumentVisitor();

                var iterator = new DocumentIterator(range, true);

                while (iterator.MoveNext()) {
                    iterator.Current.Accept(visitor);
                }

                foreach (TrackingChangesRun item in visitor.GetConsolidatedRunList()) {
                    toReturn.Add(new RangeInfo() {
                        ForeColor = item.ForeColor,
                        IsStrikeThrough = item.Strikeout,
                        IsUnderlined = item.Underline,
                        Length = item.Length,
                        Start = item.Position
                    });
                }
            }

            return toReturn;
        }

        /// <summary>
        /// True for arrows, Home, End, the page keys, Enter, bare Shift and Ctrl, and Ctrl with Z,
        /// C or V. MarkAsAdded passes these to the default handler instead of inserting them as
        /// text.
        /// </summary>
        private bool IsNavigateKey(KeyEventArgs e) {
            if (e.KeyCode != Keys.Return
                && e.KeyCode != Keys.Next
                && e.KeyCode != Keys.Up
                && e.KeyCode != Keys.Down
                && e.KeyCode != Keys.Next
                && e.KeyCode != Keys.Prior
                && e.KeyCode != Keys.Left
                && e.KeyCode != Keys.Right
                && e.KeyCode != Keys.ShiftKey
                && e.KeyCode != Keys.End
                && e.KeyCode != Keys.Home
                && e.KeyCode != Keys.ControlKey
                && (e.KeyCode != Keys.Z || e.Control == false)
                && (e.KeyCode != Keys.C || e.Control == false)
                && (e.KeyCode != Keys.V || e.Control == false)
                ) {
                return false;
            }

            return true;
        }

        private bool IsRemoveKey(KeyEventArgs e) {

            return e.KeyCode == Keys.Delete
                   || e.KeyCode == Keys.Back;
        }

    }
}
