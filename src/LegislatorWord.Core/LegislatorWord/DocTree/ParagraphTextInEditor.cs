/*
 * Gives one view of a paragraph's text whether it lives in a Word document as a Range or in HTML
 * as an XElement. The EditorType set by the constructor drives every member. Each one switches on
 * Type: it reads the Word range for MSWord and returns the captured text or fixed defaults for
 * Html. Word-backed members return neutral values when the range is null.
 * GetContentControlsOfEditorText wraps each Word content control in an EditorContentControl, while
 * HTML yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Serialization;
using LegislatorWord.DocTree.Logic.Paragraph;
using Microsoft.Office.Interop.Word;
using Paragraph = Microsoft.Office.Interop.Word.Paragraph;

namespace LegislatorWord.DocTree
{
    public class ParagraphTextInEditor : IParagraphTextInEditor
    {
        /// <summary>
        /// EditorContentControl also uses this nested enum through a using static import.
        /// </summary>
        public enum EditorType
        {
            MSWord,
            Html
        }

        /// <summary>
        /// Captured once from the element's Value when constructed, so later edits to
        /// ParagraphTextInHTML are not reflected in Text.
        /// </summary>
        private string htmlText = "";

        /// <summary>
        /// The Word range and XML objects are excluded from XML serialization. This list starts
        /// empty and is separate from the fresh list built by GetContentControlsOfEditorText.
        /// </summary>
        [XmlIgnore]
        public List<IEditorContentControl> ContentControls { get; set; }
        [XmlIgnore]
        public Range ParagraphTextInWord { get; set; }
        [XmlIgnore]
        public XElement ParagraphTextInHTML { get; set; }
        public EditorType Type { get; set; }
        /// <summary>
        /// For MSWord this is the range's raw text, which may end in a paragraph mark. It is null
        /// when there is no range, and for Html it is the captured text.
        /// </summary>
        public String Text
        {
            get
            {
                switch (Type)
                {
                    case EditorType.MSWord:
                        if (ParagraphTextInWord != null)
                        {
                            return ParagraphTextInWord.Text;
                        }
                        return null;
                    case EditorType.Html:
                        return htmlText;
                    default:
                        return null;
                }
            }
        }
        public Boolean BinaryFile
        {
            get
            {
                switch (Type)
                {
                    case EditorType.MSWord:
                        // Short-circuit evaluation keeps a null range from reaching
                        // EditorRange.BinaryFileInRange.
                        return ParagraphTextInWord != null && EditorRange.BinaryFileInRange(ParagraphTextInWord);
                    case EditorType.Html:
                        return false;
                    default:
                        return false;
                }
            }
        }
        public Boolean HasImages
        {
            get
            {
                switch (Type)
                {
                    case EditorType.MSWord:
                        return ParagraphTextInWord != null && ParagraphTextInWord.InlineShapes.Count > 0;
                    case EditorType.Html:
                        return false;
                    default:
                        return false;
                }
            }
        }
        /// <summary>
        /// HTML text is always reported as left-aligned, while a Word paragraph with no range
        /// reports none.
        /// </summary>
        public Paragraph_Alignment.AlignmentType AlignmentInEditor
        {
            get
            {
                switch (Type)
                {
                    case EditorType.MSWord:
                        if (ParagraphTextInWord != null)
                        {
                            return EditorRange.GetAlignment(ParagraphTextInWord);
                        }
                        return Paragraph_Alignment.AlignmentType.none;
                    case EditorType.Html:
                        return Paragraph_Alignment.AlignmentType.left;
                    default:
                        return Paragraph_Alignment.AlignmentType.none;
                }
            }
        }
        public float LeftIndent
        {
            get
            {
                switch (Type)
                {
                    case EditorType.MSWord:
                        if (ParagraphTextInWord != null)
                        {
                            // The indent comes only from the first paragraph of the range, so
                            // later paragraphs in a multi-paragraph range are ignored; Word
                            // reports it in points.
                            return ParagraphTextInWord.Paragraphs.First.LeftIndent;
                        }
                        return 0;
                    case EditorType.Html:
                        return 0;
                    default:
                        return 0;
                }
            }
        }
        public float FirstLineIndent
        {
            get
            {
                switch (Type)
                {
                    case EditorType.MSWord:
                        if (ParagraphTextInWord != null)
                        {
                            return ParagraphTextInWord.Paragraphs.First.FirstLineIndent;
                        }
                        return 0;
                    case EditorType.Html:
                        return 0;
                    default:
                        return 0;
                }
            }
        }
        public Boolean EmptyText
        {
            get
            {
                switch (Type)
                {
                    case EditorType.MSWord:
                        if (ParagraphTextInWord != null)
                        {
                            string s = ParagraphTextInWord.Text;
                            string sect = s;
                            if (sect.EndsWith("\r"))
                            {
                                sect = s.Substring(0, s.Length - 1);
                            }
                            else if (sect.EndsWith("\u000B"))
                            {
                                sect = s.Substring(0, s.Length - 1);
                            }

                            return ParagraphTextInWord == null || (string.IsNullOrEmpty(sect));
                        }
                        // A missing Word range counts as empty.
                        return true;
                    case EditorType.Html:
                        return string.IsNullOrEmpty(Text);
                    default:
                        return false;
                }
            }
        }
        /// <summary>
        /// True when any content control in the range is locked and has a tag starting with
        /// "zal_bin", compared after lowercasing. Unlocked controls and null tags never match.
        /// </summary>
        public Boolean BinaryAttachment
        {
            get
            {
                switch (Type)
                {
                    case EditorType.MSWord:
                        if (ParagraphTextInWord != null)
                        {
                            foreach (ContentControl cContr in ParagraphTextInWord.ContentControls)
                            {
                                if (cContr.LockContents)
                                {
                                    string tag = cContr.Tag?.ToLower();
                                    if (tag != null && tag.StartsWith("zal_bin"))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                        return false;
                    case EditorType.Html:
                        return false;
                    default:
                        return false;
                }
            }
        }
        public Boolean WordListsParagraphs
        {
            get
            {
                switch (Type)
                {
                    case EditorType.MSWord:
                        // True when the range contains at least one paragraph formatted as a Word
                        // list item.
                        return ParagraphTextInWord != null && ParagraphTextInWord.ListParagraphs.Count > 0;
                    case EditorType.Html:
                        return false;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// With only a type, the range and HTML stay null, so the Word-backed members return their
        /// defaults.
        /// </summary>
        public ParagraphTextInEditor(EditorType type)
        {
            Type = type;
            ContentControls = new List<IEditorContentControl>();
        }

        public ParagraphTextInEditor(Range rangeInWord) : this(EditorType.MSWord)
        {
            ParagraphTextInWord = rangeInWord;
        }
        /// <summary>
        /// The html element must not be null. Its Value joins the text of all descendant text
        /// nodes, dropping the markup.
        /// </summary>
        public ParagraphTextInEditor(XElement html) : this(EditorType.Html)
        {
            htmlText = html.Value;
            ParagraphTextInHTML = html;
        }

        /// <summary>
        /// Offsets are relative to the start of the range. With the range starting at 100, start 2
        /// and length 3 select 102 to 105. The range is duplicated first so SetRange does not move
        /// ParagraphTextInWord. For Html, String.Substring throws when start plus length passes the
        /// text's end.
        /// </summary>
        public String GetSubstring(int start, int lengthOfText)
        {
            switch (Type)
            {
                case EditorType.MSWord:
                    Range r = ParagraphTextInWord.Duplicate;
                    r.SetRange(ParagraphTextInWord.Start + start, ParagraphTextInWord.Start + start+ lengthOfText);
                    return r.Text;
                case EditorType.Html:
                    return Text.Substring(start, lengthOfText);
                default:
                    return "";
            }
        }

        /// <summary>
        /// A new list is built on every call.
        /// </summary>
        public List<IEditorContentControl> GetContentControlsOfEditorText()
        {
            switch (Type)
            {
                case EditorType.MSWord:
                    return GetWordContentControls();
                case EditorType.Html:
                    return GetHtmlContentControls();
                default:
                    return new List<IEditorContentControl>();
            }
        }

        private List<IEditorContentControl> GetHtmlContentControls()
        {
            return new List<IEditorContentControl>();
        }

        /// <summary>
        /// Returns an empty list when there is no range; otherwise it wraps each control found in
        /// the range.
        /// </summary>
        private List<IEditorContentControl> GetWordContentControls()
        {
            List<IEditorContentControl> list = new List<IEditorContentControl>();
            if (ParagraphTextInWord != null)
            {
                foreach (ContentControl cc in ParagraphTextInWord.ContentControls)
                {
                    list.Add(new EditorContentControl(cc));
                }
            }
            return list;
        }
    }
}
