/*
 * Wraps Word document pieces for the document tree: a section paired with a paragraph number, a
 * field description, alignment and line-spacing settings, note marker strings, and EditorRange,
 * which pulls plain paragraph text out of a Word range. The main path runs through EditorRange's
 * SetText overloads. The IParagraphTextInEditor overload dispatches on the editor type. The
 * Word.Range overload normalizes one character, returns list paragraphs early, cuts trailing note
 * references off the end, and otherwise trims the trailing break. The first EditorRange
 * constructor drives that path and discards the split position, while the other types are
 * serializable holders with some members kept out of XML by XmlIgnore.
 */
using System;

using Word = Microsoft.Office.Interop.Word;
using System.Reflection;
using System.Xml.Serialization;
using System.ComponentModel;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    [Serializable]
    public class WordSection:IWordSection
    {
        /// <summary>
        /// XmlIgnore keeps the live Word COM section out of XML output, so after serialization only
        /// AfterParagraphNr is carried.
        /// </summary>
        [XmlIgnore()]
        public Word.Section Section { get; set; }
        public int AfterParagraphNr { get; set; }
        /// <summary>
        /// Stores both values as given; neither the section nor the paragraph number is checked.
        /// </summary>
        public WordSection(Word.Section section,int paragraphNr)
        {
            Section = section;
            AfterParagraphNr = paragraphNr;
        }
    }
    [Serializable]
    public class WordParagraphField : IWordParagraphField
    {
        /// <summary>
        /// Values are stored as passed; CreateAsUserField and Title stay false and null until set
        /// afterwards.
        /// </summary>
        public WordParagraphField(string variableName, string textOFField, IDocGroupAttribute attr)
        {
            VariableName = variableName;
            TextOfField = textOFField;
            Attribute = attr;
        }        
        public IDocGroupAttribute Attribute { get; set; }
        public string VariableName { get; set; }
        public string TextOfField { get; set; }
        public bool CreateAsUserField { get; set; }
        public string Title { get; set; }
    }
    [Serializable]
    public class EditorRange : IEditorRange
    {
        public string MainUnitTitle { get; set; } //nazwa danej części (uczestnika) z atrybutów SOLMEREN.PropertyName
        public int StartRangeOfUnitTitle { get; set; }
        public IRangeFormat FormatOfText { get; set; }
        public bool StartingNotesExists { get; set; }
        public string LastChar { get; set; }
        public string Text { get; set; }
        public int StartRangeOfText { get; set; }
        public int LengthOfText { get; set; }
        public int ParagraphStartRange { get; set; }
        /// <summary>
        /// Set only by the two constructors that take an IParagraphTextInEditor, copied from its
        /// EmptyText; the parameterless constructor and a null editor text leave it false.
        /// </summary>
        public bool IsEmptyText { get; private set; }
        public int StartRangeOfNoteAtTheEnd { get; set; }
        public int EndRangeOfValue1 { get; set; }
        public int StartRangeOfValue2 { get; set; }
        public int EndRangeOfValue2 { get; set; }
        public bool UpperCaseFirstLetter { get; set; }
        public bool UpperCase { get; set; }



        /// <summary>
        /// The result depends only on a null range or a null or empty Text; the range's own content
        /// is not read, so a range with text still counts as empty when Text is empty.
        /// </summary>
        public bool TextIsEmpty(Word.Range WordRange)
        {
            return WordRange == null || String.IsNullOrEmpty(Text);
        }

        public EditorRange(IParagraphTextInEditor wordRange, bool checkNoteReferences)
        {
            // With a null editor text nothing is set: Text stays null and IsEmptyText false.
            if (wordRange != null)
            {
                int startRangeOfFootNoteAtTheEnd;

                // Empty strings go in for all four note marker texts, and the split position from
                // the out parameter is discarded, so only Text reflects where trailing notes were
                // cut.
                Text = SetText(wordRange, out startRangeOfFootNoteAtTheEnd, "", "", "", "", checkNoteReferences);
                IsEmptyText = wordRange.EmptyText;
            }
        }

        /// <summary>
        /// Only center and right are mapped; justified and every other Word value come back as
        /// left, so none, justified, asFormatted and wordAlignment are never returned here.
        /// </summary>
        public static Paragraph_Alignment.AlignmentType GetAlignment(Word.Range wordRange)
        {
            Word.WdParagraphAlignment wordAlign = wordRange.ParagraphFormat.Alignment;
            if (wordAlign == Word.WdParagraphAlignment.wdAlignParagraphCenter)
            {
                return Paragraph_Alignment.AlignmentType.center;
            }
            else if (wordAlign == Word.WdParagraphAlignment.wdAlignParagraphRight)
            {
                return Paragraph_Alignment.AlignmentType.right;
            }
            return Paragraph_Alignment.AlignmentType.left;
        }

        /// <summary>
        /// używane przy scalaniu w XmlSerializer w metodzie CreateUnitsFromXmlPars, gdzie nie trzeba szukać, czy jest to text czy odwołanie do przypisu.. itd
        /// </summary>
        /// <param name="wordRange"></param>
        /// <param name="text"></param>
        public EditorRange(IParagraphTextInEditor wordRange, string text)
        {
            // Takes the text as given without reading the Word range, so no list prefix, note
            // splitting or break trimming happens; with a null editor text, Text stays null.
            if (wordRange != null)
            {
                Text = text;
                IsEmptyText = wordRange.EmptyText;
            }
        }

        /// <summary>
        /// Removes all trailing carriage returns or, only when the string does not end with one,
        /// all trailing form feeds (char 12); "abc\r\r" gives "abc" and "abc\f\r" gives "abc\f". A
        /// null input throws.
        /// </summary>
        public static string SetText(string p)
        {
            string textString = p;
            if (textString.EndsWith("\r"))
            {
                textString = textString.TrimEnd('\r');
            }
            else if (textString.EndsWith(((Char)12).ToString()))
            {
                textString = textString.TrimEnd((Char)12);
            }
            return textString;
        }

        private static string CheckLists(Word.Range wordRange)
        {
            // For a range holding list paragraphs, prefixes the list number text and a space, so
            // "1)" with "Text\r" gives "1) Text". A list range whose text ends in neither \r nor
            // \f gives null, and the caller falls through to note handling.
            if (wordRange.ListParagraphs.Count > 0)
            {
                string text = wordRange.ListFormat.ListString + " " + wordRange.Text;
                if (text.EndsWith("\r") || text.EndsWith("\f"))
                {
                    text = text.Substring(0, text.Length - 1);
                    return text;
                }
            }
            return null;
        }
        private static bool CheckFootnotes(Word.Range wordRange, bool checkNoteReferences)
        {
            // Any footnote or endnote settles the answer; NOTEREF fields are scanned only when
            // there are none and checkNoteReferences is true, stopping at the first match.
            bool footnotesExists = (wordRange.Footnotes.Count > 0) || (wordRange.Endnotes.Count > 0);
            if ((!footnotesExists) && (checkNoteReferences) && (wordRange.Fields.Count > 0))
            {
                foreach (Word.Field field in wordRange.Fields)
                {
                    if (field.Type == Word.WdFieldType.wdFieldNoteRef)
                    {
                        footnotesExists = true;
                        break;
                    }
                }
            }
            return footnotesExists;
        }

        public static string SetText(IParagraphTextInEditor editorText, out int startRangeOfFootNoteAtTheEnd, string textBeforeFootNote, string textAfterFootNote, string textBeforeEndNote, string textAfterEndNote, bool checkNoteReferences)
        {
            // Zero is the out value for the Html and unknown types, meaning no split; only the
            // MSWord branch can change it.
            startRangeOfFootNoteAtTheEnd = 0;
            switch (editorText.Type)
            {
                case ParagraphTextInEditor.EditorType.MSWord:
                    return SetText(editorText.ParagraphTextInWord, out startRangeOfFootNoteAtTheEnd, textBeforeFootNote, textAfterFootNote, textBeforeEndNote, textAfterEndNote, checkNoteReferences);
                case ParagraphTextInEditor.EditorType.Html:
                    // Html text is returned unchanged, with no list prefix, note splitting or
                    // break trimming.
                    return editorText.Text;
                default:
                    // Any other editor type yields an empty string rather than null.
                    return "";
            }
        }
        /// <summary>
        /// Pobiera tekst z zakresu MS Word, z pominięciem przypisów na końcu
        /// </summary>
        /// <param name="wordRange">Zakres tekstu z MS Word</param>
        /// <param name="startRangeOfFootNoteAtTheEnd">out param - pocztek zakresu dla przypisu</param>
        /// <param name="textBeforeFootNote">tekst przed umieszczeniem przypisu dolnego</param>
        /// <param name="textAfterFootNote">tekst po umieszczeniu przypisu dolnego</param>
        /// <param name="textBeforeEndNote">tekst przed umieszczeniem przypisu kocowego</param>
        /// <param name="textAfterEndNote">tekst po umieszczeniu przypisu kocowego</param>
        /// <param name="checkNoteReferences">czy sprawdza odwołania do przypisów</param>
        /// <returns></returns>
        public static string SetText(Word.Range wordRange, out int startRangeOfFootNoteAtTheEnd, string textBeforeFootNote, string textAfterFootNote, string textBeforeEndNote, string textAfterEndNote, bool checkNoteReferences)
        {
            // Zero stays as the out value unless trailing note characters are found and split off.
            startRangeOfFootNoteAtTheEnd = 0;
            string textString = wordRange.Text;
            try
            {
                // Replaces every U+037E in the range with char 59 using Word's Find with
                // wdReplaceAll, so the document content itself is edited, not just the returned
                // string; any COM error here is swallowed and the text is used as it stands.
                if (wordRange.Text.Contains(Char.ConvertFromUtf32(0x37e)))
                {
                    wordRange.Find.Execute(Char.ConvertFromUtf32(0x37e), Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Char.ConvertFromUtf32(59), Word.WdReplace.wdReplaceAll, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }

            }
            catch { }
            // Read again after the replacement so the returned text matches the edited range.
            textString = wordRange.Text;
            string str = CheckLists(wordRange);
            // List paragraphs return here, before note splitting and break trimming, so their text
            // keeps any trailing note characters.
            if (str != null) return str;

            //TEKST
            bool textSplited = false;
            // The character walk below runs only when the range has notes; otherwise just the
            // trailing break is trimmed.
            bool footnotesExists = CheckFootnotes(wordRange, checkNoteReferences);
            if (footnotesExists)
            {
                int i = 0;

                //znak źródłowy będzie zawsze na końcu tekstu (bo tylko w ten sposób przypis możemy dodać)

                for (int c = wordRange.Characters.Count; c > 0; c--)
                {
                    // Walks backwards from the last character. A character counts as note material
                    // when it carries a footnote, an endnote, a NOTEREF field (checked here
                    // whatever checkNoteReferences is), or text found in one of the four marker
                    // strings. Other whitespace is stepped over, and the first other character
                    // ends the walk. Example: "abc ¹\r" skips "\r", sets i at "¹", skips the space
                    // and stops at "c", so the kept text is "abc " with its space.
                    Word.Range charItem = wordRange.Characters[c];
                    bool footnotesExistsInChar = (charItem.Footnotes.Count > 0) || (charItem.Endnotes.Count > 0);
                    if ((!footnotesExistsInChar) && (charItem.Fields.Count > 0))
                    {
                        foreach (Word.Field field in charItem.Fields)
                        {
                            if (field.Type == Word.WdFieldType.wdFieldNoteRef)
                            {
                                footnotesExistsInChar = true;
                                break;
                            }
                        }
                    }
                    if (!footnotesExistsInChar)
                    {
                        if (charItem.Text != null)
                        {
                            if (textBeforeFootNote.Contains(charItem.Text) || textAfterFootNote.Contains(charItem.Text) ||
                                 textBeforeEndNote.Contains(charItem.Text) || textAfterEndNote.Contains(charItem.Text))
                            {
                                footnotesExistsInChar = true;
                            }
                            else if (!String.IsNullOrWhiteSpace(charItem.Text))
                            {
                                break;
                            }
                        }
                    }
                    if (footnotesExistsInChar)
                    {
                        // FormattedText.Start is this character's document position; because the
                        // walk runs backwards, each hit moves i earlier, ending at the first note
                        // character of the trailing run.
                        i = charItem.FormattedText.Start;
                    }                    
                }
                // A note character at document position 0 leaves i at 0, so that case is handled
                // as not split.
                if (i > 0)
                {
                    textSplited = true;
                }

                if (textSplited)
                {
                    // Duplicate gives a separate Range, so SetRange narrows the copy and the
                    // caller's range keeps its bounds; the text runs from the range start up to
                    // the first note character, and i is reported as the split point.
                    Word.Range textRange = wordRange.Duplicate;
                    textRange.SetRange(wordRange.Start, i);
                    textString = textRange.Text;
                    startRangeOfFootNoteAtTheEnd = i;
                }
            }

            if (!textSplited)
            {
                // Only unsplit text is trimmed, since split text already ends before the notes.
                // All trailing \r are removed; failing that, a text ending in char 11 or 12 loses
                // every trailing mix of both, so "abc\v\f\v" becomes "abc".
                if (textString.EndsWith("\r"))
                {
                    textString = textString.TrimEnd('\r');
                }
                else if (textString.EndsWith(((Char)11).ToString()))
                {
                    textString = textString.TrimEnd((Char)11, (Char)12);
                }
                else if (textString.EndsWith(((Char)12).ToString()))
                {
                    textString = textString.TrimEnd((Char)11, (Char)12);
                }
            }
            return textString;
        }
        /// <summary>
        /// Leaves every property at its default, with Text explicitly null.
        /// </summary>
        public EditorRange()
        {
            this.Text = null;
        }

        public static bool RangeIsEmptyText(Word.Range rangeFromWord)
        {
            // A null range counts as empty.
            if (rangeFromWord == null) return true;
            var str = rangeFromWord.Text;
            string s = str;
            // Drops one trailing \r or \v (char 11), so a range holding only a paragraph mark "\r"
            // is empty, while "\r\r" is not.
            if (s.EndsWith("\r"))
            {
                s = str.Substring(0, str.Length - 1);
            }
            else if (s.EndsWith("\v"))
            {
                s = str.Substring(0, str.Length - 1);
            }
            return (rangeFromWord == null || String.IsNullOrEmpty(s));
        }

        public static bool BinaryFileInRange(Word.Range r)
        {
            var binary = false;
            try
            {
                // Returns true at the first content control with LockContents set; no controls, or
                // an error while enumerating them, give false.
                foreach (Word.ContentControl contentCtrl in r.ContentControls)
                {
                    if (contentCtrl.LockContents == true)
                    {
                        return true;
                    }
                }
            }
            catch { }
            return binary;
        }
    }
    [Serializable]
    public class NotesSettings : INotesSettings
    {
        public string FootNoteTextBeforeValue { get; set; }
        public string FootNoteTextAfterValue { get; set; }
        public string EndNoteTextBeforeValue { get; set; }
        public string EndNoteTextAfterValue { get; set; }

        /// <summary>
        /// All four strings are stored as passed, with no null check.
        /// </summary>
        public NotesSettings(string footNTextBefValue, string footNTextAfterValue, string endNTextBefValue, string endNTextAfterValue)
        {
            this.FootNoteTextBeforeValue = footNTextBefValue;
            this.FootNoteTextAfterValue = footNTextAfterValue;
            this.EndNoteTextBeforeValue = endNTextBefValue;
            this.EndNoteTextAfterValue = endNTextAfterValue;
        }
    }
    [Serializable]
    public class Paragraph_LineSpacingRule : IParagraph_LineSpacingRule
    {
        /// <summary>
        /// Numbering starts at 1, so a Type never assigned keeps the value 0, which matches no
        /// named member. The Description attributes hold the display text for each member.
        /// </summary>
        [Serializable]
        public enum SpacingType
        {
            [Description("dokładnie")]
            Exactly = 1,
            [Description("pojedyncze")]
            One = 2,
            [Description("1.5 wiersza")]
            OneAndHalf = 3,
            [Description("podwójne")]
            Two = 4,
            [Description("potrójne")]
            Tree = 5,
            [Description("auto")]
            None = 6
        }

        /// <summary>
        /// Stays 0 unless a constructor that takes a value sets it.
        /// </summary>
        public float ValueInPoints { get; set; }
        public SpacingType Type { get; set; }


        public Paragraph_LineSpacingRule()
        {
            ValueInPoints = 0;
        }

        /// <summary>
        /// Chains to the float constructor for ValueInPoints, then sets Type.
        /// </summary>
        public Paragraph_LineSpacingRule(Paragraph_LineSpacingRule.SpacingType type, float valueInPoints) : this(valueInPoints)
        {
            Type = type;
        }

        public Paragraph_LineSpacingRule(float valueInPoints)
        {
            ValueInPoints = valueInPoints;
        }

        /// <summary>
        /// ValueInPoints keeps its default of 0.
        /// </summary>
        public Paragraph_LineSpacingRule(Paragraph_LineSpacingRule.SpacingType type)
        {
            Type = type;
        }
    }

    [Serializable]
    public class Paragraph_Alignment : IParagraph_Alignment
    {
        /// <summary>
        /// Members are numbered from 0 in declaration order, so left is the enum's default value;
        /// asFormatted and wordAlignment carry no Description attribute.
        /// </summary>
        [Serializable]
        public enum AlignmentType
        {
            [Description("do lewej")]
            left,
            [Description("do środka")]
            center,
            [Description("do prawej")]
            right,
            [Description("")]
            none,
            [Description("wyjustowany")]
            justified,
            asFormatted,
            wordAlignment
        }

        /// <summary>
        /// XmlIgnore leaves WordAlignment out of XML, so after a round trip only Type is kept.
        /// </summary>
        [XmlIgnore]
        public AlignmentType WordAlignment { get; set; }
        public AlignmentType Type { get; set; }
        /// <summary>
        /// Defaults to left, the same value GetAlignment falls back to.
        /// </summary>
        public Paragraph_Alignment()
        {
            this.Type = AlignmentType.left;
        }

        public Paragraph_Alignment(AlignmentType type)
        {
            this.Type = type;
        }
    }
}
