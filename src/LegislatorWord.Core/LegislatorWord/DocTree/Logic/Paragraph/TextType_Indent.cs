/*
 * Describes one part of an indent, chosen by TextType, with a Minus flag and, depending on the
 * type, Word text ranges or the symbol of an element whose new value is used. Each constructor
 * sets only the fields it takes. None of them set TextsOfIndent, so it stays null until assigned,
 * and XML serialization skips ElementStructureOfNewValue.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    [Serializable()]
    public class TextType_Indent : ITextType_Indent
    {
        public List<List<IParagraphElement>> TextsOfIndent { get; set; }

        [Serializable()]
        public enum TextType
        {
            ParentLeftIndent = 1,
            PreviousLeftIndent = 2,
            ElemValue = 3,
            ElemNewValue = 4,
            PreviousValue = 6,
            ParentNewValue = 7,
            NewValueOfElementOfSymbol = 8,
            ParentFirstLineIndent = 9,
            PreviousFirstLineIndent = 10,
            Text = 11,
            ElemStartChar = 12,
            TextAtTheRight = 13,
            ParentRealLeftIndent = 14,
            ParentRealFirstLineIndent = 15,
            MaxTextAtTheRight = 16,
            PreviousRealLeftIndent = 17,
            ParentValue = 18
        }

        public TextType Type { get; set; }
        public bool Minus { get; set; }
        public List<IWordParagraphRange> WordText { get; set; }
        public string ElementSymbolOfNewValue { get; set; }

        [XmlIgnore]
        public IStructureElement ElementStructureOfNewValue { get; set; }

        #region Konstruktory

        public TextType_Indent(TextType type)
        {
            Type = type;       
        }
        /// <summary>
        /// Wraps the string in one WordParagraphRange whose RangeFormat comes from the
        /// parameterless constructor, so bold, italic, superscript and spacing are all -1.
        /// </summary>
        public TextType_Indent(string text) : this(TextType.Text)
        {
            WordParagraphRange range = new WordParagraphRange(text, new RangeFormat());
            WordText = new List<IWordParagraphRange>(new WordParagraphRange[] { range });
        }

        public TextType_Indent(TextType type, bool minus)
        {
            Type = type;
            Minus = minus;
        }

        /// <summary>
        /// Stores the caller's list itself, not a copy, so later edits to that list show here.
        /// </summary>
        public TextType_Indent(TextType type, bool minus, List<IWordParagraphRange> range)
        {
            Type = type;
            Minus = minus;
            WordText = range;
        }

        public TextType_Indent(TextType type, bool minus, string elementSymbolOfNewValue)
        {
            Type = type;
            Minus = minus;
            ElementSymbolOfNewValue = elementSymbolOfNewValue;
        }

        public TextType_Indent(TextType type, string elementSymbolOfNewValue)
        {
            Type = type;
            ElementSymbolOfNewValue = elementSymbolOfNewValue;
        }

        /// <summary>
        /// This constructor and the next one do not set Type, so it stays 0, which matches no
        /// TextType member because the numbering starts at 1.
        /// </summary>
        public TextType_Indent(bool minus, List<IWordParagraphRange> range)
        {
            Minus = minus;
            WordText = range;
        }
        public TextType_Indent(List<IWordParagraphRange> range)
        {
            WordText = range;
        }
        public TextType_Indent(TextType type, List<IWordParagraphRange> range)
        {
            WordText = range;
            Type = type;
        }

        #endregion
    }
}
