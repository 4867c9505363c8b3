/*
 * Declares only contracts, with no behavior, for a paragraph model that sits between a document
 * tree and Microsoft Word interop objects. IWordParagraph is the hub: it holds lists of
 * IWordParagraphRange pieces, each with its own IRangeFormat. It also holds paragraph-wide font,
 * spacing, IParagraph_Indent and IParagraph_LineSpacingRule settings, field entries and a link to
 * a tree node. Indents nest further, since each IParagraph_Indent holds ITextType_Indent entries
 * that carry their own range lists. IWordSection pairs a Word Section with an int paragraph
 * number, and any order of use is left to the implementing types.
 */
using CommonShared;
using LegislatorWord.DocTree.TreeElem;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    public interface IParagraph_Indent
    {
        Paragraph_Indent.ParagraphIndentType Type
        {
            get;
            set;
        }
        float IdentInPoints
        {
            get;
            set;
        }

        bool Minus
        {
            get;
            set;
        }

        /// <summary>
        /// Get-only, so callers cannot swap the list, but the returned List itself stays mutable;
        /// AddTextTypeIndent is the declared way to append an entry.
        /// </summary>
        List<ITextType_Indent> TextTypeIndents
        {
            get;
        }

        void AddTextTypeIndent(ITextType_Indent t);
    }

    public interface IParagraph_LineSpacingRule
    {
        float ValueInPoints
        {
            get;
            set;
        }
        Paragraph_LineSpacingRule.SpacingType Type
        {
            get;
            set;
        }
    }

    public interface IRangeFormat
    {
        RangeFormat.UpperCaseType UpperCase
        {
            get;
            set;
        }
        /// <summary>
        /// Bold, Italic and SuperScript are int rather than bool, so more than two states can be
        /// carried; the interface itself fixes no allowed values.
        /// </summary>
        int Bold
        {
            get;
            set;
        }
        int Italic
        {
            get;
            set;
        }
        float Spacing
        {
            get;
            set;
        }
        int SuperScript
        {
            get;
            set;
        }

        /// <summary>
        /// The contract does not say whether the copy is deep, so code that edits a clone should
        /// not assume the source format stays untouched.
        /// </summary>
        IRangeFormat Clone();
    }

    public interface ITextType_Indent
    {
        TextType_Indent.TextType Type
        {
            get;
            set;
        }
        bool Minus
        {
            get;
            set;
        }
        List<IWordParagraphRange> WordText
        {
            get;
            set;
        }
        string ElementSymbolOfNewValue
        {
            get;
            set;
        }
        /// <summary>
        /// XmlIgnore here sits on an interface member, and C# does not carry attributes from
        /// interface members to implementing properties, so each implementing class's own
        /// attributes decide its serialization.
        /// </summary>
        [XmlIgnore]
        IStructureElement ElementStructureOfNewValue
        {
            get;
            set;
        }
        /// <summary>
        /// Nested lists: each inner list groups IParagraphElement items and the outer list holds
        /// the groups; the interface assigns no further meaning.
        /// </summary>
        List<List<IParagraphElement>> TextsOfIndent
        {
            get;
            set;
        }
    }

    public interface IWordParagraph
    {
        #region Properties

        string EditorId
        {
            get;
            set;
        }

        bool NotChangeFont
        {
            get;
            set;
        }

        bool FormatAsAttachment
        {
            get;
            set;
        }

        bool FormatUnitError
        {
            get;
            set;
        }

        bool RemoveOrphansAndWidows
        {
            get;
            set;
        }

        WordParagraph.BreakType BreakBefore
        {
            get;
            set;
        }

        bool NotCreateNextEnterOfManyParagraphs
        {
            get;
            set;
        }

        string CursorText
        {
            get;
            set;
        }

        bool AlwaysFormatParagraph
        {
            get;
            set;
        }

        IRangeFormat FormatOfParagraph
        {
            get;
            set;
        }

        bool AddNewLine
        {
            get;
            set;
        }

        [XmlIgnore]
        List<IEditorContentControl> ContentControls
        {
            get;
            set;
        }

        bool HasTable
        {
            get;
            set;
        }

        /// <summary>
        /// Holds a Word interop Table, a COM object reference tied to the Word document it came
        /// from; HasTable is a separate flag, and nothing in the contract keeps the two in step.
        /// </summary>
        Microsoft.Office.Interop.Word.Table WordTable
        {
            get;
            set;
        }

        bool FormatParagraph
        {
            get;
            set;
        }

        string TextToWriteInWord
        {
            get;
            set;
        }

        /// <summary>
        /// NrOnTree and NrInWord are independent ints, so a paragraph's number on the tree and in
        /// Word may differ; the contract does not tie one to the other.
        /// </summary>
        int NrOnTree
        {
            get;
            set;
        }

        int NrInWord
        {
            get;
            set;
        }

        List<IWordParagraphRange> Value
        {
            get;
            set;
        }

        List<IWordParagraphRange> Value2
        {
            get;
            set;
        }

        List<IWordParagraphRange> TextAfterText
        {
            get;
            set;
        }

        IEditorRange Text
        {
            get;
            set;
        }

        IParagraph_Indent LeftIndent
        {
            get;
            set;
        }

        IParagraph_Indent FirstLineIndent
        {
            get;
            set;
        }

        IParagraph_Alignment Alignment
        {
            get;
            set;
        }

        string FontName
        {
            get;
            set;
        }

        float FontSize
        {
            get;
            set;
        }

        [XmlIgnore]
        IParagraphTextInEditor TextFromWord
        {
            get;
            set;
        }

        bool DoNothing
        {
            get;
            set;
        }

        float SpaceBefore
        {
            get;
            set;
        }

        float SpaceAfter
        {
            get;
            set;
        }

        IParagraph_LineSpacingRule LineSpacingRule
        {
            get;
            set;
        }

        bool OnlyFormat
        {
            get;
            set;
        }

        bool LevelChanged
        {
            get;
            set;
        }

        List<IWordParagraphField> Fields
        {
            get;
            set;
        }

        bool NewAttributeCreated
        {
            get;
            set;
        }

        /// <summary>
        /// Ties the paragraph to a node of the generic ITreeElem tree over IDocumentElement.
        /// </summary>
        ITreeElem<IDocumentElement> Node
        {
            get;
            set;
        }

        #endregion
    }

    public interface IWordParagraphRange
    {
        bool AddRangeAtTheEndOfParagraph
        {
            get;
            set;
        }

        bool SetCursorAfterRange
        {
            get;
            set;
        }

        string Text
        {
            get;
            set;
        }

        bool OnlyFormat
        {
            get;
            set;
        }

        IRangeFormat Format
        {
            get;
            set;
        }

        string NewAttributeSymbol
        {
            get;
            set;
        }

        IDocGroupAttribute NewAttribute
        {
            get;
            set;
        }

        /// <summary>
        /// A named method, not an override of object.Equals, so List.Contains, dictionaries and
        /// other Equals-based lookups will not use it unless the implementation also overrides
        /// Equals.
        /// </summary>
        bool Equal(IWordParagraphRange p2);
    }

    public interface IWordParagraphField
    {
        string VariableName
        {
            get;
            set;
        }

        string TextOfField
        {
            get;
            set;
        }

        bool CreateAsUserField
        {
            get;
            set;
        }

        string Title
        {
            get;
            set;
        }

        IDocGroupAttribute Attribute
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Pairs a Word interop Section with AfterParagraphNr; the XmlIgnore on Section applies to the
    /// interface declaration only, as with the other XmlIgnore members above.
    /// </summary>
    public interface IWordSection
    {
        [XmlIgnore]
        Microsoft.Office.Interop.Word.Section Section
        {
            get;
            set;
        }

        int AfterParagraphNr
        {
            get;
            set;
        }
    }
}
