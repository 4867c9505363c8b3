/*
 * Defines what every node of the document tree must provide: flags and strings for error state,
 * numbering and level changes; error data; values and attributes; references to live Word ranges
 * and paragraph text; and formatting such as indents and alignment. Members marked XmlIgnore hold
 * Word objects or working state that is left out when the element is written to XML. The methods
 * turn an element into output: GetDocDisplayValue and GetDocDisplayTextAfterText build lists of
 * ranges, GetElementText combines such lists with a range's text, and GetWordParagraph packs text
 * and formatting into one IWordParagraph for a node.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using Microsoft.Office.Interop.Word;

namespace LegislatorWord.DocTree
{
    public interface IDocumentElement
    {
        #region Tylko w Tag

        #region stringi

        bool MultiSpacesError { get; set; }
        IAttachmentProperties AttachmentProperties { get; set; }
        bool NumberingError { get; set; }
        [XmlIgnore]
        List<IDocElemValue> NumberingErrorPossibleValues { get; set; }
        string DeafultValue { get; set; }
        string ErrorDescription { get; set; }
       /// <summary>
        /// Je?li true, czyszcze wszystkie b??dy skladniowe u rodzic?w jakie wyst?puj?
       /// </summary>
        bool ClearParentSyntacticError { get; set; }
        
        string CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType { get; set; }
        bool FormatParagraph { get; set; }
        string ChangePreviousElemTostructElemSymbol { get; set; }

        string ChangeParentElemTostructElemSymbol { get; set; }

        bool ChangingLevelOnEnter_ClearParagraph { get; set; }//Czy w LawHandler.CreateNextParagraphOnEnter usuwa? dane z akapitu.
        bool ChangeLevelOnEnter { get; set; }
        bool LevelUp { get; set; }
        bool SyntacticError { get; set; }
        bool SyntacticErrorFromRegEx { get; set; }
        bool HasTable { get; set; }//Potrzebne do zapami?tania czy element posiada tabele
        bool StartingNotesExists { get; set; }
        [XmlIgnore]
        string TextInWord { get; set; }

        bool CreatedAsNextEnter { get; set; }//Co oznacza ze element po enterze zosta? stworzony pod wpywem niego
        string ElementText { get; set; }
        bool ExpandedOnTree { get; set; }

        string SpecialStartChar { get; set; }
        bool IsUndefinedElement();
        bool IsParagraphElement();

        #endregion

        #region Enumeratory

        ErrorType ErrorType { get; set; }
        ErrorKind ErrorKind { get; set; }
        IErrorObject Error { get; set; }
        ISpecialEndChar Error_CorrectEndChar { get; set; }
        List<ISpecialEndChar> ErrorEndChars { get; set; }

        #endregion

        #region Klasy


        IDocElemValue RenumberingTreeNewValue { get; set; }
        List<IDocAttribute> Attributes { get; set; }
        [XmlIgnore]
        IStructureElement SyntacticError_CorrectElement { get; set; }
        IDocTableElement Table { get; set; }
        IDocElemValue Value { get; set; }
        IDocElemValue Value2 { get; set; }
        [XmlIgnore]
        IEditorRange Text { get; set; }
        /// <summary>
        /// Read-only, unlike SpecialEndChars, which can be replaced as a whole list.
        /// </summary>
        ISpecialEndChar SpecialEndChar { get; }
        List<ISpecialEndChar> SpecialEndChars { get; set; }
        RegularExpression RegEx { get; set; }
        [XmlIgnore]
        IStructureElement StructureElem { get; set; }
        [XmlIgnore]
        IStructureElement ParentChildStructureElem { get; set; }
        IParagraph_Indent Paragraph_LeftIndent { get; set; }
        IParagraph_Indent Paragraph_FirstLineIndent { get; set; }
        [XmlIgnore]
        Paragraph_Alignment.AlignmentType WordAlignment { get; set; }
        [XmlIgnore]
        IParagraphTextInEditor ParagraphTextInWord { get; set; }
        #endregion

        #endregion

        /// <summary>
        /// Takes the node, the whole tree and the symbols of the main hierarchical renumbering
        /// elements, and returns nothing.
        /// </summary>
        void SetNumberingError(ITreeElem<IDocumentElement> node, List<string> mainHierarchicalRenumberingElems, ITreeElem<IDocumentElement> tree);
        /// <summary>
        /// The longer overload adds notCreateNextOfManyParagraphs. Both return cursorText as an out
        /// value, so each implementation must assign it on every return path.
        /// </summary>
        List<IWordParagraphRange> GetDocDisplayValue(
            bool value2,
            DocumentType docType,
            ITreeElem<IDocumentElement> Tree,
            out string cursorText,
            out bool notCreateNextOfManyParagraphs);

        List<IWordParagraphRange> GetDocDisplayValue(
            bool value2,
            DocumentType docType,
            ITreeElem<IDocumentElement> Tree,
            out string cursorText);

        /// <summary>
        /// Takes no arguments, so it works only from the element's own state; its result has the
        /// type of the textAfterText argument of GetElementText.
        /// </summary>
        List<IWordParagraphRange> GetDocDisplayTextAfterText();

        IWordParagraphRange GetTreeDisplayValue(ITreeElem<IDocumentElement> node);

        /// <summary>
        /// The four overloads differ only in whether onFixingError and firstNodeOfManyParagraphs
        /// are passed; the shorter ones must supply their own values for what is left out.
        /// </summary>
        IWordParagraph GetWordParagraph(
            ITreeElem<IDocumentElement> node,
            ITreeElem<IDocumentElement> Tree,
            DocumentType docType,
            float globalLeftIndent,
            ITreeElem<IDocumentElement> firstNodeOfManyParagraphs);

        IWordParagraph GetWordParagraph(
            ITreeElem<IDocumentElement> node,
            ITreeElem<IDocumentElement> Tree,
            DocumentType docType,
            float globalLeftIndent);

        IWordParagraph GetWordParagraph(
            ITreeElem<IDocumentElement> node,
            ITreeElem<IDocumentElement> Tree,
            DocumentType docType,
            bool onFixingError,
            float globalLeftIndent);

        IWordParagraph GetWordParagraph(
           ITreeElem<IDocumentElement> node,
           ITreeElem<IDocumentElement> Tree,
           DocumentType docType,
           bool onFixingError,
           float globalLeftIndent,
           ITreeElem<IDocumentElement> firstNodeOfManyParagraphs);

        /// <summary>
        /// Hands back both indents through out parameters, which must be assigned before returning;
        /// here docType comes last, unlike in GetWordParagraph.
        /// </summary>
        void GetIndents(
           ITreeElem<IDocumentElement> node,
           ITreeElem<IDocumentElement> Tree,
           out IParagraph_Indent leftIndent,
           out IParagraph_Indent firstLineIndent,
           DocumentType docType);

        /// <summary>
        /// Three forms: with no argument, from a given previous value, or as a list of candidates
        /// following prevValue.
        /// </summary>
        IDocElemValue GetNextValue();
        IDocElemValue GetNextValue(IDocElemValue prevValue);
        List<IDocElemValue> GetNextValues(IDocElemValue prevValue);
        string GetElementText(List<IWordParagraphRange> displValue, string textOfRange, List<IWordParagraphRange> textAfterText);
        /// <summary>
        /// Range resolves to the Word interop Range through the using directive, so both methods
        /// return live Word objects.
        /// </summary>
        Range GetRangeOfText();
        Range GetRangeOfParentText(Microsoft.Office.Interop.Word.Range rangeFromWord);
        void AddAttribute(IDocAttribute attr);
        bool DocumentAttributesExists();
        List<IWordParagraphField> GetFields();
    }
}
