/*
 * Carries what is needed to write one paragraph into Word: text as lists of ranges, editor text,
 * indents, alignment, spacing, font, fields, content controls, a table, and flags for formatting,
 * cursor placement and breaks. Nothing here acts on Word itself; callers fill the object and other
 * code reads it. The parameterless constructor creates Fields, ContentControls and an Alignment of
 * type none, while Value, Value2, TextAfterText and both indents stay null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    [Serializable]
    public class WordParagraph : IWordParagraph
    {
        public enum BreakType { none, sectionBreakNextPage }

        public WordParagraph()
        {
            this.Fields = new List<IWordParagraphField>();
            ContentControls = new List<IEditorContentControl>();
            Alignment = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment(Paragraph_Alignment.AlignmentType.none);
        }

        /// <summary>
        /// Sets the position numbers on the tree and in Word, and the editor text, after the
        /// parameterless constructor has created the lists.
        /// </summary>
        public WordParagraph(IParagraphTextInEditor text, int nrOnTree, int nrInWord)
            : this()
        {
            NrOnTree = nrOnTree;
            TextFromWord = text;
            NrInWord = nrInWord;
        }


        public string EditorId { get; set; }
        public bool NotChangeFont { get; set; }
        public bool FormatAsAttachment { get; set; }

        public bool FormatUnitError { get; set; }

        public bool RemoveOrphansAndWidows { get; set; }
        public BreakType BreakBefore { get; set; }
        public bool NotCreateNextEnterOfManyParagraphs { get; set; }
        public string CursorText { get; set; }
        public bool AlwaysFormatParagraph { get; set; }
        public IRangeFormat FormatOfParagraph { get; set; }
        public bool AddNewLine { get; set; }
        /// <summary>
        /// Content controls and TextFromWord are live editor objects, which XmlSerializer skips.
        /// </summary>
        [XmlIgnore]
        public List<IEditorContentControl> ContentControls { get; set; }
        public bool HasTable { get; set; }
        public Microsoft.Office.Interop.Word.Table WordTable { get; set; }
        public bool FormatParagraph { get; set; }
        public string TextToWriteInWord { get; set; }
        public int NrOnTree { get; set; }
        public int NrInWord { get; set; }


        public List<IWordParagraphRange> Value { get; set; }
        public List<IWordParagraphRange> Value2 { get; set; }
        public List<IWordParagraphRange> TextAfterText { get; set; }
        public IEditorRange Text { get; set; }
        [XmlIgnore]
        public IParagraphTextInEditor TextFromWord { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public IParagraph_Indent LeftIndent { get; set; }
        public IParagraph_Indent FirstLineIndent { get; set; }
        public IParagraph_Alignment Alignment { get; set; }
        public bool DoNothing { get; set; }
        public float SpaceBefore { get; set; }
        public float SpaceAfter { get; set; }
        public IParagraph_LineSpacingRule LineSpacingRule { get; set; }
        public bool OnlyFormat { get; set; }
        public bool LevelChanged { get; set; }
        public List<IWordParagraphField> Fields { get; set; }

        public bool NewAttributeCreated { get; set; }

        public ITreeElem<IDocumentElement> Node { get; set; }
    }
}
