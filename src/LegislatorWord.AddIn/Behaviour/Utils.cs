/*
 * Static helpers used by the add-in to keep a Word document in step with its paragraph tree. They
 * convert tree paragraph numbers to Word paragraph numbers, skipping the paragraphs inside tables.
 * They create, classify and remove content controls whose Tag is built as variablePrefix +
 * attribute symbol, plus userVariablePostfix for user-added fields; GetAttributeSymbolByTag
 * reverses that scheme, and IsEditorField, UserFields and RemoveAllContentControlsOFAttribute rely
 * on it. They also apply fonts, alignment, spacing, indents and capitalisation, find the tree and
 * error task panes of a window, and inspect the selection for notes. Several methods read the
 * shared flags Globals.ThisAddIn.MRefreshingTree and FormattingParagraphs, and all Word
 * collections used here are 1-based.
 */
using VELVENEX.Editor.Plugins.Core.API;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.UserControls;
using LegislatorWord.Templates;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LegislatorWord.AddIn.Behaviour
{
    using Document = Microsoft.Office.Interop.Word.Document;

    public static partial class Utils
    {
        /// <summary>
        /// Parses a date written as day, month name and year, with the markers passed to Remove
        /// stripped first, into a DateTime. It rebuilds the text as a "yyyy-MM-dd" string before
        /// conversion. Null or empty input, and any step that throws (for example fewer than three
        /// tokens), yield DateTime.Now instead.
        /// </summary>
        public static DateTime GetDateByName(this string dateName)
        {
            if (!string.IsNullOrEmpty(dateName))
            {
                try
                {
                    // Tokens are split on single spaces with empty entries dropped, so d[0] is the
                    // day, d[1] the month name and d[2] the year; runs of spaces between parts do
                    // no harm.
                    string[] d = dateName.Remove("z dnia", "r.").Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    //Rok
                    string vv = string.Empty;
                    vv += d[2];
                    vv += "-";
                    // The month name must equal one of the current culture's genitive month names
                    // exactly, case included. If the third name matches, i is 2 and "03" is
                    // appended, so tokens 5, that name and 2020 become "2020-03-05". If no name
                    // matches, the month part stays empty.
                    for (int i = 0; i < 12; i++)
                    {
                        var v = System.Globalization.DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[i];
                        if (d[1].Trim() == v)
                        {
                            vv += (i + 1).ToString().PadLeft(2, '0');
                        }
                    }
                    vv += "-";
                    //Dzień
                    vv += d[0].Trim().PadLeft(2, '0');
                    // The day is left-padded to two digits before conversion, so a one-digit day
                    // such as "5" becomes "05".
                    return vv.ToDateTime();
                }
                catch { }
            }
            // Reached both for empty input and after a swallowed exception, so callers cannot tell
            // a parsed date from the fallback.
            return DateTime.Now;
        }

        /// <summary>
        /// Of the controls that hold r, returns the one whose range ends first. Returns null when no
        /// control holds r.
        /// </summary>
        public static ContentControl GetFirstContentControlOfRange(Document doc, Range r)
        {
            ContentControl firstC = null;
            foreach (ContentControl cc in doc.ContentControls)
            {
                if (r.InRange(cc.Range))
                {
                    if (firstC == null)
                    {
                        firstC = cc;
                    }
                    else
                    {
                        // Only a strictly smaller End replaces the current pick, so when two
                        // holding controls end at the same position, the one met first in
                        // doc.ContentControls wins.
                        if (cc.Range.End < firstC.Range.End)
                        {
                            firstC = cc;
                        }
                    }
                }
            }

            return firstC;
        }

        /// <summary>
        /// For every content control and every paragraph it spans, adds that paragraph's 1-based
        /// document number from GetParagraphNr. Nested controls or several controls in one
        /// paragraph add the same number more than once, and the list is neither sorted nor
        /// deduplicated. Each lookup measures a range from the document start, so the cost grows
        /// with document length.
        /// </summary>
        public static List<int> GetParagraphsNumbersOfContentControls(Document doc)
        {
            List<int> res = new List<int>();
            foreach (ContentControl cc in doc.ContentControls)
            {
                foreach (Microsoft.Office.Interop.Word.Paragraph p in cc.Range.Paragraphs)
                {
                    res.Add(GetParagraphNr(doc, p));
                }
            }
            return res;
        }

        /// <summary>
        /// Finds the content controls related to rr. First it works on a copy narrowed to the first
        /// and last letter-or-digit characters, so leading or trailing spaces, punctuation or the
        /// paragraph mark do not pull in neighbouring controls. If rr holds no letter or digit, the
        /// copy keeps rr's bounds.
        /// </summary>
        public static List<ContentControl> GetContentControlsOfRange(Document doc, Range rr)
        {
            Range r = rr.Duplicate;
            bool finded = false;
            // Example: if rr spans " (abc)\r" from 10 to 17, the first loop finds 'a' at 12 and
            // the second finds 'c' ending at 15, so r becomes 12..15.
            if (rr.Characters.Count > 0)
            {
                //Z początku adjustujemy indeks rozpoczęcia 
                for (int i = 1; !finded && i <= rr.Characters.Count; i++)
                {
                    var v = rr.Characters[i];
                    if (v.Text != null && v.Text.Length == 1 && char.IsLetterOrDigit(Convert.ToChar(v.Text)))
                    {
                        r.SetRange(v.Start, rr.End);
                        finded = true;
                    }
                }
                //Z końca adjustujemy indeks zakończenia
                int j = rr.Characters.Count;
                finded = false;
                // The loop condition stops at the first letter or digit found from the end; the
                // start of r set by the first loop is kept as it is.
                for (; !finded && j >= 1; j--)
                {
                    var v = rr.Characters[j];
                    if (v.Text != null && v.Text.Length == 1 && char.IsLetterOrDigit(Convert.ToChar(v.Text)))
                    {
                        r.SetRange(r.Start, v.End);
                        finded = true;
                    }
                }
            }
            List<ContentControl> current = new List<ContentControl>();
            foreach (ContentControl tag in doc.ContentControls)
            {
                // A control is taken when the trimmed range lies inside it, when it lies inside
                // the trimmed range or inside the untrimmed rr, or, for a collapsed r (an
                // insertion point), when the control ends exactly at that point.
                if ((r.InRange(tag.Range) || tag.Range.InRange(r) || tag.Range.InRange(rr)) || (r.Start == r.End && tag.Range.End == r.End))
                {
                    current.Add(tag);
                }
            }

            return current;
        }

        /// <summary>
        /// Marker removed from tags by GetAttributeSymbolByTag, so a symbol with this suffix
        /// compares equal to the plain symbol.
        /// </summary>
        public const string VARIABLE_REQUIRED = "_required";
        /// <summary>
        /// Tag prefix that marks attribute fields; the checks below look for it in all lower case
        /// or all upper case, so a mixed-case prefix is not recognised. These values are public and
        /// writable, and reassigning one changes every tag check in this class.
        /// </summary>
        public static string variablePrefix = "attr_field_";
        /// <summary>
        /// Tag suffix that marks a field the user added; UserFields counts such controls as user
        /// fields and leaves them out of the editor-field list.
        /// </summary>
        public static string userVariablePostfix = "_user";
        const int UndoControlId = 128;
        /// <summary>
        /// Tags that start with this prefix make GetAttributeSymbolByTag return null, so such
        /// controls never match an attribute symbol.
        /// </summary>
        public static string propertyFieldPrefix = "prop";

        /// <summary>
        /// Shorthand for the overload below with onlyChangeTextOfParagraph set to false.
        /// </summary>
        public static void SetParagraphText(Microsoft.Office.Interop.Word.Application application, Document document, int paragraphNr, IWordParagraph par, bool refreshRange, bool withFormatting)
        {
            SetParagraphText(application, document, paragraphNr, par, refreshRange, withFormatting, false);
        }

        /// <summary>
        /// Looks up the Word paragraph by its 1-based number and passes it on to the overload that
        /// takes the Word paragraph object itself.
        /// </summary>
        public static void SetParagraphText(Microsoft.Office.Interop.Word.Application application, Document document, int paragraphNr, IWordParagraph par, bool refreshRange, bool withFormatting,bool onlyChangeTextOfParagraph)
        {
            var wordPar = document.Paragraphs[paragraphNr];
            if (refreshRange)
            {
                // When refreshRange is set, Range.Calculate is run on the paragraph range before
                // the text is written; its return value is not used.
                wordPar.Range.Calculate();
            }
            SetParagraphText(application, document, paragraphNr, par, wordPar, withFormatting, onlyChangeTextOfParagraph);
        }

        /// <summary>
        /// Convenience form that returns only the Word paragraph number and does not ask for the
        /// paragraph object.
        /// </summary>
        public static int GetWordParagraphNr(int treeParagraphNr, Document document)
        {
            Paragraph par;
            return GetWordParagraphNr(treeParagraphNr, document, out par, false);
        }

        /// <summary>
        /// Maps a tree paragraph number, which does not count paragraphs inside tables, to the
        /// 1-based Word paragraph number. It walks the tables in order and keeps the last table
        /// that lies before the target, adding each such table's paragraph count to
        /// words_par_number. It then counts forward from just after that table. Example: with one
        /// table at Word paragraphs 3 to 6, tree number 5 becomes 5 + 4 = Word paragraph 9. A tree
        /// number before the first table is returned as is.
        /// </summary>
        public static int GetWordParagraphNr(int treeParagraphNr, Document document, out Microsoft.Office.Interop.Word.Paragraph paragraph, bool getParagraph)
        {
            paragraph = null;
            // Without tables the two numberings coincide, so the number is returned unchanged and
            // paragraph stays null even if getParagraph is set.
            if (document.Tables.Count == 0)
            {
                return treeParagraphNr;
            }

            // count is meant to hold the number of Word paragraphs up to the end of the last table
            // handled. It starts with the paragraphs before the first table, unless the document
            // opens inside a table.
            int count = 0;
            //żeby uniknąć sytuacji w których akapit startowy nie jest akapitem będącym pod-akapitem akapitu tabelki
            //liczymy akapity przed tabelkami 
            if (document.Paragraphs.First.Range.Tables.Count == 0)//czy akapit na początku dokumentu nie jest akapitem tabelowym
            {
                // Takes the paragraph just before the first table and counts every paragraph from
                // the document start through its end.
                var p = document.Tables[1].Range.Paragraphs.First.Previous() as Microsoft.Office.Interop.Word.Paragraph;
                count = document.Range(0, p.Range.End).Paragraphs.Count;
            }

            int start2 = 0;
            int words_par_number = 0;
            int real_par_nr = 0;
            int cur_real_parNr = 0;
            bool up = false;
            Microsoft.Office.Interop.Word.Table wordTableParagraph = null;
            int startParNrOfPar = 0;
            int endParNrOfPar = 0;
            Microsoft.Office.Interop.Word.Range lastTableRange = null;
            // For each table, startParNrOfPar and endParNrOfPar are set to the Word numbers of its
            // first and last paragraph. The target position is tested as treeParagraphNr +
            // words_par_number, which shifts the tree number past the table paragraphs skipped so
            // far.
            foreach (Microsoft.Office.Interop.Word.Table table in document.Tables)
            {
                int count_tab_pars = table.Range.Paragraphs.Count;
                // When endParNrOfPar + 1 equals the Start of the table's first paragraph, the
                // start number is only advanced by one. Otherwise it is recomputed from the
                // paragraphs between the previous table and this one.
                if ((endParNrOfPar + 1) == table.Range.Paragraphs.First.Range.Start)
                {
                    startParNrOfPar += 1;
                }
                else
                {
                    if (lastTableRange != null)
                    {
                        // Counts the gap paragraphs after the previous table plus this table's
                        // first paragraph. With count = N after the previous table and a gap of g,
                        // the table starts at N + g + 1, and count becomes N + g before this
                        // table's paragraphs are added.
                        int count_pars = document.Range(lastTableRange.End, table.Range.Paragraphs.First.Range.End).Paragraphs.Count;
                        startParNrOfPar = count + count_pars;
                        count = (count + count_pars - 1);
                    }
                    else
                    {
                        // For the first table the start number is measured directly from the
                        // document start.
                        startParNrOfPar = GetParagraphNr(document, table.Range.Paragraphs.First);
                    }
                }

                // After this, count covers every paragraph through the end of the current table.
                count += count_tab_pars;
                endParNrOfPar = (startParNrOfPar + count_tab_pars) - 1;
                lastTableRange = table.Range.Paragraphs.Last.Range;

                // The target lies before this table. If an earlier table was recorded, the search
                // continues after that one; if not, the target precedes all tables and up marks
                // the simple forward count used below.
                if (treeParagraphNr + words_par_number < startParNrOfPar)
                {
                    if (wordTableParagraph != null)
                    {
                        break;
                    }
                    up = true;
                    break;
                }
                // Case where the target falls inside this table's span; the loop stops without
                // recording the table.
                if ((startParNrOfPar < treeParagraphNr + words_par_number) && (endParNrOfPar >= (treeParagraphNr + words_par_number + table.Range.Paragraphs.Count)))
                {
                    break;
                }

                // The table lies wholly before the target. Its bounds are kept, and its paragraph
                // count is added to the offset used for the next table.
                wordTableParagraph = table;
                real_par_nr = startParNrOfPar;
                cur_real_parNr = endParNrOfPar;
                words_par_number += table.Range.Paragraphs.Count;
            }

            // If the loop neither set up nor recorded a table, the last table of the document is
            // used.
            if (!up && wordTableParagraph == null)
            {
                wordTableParagraph = document.Tables[document.Tables.Count];
            }

            // Counting restarts at the paragraph just after the recorded table.
            if (wordTableParagraph != null)
            {
                startParNrOfPar = real_par_nr;
                endParNrOfPar = cur_real_parNr;

                var paragraph_begin = document.Paragraphs[endParNrOfPar + 1];
                var r = document.Range(paragraph_begin.Range.Start, document.Paragraphs.Last.Range.End);
                // paraNumber is the tree number of the first paragraph after the table: its Word
                // number minus the table paragraphs skipped. In the example, 6 - 4 + 1 = 3, so
                // Word paragraphs 7, 8 and 9 are tree 3, 4 and 5, and 9 is returned. paragraph is
                // filled here whether or not getParagraph is set.
                int paraNumber = endParNrOfPar - words_par_number + 1;
                start2 = endParNrOfPar + 1;
                foreach (Microsoft.Office.Interop.Word.Paragraph p in r.Paragraphs)
                {
                    if (paraNumber == treeParagraphNr)
                    {
                        paragraph = p;
                        return start2;
                    }
                    start2++;
                    paraNumber++;
                }
            }
            else if (up)
            {
                // The target lies before every table, so Word and tree numbers agree; the walk
                // simply stops when the counter reaches treeParagraphNr.
                start2 = 1;
                foreach (Microsoft.Office.Interop.Word.Paragraph p in document.Paragraphs)
                {
                    if (start2 == treeParagraphNr)
                    {
                        if (getParagraph)
                        {
                            paragraph = document.Paragraphs[start2];
                        }
                        return start2;
                    }

                    start2++;
                }
            }

            // Reached when no walk found the target; start2 has already moved past the last
            // paragraph visited and is returned as it stands.
            if (getParagraph)
            {
                paragraph = document.Paragraphs[start2];
            }

            return start2;
        }

        /// <summary>
        /// Removes each given content control and keeps its text. Delete(false) leaves the contents
        /// in the document. An exception on one control is swallowed, and the loop goes on with the
        /// next.
        /// </summary>
        public static void ClearFields(Microsoft.Office.Interop.Word.Application app, Document doc, List<ContentControl> editorFields)
        {
            foreach (ContentControl cc in editorFields)
            {
                try
                {

                    // A control whose text equals its placeholder is still showing the
                    // placeholder; that placeholder is set to empty before the control is removed.
                    if (cc.Range.Text == cc.PlaceholderText.Value)
                    {
                        cc.SetPlaceholderText(null, null, string.Empty);
                    }
                    cc.Delete(false);
                }
                catch { }
            }
        }

        /// <summary>
        /// Applies font name and size only while the tree is being refreshed and paragraph
        /// formatting is switched on. A null name or a size of zero or less leaves that property
        /// unchanged.
        /// </summary>
        public static void SetParagraphFont(string fontName, float fontSize, Paragraph wordPar)
        {
            if (Globals.ThisAddIn.MRefreshingTree && Globals.ThisAddIn.FormattingParagraphs)
            {
                var range = wordPar.Range;
                if (fontName != null)
                {
                    range.Font.Name = fontName;
                }

                if (fontSize > 0)
                {
                    range.Font.Size = fontSize;
                }
            }
        }

        /// <summary>
        /// Pass true to freeze redraw of the tree control and Word's screen, and false to restore
        /// both in reverse order. Nothing happens while MRefreshingTree is set, so a stop and its
        /// matching resume must both run with the flag cleared, or the resume is skipped.
        /// </summary>
        public static void ScreenUpdating(bool stop)
        {
            if (!Globals.ThisAddIn.MRefreshingTree)
            {
                if (stop)
                {

                    ControlHelper.SuspendDrawing((Control)Globals.ThisAddIn.GetTree());
                    Globals.ThisAddIn.Application.ScreenUpdating = false;
                }
                else
                {
                    Globals.ThisAddIn.Application.ScreenUpdating = true;
                    ControlHelper.ResumeDrawing((Control)Globals.ThisAddIn.GetTree());
                }
            }
        }

        private static int GetUndoItems(Document doc)
        {
            int count = 0;
            return count;
        }

        private static void ClearUndoItems(Document doc, int count)
        {
        }

        /// <summary>
        /// True when the Tag contains variablePrefix anywhere, in lower or upper case; the prefix
        /// need not open the tag. Example: "attr_field_x_user" is an editor field, and so is
        /// "copy_attr_field_x".
        /// </summary>
        public static bool IsEditorField(ContentControl f)
        {
            if (f.Tag != null)
            {
                if (f.Tag.Contains(variablePrefix.ToLower()) || f.Tag.Contains(variablePrefix.ToUpper()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Like IsEditorField, but the tag must also contain attrSymbol as a plain substring, so a
        /// short symbol also matches longer symbols that contain it. On success value receives the
        /// control's current text; otherwise it is the empty string.
        /// </summary>
        public static bool IsAttributeField(ContentControl f, string attrSymbol, out string value)
        {
            value = "";
            if (f.Tag != null)
            {
                if (f.Tag.Contains(variablePrefix.ToLower()) || f.Tag.Contains(variablePrefix.ToUpper()))
                {
                    if (f.Tag.Contains(attrSymbol))
                    {
                        value = f.Range.Text;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sorts the paragraph's content controls. Prefixed tags without the user suffix go into
        /// editorFields. A prefixed tag with the user suffix, or any other non-null tag, makes the
        /// method return true. Controls whose text or tag is null are ignored.
        /// </summary>
        public static bool UserFields(Document document, Paragraph wordPar, out List<ContentControl> editorFields)
        {
            bool userFields = false;
            editorFields = new List<ContentControl>();
            try
            {
                foreach (ContentControl f in wordPar.Range.ContentControls)
                {
                    // Both values must be non-null before the string tests below run on the tag.
                    if (f.Range.Text != null && f.Tag != null)
                    {
                        if (f.Tag.Contains(variablePrefix.ToLower()) || f.Tag.Contains(variablePrefix.ToUpper()))
                        {
                            if (f.Tag.Contains(userVariablePostfix.ToLower()) || f.Tag.Contains(userVariablePostfix.ToUpper()))
                            {
                                userFields = true;
                            }
                            else
                            {
                                editorFields.Add(f);
                            }
                        }
                        else
                        {
                            // A tagged control without the attribute prefix, for example one
                            // tagged with propertyFieldPrefix, also counts as a user field.
                            userFields = true;
                        }
                    }
                }

                return userFields;
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception with the same message and the
                // original as inner exception; the partly filled editorFields list is lost to the
                // caller.
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Wraps the text of each field of the tree paragraph in the Word paragraph with a content
        /// control tagged variablePrefix + VariableName, plus userVariablePostfix for user fields.
        /// When startCustomRecord is set, all these edits form one custom undo record. The record
        /// is closed on success and also before any exception is rethrown.
        /// </summary>
        public static void SetFields(Microsoft.Office.Interop.Word.Application application, Document document, Paragraph wordPar, IWordParagraph par, bool startCustomRecord)
        {
            UndoRecord undoR = null;
            // The UndoRecord is fetched only when a custom record is wanted; otherwise undoR stays
            // null, and each path that uses it checks the flag first.
            if (startCustomRecord)
            {
                 undoR = application.UndoRecord;
            }
            
            try
            {
                if (startCustomRecord)
                {
                    undoR.StartCustomRecord("Dodanie atrybutu");
                }
                ContentControl newCC = null;
                if (par.Fields.Count > 0)
                {
                    var range = wordPar.Range;
                    range.Calculate();

                    foreach (var f in par.Fields)
                    {
                        range = wordPar.Range;
                        range.Calculate();
                        string tag = variablePrefix + f.VariableName + (f.CreateAsUserField ? userVariablePostfix : "");
                        if (!string.IsNullOrEmpty(f.TextOfField))
                        {
                            bool createField = true;
                            // During a tree refresh, a field is skipped if any control in the
                            // document already has a tag containing its attribute symbol. Symbols
                            // containing "podpis" are exempt and are always created again.
                            if (Globals.ThisAddIn.MRefreshingTree)
                            {
                                foreach (ContentControl cc in document.ContentControls)
                                {
                                    // IsNotNull guards controls without a tag before the Contains
                                    // test.
                                    if ((!f.Attribute.Symbol.Contains("podpis")) && (cc.Tag.IsNotNull() && cc.Tag.Contains(f.Attribute.Symbol)))
                                    {
                                        createField = false;
                                    }
                                }
                            }

                            if (createField)
                            {
                                var vv = f.TextOfField;
                                vv= vv.Replace("\r", "");
                                if (!string.IsNullOrEmpty(vv))
                                {
                                    
                                        // Word's Find accepts search text of at most 255
                                        // characters, so shorter texts go through Find.Execute,
                                        // which moves range onto the first match inside the
                                        // paragraph. Longer texts go through FindText.
                                        if (vv.Length < 255)
                                        {
                                            if (range.Find.Execute(vv))
                                            {
                                                    // The match is selected and read back as
                                                    // Selection.Range, so the control is created on the
                                                    // same span Word shows as selected.
                                                    range.Select();
                                                    application.Selection.SetRange(range.Start, range.End);
                                                    range = application.Selection.Range;
                                                    try
                                                    {
                                                        // A match that ends with the paragraph mark is
                                                        // shortened by one character, so the new control
                                                        // does not take in the paragraph end.
                                                        if (range.Text != null && range.Text.EndsWith("\r"))
                                                        {
                                                            application.Selection.SetRange(range.Start, range.End - 1);
                                                            range = application.Selection.Range;
                                                        }

                                                        newCC = AddContentControl(application, document, f.Attribute, range, tag, f.Title);
                                                    }
                                                    catch { }
                                            }
                                            
                                        }
                                        else
                                        {
                                            // Long texts: the selection is first set to the
                                            // paragraph without its mark, then FindText scans the
                                            // paragraph range character by character for the exact
                                            // text, and that span is selected.
                                            range.Select();
                                            application.Selection.SetRange(range.Start, range.End - 1);
                                            // FindText keeps the paragraph's own start or end on
                                            // any side where no match is found, so the control can
                                            // end up covering more than the field text.
                                            range = FindText(range, vv);
                                            range.Select();
                                            range = application.Selection.Range;
                                            try
                                            {
                                                newCC = AddContentControl(application, document, f.Attribute, range, tag, f.Title);
                                            }
                                            catch { }
                                        }
                                    
                                }
                            }
                        }
                    }
                    // After all fields, the caret is collapsed to the end of the paragraph, so
                    // later typing does not land inside the last control.
                    wordPar.Range.Calculate();
                    application.Selection.SetRange(wordPar.Range.End, wordPar.Range.End);
                }
                if (startCustomRecord)
                {
                    undoR.EndCustomRecord();
                }
            }
            catch (System.Exception e)
            {
                // The undo record is closed before rethrowing, so a failed run still leaves Word's
                // undo stack in a closed state.
                if (startCustomRecord)
                {
                    undoR.EndCustomRecord();
                }
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Narrows r to the first exact occurrence of vText. The forward pass finds the first start
        /// position whose remaining text begins with vText. The backward pass, from r.End down to
        /// that start, finds the longest end at which the text equals vText exactly. Example: r
        /// spans 100..109 holding "ab XYZ cd" and vText is "XYZ", so s becomes 103 and e becomes
        /// 106.
        /// </summary>
        public static Microsoft.Office.Interop.Word.Range FindText(Microsoft.Office.Interop.Word.Range r, string vText)
        {
            int s = r.Start;
            int e = r.End;
            // Each step duplicates the range and reads its text, so the work grows with the square
            // of the range length.
            for (int i = s; i <= e; i++)
            {
                var v = r.Duplicate;
                v.SetRange(i, e);
                if (v.Text.StartsWith(vText))
                {
                    s = i;
                    break;
                }
            }
            // If no end yields an exact match, e stays r.End and the result runs from the found
            // start to the end of r.
            for (int i = e; i >= s; i--)
            {
                var v = r.Duplicate;
                v.SetRange(s, i);
                if (v.Text == vText)
                {
                    e = i;
                    break;
                }
            }

            // The result is a fresh duplicate; r itself is not moved.
            var vv = r.Duplicate;
            vv.SetRange(s, e);
            return vv;
        }

        /// <summary>
        /// Turns a content-control tag back into an attribute symbol by removing the prefix, the
        /// user suffix, the required marker and "copy_". A null tag gives null, and a tag starting
        /// with propertyFieldPrefix gives null. Example: "attr_field_2_data_user" becomes "2_data",
        /// and with clearNr it becomes "data".
        /// </summary>
        public static string GetAttributeSymbolByTag(string tag, bool clearNr)
        {
            string symbol = tag;
            if (tag != null)
            {
                // Property tags are not attributes, so callers comparing the result with a symbol
                // never match them.
                if (tag.StartsWith(propertyFieldPrefix))
                {
                    return null;
                }
                // string.Replace removes every occurrence, not just a leading one, and it is
                // case-sensitive, so an upper-case prefix stays in the symbol.
                symbol = symbol.Replace(variablePrefix, "");
                symbol = symbol.Replace(userVariablePostfix, "");
                symbol = symbol.Replace(VARIABLE_REQUIRED, "");
                try
                {
                    // Also removes "copy_" wherever it appears in the symbol.
                    symbol = symbol.Replace("copy_", "");
                    if (clearNr)
                    {
                        //Sprawdzenie czy nazwa atrybutu zaczyna się od cyfry to dodatkowo wyciągnie cyfrę z nazwy atrybutu
                        if (symbol.StartsWith("1") || symbol.StartsWith("2") || symbol.StartsWith("3") || symbol.StartsWith("4") || symbol.StartsWith("5") || symbol.StartsWith("6") || symbol.StartsWith("7") || symbol.StartsWith("8") || symbol.StartsWith("9") || symbol.StartsWith("0"))
                        {
                            // The leading number is taken as the text before the first underscore,
                            // and every "<number>_" occurrence is then removed. A symbol with no
                            // underscore is left unchanged because the searched text is not
                            // present.
                            string[] strngs = symbol.Split('_');
                            symbol = symbol.Replace(strngs[0] + "_", "");
                        }
                    }
                }
                catch { }
            }
            return symbol;
        }

        /// <summary>
        /// Removes every control whose tag, stripped with leading numbers cleared, equals
        /// attr.Symbol; the controls' text stays in the document.
        /// </summary>
        public static void RemoveAllContentControlsOFAttribute(IDocGroupAttribute attr, Document document)
        {
            // Walks from the last index to the first, because deleting a control shifts the
            // indexes of those after it in the 1-based collection.
            for (int i = document.ContentControls.Count; i >= 1; i--)
            {
                ContentControl cc = document.ContentControls[i];
                if (GetAttributeSymbolByTag(cc.Tag, true) == attr.Symbol)
                {
                    cc.Delete(false);
                }
            }
        }

        /// <summary>
        /// Dodanie kontrolki atrybutu do dokumentu
        /// </summary>
        /// <param name="app">Application</param>
        /// <param name="document">Dokument</param>
        /// <param name="newAttr">Atrybut, którego dodanie zostało potwierdzone</param>
        /// <param name="r">Zaznaczony zakres</param>
        public static ContentControl AddContentControl(Microsoft.Office.Interop.Word.Application app, Document document, IDocGroupAttribute newAttr, Microsoft.Office.Interop.Word.Range r, string tag, string title)
        {
            // An attribute with no parent and Multiple equal to 0 may appear only once, so its
            // existing controls are removed before the new one is added.
            if (newAttr.Parent == null && newAttr.Multiple == 0)
            {
                RemoveAllContentControlsOFAttribute(newAttr, document);
            }

            // Rich text is the default; date attributes get a date picker, and the attribute
            // "organ_wydajacy" gets a combo box.
            WdContentControlType type = WdContentControlType.wdContentControlRichText;
            if (newAttr.Type == DocGroupAttribute.AttributeType.date)//to dotyczy tylko opcji DATE, reszta nie ma znaczenia
            {
                type = WdContentControlType.wdContentControlDate;
            }
            else if(newAttr.Symbol=="organ_wydajacy")
            {
                type = WdContentControlType.wdContentControlComboBox;
            }

            ContentControl c = null;
            try
            {
                
                // A failed Add is swallowed; c then stays null, nothing more is set, and null is
                // returned to the caller.
                c = r.ContentControls.Add(type, r);
            }
            catch
            { }

            // IsNotNull guards every later step, so a failed Add skips the tag, title and
            // placeholder setup.
            if (c.IsNotNull())
            {

                // Document-type attributes are shown in capitals through the AllCaps font setting;
                // the stored text is not changed.
                if (newAttr.DocumentTypeAttribute)
                {
                    c.Range.Font.AllCaps = 1;
                }

                if (type == WdContentControlType.wdContentControlDate)
                {
                    string dateName = "d MMMM yyyy";
                    c.DateDisplayFormat = dateName;

                    // If Word does not keep the requested display format, the text is normalised.
                    // Runs of whitespace collapse to one space, the text is parsed with
                    // GetDateByName, it is rewritten as "yyyy-MM-dd", and the format is applied
                    // again. If parsing fails, the current date is the value written.
                    if (c.DateDisplayFormat != dateName)
                    {
                        Regex regex = new Regex(@"\s+");
                        string xx = regex.Replace(r.Text, " ");
                        xx = xx.Trim();
                        DateTime dt = xx.GetDateByName();
                        // Replacing xx within itself simply yields the formatted date, so the
                        // whole range text becomes that date.
                        r.Text = xx.Replace(xx, dt.ToString("yyyy-MM-dd"));

                        c.DateDisplayFormat = dateName;
                    }
                }
                else if (type == WdContentControlType.wdContentControlComboBox && newAttr.Symbol == "organ_wydajacy")
                {
                    CreateLegislativeBodyComboBox(c);
                }

                // Tag and title are set last, after any conversion to a combo box or date
                // reformatting, so they are stored on the final control.
                c.Tag = tag;
                c.Title = title;

                if(newAttr.EmptyTextDescription != null)
                {
                    c.SetPlaceholderText(null, null, newAttr.EmptyTextDescription);
                }
            }

            return c;
        }

        /// <summary>
        /// Turns the control into a combo box, if needed, and fills it with the genitive names of
        /// the legislative bodies returned by the API controller.
        /// </summary>
        public static void CreateLegislativeBodyComboBox(ContentControl c)
        {
            // Changing Type converts the existing control in place and keeps its range.
            if (c.Type != WdContentControlType.wdContentControlComboBox)//convert to combobox control
            {
                c.Type = WdContentControlType.wdContentControlComboBox;
            }

            try
            {
                 // Any failure while fetching is swallowed, leaving the control as a combo box
                 // with its previous entries.
                 var legislativeBodies = LegislatorInfoController.ApiController.GetLegislativeBodies();
                if (legislativeBodies.IsNotNull())
                {
                    // Existing entries are cleared only when a list was returned, so a null result
                    // keeps the old entries.
                    c.DropdownListEntries.Clear();
                    foreach (LegislativeBodyInfo organ in legislativeBodies)
                    {
                        try
                        {
                            var v = organ.Genetive.Trim();
                            // Each trimmed name is both display text and value; an entry whose Add
                            // throws is skipped, and the rest are still added.
                            c.DropdownListEntries.Add(v, v);
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Inserts a user content control for pRange.NewAttributeSymbol at the current selection,
        /// unless the paragraph of parRange already has an attribute control for that symbol.
        /// formatRange tells the caller that an insertion was attempted and the range needs
        /// formatting.
        /// </summary>
        public static void WriteNewAttribute(Microsoft.Office.Interop.Word.Application application, Document document, IWordParagraphRange pRange, Microsoft.Office.Interop.Word.Range parRange, bool typeWhiteSpace, out bool formatRange)
        {
            formatRange = false;
            if (!string.IsNullOrEmpty(pRange.NewAttributeSymbol))
            {
                // ctrlExists stays true only when no control in the paragraph matches the symbol;
                // any match clears it and stops the search.
                bool ctrlExists = true;
                List<ContentControl> list = GetContentControlsOfRange(document, parRange.Paragraphs.First.Range);
                foreach (ContentControl tag in list
                    )
                {
                    if (IsAttributeField(tag, pRange.NewAttributeSymbol, out string zzz))
                    {
                        ctrlExists = false;
                        break;
                    }
                }

                if (ctrlExists)
                {
                    // Optionally types a separating space first, so the control starts after the
                    // existing text.
                    if (typeWhiteSpace)
                    {
                        application.Selection.TypeText(" ");
                    }

                    // If the selection is exactly the paragraph mark, it is shortened to an empty
                    // range, so the control does not take in the paragraph end.
                    if (application.Selection.Range.Text == "\r")
                    {
                        application.Selection.SetRange(application.Selection.Range.Start, application.Selection.Range.End - 1);
                    }
                    Microsoft.Office.Interop.Word.Range range = application.Selection.Range;
                    IDocGroupAttribute docGroupAttribute = Globals.ThisAddIn.GetTreeVariable.WordMain.GetAttributeBySymbol(pRange.NewAttributeSymbol);
                    try
                    {
                        // The tag always carries the user suffix, so UserFields later counts this
                        // control as a user field; the title is the attribute's name from the
                        // tree.
                        AddContentControl(application, document, docGroupAttribute, range, variablePrefix + pRange.NewAttributeSymbol + userVariablePostfix, docGroupAttribute.Name);
                    }
                    catch
                    {

                    }
                    // Set after any attempt, even when AddContentControl threw and the exception
                    // was swallowed.
                    formatRange = true;
                }
            }
        }

        /// <summary>
        /// Applies a range format to the span start..end of doc; the parRange passed in is replaced
        /// at once, so only the positions matter. A value of -1 for Bold, Italic, SuperScript or
        /// Spacing leaves that property unchanged.
        /// </summary>
        private static void FormatRange(Microsoft.Office.Interop.Word.Range parRange, IRangeFormat format, int start, int end, Document doc)
        {
            parRange = doc.Range(start, end);
            // Bold, Italic and SuperScript are written as given; -1 alone means no change.
            if (format.Bold != -1)
            {
                parRange.Bold = format.Bold;
            }
            if (format.Italic != -1)
            {
                parRange.Italic = format.Italic;
            }
            if (format.SuperScript != -1)
            {
                parRange.Font.Superscript = format.SuperScript;
            }
            if (format.Spacing != -1)
            {
                parRange.Font.Spacing = format.Spacing;
            }
            // AllCaps and SmallCaps are switched off first, so the case comes from the characters
            // themselves. In firstLetter mode only the first eligible character is upper-cased and
            // the loop stops. In all mode every eligible character is upper-cased.
            if (format.UpperCase == RangeFormat.UpperCaseType.firstLetter || format.UpperCase == RangeFormat.UpperCaseType.all)
            {
                parRange.Font.AllCaps = 0;
                parRange.Font.SmallCaps = 0;
                bool write = true;
                if (parRange.Characters.Count > 0)
                {
                    try
                    {
                        for (int i = 1; i <= parRange.Characters.Count; i++)
                        {
                            var f = parRange.Characters[i];
                            // A character is eligible only if it is not superscript, not
                            // whitespace, and carries no footnote, endnote or field, so note marks
                            // and field results are never re-cased.
                            if (f.Font.Superscript == 0 && !string.IsNullOrWhiteSpace(f.Text) && f.Footnotes.Count == 0 && f.Endnotes.Count == 0 && f.Fields.Count == 0)
                            {
                                // The character is replaced by a one-character string, which keeps
                                // character indexes stable while the loop runs. An exception ends
                                // the loop silently, leaving the changes made so far.
                                if (write || format.UpperCase == RangeFormat.UpperCaseType.all)
                                {
                                    parRange.Characters[i].Text = f.Text.Substring(0, 1).ToUpper();
                                    write = false;
                                }
                                else
                                {
                                    parRange.Characters[i].Text = f.Text.Substring(0, 1).ToLower();
                                }

                                if (format.UpperCase == RangeFormat.UpperCaseType.firstLetter)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
            else if (format.UpperCase == RangeFormat.UpperCaseType.firstLettersOfWords)
            {
                // Title-case mode: in each word the first eligible character is upper-cased and
                // the rest lower-cased. A word whose trimmed text is a single character is fully
                // lower-cased. Example: "PRAWO o ruchu" becomes "Prawo o Ruchu".
                parRange.Font.AllCaps = 0;
                parRange.Font.SmallCaps = 0;
                if (parRange.Words.Count > 0)
                {
                    try
                    {

                        for (int i = 1; i <= parRange.Words.Count; i++)
                        {
                            var currentWord = parRange.Words[i];
                            bool abrN = false;
                            try
                            {
                                // The words "PKP" and "S.A." are left exactly as written.
                                if (currentWord.Text == "PKP" || currentWord.Text == "S.A.")
                                {
                                    abrN = true;
                                }
                            }
                            catch { }

                            if (abrN == false && currentWord.Characters.Count > 0)
                            {
                                // ww is the word length without the trailing space Word includes
                                // in Words. If reading the text throws, the raw character count is
                                // kept.
                                int ww = currentWord.Characters.Count;
                                try
                                {
                                    ww = currentWord.Text.Trim().Length;
                                }
                                catch
                                {

                                }
                                bool write2 = true;
                                for (int j = 1; j <= currentWord.Characters.Count; j++)
                                {
                                    var f = currentWord.Characters[j];
                                    if (f.Font.Superscript == 0 && !string.IsNullOrWhiteSpace(f.Text) && f.Footnotes.Count == 0 && f.Endnotes.Count == 0 && f.Fields.Count == 0)
                                    {
                                        // Only the first eligible character can be upper-cased;
                                        // every later one, and a one-character word's only one, is
                                        // lower-cased.
                                        currentWord.Characters[j].Text = write2 ? ((ww > 1) ? f.Text.Substring(0, 1).ToUpper() : f.Text.Substring(0, 1).ToLower()) : f.Text.Substring(0, 1).ToLower();
                                        write2 = false;
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Applies a format to parRange itself. Each property is written only when it differs from
        /// the current value, which avoids needless edits in the document. Capitalisation follows
        /// the same rules as the positional overload, but with no exempt words.
        /// </summary>
        private static void FormatRange(Microsoft.Office.Interop.Word.Range parRange, IRangeFormat format)
        {
            // -1 means leave the property unchanged.
            if (format.Bold != -1)
            {
                if (parRange.Bold != format.Bold)
                {
                    parRange.Bold = format.Bold;
                }
            }
            if (format.Italic != -1)
            {
                if (parRange.Italic != format.Italic)
                {
                    parRange.Italic = format.Italic;
                }
            }
            if (format.SuperScript != -1)
            {
                if (parRange.Font.Superscript != format.SuperScript)
                {
                    parRange.Font.Superscript = format.SuperScript;
                }
            }
            if (format.Spacing != -1)
            {
                if (parRange.Font.Spacing != format.Spacing)
                {
                    parRange.Font.Spacing = format.Spacing;
                }
            }
            if (format.UpperCase == RangeFormat.UpperCaseType.firstLetter || format.UpperCase == RangeFormat.UpperCaseType.all)
            {
                parRange.Font.AllCaps = 0;
                parRange.Font.SmallCaps = 0;
                bool write = true;
                if (parRange.Characters.Count > 0)
                {
                    try
                    {
                        for (int i = 1; i <= parRange.Characters.Count; i++)
                        {
                            var f = parRange.Characters[i];
                            if (f.Font.Superscript == 0 && !string.IsNullOrWhiteSpace(f.Text) && f.Footnotes.Count == 0 && f.Endnotes.Count == 0 && f.Fields.Count == 0)
                            {
                                if (write || format.UpperCase == RangeFormat.UpperCaseType.all)
                                {
                                    parRange.Characters[i].Text = f.Text.Substring(0, 1).ToUpper();
                                    write = false;
                                }
                                else
                                {
                                    parRange.Characters[i].Text = f.Text.Substring(0, 1).ToLower();
                                }

                                if (format.UpperCase == RangeFormat.UpperCaseType.firstLetter)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
            else if (format.UpperCase == RangeFormat.UpperCaseType.firstLettersOfWords)
            {
                parRange.Font.AllCaps = 0;
                parRange.Font.SmallCaps = 0;
                if (parRange.Words.Count > 0)
                {
                    try
                    {

                        for (int i = 1; i <= parRange.Words.Count; i++)
                        {

                            var currentWord = parRange.Words[i];
                            if (currentWord.Characters.Count > 0)
                            {
                                int ww = currentWord.Characters.Count;
                                try
                                {
                                    ww = currentWord.Text.Trim().Length;
                                }
                                catch
                                {

                                }
                                bool write2 = true;
                                for (int j = 1; j <= currentWord.Characters.Count; j++)
                                {
                                    var f = currentWord.Characters[j];
                                    if (f.Font.Superscript == 0 && !string.IsNullOrWhiteSpace(f.Text) && f.Footnotes.Count == 0 && f.Endnotes.Count == 0 && f.Fields.Count == 0)
                                    {
                                        currentWord.Characters[j].Text = write2 ? ((ww > 1) ? f.Text.Substring(0, 1).ToUpper() : f.Text.Substring(0, 1).ToLower()) : f.Text.Substring(0, 1).ToLower();
                                        write2 = false;
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Types the first piece at the selection and formats it, then appends the remaining pieces
        /// after it with their own bold and italic. A piece with empty text is marked OnlyFormat on
        /// the caller's object, so its text is not typed.
        /// </summary>
        private static void WriteRangeText(Microsoft.Office.Interop.Word.Application application, Document document, List<IWordParagraphRange> pRanges,
                bool before, Microsoft.Office.Interop.Word.Range range, bool textBeforeFootEndNote, Bookmark bookmark)
        {
            Microsoft.Office.Interop.Word.Range currentRange = application.Selection.Range;
            if (pRanges.Count > 0)
            {

                #region pierwszy

                IWordParagraphRange prange = pRanges[0];
                // This changes the IWordParagraphRange passed in, so the flag stays set for later
                // users of the same object.
                if (string.IsNullOrEmpty(prange.Text))
                {
                    prange.OnlyFormat = true;
                }
                if (!prange.OnlyFormat)
                {
                    if (!textBeforeFootEndNote)
                    {
                        application.Selection.TypeText(prange.Text);
                    }
                    else
                    {
                        application.Selection.TypeText(prange.Text);

                        // When text is typed before a footnote or endnote and a bookmark is given,
                        // the bookmark is added again under the same name. It now runs from the
                        // selection start to its old end; Word moves an existing bookmark when Add
                        // is called with its name.
                        if (bookmark != null)
                        {
                            string bookName = bookmark.Name;
                            int bookEnd = bookmark.Range.End;
                            int bookStart = bookmark.Range.Start;
                            try
                            {
                                if (application.Selection.Range.Start != bookStart)
                                {
                                    // Failures while moving the bookmark are swallowed, and the
                                    // old bookmark is left in place.
                                    document.Bookmarks.Add(bookName, document.Range(application.Selection.Range.Start, bookEnd));
                                }
                            }
                            catch { }
                        }
                    }
                }

                // The span from the selection start before typing to the selection end after
                // typing, which is the typed text, is selected and taken as currentRange.
                currentRange = document.Range(currentRange.Start, application.Selection.Range.End);
                application.Selection.SetRange(currentRange.Start, currentRange.End);
                currentRange = application.Selection.Range;
                // Formatting of the first piece is skipped when the span starts at position 0 of
                // the document.
                if (currentRange.Start > 0)
                {
                    #region tymczasowe przypisanie
                    // Bold, italic, superscript and all-caps are first cleared, so no formatting
                    // spills over from the text around the insertion point before the piece's own
                    // format is applied.
                    currentRange.Bold = 0;
                    currentRange.Italic = 0;
                    currentRange.Font.Superscript = false.ToInt();
                    currentRange.Font.AllCaps = false.ToInt();
                    #endregion
                    if (prange.Format != null)
                    {
                        LogAAA("a2 ", currentRange);
                        currentRange.Bold = prange.Format.Bold.ToInt();
                        currentRange.Italic = prange.Format.Italic.ToInt();
                        currentRange.Font.Spacing = prange.Format.Spacing;
                    }
                }
                #endregion
                // Each later piece is appended after currentRange. r refers to the same Range
                // object as currentRange, so SetRange moves both, and the new piece is taken to
                // span from the old end to range.End.
                for (int i = 1; i < pRanges.Count; i++)
                {
                    int xNew = currentRange.End;

                    prange = pRanges[i];
                    currentRange.InsertAfter(prange.Text);
                    int xxNew = range.End;
                    Microsoft.Office.Interop.Word.Range r = currentRange;
                    r.SetRange(xNew, xxNew);
                    LogAAA("a3 ", r);
                    r.Bold = 0;
                    r.Italic = 0;
                    if (prange.Format != null)
                    {
                        r.Bold = prange.Format.Bold.ToInt();
                        r.Italic = prange.Format.Italic.ToInt();
                    }

                    currentRange = r;
                }
            }
        }

        private static void LogAAA(string t, Microsoft.Office.Interop.Word.Range parRange)
        {
        }

        /// <summary>
        /// Writes the paragraph alignment only when it differs from the current one, so nothing
        /// changes in the document if they match. A null alignment, the type none, or any unlisted
        /// type leaves the paragraph untouched.
        /// </summary>
        public static void SetParagraphAlignment(IParagraph_Alignment alignment, Paragraph wordPar)
        {
            WdParagraphAlignment align = WdParagraphAlignment.wdAlignParagraphJustify;
            var range = wordPar.Range;

            bool set = false;
            // set becomes true only in a case whose target alignment differs from the paragraph's
            // current one.
            if (alignment != null)
            {
                switch (alignment.Type)
                {
                    case Paragraph_Alignment.AlignmentType.left:
                        if (range.ParagraphFormat.Alignment != WdParagraphAlignment.wdAlignParagraphLeft)
                        {
                            set = true;
                            align = WdParagraphAlignment.wdAlignParagraphLeft;
                        }

                        break;
                    case Paragraph_Alignment.AlignmentType.center:
                        if (range.ParagraphFormat.Alignment != WdParagraphAlignment.wdAlignParagraphCenter)
                        {
                            set = true;
                            align = WdParagraphAlignment.wdAlignParagraphCenter;
                        }
                        break;
                    case Paragraph_Alignment.AlignmentType.right:
                        if (range.ParagraphFormat.Alignment != WdParagraphAlignment.wdAlignParagraphRight)
                        {
                            set = true;
                            align = WdParagraphAlignment.wdAlignParagraphRight;
                        }
                        break;
                    case Paragraph_Alignment.AlignmentType.justified:
                        if (range.ParagraphFormat.Alignment != WdParagraphAlignment.wdAlignParagraphJustify)
                        {
                            set = true;
                            align = WdParagraphAlignment.wdAlignParagraphJustify;
                        }
                        break;
                    case Paragraph_Alignment.AlignmentType.none:
                        return;
                }
            }

            if (set)
            {
                range.ParagraphFormat.Alignment = align;
            }
        }

        /// <summary>
        /// Returns the page number on which the range's active end, its end position, is laid out.
        /// </summary>
        public static int GetPageNumberOfRange(Microsoft.Office.Interop.Word.Range range)
        {
            return range.Information[WdInformation.wdActiveEndPageNumber];
        }

        /// <summary>
        /// Maps the tree's alignment type to Word's enum; none and any unlisted value fall back to
        /// left.
        /// </summary>
        public static WdParagraphAlignment GetAlignment(Paragraph_Alignment.AlignmentType type)
        {
            switch (type)
            {
                case Paragraph_Alignment.AlignmentType.left:
                    return WdParagraphAlignment.wdAlignParagraphLeft;
                case Paragraph_Alignment.AlignmentType.center:
                    return WdParagraphAlignment.wdAlignParagraphCenter;
                case Paragraph_Alignment.AlignmentType.right:
                    return WdParagraphAlignment.wdAlignParagraphRight;
                case Paragraph_Alignment.AlignmentType.justified:
                    return WdParagraphAlignment.wdAlignParagraphJustify;
                default:
                    return WdParagraphAlignment.wdAlignParagraphLeft;
            }
        }

        /// <summary>
        /// Sets line spacing and the space before and after a paragraph from the tree paragraph,
        /// with Word's automatic spacing turned off.
        /// </summary>
        private static void SetParagraphSpacing(Microsoft.Office.Interop.Word.Application application, IWordParagraph par, Paragraph wordPar, float fontSize)
        {
            if (wordPar.Range.Text != null)
            {
                // Word stores a manual line break as character 11 (vertical tab). Paragraphs that
                // contain one are left with their current spacing.
                if (wordPar.Range.Text.Contains("\u000B"))//jak jest voctor to nie zwiększamy odstępu
                {
                    return;
                }
            }
            
            var range = wordPar.Range;

            float additional = 0;

            // Line spacing is set before the space before and after; the spacing helper itself
            // leaves a null rule alone.
            SetLineSpacingOfParagraph(par.LineSpacingRule, range, application);
            // Auto spacing must be off, or Word would ignore the explicit SpaceBefore and
            // SpaceAfter values set next.
            range.ParagraphFormat.SpaceAfterAuto = 0;
            range.ParagraphFormat.SpaceBeforeAuto = 0;
            range.ParagraphFormat.SpaceBefore = additional + par.SpaceBefore;
            range.ParagraphFormat.SpaceAfter = additional + par.SpaceAfter;
        }

        /// <summary>
        /// Applies the tree's line-spacing rule to the range, writing each property only when it
        /// differs. A null rule or an unlisted type leaves the range unchanged.
        /// </summary>
        public static void SetLineSpacingOfParagraph(IParagraph_LineSpacingRule LineSpacingRule, Microsoft.Office.Interop.Word.Range r, Microsoft.Office.Interop.Word.Application application)
        {
            if (LineSpacingRule != null)
            {
                switch (LineSpacingRule.Type)
                {
                    // Only the Exactly rule uses ValueInPoints; the single, one-and-a-half and
                    // double rules set just the rule.
                    case Paragraph_LineSpacingRule.SpacingType.Exactly:
                        if (r.ParagraphFormat.LineSpacingRule != WdLineSpacing.wdLineSpaceExactly)
                        {
                            r.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceExactly;
                        }
                        if (r.ParagraphFormat.LineSpacing != LineSpacingRule.ValueInPoints)
                        {
                            r.ParagraphFormat.LineSpacing = LineSpacingRule.ValueInPoints;
                        }
                        break;
                    case Paragraph_LineSpacingRule.SpacingType.One:
                        if (r.ParagraphFormat.LineSpacingRule != WdLineSpacing.wdLineSpaceSingle)
                        {
                            r.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceSingle;
                        }
                        break;
                    case Paragraph_LineSpacingRule.SpacingType.OneAndHalf:
                        if (r.ParagraphFormat.LineSpacingRule != WdLineSpacing.wdLineSpace1pt5)
                        {
                            r.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpace1pt5;
                        }
                        break;
                    case Paragraph_LineSpacingRule.SpacingType.Two:
                        if (r.ParagraphFormat.LineSpacingRule != WdLineSpacing.wdLineSpaceDouble)
                        {
                            r.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceDouble;
                        }
                        break;
                    case Paragraph_LineSpacingRule.SpacingType.Tree:
                        if (r.ParagraphFormat.LineSpacingRule != WdLineSpacing.wdLineSpaceMultiple)
                        {
                            r.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceMultiple;
                        }
                        // The triple rule always means multiple spacing of three lines,
                        // whatever value the rule holds.
                        if (r.ParagraphFormat.LineSpacing != application.LinesToPoints(3))
                        {
                            r.ParagraphFormat.LineSpacing = application.LinesToPoints(3);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Computes an indent in points and writes it to LeftIndent, or to FirstLineIndent when
        /// firstLineIndent is set, only if it differs. The result is IdentInPoints plus the
        /// text-type part, negated as a whole when i.Minus is set.
        /// </summary>
        public static void SetIndent(bool firstLineIndent, IParagraph_Indent i, Microsoft.Office.Interop.Word.Range parRange, float fontSize, string fontName)
        {
            float points = i.IdentInPoints;

            float textTypesPoints = 0;
            bool plus = true;

            // With exactly one text-type indent of a right-aligned kind, the text part is the
            // usable line width minus that text's measured width, floored at 0. This places the
            // text so it ends at the right margin. Example: a 595.3 pt page with 70.9 pt margins
            // and 40 pt of text gives 453.5 - 40 = 413.5.
            if (i.TextTypeIndents.Count == 1)
            {
                var textTypeIndent = i.TextTypeIndents[0];
                if (textTypeIndent.Type == TextType_Indent.TextType.TextAtTheRight || textTypeIndent.Type == TextType_Indent.TextType.MaxTextAtTheRight)
                {
                    var tabSize = StringToPoints(fontName, fontSize, textTypeIndent.WordText);
                    // This case reads the page setup of the range; the summing case below uses the
                    // document's page setup.
                    textTypesPoints = parRange.PageSetup.PageWidth - parRange.PageSetup.RightMargin - parRange.PageSetup.LeftMargin - tabSize;
                    if (textTypesPoints < 0)
                    {
                        textTypesPoints = 0;
                    }
                    plus = false;
                }
            }

            if (plus)
            {
                // Otherwise the measured widths of all text-type indents are summed; each is
                // capped at the document's left margin and subtracted instead when its own Minus
                // is set.
                foreach (ITextType_Indent i2 in i.TextTypeIndents)
                {
                    var textTypesPoints2 = StringToPoints(fontName, fontSize, i2.WordText);

                    if (textTypesPoints2 > parRange.Document.PageSetup.LeftMargin)
                    {
                        textTypesPoints2 = parRange.Document.PageSetup.LeftMargin;
                    }

                    if (i2.Minus)
                    {
                        textTypesPoints2 = -textTypesPoints2;
                    }
                    textTypesPoints += textTypesPoints2;
                }
            }

            points += textTypesPoints;
            // The sign is applied after summing, so i.Minus flips the base indent and the text
            // part together.
            points *= i.Minus ? -1 : 1;
            if (firstLineIndent == false)
            {
                if (parRange.ParagraphFormat.LeftIndent != points)
                {
                    parRange.ParagraphFormat.LeftIndent = points;
                }
            }
            else
            {
                if (parRange.ParagraphFormat.FirstLineIndent != points)
                {
                    parRange.ParagraphFormat.FirstLineIndent = points;
                }
            }
        }

        /// <summary>
        /// Converts using the horizontal DPI of the given Graphics.
        /// </summary>
        public static float ConvertPixelsToPoint(Graphics g, float pixels)
        {
            return ConvertPixelsToPoint(g.DpiX, pixels);
        }

        /// <summary>
        /// Points are 1/72 inch, so 96 pixels at 96 dpi gives 96 / 96 * 72 = 72 points.
        /// </summary>
        public static float ConvertPixelsToPoint(float dpi, float pixels)
        {
            return pixels / dpi * 72;
        }

        /// <summary>
        /// Measures the total width in points of the pieces' texts in the given font, using bold or
        /// italic where the piece's format sets them to 1. A null list gives 0, and pieces with
        /// null text add nothing.
        /// </summary>
        public static float StringToPoints(string fontName, float fontSize, List<IWordParagraphRange> ranges)
        {
            if (ranges == null)
            {
                return 0;
            }
            // A temporary UserControl only supplies a Graphics object for GDI+ measuring; both are
            // disposed before returning.
            using (var t = new System.Windows.Forms.UserControl())
            {
                var g = t.CreateGraphics();
                float resultWidth = 0;
                SizeF realSize = new SizeF();
                foreach (IWordParagraphRange range in ranges)
                {
                    if (range.Text != null)
                    {
                        string p = null;
                        //to jest opcja zapobiegawcza bo okazuje się, że wywoływany MeasureString, gdy string składa się wyłącznie ze spacji, to jego szerokość wynosi 0
                        p = range.Text;
                        string defaultText = null;
                        // Whitespace-only text is measured between "1" and "2", and the width of
                        // "12" is then subtracted. Example: "  " gives width("1  2") -
                        // width("12"), which is the width of the two spaces alone.
                        if (string.IsNullOrWhiteSpace(p))
                        {
                            p = "1" + p + "2";
                            defaultText = "12";
                        }

                        System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
                        if (range.Format != null)
                        {
                            if (range.Format.Bold == 1 && range.Format.Italic == 1)
                            {
                                style = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic;
                            }
                            else if (range.Format.Bold == 1)
                            {
                                style = System.Drawing.FontStyle.Bold;
                            }
                            else if (range.Format.Italic == 1)
                            {
                                style = System.Drawing.FontStyle.Italic;
                            }
                        }

                        // Generic typographic format with MeasureTrailingSpaces drops GDI+ padding
                        // and keeps trailing spaces, so the width matches what Word lays out more
                        // closely; 1000 is the layout width limit.
                        StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
                        sf.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
                        realSize = g.MeasureString(p, new System.Drawing.Font(fontName, fontSize, style), 1000, sf);
                        // Pixels are turned into points with a fixed 72/96 factor, that is,
                        // assuming 96 dpi whatever the Graphics reports.
                        float listPart = realSize.Width * 72 / 96;
                        float listPartForSubstr = 0;
                        if (defaultText != null)
                        {
                            listPartForSubstr = g.MeasureString(defaultText, new System.Drawing.Font(fontName, fontSize, style), 1000, sf).Width * 72 / 96;
                        }

                        resultWidth += listPart - listPartForSubstr;
                    }
                }
                g.Dispose();
                return resultWidth;
            }
        }

        /// <summary>
        /// Na podstawie zaznaczenia odczytuje numer aktywnego akapitu
        /// </summary>
        /// <param name="application">Application</param>
        /// <param name="document">Dokument</param>
        /// <returns>Numer akapitu</returns>
        public static int GetActiveParagraphNr(Microsoft.Office.Interop.Word.Application application, Document document)
        {
            try
            {
                if (document != null)
                {
                    if (application.Selection != null)
                    {
                        // The number of paragraphs from the document start through the end of the
                        // selection's first paragraph is that paragraph's 1-based number. A null
                        // document or selection gives 1; errors are rethrown with the original as
                        // inner exception.
                        return document.Range(0, application.Selection.Paragraphs.First.Range.End).Paragraphs.Count;
                    }
                }
                return 1;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Counts the tables touched by the range from the document start through the range's first
        /// paragraph, which gives the 1-based index of the table that paragraph lies in.
        /// </summary>
        public static int GetActiveTableNr(Microsoft.Office.Interop.Word.Range tableRange, Document document)
        {
            return document.Range(0, tableRange.Paragraphs.First.Range.End).Tables.Count;
        }

        /// <summary>
        /// 1-based Word number of the paragraph, obtained by counting paragraphs from position 0 to
        /// its end; the cost grows with its position in the document.
        /// </summary>
        public static int GetParagraphNr(Document document, Paragraph par)
        {
            return document.Range(0, par.Range.End).Paragraphs.Count;
        }

        public static int GetParagraphsCount(Document document)
        {
            return document.Paragraphs.Count;
        }

        /// <summary>
        /// Total number of paragraphs inside all tables of the document's Tables collection; this
        /// is the count that tree numbering leaves out.
        /// </summary>
        public static int GetTableParagraphsCount(Document document)
        {
            int wordIndex2 = 0;
            foreach (Table table2 in document.Tables)
            {
                wordIndex2 += table2.Range.Paragraphs.Count;
            }
            return wordIndex2;
        }

        /// <summary>
        /// Zwraca panel drzewa przypisany do dokumentu
        /// </summary> 
        /// <param name="customTaskPanes">Kolekcja paneli</param>
        /// <param name="document">Dokument</param>
        /// <returns>Panel albo null</returns>
        public static CustomTaskPane GetTaskPaneFromAttachedToDocument(CustomTaskPaneCollection customTaskPanes, Document document)
        {
            foreach (CustomTaskPane taskpane in customTaskPanes)
            {
                try
                {
                    // A pane matches only when it hosts an LTree, is shown in the document's
                    // active window, and the tree itself was bound to that same window. Panes
                    // whose properties throw are skipped.
                    if ((taskpane.Control is LTree) && (taskpane.Window == document.ActiveWindow) && (taskpane.Control as LTree).WordWindow == document.ActiveWindow)
                    {
                        return taskpane;
                    }
                }
                catch { }
            }
            return null;
        }

        /// <summary>
        /// Finds the tree pane of the document's active window. An LTree pane shown in that window
        /// but bound to another Word window is removed from the collection, and the scan starts
        /// again. The returned tree's TaskPaneFromWordVisible is synced with its pane's Visible.
        /// </summary>
        public static LTree GetTree(CustomTaskPaneCollection customTaskPanes, Document document, out CustomTaskPane taskPane)
        {
            taskPane = null;
            LTree tree = null;
            bool c = true;
            bool bkwr = false;
            // Repeats while no tree has been found and the previous scan stopped early; a scan
            // that reaches the last pane, with or without a break there, ends the loop.
            while (c && !bkwr)
            {
                CustomTaskPane wrongPane = null;
                int cnt = 0;
                foreach (CustomTaskPane taskpane in customTaskPanes)
                {
                    cnt++;
                    bool x = true;
                    try
                    {
                        // If reading the pane's window throws, x keeps its default true, so the
                        // pane is still judged by its LTree binding.
                        x = taskpane.Window == document.ActiveWindow;
                    }
                    catch { }
                    try
                    {
                        if ((taskpane.Control is LTree) && x)
                        {
                            if ((taskpane.Control as LTree).WordWindow == document.ActiveWindow)
                            {
                                tree = (LTree)taskpane.Control;
                                c = false;
                                taskPane = taskpane;
                                break;
                            }
                            else
                            {
                                // The first mismatched tree pane stops the scan; it is removed
                                // after the foreach, because the collection cannot change while it
                                // is being enumerated.
                                wrongPane = taskpane;
                                break;
                            }
                        }
                    }
                    catch { }
                }

                // cnt equals Count only if the scan reached the last pane, which marks the search
                // as done.
                if (cnt == customTaskPanes.Count)
                {
                    bkwr = true;
                }

                if (wrongPane != null)
                {
                    customTaskPanes.Remove(wrongPane);
                }
            }

            if ((taskPane != null) && (tree != null))
            {
                // Only a found pane updates the tree's visibility flag; otherwise the tree
                // returned is null.
                tree.TaskPaneFromWordVisible = taskPane.Visible;
            }
            return tree;
        }

        /// <summary>
        /// Same search as GetTree for the error panel. Panes with a null window are skipped, a
        /// failure reading a pane skips it, and visibility is not synced.
        /// </summary>
        public static LErrorPanel GetErrorPanel(CustomTaskPaneCollection customTaskPanes, Document document, out CustomTaskPane taskPane)
        {
            LErrorPanel errorPanel = null;
            taskPane = null;
            bool c = true;
            bool bkwr = false;
            while (c && !bkwr)
            {
                CustomTaskPane wrongPane = null;
                int cnt = 0;
                foreach (CustomTaskPane taskpane in customTaskPanes)
                {
                    cnt++;
                    try
                    {

                        // The Window null check comes before the comparison, so detached panes
                        // never match.
                        if ((taskpane.Control is LErrorPanel && taskpane.Window != null) && (taskpane.Window == document.ActiveWindow))
                        {
                            if ((taskpane.Control as LErrorPanel).WordWindow == document.ActiveWindow)
                            {
                                errorPanel = (LErrorPanel)taskpane.Control;
                                taskPane = taskpane;
                                c = false;
                                break;
                            }
                            else
                            {
                                wrongPane = taskpane;
                                break;
                            }
                        }
                    }
                    catch { }
                }

                if (cnt == customTaskPanes.Count)
                {
                    bkwr = true;
                }

                if (wrongPane != null)
                {
                    customTaskPanes.Remove(wrongPane);
                }
            }
            return errorPanel;
        }

        /// <summary>
        /// Zwraca true, jeżeli zaznaczenie nie znajduje się w głównym tekście dokumentu
        /// </summary>
        /// <param name="Sel">Zaznaczenie w edytorze</param>
        /// <returns>Bool</returns>
        public static bool InFootOrEndNotes(Microsoft.Office.Interop.Word.Selection Sel)
        {
            try
            {
                // Any story other than the main text counts, such as headers, footers or comments,
                // not only notes. The endnote check below runs only if reading StoryType throws.
                return (Sel.StoryType != WdStoryType.wdMainTextStory);
            }
            catch { }

            // Fallback when StoryType cannot be read: an endnote inside the selection counts as
            // being in notes.
            try
            {
                Endnotes end = Sel.Endnotes;
                if (end != null && end.Count > 0)
                {
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Zwraca indeks przypisu, jeżeli zaznaczenie Selection odwołuje się do przypisu
        /// </summary>
        /// <param name="Sel">Zaznaczenie w edytorze</param>
        /// <returns>Index przypisu</returns>
        public static int InFootNotes(Microsoft.Office.Interop.Word.Selection Sel)
        {
            try
            {
                Footnotes fo = Sel.Footnotes;
                if (fo != null && fo.Count > 0)
                {
                    // Returns the Index of the first footnote the selection touches. Footnote
                    // indexes start at 1, so the 0 returned for none or on error cannot be
                    // mistaken for one.
                    return fo[1].Index;
                }
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// Zwraca indeks przypisu końcowego, jeżeli zaznaczenie Selection odwołuje się do przypisu końcowego
        /// </summary>
        /// <param name="Sel">Zaznaczenie w edytorze</param>
        /// <returns>Index przypisu kończącego</returns>
        public static int InEndNotes(Microsoft.Office.Interop.Word.Selection Sel)
        {
            try
            {
                Endnotes end = Sel.Endnotes;
                if (end != null && end.Count > 0)
                {
                    // Index of the first endnote the selection touches; 0 for none or on error.
                    return end[1].Index;
                }
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// Zwraca true, jeżeli jakiś zakres Selection, albo Selection jest odwołaniem do przypisu lub przypisu końcowego
        /// </summary>
        /// <param name="Sel">Zaznaczenie w edytorze</param>
        /// <returns>Bool</returns>
        public static bool InReferences(Microsoft.Office.Interop.Word.Selection Sel)
        {
            try
            {
                Microsoft.Office.Interop.Word.Fields fs = Sel.Fields;
                if (fs != null)
                {
                    foreach (Microsoft.Office.Interop.Word.Field fh in fs)
                    {
                        // True as soon as the selection holds a NOTEREF or FOOTNOTEREF field, that
                        // is, a cross-reference to a note.
                        if (fh.Type == WdFieldType.wdFieldNoteRef || fh.Type == WdFieldType.wdFieldFootnoteRef)
                        {
                            return true;
                        }
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Konwersja stringu zawierającego liczbę, która może mieć znaki nienumeryczne przed, po i pomiędzy
        /// </summary>
        /// <param name="l">String</param>
        /// <returns>Int</returns>
        public static int ConvertToInt(string l)
        {
            // Keeps every character that parses alone as an integer and joins them in order, so
            // "art. 12a-3" gives "123" and then 123. Signs and separators are dropped, never read
            // as part of the number.
            char[] c = l.ToCharArray();
            string result = "";
            int j = 0;
            foreach (char k in c)
            {
                // Each character is parsed on its own with Int32.TryParse, so only digit
                // characters pass and j holds that digit.
                if (IsNumeric(k.ToString(), ref j))
                {
                    result += j.ToString();
                }
            }

            return result.ToInt();
        }

        /// <summary>
        /// Sprawdza czy string zawiera liczbę
        /// </summary>
        /// <param name="value">String</param>
        /// <param name="number1">Zmienna, która dostanie wartość liczby, jeżeli metoda zwróci true</param>
        /// <returns>True, jeżeli zawiera</returns>
        public static bool IsNumeric(string value, ref int number1)
        {
            // On failure number1 is set to 0, as Int32.TryParse does.
            return Int32.TryParse(value, out number1);
        }

        public static string NEW_TEMP_ICON_FILE_PATH
        {
            get
            {
                // Each read builds a new random file name ending in ".bmp" in
                // TemplateFile.DEFAULT_TEMP_DIRECTORY. Two reads never give the same path, so a
                // caller must keep the value it got. The file itself is not created here.
                return Path.Combine(TemplateFile.DEFAULT_TEMP_DIRECTORY, Guid.NewGuid().ToString() + ".bmp");
            }
        }
    }
}
