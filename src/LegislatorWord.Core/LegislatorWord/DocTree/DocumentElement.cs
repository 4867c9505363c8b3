/*
 * Holds one node of a document outline (its structure type, number value, text range, attributes
 * and error flags) and turns it into formatting data for Word. GetWordParagraph drives rendering.
 * It calls GetDocDisplayValue for Value and for Value2, then GetDocDisplayTextAfterText; these
 * expand structure templates through GetWordParagraphRange and GetValueOfParagraphElementType.
 * SetIndent then picks indents with GetIndents and ConditionFulfilled, and SetWordIndent may call
 * GetWordParagraph again on the parent or previous node. SetNumberingError separately checks the
 * number against GetNextValues or GetNextValue. Rendering writes back Value, Value2,
 * WordAlignment, FormatParagraph and the indents, so the order of calls changes later results.
 */
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.DocTree.Utils;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using static LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType;

namespace LegislatorWord.DocTree
{
    [Serializable]
    public class DocumentElement : IDocumentElement
    {
        #region ERROR NUMBERING

        /// <summary>
        /// Filled only by SetNumberingError with the numbers accepted at this position, and
        /// replaced by a new list on each call. SetNumberingError also reads element [0] of the
        /// list held by a previous zalacznik element. XmlIgnore keeps it out of the serialized
        /// form, so it must be rebuilt after loading.
        /// </summary>
        [XmlIgnore]
        public List<IDocElemValue> NumberingErrorPossibleValues { get; set; }

        public IAttachmentProperties AttachmentProperties { get; set; }

        /// <summary>
        /// Set by SetNumberingError. It is false after every early return there, and true only when
        /// the value matches none of the accepted numbers. A following zalacznik element reads this
        /// flag from the one before it to choose its own expected number.
        /// </summary>
        public bool NumberingError { get; set; }

        public bool MultiSpacesError { get; set; }

        #endregion ERROR NUMBERING

        #region Word Paragraph Parameters - TEMP Values

        /// <summary>
        /// GetWordParagraph copies this from the previous sibling of the same main base type and
        /// then writes the resulting alignment back onto the node. One alignment therefore passes
        /// down a whole run of such paragraphs, one call at a time.
        /// </summary>
        [XmlIgnore]
        public Paragraph_Alignment.AlignmentType WordAlignment { get; set; }
        /// <summary>
        /// Read by two template parts. defaultValueIfValueNotExists shows it when Value is empty
        /// and this is not null or empty. newAttributeIfDeafultValueIsEmpty adds its attribute
        /// range only when both Value and this are blank.
        /// </summary>
        [XmlIgnore]
        public string DeafultValue { get; set; }

        #endregion Word Paragraph Parameters - TEMP Values

        #region Error Parameters

        /// <summary>
        /// The structure-element constructors start this as an empty list. Any entry suppresses
        /// both the structure's after-text ranges and the special end character in
        /// GetDocDisplayTextAfterText.
        /// </summary>
        [XmlIgnore]
        public List<ISpecialEndChar> ErrorEndChars { get; set; }
        public ISpecialEndChar Error_CorrectEndChar { get; set; }
        public string ErrorDescription { get; set; }
        /// <summary>
        /// The structure-element constructors set this to ErrorType.structure; the parameterless
        /// constructor leaves the enum default.
        /// </summary>
        public ErrorType ErrorType { get; set; }
        public ErrorKind ErrorKind { get; set; }

        #endregion Error Parameters

        [XmlIgnore]
        public bool ClearParentSyntacticError { get; set; }
        public string CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType { get; set; }
        /// <summary>
        /// GetTreeDisplayValue reads only its Type: a punctuation error stops EndTextOnTree from
        /// being added to the tree label.
        /// </summary>
        public IErrorObject Error { get; set; }
        /// <summary>
        /// A request that makes GetWordParagraph format the paragraph even when the structure is
        /// marked WithoutFormatting. It holds for a single GetWordParagraph call.
        /// </summary>
        public bool FormatParagraph { get; set; }
        public string ChangePreviousElemTostructElemSymbol { get; set; }
        public string ChangeParentElemTostructElemSymbol { get; set; }
        /// <summary>
        /// Filled in the structure-element constructor from the structure's nullable setting, with
        /// a fallback to the main base element's setting when LevelUp is false. Convert.ToBoolean
        /// turns a missing value into false.
        /// </summary>
        public bool ChangingLevelOnEnter_ClearParagraph { get; set; }
        [XmlIgnore]
        public IDocElemValue RenumberingTreeNewValue { get; set; }

        /// <summary>
        /// Copied from the structure in the constructor; when false there, it and
        /// ChangeLevelOnEnter are taken from the main base element instead.
        /// </summary>
        public bool LevelUp { get; set; }

        public bool ChangeLevelOnEnter { get; set; }

        /// <summary>
        /// Backing list for Attributes. It is created empty, so AddAttribute, GetFields,
        /// DocumentAttributesExists and GetAttributeValue can iterate it at once. The Attributes
        /// setter and the list constructor replace it, so callers must not pass null there.
        /// </summary>
        private List<IDocAttribute> attributes = new List<IDocAttribute>();

        [XmlIgnore]
        public List<IDocAttribute> Attributes
        {
            get
            {
                return this.attributes;
            }
            set
            {
                this.attributes = value;
            }
        }

        [XmlIgnore]
        public IDocTableElement Table { get; set; }

        public bool HasTable { get; set; }

        /// <summary>
        /// When true, the charactersIfStartingNotesNotExists template part shows nothing.
        /// </summary>
        public bool StartingNotesExists { get; set; }

        /// <summary>
        /// Raw paragraph text used only for the first30characters preview on the tree; a null value
        /// gives the empty-line label there.
        /// </summary>
        [XmlIgnore]
        public string TextInWord { get; set; }

        /// <summary>
        /// Marks a paragraph made by pressing Enter. GetWordParagraph uses it to format the
        /// paragraph despite syntax errors, to satisfy FormattingOnlyIfCreatedAsNextEnter, and to
        /// request an added new line when the structure allows it.
        /// </summary>
        public bool CreatedAsNextEnter { get; set; }

        #region Doc Element Structure Parameters

        /// <summary>
        /// The type definition that drives numbering, templates, indents and formatting. Most
        /// methods here dereference it without a check. GetTreeDisplayValue returns null, and
        /// IsUndefinedElement and IsParagraphElement return false, when it is missing.
        /// </summary>
        [XmlIgnore]
        public IStructureElement StructureElem { get; set; }
        /// <summary>
        /// Together with SyntacticErrorFromRegEx, it can make GetWordParagraph leave this
        /// paragraph, or its children, unformatted when their structure asks for that.
        /// </summary>
        public bool SyntacticError { get; set; }
        [XmlIgnore]
        public IStructureElement SyntacticError_CorrectElement { get; set; }
        /// <summary>
        /// Also makes the elemDisplaySymbol part show the base element's symbol, and makes
        /// GetDocDisplayTextAfterText drop the structure's after-text ranges and with them the end
        /// character.
        /// </summary>
        public bool SyntacticErrorFromRegEx { get; set; }
        /// <summary>
        /// When set, it replaces StructureElem as the source of the display templates and of the
        /// elemEndChar text. GetRangeOfText and SetNumberingError compare StructureElem's symbol
        /// with its parent-side and child-side symbols to tell which half this element is.
        /// </summary>
        [XmlIgnore]
        public IStructureElement ParentChildStructureElem { get; set; }
        /// <summary>
        /// The element's number. Its Prim part is rendered as a separate superscript range.
        /// SetNumberingError compares its text after removing dots and closing brackets.
        /// </summary>
        public IDocElemValue Value { get; set; }
        /// <summary>
        /// Paragraph text plus offsets into the Word paragraph. The structure-element constructor
        /// sets an empty EditorRange, but the overloads taking text replace it, and SetWordIndent
        /// passes null there, so readers must still allow for null.
        /// </summary>
        [XmlIgnore]
        public IEditorRange Text { get; set; }
        /// <summary>
        /// A second value shown by the elemValue2, elemParentValue and elemChildValue parts.
        /// Rendering the nextAttachmentNrIfValueNotExists part can overwrite it.
        /// </summary>
        public IDocElemValue Value2 { get; set; }

        #endregion Doc Element Structure Parameters

        #region Doc Element Word Parameters

        /// <summary>
        /// Wrapper around the paragraph in Word. GetRangeOfText needs it to be non-null, while the
        /// binary-file and alignment checks swallow the exception when it is missing.
        /// </summary>
        [XmlIgnore]
        public IParagraphTextInEditor ParagraphTextInWord { get; set; }

        [XmlIgnore]
        public string ElementText { get; set; }

        #endregion Doc Element Word Parameters

        [XmlIgnore]
        public bool ExpandedOnTree { get; set; }

        /// <summary>
        /// Written by SetIndent as a fresh object on each call that finds a definition. Child and
        /// following paragraphs read it in SetWordIndent, and some indent kinds recompute it
        /// through GetWordParagraph while it is still null.
        /// </summary>
        [XmlIgnore]
        public IParagraph_Indent Paragraph_LeftIndent { get; set; }

        /// <summary>
        /// Same life cycle as Paragraph_LeftIndent. GetWordParagraph replaces only the result's
        /// copy with a new indent for centred paragraphs and for the par_pusty and art_pusty types.
        /// </summary>
        [XmlIgnore]
        public IParagraph_Indent Paragraph_FirstLineIndent { get; set; }

        #region Special Chars

        /// <summary>
        /// Only the first entry counts as the element's end character. It is null when the list is
        /// null or empty, and callers test for that before appending it.
        /// </summary>
        [XmlIgnore]
        public ISpecialEndChar SpecialEndChar
        {
            get
            {
                if (SpecialEndChars != null && SpecialEndChars.Count > 0)
                {
                    return SpecialEndChars[0];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Starts empty in the structure-element constructor and stays null with the parameterless
        /// one.
        /// </summary>
        [XmlIgnore]
        public List<ISpecialEndChar> SpecialEndChars { get; set; }

        /// <summary>
        /// A non-empty value puts this text in front of the main display value. It also excludes
        /// this node and every node beneath it from numbering checks, and satisfies the
        /// hasStartChar_Or_HasParentWithStartChar condition for descendants.
        /// </summary>
        public string SpecialStartChar { get; set; }

        #endregion Special Chars

        [XmlIgnore]
        public RegularExpression RegEx { get; set; }

        #region CONSTRUCTORS

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. This one sets only
        /// NumberingErrorPossibleValues, so SpecialEndChars, ErrorEndChars, Text and StructureElem
        /// stay null until they are assigned.
        /// </summary>
        public DocumentElement()
        {
            this.NumberingErrorPossibleValues = new List<IDocElemValue>();
        }

        /// <summary>
        /// Copies the level behaviour from the structure element. Example: sElem.LevelUp false with
        /// its clear setting null, and a main base with LevelUp true, ChangeLevelOnEnter true and a
        /// clear setting of true. The result is LevelUp true, ChangeLevelOnEnter true and
        /// ChangingLevelOnEnter_ClearParagraph true, all taken from the main base.
        /// </summary>
        public DocumentElement(IStructureElement sElem) : this()
        {
            this.StructureElem = sElem;
            this.SpecialStartChar = null;
            this.SpecialEndChars = new List<ISpecialEndChar>();
            this.Text = new EditorRange();

            this.LevelUp = sElem.LevelUp;
            this.ChangeLevelOnEnter = sElem.ChangeLevelOnEnter;
            // The raw setting is kept so the fallback below can tell a missing value from an
            // explicit false.
            var sElemClear = sElem.ChangingLevelOnEnter_ClearParagraph;
            if (sElem.ChangingLevelOnEnter_ClearParagraph != null)
            {
                this.ChangingLevelOnEnter_ClearParagraph = Convert.ToBoolean(sElem.ChangingLevelOnEnter_ClearParagraph);
            }
            // A LevelUp of true on the element itself keeps its own ChangeLevelOnEnter. Only a
            // false one triggers the fallback, which also overwrites the values set just above.
            if (!this.LevelUp && sElem.MainBaseStructureElem != null)
            {
                this.LevelUp = sElem.MainBaseStructureElem.LevelUp;
                this.ChangeLevelOnEnter = sElem.MainBaseStructureElem.ChangeLevelOnEnter;
                // The element's own clear setting still wins when present; only a missing one is
                // taken from the main base.
                this.ChangingLevelOnEnter_ClearParagraph = sElemClear == null ?
                    Convert.ToBoolean(sElem.MainBaseStructureElem.ChangingLevelOnEnter_ClearParagraph) :
                    Convert.ToBoolean(sElem.ChangingLevelOnEnter_ClearParagraph);
            }

            this.ErrorEndChars = new List<ISpecialEndChar>();
            this.Error_CorrectEndChar = null;
            this.ErrorType = ErrorType.structure;
        }

        public DocumentElement(IStructureElement sElem, string value, IEditorRange text) : this(sElem)
        {
            this.Value = new DocElemValue(value);
            this.Text = text;
        }

        public DocumentElement(IStructureElement sElem, IDocElemValue value, IEditorRange text) : this(sElem)
        {
            this.Value = value;
            this.Text = text;
        }

        public DocumentElement(IStructureElement sElem, string value) : this(sElem)
        {
            this.Value = new DocElemValue(value);
        }

        public DocumentElement(IStructureElement sElem, IDocElemValue value) : this(sElem)
        {
            this.Value = value;
        }

        /// <summary>
        /// Uses the given list as the attribute store instead of the empty default, so AddAttribute
        /// later appends to the caller's list.
        /// </summary>
        public DocumentElement(IStructureElement sElem, List<IDocAttribute> attributes) : this(sElem)
        {
            this.attributes = attributes;
        }

        #endregion CONSTRUCTORS

        public void AddAttribute(IDocAttribute attr)
        {
            this.attributes.Add(attr);
        }

        /// <summary>
        /// Continues from this element's own Value. A null Value gives the structure's starting
        /// value for numbered types and null for unnumbered ones.
        /// </summary>
        public IDocElemValue GetNextValue()
        {
            return GetNextValue(this.Value);
        }

        /// <summary>
        /// Returns every value that may follow prevValue. Only the two letter-suffixed numbering
        /// types give more than one; every other numbering type returns an empty list. A null
        /// previous value yields the type's starting value.
        /// </summary>
        public List<IDocElemValue> GetNextValues(IDocElemValue prevValue)
        {
            List<IDocElemValue> ret = new List<IDocElemValue>();
            // The resolved numbering type. It may be replaced twice below: first for unnumbered
            // elements, then for variants of another base symbol.
            var numberingType = this.StructureElem.NumberingType;
            // An unnumbered element takes its numbering type from its main base element, so
            // derived variants are numbered like their base.
            if (numberingType == StructureElement.NumberingTypes.BrakNumerowania && this.StructureElem.MainBaseStructureElem != null)
            {
                numberingType = this.StructureElem.MainBaseStructureElem.NumberingType;
            }
            if (numberingType != StructureElement.NumberingTypes.BrakNumerowania)
            {
                // Variants whose main base symbol differs from their own symbol always use the
                // base's numbering type.
                if (this.StructureElem.GetMainBaseElementSymbol() != this.StructureElem.Symbol)
                {
                    numberingType = this.StructureElem.MainBaseStructureElem.NumberingType;
                }
                var tempPrevValue = prevValue;
                // No earlier number means this is the first one, so the result holds only the
                // starting value and skips all stripping.
                if (tempPrevValue == null)
                {
                    var newVal = this.StructureElem.GetNewValue();
                    ret.Add(newVal);
                    return ret;
                }
                var prevVal = prevValue.Value;
                // Trailing "." and ")" are removed so the next-value helpers see only the bare
                // number, for example "4a)" becomes "4a".
                prevVal = prevVal.Trim().Replace(".", "");
                prevVal = prevVal.Trim().Replace(")", "");
                // The stripped text goes into a fresh DocElemValue, so the caller's value object
                // is left unchanged.
                var newValue = new DocElemValue(prevVal);
                // The prime is carried over, so the helpers see a primed number as primed, not as
                // a plain one.
                if (prevValue.Prim != null)
                {
                    newValue.Prim = prevValue.Prim;
                }
                // Only the two digit+letter types are handled. Every other type falls through with
                // ret empty, and SetNumberingError then falls back to GetNextValue for a single
                // expected number.
                switch (numberingType)
                {
                    case StructureElement.NumberingTypes.CyfraArabskaLitera:

                        return DocTreeUtils.NextValuesOfDigitLetter(newValue);

                    case StructureElement.NumberingTypes.CyfraRzymskaLitera:

                        return DocTreeUtils.NextValuesOfRomanDigitLetter(newValue);

                    default:
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the single value that follows prevValue under this element's numbering type, or
        /// null for unnumbered elements. Unlike GetNextValues, the previous value is passed on
        /// unstripped.
        /// </summary>
        public IDocElemValue GetNextValue(IDocElemValue prevValue)
        {
            var numberingType = this.StructureElem.NumberingType;
            if (numberingType == StructureElement.NumberingTypes.BrakNumerowania && this.StructureElem.MainBaseStructureElem != null)
            {
                numberingType = this.StructureElem.MainBaseStructureElem.NumberingType;
            }
            if (numberingType != StructureElement.NumberingTypes.BrakNumerowania)
            {
                if (this.StructureElem.GetMainBaseElementSymbol() != this.StructureElem.Symbol)
                {
                    numberingType = this.StructureElem.MainBaseStructureElem.NumberingType;
                }
                var tempPrevValue = prevValue;
                // A null previous value yields the starting value, as in GetNextValues but without
                // wrapping it in a list.
                if (tempPrevValue == null)
                {
                    return this.StructureElem.GetNewValue();
                }
                // Unlike GetNextValues, every numbered type is handled here. Litera and
                // WielkaLitera share NextValueOfLetter and differ only in its boolean argument.
                switch (numberingType)
                {
                    case StructureElement.NumberingTypes.CyfraArabskaLitera:

                        return DocTreeUtils.NextValueOfDigitLetter(tempPrevValue);

                    case StructureElement.NumberingTypes.Litera:

                        return DocTreeUtils.NextValueOfLetter(tempPrevValue, false);

                    case StructureElement.NumberingTypes.CyfraArabska:

                        return DocTreeUtils.NextValueOfDigit(tempPrevValue);

                    case StructureElement.NumberingTypes.CyfraRzymska:

                        return DocTreeUtils.NextValueOfRomanDigit(tempPrevValue);

                    case StructureElement.NumberingTypes.CyfraRzymskaLitera:

                        return DocTreeUtils.NextValueOfRomanDigitLetter(tempPrevValue);

                    case StructureElement.NumberingTypes.WielkaLitera:

                        return DocTreeUtils.NextValueOfLetter(tempPrevValue, true);

                    default:
                        break;
                }
            }
            // Null for unnumbered types and for types without a case above, such as Kolejnosc.
            return null;
        }

        /// <summary>
        /// Convenience overload that discards the flag about creating the next of many paragraphs.
        /// </summary>
        public List<IWordParagraphRange> GetDocDisplayValue(bool value2, DocumentType docType, ITreeElem<IDocumentElement> Tree, out string cursorText)
        {
            bool notCreateNextOfManyParagraphs;
            return GetDocDisplayValue(value2, docType, Tree, out cursorText, out notCreateNextOfManyParagraphs);
        }

        /// <summary>
        /// Builds the formatted ranges shown before the paragraph text (number, symbol and so on),
        /// from the parent/child structure when there is one. notCreateNextOfManyParagraphs is set
        /// when a part marked for it produced no text.
        /// </summary>
        public List<IWordParagraphRange> GetDocDisplayValue(bool value2, DocumentType docType, ITreeElem<IDocumentElement> Tree, out string cursorText, out bool notCreateNextOfManyParagraphs)
        {
            // A parent/child structure, when present, supplies the template instead of the
            // element's own structure.
            IStructureElement sElem = null;
            if (this.ParentChildStructureElem != null)
            {
                sElem = this.ParentChildStructureElem;
            }
            else
            {
                sElem = this.StructureElem;
            }

            // value2 selects the second template. It is expanded the same way, but it never gets
            // the special start character.
            List<IParagraphRange> ranges = value2 ? sElem.GetDocDisplayValue2() : sElem.GetDocDisplayValue();
            List<IWordParagraphRange> wordRanges = GetWordParagraphRange(this, ranges, docType, Tree, out cursorText, out notCreateNextOfManyParagraphs);

            IWordParagraphRange wRangeStart = null;
            IWordParagraphRange wRangeEnd = null;
            if (wordRanges != null)
            {
                if (!value2)
                {
                    // Start and end are taken only from a non-empty list. A template producing
                    // nothing, or a first range with null text, therefore also drops the start
                    // character.
                    if (wordRanges.Count > 0)
                    {
                        wRangeStart = wordRanges[0];
                        wRangeEnd = wordRanges[wordRanges.Count - 1];
                    }
                    // The special start character is put in front only for the main display value,
                    // not for Value2.
                    if (wRangeStart != null && wRangeStart.Text != null && !value2 && !string.IsNullOrEmpty(this.SpecialStartChar))
                    {
                        // The start character gets a new default RangeFormat, not the format of
                        // the range that follows it.
                        IWordParagraphRange wrange = new WordParagraphRange(this.SpecialStartChar, new RangeFormat());

                        wordRanges.Insert(0, wrange);
                    }
                }

                if (wordRanges != null)
                {
                    // Each range's format is changed in place. GetWordParagraphRange clones every
                    // template format, so this change does not reach the structure's shared
                    // template.
                    foreach (var wrange in wordRanges)
                    {
                        var format = wrange.Format;
                        // A SuperScript of -1 means "not set"; it is turned into 0 so the word
                        // processor explicitly switches superscript off rather than keeping the
                        // neighbouring format.
                        if (format != null && format.SuperScript == -1)
                        {
                            format.SuperScript = 0;
                        }
                    }
                }

                return wordRanges;
            }
            else
            {
                return new List<IWordParagraphRange>();
            }
        }

        /// <summary>
        /// Joins neighbouring ranges with equal settings by appending text to the earlier range,
        /// which changes that range in place. Format is compared by reference, so only ranges
        /// sharing one format object are joined. A range carrying a new attribute is never
        /// extended.
        /// </summary>
        private List<IWordParagraphRange> MergeRangesWithTheSameFormat(List<IWordParagraphRange> ranges1)
        {
            List<IWordParagraphRange> ranges = new List<IWordParagraphRange>();
            IWordParagraphRange prevRange = null;
            foreach (IWordParagraphRange range in ranges1)
            {
                if (prevRange is null)
                {
                    ranges.Add(range);
                    prevRange = range;
                }
                else
                {
                    if (prevRange.Format == range.Format
                        && prevRange.AddRangeAtTheEndOfParagraph == range.AddRangeAtTheEndOfParagraph
                        && prevRange.NewAttribute == null
                        && string.IsNullOrEmpty(prevRange.NewAttributeSymbol)
                        && prevRange.OnlyFormat == range.OnlyFormat
                        && prevRange.SetCursorAfterRange == range.SetCursorAfterRange
                        )
                    {
                        prevRange.Text += range.Text;
                    }
                    else
                    {
                        ranges.Add(range);
                        prevRange = range;
                    }
                }
            }
            return ranges;
        }

        /// <summary>
        /// Builds the ranges placed after the paragraph text and appends the special end character
        /// to the last one. Nothing is produced for empty text, and the structure part is left out
        /// while there is a regex syntax error or a wrong end character.
        /// </summary>
        public List<IWordParagraphRange> GetDocDisplayTextAfterText()
        {
            IStructureElement sElem = null;
            var wordRanges = new List<IWordParagraphRange>();
            // Text is read without a null check, so this method needs a non-null Text.
            var txt = this.Text;
            if (this.ParentChildStructureElem != null)
            {
                sElem = this.ParentChildStructureElem;
            }
            else
            {
                sElem = this.StructureElem;
            }
            // Empty text returns an empty list, not null, so the caller can always store the
            // result directly.
            if (!txt.IsEmptyText)
            {
                if (!this.SyntacticErrorFromRegEx && this.ErrorEndChars.Count == 0)
                {
                    List<IParagraphRange> ranges = sElem.GetDocDisplayTextAfterText();
                    string cursorText;
                    bool notCreateNextOfManyParagraphs;
                    // A null document type drops parts limited to listed document types or to a
                    // document type attribute. A null tree drops the attribute-lookup parts, so
                    // those never appear after the text.
                    wordRanges = GetWordParagraphRange(this, ranges, null, null, out cursorText, out notCreateNextOfManyParagraphs);
                }

                IWordParagraphRange wRangeEnd = null;
                if (wordRanges != null)
                {
                    if (wordRanges.Count > 0)
                    {
                        wRangeEnd = wordRanges[wordRanges.Count - 1];
                    }

                    // The end character goes onto the last range only. When the template produced
                    // nothing, or was skipped because of a regex syntax error, no range exists and
                    // the end character is lost as well. Example: last range ")" with end
                    // character "." becomes ").".
                    if (wRangeEnd != null)
                    {
                        var text = wRangeEnd.Text;
                        if (wRangeEnd.Text == null)
                        {
                            text = "";
                        }
                        // Appending null to a string adds nothing, so with no end character or
                        // with end-character errors the text stays as it was.
                        wRangeEnd.Text = text + (this.SpecialEndChar != null && this.ErrorEndChars.Count == 0 ? this.SpecialEndChar.EndChar : null);
                    }
                }
            }
            return wordRanges;
        }

        /// <summary>
        /// True for null, empty or whitespace-only input such as "  ".
        /// </summary>
        public bool IsEmptyText(string text)
        {
            return string.IsNullOrEmpty(text) || string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// Builds the single label shown in the outline tree. The content of an empty article or
        /// paragraph, or of a legal basis, gets a fixed Polish label, and EndTextOnTree is added
        /// only when the paragraph has text and no punctuation error.
        /// </summary>
        public IWordParagraphRange GetTreeDisplayValue(ITreeElem<IDocumentElement> node)
        {
            IStructureElement sElem = this.StructureElem;

            if (sElem.IsNotNull())
            {
                IParagraphRange range = sElem.GetTreeDisplayValue();
                // The tree template is collapsed into one range; the relabelling below replaces
                // its text entirely.
                IWordParagraphRange wordRange = GetWordParagraphRangeOfTreeDisplayValue(this, range);

                // A missing parent key or structure throws inside this block and is swallowed,
                // leaving the label as built.
                try
                {
                    if (this.StructureElem.Symbol == "trescJednostki" || this.StructureElem.Symbol == "trescJednostkiDwukropek")
                    {
                        if (node.Parent.IsNotNull())
                        {
                            if (node.Parent.Key.StructureElem.Symbol == "par_pusty" || node.Parent.Key.StructureElem.Symbol == "art_pusty")
                            {
                                // Only the first child of an empty article or paragraph is
                                // relabelled; later siblings keep their normal label.
                                if (node.Parent.Child == node)
                                {
                                    wordRange.Text = "paragraf";
                                }
                            }
                        }
                    }
                    // This check is independent of the one above. A podstawaPrawna parent relabels
                    // every content child, not only its first.
                    if (this.StructureElem.Symbol == "trescJednostki" || this.StructureElem.Symbol == "trescJednostkiDwukropek")
                    {
                        if (node.Parent.IsNotNull())
                        {
                            if (node.Parent.Key.StructureElem.Symbol == "podstawaPrawna")
                            {
                                wordRange.Text = "treść podstawy";
                            }
                        }
                    }
                }
                catch
                {
                }

                bool textIsEmpty = false;
                try
                {
                    // An exception while reading the text leaves textIsEmpty false, so the end
                    // text may still be added.
                    textIsEmpty = this.Text == null || this.Text.LengthOfText == 0 || this.Text.IsEmptyText;
                }
                catch
                {
                }

                try
                {
                    // The end text is appended only to a non-empty label; a label with null text
                    // from an empty template stays null.
                    if (wordRange.Text != null && wordRange.Text.Length > 0 && !textIsEmpty && this.StructureElem.EndTextOnTree != null)
                    {
                        if (this.Error == null || this.Error.Type != Errors.ErrorType.punctuation)
                        {
                            wordRange.Text += this.StructureElem.EndTextOnTree;
                        }
                    }
                }
                catch
                {
                }

                return wordRange;
            }
            // Null when the element has no structure type.
            return null;
        }

        /// <summary>
        /// Turns the structure's range templates into concrete formatted ranges. Each range gets
        /// its own copy of the format, so changes made later never reach the shared template.
        /// cursorText keeps the text of the last part that is marked to put the cursor after it.
        /// </summary>
        private static List<IWordParagraphRange> GetWordParagraphRange(IDocumentElement docElem, List<IParagraphRange> ranges, DocumentType docType, ITreeElem<IDocumentElement> Tree, out string cursorText, out bool notCreateNextOfManyParagraphs)
        {
            string val = null;
            notCreateNextOfManyParagraphs = false;
            cursorText = "";
            List<IWordParagraphRange> wordRanges = new List<IWordParagraphRange>();
            // A null template list gives an empty list, never null.
            if (ranges != null)
            {
                foreach (var range in ranges)
                {
                    if (range != null)
                    {
                        val = null;
                        IRangeFormat f = null;
                        if (range.Format != null)
                        {
                            // One clone per template range. Every part of the same range shares
                            // that clone, while parts of different ranges get separate format
                            // objects.
                            f = range.Format.Clone();
                        }
                        foreach (var elem in range.ParElems)
                        {
                            List<IWordParagraphRange> w = GetValueOfParagraphElementType(docElem, elem, f, docType, Tree);

                            // The flag is only ever set, never cleared, so one empty marked part
                            // anywhere in the template is enough to set it.
                            if (elem.NotCreateNextEnterOfManyParagraphsIfPargraphElementIsEmpty && w.Count == 0)
                            {
                                notCreateNextOfManyParagraphs = true;
                            }

                            // The end-of-paragraph mark is copied onto every range this part
                            // produced.
                            if (range.AddRangeAtTheEndOfParagraph)
                            {
                                foreach (var wrange in w)
                                {
                                    wrange.AddRangeAtTheEndOfParagraph = range.AddRangeAtTheEndOfParagraph;
                                }
                            }
                            // Concat builds a new list each time, keeping the parts in template
                            // order.
                            wordRanges = wordRanges.Concat(w).ToList();

                            if (elem.SetCursorAfterText)
                            {
                                // GetTextOfRanges returns null for a part that produced no ranges,
                                // so cursorText can become null rather than staying empty.
                                cursorText = GetTextOfRanges(w);
                            }
                        }
                    }
                }
            }
            return wordRanges;
        }

        /// <summary>
        /// Builds the tree label from one template range by joining the text of every part into a
        /// single range with the template's cloned format. The document type and tree are null, so
        /// parts limited to document types, or needing attributes, give nothing. Example: parts
        /// giving "Art. ", "3" and a superscript "1" produce "Art. 3-1". A null range gives null.
        /// </summary>
        private static IWordParagraphRange GetWordParagraphRangeOfTreeDisplayValue(IDocumentElement docElem, IParagraphRange range)
        {
            string val = null;
            if (range != null)
            {
                IRangeFormat f = null;
                if (range.Format != null)
                {
                    f = range.Format.Clone();
                }
                foreach (var elem in range.ParElems)
                {
                    var wordRanges = GetValueOfParagraphElementType(docElem, elem, f, null, null);
                    foreach (var wrange in wordRanges)
                    {
                        var wrangeText = wrange.Text;
                        if (wrange.Format != null && wrange.Format.SuperScript == 1)
                        {
                            // On the tree, superscript text such as a primed number is written
                            // after a hyphen, because the tree label has no superscript
                            // formatting.
                            wrangeText = "-" + wrangeText;
                        }
                        // val starts as null; appending to null in C# gives the appended text, so
                        // the label is simply the joined parts.
                        val += wrangeText;
                    }
                }
                return new WordParagraphRange(val, f);
            }
            return null;
        }

        /// <summary>
        /// Resolves one paragraph template part against this element. Filters run first, and any
        /// filter that fails returns an empty list: the value contains forbidden text, the document
        /// type is not listed or is excluded, the document type attribute does not match, or the
        /// value is not one of the allowed texts.
        /// </summary>
        private static List<IWordParagraphRange> GetValueOfParagraphElementType(IDocumentElement docElem, IParagraphElement elem, IRangeFormat f, DocumentType docType, ITreeElem<IDocumentElement> Tree)
        {
            List<IWordParagraphRange> wordRanges = new List<IWordParagraphRange>();
            // Set by the three textBeforeAttributeValuePlusAttributeValue cases; the attribute
            // text is built after the switch.
            bool bIsNewAttribute = false;

            if (elem.ValueNotContainsText.Count > 0 && docElem.Value != null && docElem.Value.Value != null)
            {
                // The value is upper-cased and its spaces are removed before the case-insensitive
                // substring test; the forbidden texts themselves keep their spaces.
                var value = docElem.Value.Value.ToUpper().Replace(" ", "");
                foreach (var val in elem.ValueNotContainsText)
                {
                    // Example: the value "1 a" becomes "1A". A forbidden text "1a" upper-cases to
                    // "1A" and matches, while "1 a" becomes "1 A" and never matches.
                    if (value.Contains(val.ToUpper()))
                    {
                        return wordRanges;
                    }
                }
            }
            // The exclude list is consulted only when the include list is empty. With a null
            // document type the include list hides the part, but the exclude list lets it through.
            if (elem.IsDocumentTypeSymbols.Count > 0)
            {
                if (docType != null)
                {
                    if (!elem.IsDocumentTypeSymbols.Contains(docType.Symbol))
                    {
                        return wordRanges;
                    }
                }
                else
                {
                    // Without a document type, a part limited to some document types is never
                    // shown.
                    return wordRanges;
                }
            }
            else if (elem.IsNotDocumentTypeSymbols.Count > 0)
            {
                if (docType != null)
                {
                    if (elem.IsNotDocumentTypeSymbols.Contains(docType.Symbol))
                    {
                        return wordRanges;
                    }
                }
            }

            // A required document type attribute also hides the part when no document type is
            // given.
            if (!string.IsNullOrEmpty(elem.IsDocumentTypeAttributeSymbol))
            {
                if (docType != null)
                {
                    if (elem.IsDocumentTypeAttributeSymbol != docType.DocumentTypeAttribute)
                    {
                        return wordRanges;
                    }
                }
                else
                {
                    return wordRanges;
                }
            }

            if (elem.ValueContainsText.Count > 0)
            {
                // The allowed texts are compared as stored, so only upper-case entries without
                // spaces can match. Example: the value "2 a" is allowed only if the list holds
                // "2A". A null value skips this filter.
                if (docElem.Value != null && docElem.Value.Value != null)
                {
                    // This is an exact list match on the normalised value, not a substring test,
                    // and it is skipped when the value is null.
                    if (!elem.ValueContainsText.Contains(docElem.Value.Value.ToUpper().Replace(" ", "")))
                    {
                        return wordRanges;
                    }
                }
            }

            // The five attribute slots are looked up by number; an empty or missing attribute
            // value adds nothing.
            if (elem.Type == ParElemType.attr1 || elem.Type == ParElemType.attr2 || elem.Type == ParElemType.attr3 || elem.Type == ParElemType.attr4 || elem.Type == ParElemType.attr5)
            {
                string text = GetAttributeValue(docElem, elem.Type);
                if (!string.IsNullOrEmpty(text))
                {
                    string txt = text;
                    wordRanges.Add(new WordParagraphRange(txt, f));
                }
            }
            else
            {
                switch (elem.Type)
                {
                    case ParElemType.elemDisplaySymbol:
                        var sElem = docElem.StructureElem;
                        // A syntax error found by the regex shows the base element's symbol,
                        // falling back to the element's own symbol if there is no base.
                        if (docElem.SyntacticErrorFromRegEx)
                        {
                            sElem = docElem.StructureElem.BaseStructureElem;
                        }
                        if (sElem == null)
                        {
                            sElem = docElem.StructureElem;
                        }
                        // The symbol is added without checking whether it is empty.
                        wordRanges.Add(new WordParagraphRange(sElem.GetDisplaySymbol(), f));
                        break;

                    // An empty number adds no text range, but a prime is still added on its own.
                    case ParElemType.elemValue:
                        if (docElem.Value != null)
                        {
                            var txt3 = docElem.Value.Value;
                            if (!string.IsNullOrEmpty(txt3))
                            {
                                wordRanges.Add(new WordParagraphRange(txt3, f));
                            }
                            if (docElem.Value.Prim != null)
                            {
                                // The prime is written as superscript (the third format argument)
                                // and keeps the bold and italic of the part; -1 means not set when
                                // the part has no format.
                                IWordParagraphRange wordRange2 = new WordParagraphRange(docElem.Value.Prim, new RangeFormat(f != null ? f.Bold : -1, f != null ? f.Italic : -1, 1));
                                wordRanges.Add(wordRange2);
                            }
                        }
                        break;

                    // Unlike elemValue, the Value2 text is added even when it is null or empty.
                    case ParElemType.elemValue2:
                        if (docElem.Value2 != null)
                        {
                            var txt4 = docElem.Value2.Value;
                            wordRanges.Add(new WordParagraphRange(txt4, f));
                            if (docElem.Value2.Prim != null)
                            {
                                IWordParagraphRange wordRange2 = new WordParagraphRange(docElem.Value2.Prim, new RangeFormat(f != null ? f.Bold : -1, f != null ? f.Italic : -1, 1));
                                wordRanges.Add(wordRange2);
                            }
                        }
                        break;

                    case ParElemType.characters:
                        wordRanges.Add(new WordParagraphRange(elem.Text, f));
                        break;

                    // Renders Value2 exactly as elemValue2 does.
                    case ParElemType.elemParentValue:
                        if (docElem.Value2 != null)
                        {
                            wordRanges.Add(new WordParagraphRange(docElem.Value2.Value, f));
                            if (docElem.Value2.Prim != null)
                            {
                                IWordParagraphRange wordRange2 = new WordParagraphRange(docElem.Value2.Prim, new RangeFormat(f != null ? f.Bold : -1, f != null ? f.Italic : -1, 1));
                                wordRanges.Add(wordRange2);
                            }
                        }
                        break;

                    // Renders Value2 exactly as elemParentValue does.
                    case ParElemType.elemChildValue:
                        if (docElem.Value2 != null)
                        {
                            wordRanges.Add(new WordParagraphRange(docElem.Value2.Value, f));
                            if (docElem.Value2.Prim != null)
                            {
                                wordRanges.Add(new WordParagraphRange(docElem.Value2.Prim, new RangeFormat(f != null ? f.Bold : -1, f != null ? f.Italic : -1, 1)));
                            }
                        }

                        break;

                    // The end character comes from the parent/child structure when one is set, and
                    // is added without an emptiness check.
                    case ParElemType.elemEndChar:
                        var sElem2 = docElem.StructureElem;
                        if (docElem.ParentChildStructureElem != null)
                        {
                            sElem2 = docElem.ParentChildStructureElem;
                        }
                        wordRanges.Add(new WordParagraphRange(sElem2.EndChar, f));
                        break;

                    // Fixed template text shown only while StartingNotesExists is false.
                    case ParElemType.charactersIfStartingNotesNotExists:
                        if (!docElem.StartingNotesExists)
                        {
                            wordRanges.Add(new WordParagraphRange(elem.Text, f));
                        }
                        break;

                    // A null Value or null text counts as empty, so the fixed text appears only
                    // for a non-empty number.
                    case ParElemType.charactersIfValueExists:
                        bool isEmptyValue = true;
                        if (docElem.Value != null && docElem.Value.Value != null)
                        {
                            isEmptyValue = string.IsNullOrEmpty(docElem.Value.Value);
                        }
                        if (!isEmptyValue)
                        {
                            wordRanges.Add(new WordParagraphRange(elem.Text, f));
                        }
                        break;

                    // Same rule as charactersIfValueExists, applied to Value2.
                    case ParElemType.charactersIfValue2Exists:
                        bool isEmptyValue2 = true;
                        if (docElem.Value2 != null && docElem.Value2.Value != null)
                        {
                            isEmptyValue2 = string.IsNullOrEmpty(docElem.Value2.Value);
                        }
                        if (!isEmptyValue2)
                        {
                            wordRanges.Add(new WordParagraphRange(elem.Text, f));
                        }
                        break;

                    // The inverse of charactersIfValueExists: the fixed text appears when the
                    // number is null or empty.
                    case ParElemType.charactersIfValueNotExists:
                        bool isEmptyValue1 = true;
                        if (docElem.Value != null && docElem.Value.Value != null)
                        {
                            isEmptyValue1 = string.IsNullOrEmpty(docElem.Value.Value);
                        }
                        if (isEmptyValue1)
                        {
                            wordRanges.Add(new WordParagraphRange(elem.Text, f));
                        }
                        break;

                    case ParElemType.nextAttachmentNrIfValueNotExists:
                        bool isEmptyValue3 = true;
                        if (docElem.Value != null && docElem.Value.Value != null)
                        {
                            isEmptyValue3 = string.IsNullOrEmpty(docElem.Value.Value);
                        }
                        if (isEmptyValue3)
                        {
                            // Counts the attachments among the following elements (the call's
                            // result is assumed to include this one, hence the final decrement).
                            // For example, with two attachments counted, nr becomes 2 and the text
                            // "nr 2" is shown. A single attachment stays unnumbered.
                            int nr = 1;
                            // This part reads the tree, so it needs a non-null Tree argument.
                            System.Collections.Generic.List<ITreeElem<IDocumentElement>> ll = Tree.GetNextElems();

                            foreach (ITreeElem<IDocumentElement> el in ll)
                            {
                                if (el.Key.StructureElem.GetMainBaseElementSymbol() == "zalacznik")
                                {
                                    nr++;
                                }
                            }
                            nr--;

                            if (nr > 1)
                            {
                                wordRanges.Add(new WordParagraphRange("nr " + nr.ToString(), f));
                                // Rendering here also writes the number into the element's Value
                                // and Value2, so display changes the model.
                                docElem.Value = new DocElemValue(nr.ToString());
                                docElem.Value2 = new DocElemValue("nr");
                            }
                        }
                        break;

                    // Fixed text shown when Value2 is null or empty.
                    case ParElemType.charactersIfValue2NotExists:
                        bool isEmptyValue11 = true;
                        if (docElem.Value2 != null && docElem.Value2.Value != null)
                        {
                            isEmptyValue11 = string.IsNullOrEmpty(docElem.Value2.Value);
                        }
                        if (isEmptyValue11)
                        {
                            wordRanges.Add(new WordParagraphRange(elem.Text, f));
                        }
                        break;

                    case ParElemType.charactersIfTextExists:
                        bool isEmptyText = true;
                        if (docElem.Text != null)
                        {
                            isEmptyText = string.IsNullOrEmpty(docElem.Text.Text);
                        }
                        if (!isEmptyText)
                        {
                            // When the text begins with whitespace, a part whose own text is only
                            // whitespace is left out, so no double space appears.
                            string oneChar = docElem.Text.Text.Substring(0, 1);
                            bool isEmptyOneChar = false;
                            if (!string.IsNullOrWhiteSpace(oneChar))
                            {
                                isEmptyOneChar = System.Text.RegularExpressions.Regex.IsMatch(oneChar, @"^\s*$");
                            }
                            else
                            {
                                isEmptyOneChar = true;
                            }

                            // Example: text " abc" with a part text of " " adds nothing, while
                            // text "abc" with the same part adds the space.
                            if (!(string.IsNullOrWhiteSpace(elem.Text) && isEmptyOneChar))
                            {
                                wordRanges.Add(new WordParagraphRange(elem.Text, f));
                            }
                        }
                        break;

                    // Uses the local clock, so the shown year follows the machine's date at the
                    // time of rendering.
                    case ParElemType.currentYearValue:
                        wordRanges.Add(new WordParagraphRange(DateTime.Now.Year.ToString(), f));
                        break;

                    case ParElemType.newAttributeIfValueNotExists:
                        bool isEmptyValue5 = true;
                        if (docElem.Value != null && docElem.Value.Value != null)
                        {
                            isEmptyValue5 = string.IsNullOrEmpty(docElem.Value.Value);
                        }
                        if (isEmptyValue5)
                        {
                            // The range is built from the attribute symbol through the
                            // one-argument constructor, so its format is assigned separately.
                            IWordParagraphRange wrange = new WordParagraphRange(elem.DocumentAttributeSymbol);
                            wrange.Format = f;
                            wordRanges.Add(wrange);
                        }
                        break;

                    // Same as newAttributeIfValueNotExists, keyed on Value2.
                    case ParElemType.newAttributeIfValue2NotExists:
                        bool isEmptyValue21b = true;
                        if (docElem.Value2 != null && docElem.Value2.Value != null)
                        {
                            isEmptyValue21b = string.IsNullOrEmpty(docElem.Value2.Value);
                        }
                        if (isEmptyValue21b)
                        {
                            IWordParagraphRange wrange = new WordParagraphRange(elem.DocumentAttributeSymbol);
                            wrange.Format = f;
                            wordRanges.Add(wrange);
                        }
                        break;

                    // Adds the attribute range when the paragraph text is null or empty.
                    case ParElemType.newAttributeIfTextNotExists:
                        bool isEmptyValue4 = true;
                        if (docElem.Text != null)
                        {
                            isEmptyValue4 = string.IsNullOrEmpty(docElem.Text.Text);
                        }
                        if (isEmptyValue4)
                        {
                            IWordParagraphRange wrange = new WordParagraphRange(elem.DocumentAttributeSymbol);
                            wrange.Format = f;
                            wordRanges.Add(wrange);
                        }
                        break;

                    // Needs both an empty paragraph text and a non-empty Value2.
                    case ParElemType.newAttributeIfValue2ExistsAndTextNotExists:
                        bool isEmptyValue4b = true;
                        if (docElem.Text != null)
                        {
                            isEmptyValue4b = string.IsNullOrEmpty(docElem.Text.Text);
                        }
                        if (isEmptyValue4b)
                        {
                            bool isEmptyValue21 = true;
                            if (docElem.Value2 != null && docElem.Value2.Value != null)
                            {
                                isEmptyValue21 = string.IsNullOrEmpty(docElem.Value2.Value);
                            }
                            if (!isEmptyValue21)
                            {
                                IWordParagraphRange wrange = new WordParagraphRange(elem.DocumentAttributeSymbol);
                                wrange.Format = f;
                                wordRanges.Add(wrange);
                            }
                       }
                        break;

                    // Like the case above, but adds the part's fixed text, which must itself be
                    // non-empty.
                    case ParElemType.charactersIfValue2ExistsAndTextNotExists:
                        bool isEmptyValue4c = true;
                        if (docElem.Text != null)
                        {
                            isEmptyValue4c = string.IsNullOrEmpty(docElem.Text.Text);
                        }
                        if (isEmptyValue4c)
                        {
                            bool isEmptyValue21 = true;
                            if (docElem.Value2 != null && docElem.Value2.Value != null)
                            {
                                isEmptyValue21 = string.IsNullOrEmpty(docElem.Value2.Value);
                            }
                            if (!isEmptyValue21 && !string.IsNullOrEmpty(elem.Text))
                            {
                                IWordParagraphRange wrange = new WordParagraphRange(elem.Text, f);
                                wrange.Format = f;
                                wordRanges.Add(wrange);
                            }
                        }
                        break;

                    // Whitespace-only DeafultValue counts as blank here, since IsNullOrWhiteSpace
                    // is used.
                    case ParElemType.newAttributeIfDeafultValueIsEmpty:
                        bool isEmptyValue41 = true;
                        if (docElem.Value != null && docElem.Value.Value != null)
                        {
                            isEmptyValue41 = string.IsNullOrEmpty(docElem.Value.Value);
                        }
                        if (isEmptyValue41 && string.IsNullOrWhiteSpace(docElem.DeafultValue))
                        {
                            IWordParagraphRange wrange = new WordParagraphRange(elem.DocumentAttributeSymbol);
                            wrange.Format = f;
                            wordRanges.Add(wrange);
                        }
                        break;

                    // Shows DeafultValue in place of a missing number; only a null or empty
                    // default is skipped.
                    case ParElemType.defaultValueIfValueNotExists:
                        bool isEmptyValue6a = true;
                        if (docElem.Value != null && docElem.Value.Value != null)
                        {
                            isEmptyValue6a = string.IsNullOrEmpty(docElem.Value.Value);
                        }
                        if (isEmptyValue6a && !string.IsNullOrEmpty(docElem.DeafultValue))
                        {
                            IWordParagraphRange wrange = new WordParagraphRange(docElem.DeafultValue, f);
                            wordRanges.Add(wrange);
                        }
                        break;

                    // The current year stands in for a missing number.
                    case ParElemType.currentYearValueIfValueNotExists:
                        bool isEmptyValue6 = true;
                        if (docElem.Value != null && docElem.Value.Value != null)
                        {
                            isEmptyValue6 = string.IsNullOrEmpty(docElem.Value.Value);
                        }
                        if (isEmptyValue6)
                        {
                            wordRanges.Add(new WordParagraphRange(DateTime.Now.Year.ToString(), f));
                        }
                        break;

                    // Fixed text shown when the paragraph text is null or empty.
                    case ParElemType.charactersIfTextNotExists:
                        bool isEmptyValue7 = true;
                        if (docElem.Text != null)
                        {
                            isEmptyValue7 = string.IsNullOrEmpty(docElem.Text.Text);
                        }
                        if (isEmptyValue7)
                        {
                            wordRanges.Add(new WordParagraphRange(elem.Text, f));
                        }
                        break;

                    // Only the flag is set; the attribute text is produced after the switch.
                    case ParElemType.textBeforeAttributeValuePlusAttributeValue:
                        bIsNewAttribute = true;
                        break;

                    // As above, but only when the paragraph text is null or empty.
                    case ParElemType.textBeforeAttributeValuePlusAttributeValueIfTextNotExists:
                        bool isEmptyValue8 = true;
                        if (docElem.Text != null)
                        {
                            isEmptyValue8 = string.IsNullOrEmpty(docElem.Text.Text);
                        }
                        if (isEmptyValue8)
                        {
                            bIsNewAttribute = true;
                        }
                        break;

                    // As above, but only when the number is null or empty.
                    case ParElemType.textBeforeAttributeValuePlusAttributeValueIfValueNotExists:
                        bool isEmptyValue9 = true;
                        if (docElem.Value != null && docElem.Value.Value != null)
                        {
                            isEmptyValue9 = string.IsNullOrEmpty(docElem.Value.Value);
                        }
                        if (isEmptyValue9)
                        {
                            bIsNewAttribute = true;
                        }
                        break;

                    // The element's own display template is expanded again, so the part's format f
                    // is not applied and the template's own formats are kept.
                    case ParElemType.elemDisplayValue:
                        string cursorText;
                        // This replaces, not appends to, anything produced for this part.
                        wordRanges = docElem.GetDocDisplayValue(false, docType, Tree, out cursorText);
                        break;

                    // The paragraph text is trimmed and given a null format instead of f, unlike
                    // every other part.
                    case ParElemType.elemText:
                        if (docElem.Text != null && !string.IsNullOrEmpty(docElem.Text.Text))
                        {
                            string text = docElem.Text.Text.Trim();
                            wordRanges.Add(new WordParagraphRange(text, null));
                        }
                        break;

                    // A missing ParagraphTextInWord throws and is swallowed, so nothing is added.
                    case ParElemType.charactersIfIsBinaryFile:
                        try
                        {
                            if (docElem.ParagraphTextInWord.BinaryFile)
                            {
                                wordRanges.Add(new WordParagraphRange(elem.Text, f));
                            }
                        }
                        catch
                        {
                        }
                        break;

                    // Paragraphs from binary files get no preview, and a null TextInWord gives the
                    // empty-line label. Example: a 40-character text becomes its first 29
                    // characters plus "...", 32 characters in all.
                    case ParElemType.first30characters:
                        try
                        {
                            if (docElem.TextInWord != null)
                            {
                                if (docElem.ParagraphTextInWord == null || !docElem.ParagraphTextInWord.BinaryFile)
                                {
                                    string text = docElem.TextInWord.TrimStart();
                                    if (text.Length > 0)
                                    {
                                        // The preview keeps 29 characters plus an ellipsis; Polish
                                        // "[pusta linia]" marks an empty line.
                                        text = text.Length > 29 ? text.Substring(0, 29) + "..." : text;
                                    }
                                    else
                                    {
                                        text = "[pusta linia]";
                                    }

                                    wordRanges.Add(new WordParagraphRange(text, f));
                                }
                            }
                            else
                            {
                                wordRanges.Add(new WordParagraphRange("[pusta linia]", f));
                            }
                        }
                        catch
                        {
                        }
                        break;
                    // Uses the title stored on the text range; nothing is added when either one is
                    // null.
                    case ParElemType.mainUnitTitle:
                        if (docElem.Text.IsNotNull() && docElem.Text.MainUnitTitle.IsNotNull())
                        {
                            wordRanges.Add(new WordParagraphRange(docElem.Text.MainUnitTitle, f));
                        }
                        break;
                }

                if (bIsNewAttribute)
                {
                    // Takes the first matching attribute from this node, the following nodes or
                    // the child nodes, and puts the part's leading text before it. An attribute
                    // equal to its empty-text description shows only the leading text.
                    if (elem.DocumentAttributeSymbol != null && Tree != null)
                    {
                        bool isAttribute = false;
                        string txt = null;
                        // Attributes of this node, the following nodes and the child nodes are
                        // searched in the order returned, and the first usable one with the symbol
                        // wins.
                        var attrs = Tree.GetAllAttributesOfNodeAndNextNodesAndChildNodes();
                        foreach (var attr in attrs)
                        {
                            if (attr.Attribute.Symbol == elem.DocumentAttributeSymbol)
                            {
                                isAttribute = true;
                                // A blank value still marks the attribute as present, so
                                // TextIfAttributeNotExists is not used, and the search moves on to
                                // later attributes with the same symbol.
                                if (!string.IsNullOrWhiteSpace(attr.Value))
                                {
                                    if (elem.Text != null)
                                    {
                                        // The leading text is added before the value check, so it
                                        // stays even when the value then turns out to be the
                                        // empty-text description.
                                        txt += elem.Text;
                                    }
                                    if (attr.Value == attr.Attribute.EmptyTextDescription)
                                    {
                                        break;
                                    }
                                    var val = attr.Value;

                                    if (attr.Attribute.Symbol == "data_dokumentu")
                                    {
                                        val = val.Trim();
                                        // A document date that is more than dots or ellipses loses
                                        // a trailing "r" or "r.", so a following "r." from the
                                        // template is not doubled.
                                        if (!(val.ContainsOnly('…', '.')))
                                        {
                                            // EndsWith("r") is checked first, so "2020 r." has no
                                            // trailing "r", goes on to the second test, and is cut
                                            // to "2020 ".
                                            if (val.EndsWith("r"))
                                            {
                                                // Example: a value ending in " r" loses the r here,
                                                // and the Trim below removes the space that was left
                                                // before it.
                                                val = val.Substring(0, val.Length - 1);
                                            }
                                            else if (val.EndsWith("r."))
                                            {
                                                val = val.Substring(0, val.Length - 2);
                                            }
                                        }
                                        val = val.Trim();
                                    }
                                    txt += val;
                                    break;
                                }
                            }
                        }
                        // The fallback text is used only when no attribute with this symbol exists
                        // at all.
                        if (!isAttribute && elem.TextIfAttributeNotExists != null)
                        {
                            txt += elem.TextIfAttributeNotExists;
                        }

                        // Nothing is emitted when neither an attribute value nor the fallback
                        // produced text.
                        if (!string.IsNullOrEmpty(txt))
                        {
                            string txt1 = txt;
                            // The attribute text and each trailing text become separate ranges
                            // that share the part's format.
                            wordRanges.Add(new WordParagraphRange(txt1, f));
                            // The trailing text is added once for every listed text that the value
                            // does not contain, so with several such texts it can appear more than
                            // once.
                            if (elem.GetTextAfterAttribIfAttribNotContainsText.Count > 0)
                            {
                                // The test uses the whole built text, leading text included, not
                                // just the attribute value.
                                var txtUpper = txt1.ToUpper();
                                foreach (var val in elem.GetTextAfterAttribIfAttribNotContainsText)
                                {
                                    if (!txtUpper.Contains(val.ToUpper()))
                                    {
                                        wordRanges.Add(new WordParagraphRange(elem.TextAfterAttribute, f));
                                    }
                                }
                            }
                            else
                            {
                                // Without a condition list, the trailing text is always added
                                // once.
                                wordRanges.Add(new WordParagraphRange(elem.TextAfterAttribute, f));
                            }
                        }
                    }
                }
            }
            return wordRanges;
        }

        /// <summary>
        /// Lower-cases each space-separated word and capitalises those longer than two letters.
        /// Example: "ABC DE FGH" becomes "Abc de Fgh". Splitting on single spaces keeps empty
        /// words, so runs of spaces survive the rebuild. The input must not be null.
        /// </summary>
        public static string UpperCaseOnlyFirstLettersOfWords(string text)
        {
            string[] wordsText = text.Split(' ');
            string resText = null;
            foreach (var wText in wordsText)
            {
                var word = wText.ToLower();
                // The word has just been lower-cased, so the upper-case "PKP" entry can never
                // match; only "s.a." differs from a plain word, and it is never matched either.
                if (word == "PKP" || word == "S.A.")
                {
                    resText = resText == null ? word : resText + " " + word;
                }
                else
                {
                    var uppWord = UpperCaseFirstLetter(word);
                    resText = resText == null ? uppWord : resText + " " + uppWord;
                }
            }
            return resText;
        }

        /// <summary>
        /// Words of one or two letters keep their case, so short conjunctions and prepositions stay
        /// lower case.
        /// </summary>
        public static string UpperCaseFirstLetter(string text)
        {
            string resText = text;
            // Example: "abc" becomes "Abc" and "aBC" becomes "ABC", since only the first letter is
            // changed; "ab" is returned as given.
            if (resText.Length > 2)
            {
                string firstLetter = resText.Substring(0, 1);
                resText = firstLetter.ToUpper() + resText.Substring(1, resText.Length - 1);
            }
            return resText;
        }

        /// <summary>
        /// Maps attr1 to attr5 onto slot numbers 1 to 5; any other part type gives null.
        /// </summary>
        private static string GetAttributeValue(IDocumentElement docElem, ParElemType type)
        {
            switch (type)
            {
                case ParElemType.attr1:
                    return GetAttributeValue(docElem, 1);

                case ParElemType.attr2:
                    return GetAttributeValue(docElem, 2);

                case ParElemType.attr3:
                    return GetAttributeValue(docElem, 3);

                case ParElemType.attr4:
                    return GetAttributeValue(docElem, 4);

                case ParElemType.attr5:
                    return GetAttributeValue(docElem, 5);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Attributes with an explicit Nr are matched by that number; those with Nr 0 are matched
        /// by their position in the list, counted from 1 over all attributes.
        /// </summary>
        private static string GetAttributeValue(IDocumentElement docElem, int attrNr)
        {
            string ret = null;
            int nr = 1;
            // Example: with attributes A (Nr 0), B (Nr 3) and C (Nr 0), slot 1 returns A and slot
            // 3 returns B. Slot 2 returns null, because B uses up position 2 and C sits at
            // position 3, where B matches first. No match returns null.
            foreach (var attr in docElem.Attributes)
            {
                if (attr.Nr > 0 && attrNr == attr.Nr)
                {
                    return attr.Value;
                }
                if (attr.Nr == 0 && nr == attrNr)
                {
                    return attr.Value;
                }
                nr++;
            }
            return ret;
        }

        /// <summary>
        /// Normal rendering: no error fixing and no first paragraph of a group.
        /// </summary>
        public IWordParagraph GetWordParagraph(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> Tree, DocumentType docType, float globalLeftIndent)
        {
            return GetWordParagraph(node, Tree, docType, false, globalLeftIndent, null);
        }

        /// <summary>
        /// Passes the first paragraph of a group through to the main overload, with onFixingError
        /// false.
        /// </summary>
        public IWordParagraph GetWordParagraph(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> Tree, DocumentType docType, float globalLeftIndent, ITreeElem<IDocumentElement> firstNodeOfManyParagraphs)
        {
            return GetWordParagraph(node, Tree, docType, false, globalLeftIndent, firstNodeOfManyParagraphs);
        }

        /// <summary>
        /// Lets the caller mark error fixing, without a first paragraph of a group.
        /// </summary>
        public IWordParagraph GetWordParagraph(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> Tree, DocumentType docType, bool onFixingError, float globalLeftIndent)
        {
            return GetWordParagraph(node, Tree, docType, onFixingError, globalLeftIndent, null);
        }

        /// <summary>
        /// Gathers everything the word processor needs to format this paragraph. DoNothing asks for
        /// the paragraph to be left untouched: a document type outside FormatOnlyInDocumentTypes,
        /// undefined or unformatted elements, syntax errors where formatting is suppressed, or a
        /// first-child-only rule on a later child.
        /// </summary>
        public IWordParagraph GetWordParagraph(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> Tree, DocumentType docType, bool onFixingError, float globalLeftIndent, ITreeElem<IDocumentElement> firstNodeOfManyParagraphs)
        {
            // A fresh result object on each call; the element's own state is also updated along
            // the way.
            IWordParagraph wordParagraph = new WordParagraph();

            // This early return leaves every other field of the result unset, including Value,
            // Text and the indents.
            if (this.StructureElem.FormatOnlyInDocumentTypes.Count > 0)
            {
                // The second docType null check repeats the first and changes nothing.
                if (docType == null || (docType != null && !this.StructureElem.FormatOnlyInDocumentTypes.Contains(docType.Symbol)))
                {
                    wordParagraph.DoNothing = true;
                    return wordParagraph;
                }
            }
            // Without a node, the tree and Word numbers and the editor id stay at their defaults.
            if (node != null)
            {
                wordParagraph.NrOnTree = node.ParagraphNumberOnTree;
                wordParagraph.NrInWord = node.ParagraphNumberInWord;
                wordParagraph.EditorId = node.EditorId;
            }
            wordParagraph.FontName = this.StructureElem.FontName;
            wordParagraph.FontSize = this.StructureElem.FontSize;
            // Combined from the Value pass and the Value2 pass; a set flag from either one is
            // enough.
            bool notCreateNextOfManyParagraphs = false;
            bool notCreateNext;
            string cursorText = null;
            var wordRanges = GetDocDisplayValue(false, docType, Tree, out cursorText, out notCreateNext);

            if (notCreateNext)
            {
                notCreateNextOfManyParagraphs = true;
            }
            // Stored before the Value2 pass, which reuses and overwrites cursorText.
            wordParagraph.CursorText = cursorText;
            wordParagraph.Value = wordRanges;
            wordParagraph.Value2 = GetDocDisplayValue(true, docType, Tree, out cursorText, out notCreateNext);
            if (notCreateNext)
            {
                notCreateNextOfManyParagraphs = true;
            }

            // The after-text ranges, including the special end character, are kept apart from
            // Value.
            wordRanges = GetDocDisplayTextAfterText();
            wordParagraph.TextAfterText = wordRanges;
            wordParagraph.Text = this.Text;

            // Without a node, the first paragraph of a group stands in as the previous paragraph
            // for relative indents.
            SetIndent(node, node != null ? node.Parent : null, wordParagraph.Value, node != null ? node.Previous : firstNodeOfManyParagraphs, Tree, docType, globalLeftIndent);
            // SetIndent has just stored these on the element, so the result and the element hold
            // the same indent objects. Assigning a new first-line indent to the result below does
            // not change the element's stored one.
            wordParagraph.LeftIndent = this.Paragraph_LeftIndent;
            wordParagraph.FirstLineIndent = this.Paragraph_FirstLineIndent;

            wordParagraph.Alignment = this.StructureElem.Paragraph_Alignment;
            // Alignment can follow the previous paragraph of the same main base type as actually
            // aligned in the editor. Centred text drops the first-line indent, because an indent
            // would push centred text off centre.
            if (this.StructureElem.AlignmentAsPrevoiusNodeOfTheSameMainBaseType && node != null)
            {
                if (node.Previous != null)
                {
                    // Only a previous sibling of the same main base type passes its alignment on;
                    // otherwise the paragraph keeps its alignment as formatted in the editor.
                    if (node.Previous.Key.StructureElem.GetMainBaseElementSymbol() == this.StructureElem.GetMainBaseElementSymbol())
                    {
                        wordParagraph.Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.wordAlignment);
                        // Copies the WordAlignment stored on the previous node, which may itself
                        // have been copied from further back.
                        wordParagraph.Alignment.WordAlignment = node.Previous.Key.WordAlignment;
                        if (wordParagraph.Alignment.WordAlignment == Paragraph_Alignment.AlignmentType.center)
                        {
                            if (this.StructureElem.Symbol == "par_pusty" || this.StructureElem.Symbol == "art_pusty")
                            {
                                wordParagraph.FirstLineIndent = new Paragraph_Indent();
                            }
                        }

                        // The alignment is saved on the node so the next paragraph of the same
                        // type can copy it.
                        node.Key.WordAlignment = wordParagraph.Alignment.WordAlignment;
                    }
                    else
                    {
                        // An exception while reading the editor alignment is swallowed and counts
                        // as not centred.
                        bool centeredParagraph = false;
                        wordParagraph.Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.asFormatted);

                        try
                        {
                            centeredParagraph = this.ParagraphTextInWord.AlignmentInEditor == Paragraph_Alignment.AlignmentType.center;
                        }
                        catch
                        {
                        }
                        if (centeredParagraph)
                        {
                            wordParagraph.FirstLineIndent = new Paragraph_Indent();
                        }
                        if (this.StructureElem.Symbol == "par_pusty" || this.StructureElem.Symbol == "art_pusty")
                        {
                            wordParagraph.FirstLineIndent = new Paragraph_Indent();
                        }
                    }
                }
                else
                {
                    // A first child has no previous paragraph to follow, so the structure's
                    // alignment stays and only the rule for the empty types applies.
                    if (this.StructureElem.Symbol == "par_pusty" || this.StructureElem.Symbol == "art_pusty")
                    {
                        wordParagraph.FirstLineIndent = new Paragraph_Indent();
                    }
                }
            }

            if (this.StructureElem.NotFormatIfSyntacticError)
            {
                if (this.SyntacticError || this.SyntacticErrorFromRegEx)
                {
                    // A paragraph just created with Enter is still formatted despite the error, so
                    // the new line gets its layout.
                    wordParagraph.DoNothing = this.CreatedAsNextEnter ? false : true;
                }
            }

            // Checks only the direct parent's errors, not those of other ancestors.
            if (this.StructureElem.NotFormatIfSyntacticErrorOfParent)
            {
                if (node != null && node.Parent != null)
                {
                    if (node.Parent.Key.SyntacticError || node.Parent.Key.SyntacticErrorFromRegEx)
                    {
                        wordParagraph.DoNothing = this.CreatedAsNextEnter ? false : true;
                    }
                }
            }

            // During error fixing, or once DoNothing is already set, this block is skipped and the
            // text format is not set. Example with no first-child rule: WithoutFormatting true,
            // FormatParagraph false, FormattingOnlyIfCreatedAsNextEnter true and
            // CreatedAsNextEnter true make the inner test false. The else-if is false as well, so
            // the text is formatted.
            if (!onFixingError && !wordParagraph.DoNothing)
            {
                if ((this.StructureElem.FormattingOnlyIfIsFirstChild && node != null && node.Previous != null) ||
                    (this.IsUndefinedElement() || (!this.FormatParagraph && this.StructureElem.WithoutFormatting && (!this.StructureElem.FormattingOnlyIfCreatedAsNextEnter || !this.CreatedAsNextEnter))))
                {
                    wordParagraph.DoNothing = true;
                }
                else if (this.StructureElem.FormattingOnlyIfCreatedAsNextEnter && !this.CreatedAsNextEnter)
                {
                    wordParagraph.DoNothing = true;
                }
                else
                {
                    // Setting the text format is a side effect on this element's Text, done only
                    // when the paragraph will really be formatted.
                    if (this.Text != null)
                    {
                        // The format is stored on the Text object, so later readers of this
                        // element's Text see the new format.
                        this.Text.FormatOfText = this.StructureElem.GetFormatOfText();
                    }
                }
            }

            if (this.FormatParagraph)
            {
                // FormatParagraph is a one-time request; it is cleared so the next call goes back
                // to the WithoutFormatting rule.
                this.FormatParagraph = false;
            }

            // Only a paragraph made with Enter can ask for an extra new line, and only when its
            // structure allows it.
            if (this.CreatedAsNextEnter && this.StructureElem.AddNewLineIfCreatedAsNextEnter)
            {
                wordParagraph.AddNewLine = true;
            }

            // Paragraph format, spacing and line spacing come straight from the structure,
            // whatever DoNothing says.
            wordParagraph.FormatOfParagraph = this.StructureElem.GetFormatOfParagraph();
            wordParagraph.SpaceBefore = this.StructureElem.GetSpaceBefore();
            wordParagraph.SpaceAfter = this.StructureElem.GetSpaceAfter();

            wordParagraph.LineSpacingRule = this.StructureElem.GetLineSpacing();
            // One field per attribute that is marked CreateField.
            List<IWordParagraphField> fields = GetFields();
            wordParagraph.Fields = fields;

            // A missing main base element throws and is swallowed, leaving AlwaysFormatParagraph
            // at its default.
            try
            {
                wordParagraph.AlwaysFormatParagraph = this.StructureElem.MainBaseStructureElem.AlwaysFormatParagraph;
            }
            catch
            {
            }
            wordParagraph.NotCreateNextEnterOfManyParagraphs = notCreateNextOfManyParagraphs;

            wordParagraph.BreakBefore = this.StructureElem.BreakBefore;

            // Attribute ranges that become Word fields are removed from the value so the same text
            // is not inserted twice. Any exception is ignored and leaves the ranges as they are.
            if (wordParagraph.Fields.Count > 0)
            {
                try
                {
                    var wordRangesToRemove = new List<IWordParagraphRange>();
                    // Matching ranges are gathered first and removed afterwards, because removing
                    // items from a List during foreach throws.
                    foreach (var w in wordParagraph.Value)
                    {
                        if (w.NewAttributeSymbol != null)
                        {
                            foreach (var field in wordParagraph.Fields)
                            {
                                // A range is listed once for each matching field. Remove deletes
                                // one occurrence per call and returns false when none is left, so
                                // the duplicates do no harm.
                                if (w.NewAttributeSymbol == field.Attribute.Symbol)
                                {
                                    wordRangesToRemove.Add(w);
                                }
                            }
                        }
                    }

                    foreach (var w in wordRangesToRemove)
                    {
                        wordParagraph.Value.Remove(w);
                    }
                }
                catch
                {
                }
            }
            return wordParagraph;
        }

        /// <summary>
        /// Builds one WordParagraphField per attribute whose CreateField is set, from the
        /// attribute's symbol, value and definition, and titles it with the attribute's Name. The
        /// list is empty when no attribute is marked.
        /// </summary>
        public List<IWordParagraphField> GetFields()
        {
            List<IWordParagraphField> ret = new List<IWordParagraphField>();
            foreach (var attr in this.Attributes)
            {
                if (attr.CreateField)
                {
                    var wParam = new WordParagraphField(attr.Attribute.Symbol, attr.Value, attr.Attribute);
                    wParam.Title = attr.Attribute.Name;
                    ret.Add(wParam);
                }
            }
            return ret;
        }

        /// <summary>
        /// True as soon as one attribute is not limited to the element; false for an empty list.
        /// </summary>
        public bool DocumentAttributesExists()
        {
            foreach (var attr in this.Attributes)
            {
                if (!attr.Attribute.OnlyElementAttribute)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The parts are joined with string concatenation; a null result means that every part was
        /// empty.
        /// </summary>
        public string GetElementText(List<IWordParagraphRange> displValue, string textOfRange, List<IWordParagraphRange> textAfterText)
        {
            string ret = null;
            if (displValue != null)
            {
                foreach (var val in displValue)
                {
                    if (val != null)
                    {
                        ret += val.Text;
                    }
                }
            }
            // Example: display ranges "Art. " and "1", the text "abc" and an after-text ";" give
            // "Art. 1abc;".
            ret += textOfRange;
            if (textAfterText != null)
            {
                foreach (var val in textAfterText)
                {
                    if (val != null)
                    {
                        ret += val.Text;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Joins range texts; null for a null or empty list. Example: texts "a", null and "b" give
        /// "ab".
        /// </summary>
        public static string GetTextOfRanges(List<IWordParagraphRange> txt)
        {
            string ret = null;
            if (txt != null)
            {
                foreach (var range in txt)
                {
                    if (range != null)
                    {
                        ret += range.Text;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Joins the plain text of template parts without formatting. The issuing body
        /// ("organ_wydajacy") is recased so that words of three or more letters start with a
        /// capital.
        /// </summary>
        public static string GetTextOfParagraphElemnts(List<IParagraphElement> txt, IDocumentElement docElem, DocumentType docType, ITreeElem<IDocumentElement> tree)
        {
            string ret = null;
            if (txt != null)
            {
                foreach (var range in txt)
                {
                    if (range != null)
                    {
                        // No format is passed, since only the text is kept.
                        IRangeFormat f = null;
                        List<IWordParagraphRange> wordRanges = GetValueOfParagraphElementType(docElem, range, f, docType, tree);
                        if (range.DocumentAttributeSymbol == "organ_wydajacy")
                        {
                            foreach (var wordRange in wordRanges)
                            {
                                try
                                {
                                    wordRange.Text = wordRange.Text.ToLower();
                                    // Split with no arguments splits on any whitespace, so a
                                    // double space yields an empty word, which the length check
                                    // below drops.
                                    string[] txtArr = wordRange.Text.Split();
                                    string txtNew = "";
                                    try
                                    {
                                        foreach (var t in txtArr)
                                        {
                                            string ttt = t;
                                            if (t.Length > 2)
                                            {
                                                ttt = t.Substring(0, 1).ToUpper() + t.Substring(1, t.Length - 1);
                                            }
                                            if (ttt.Length > 0)
                                            {
                                                // Example: "ABC  DE FGHI" is lower-cased and rebuilt
                                                // as " Abc de Fghi". Both are 12 characters long, so
                                                // the rebuilt text, with its leading space and the
                                                // double space collapsed, is used.
                                                txtNew = txtNew + " " + ttt;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        // The recased text starts with a space, so it is normally
                                        // one character longer; it is used only when it did not
                                        // lose characters.
                                        if (txtNew.Length >= wordRange.Text.Length)
                                        {
                                            wordRange.Text = txtNew;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        // A part with no ranges adds nothing, since appending null leaves the
                        // string unchanged.
                        ret += GetTextOfRanges(wordRanges);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Evaluates one indent condition for a node. nextNodeParagraphNrOnTree is used only by the
        /// conditions about the following paragraph, where 0 means "the next paragraph on the
        /// tree". Unknown types and missing nodes give false unless a case says otherwise.
        /// </summary>
        public static bool ConditionFulfilled(ICondition condition, ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> Tree, DocumentType DocumentType, int nextNodeParagraphNrOnTree)
        {
            bool ret = false;
            switch (condition.Type)
            {
                // True when any listed type is found among the node's ancestors. One level counter
                // is shared by all the lookups.
                case Condition.ConditionType.hasParentOfType:
                    int level = 0;
                    if (node != null)
                    {
                        foreach (var val in condition.Params)
                        {
                            if (node.GetFirstParentOfType(val, ref level) != null)
                            {
                                return true;
                            }
                        }
                    }
                    break;

                // True when the node has no special end character and either no types are listed
                // or an ancestor has one of them.
                case Condition.ConditionType.hasEmptySpecialEndCharAndHasParentOfType:
                    int level3 = 0;
                    if (node != null)
                    {
                        if (node.Key.SpecialEndChar == null)
                        {
                            if (condition.Params.Count == 0)
                            {
                                return true;
                            }
                            foreach (var val in condition.Params)
                            {
                                if (node.GetFirstParentOfType(val, ref level3) != null)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    break;

                case Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType:
                    int level2 = 0;
                    if (node != null)
                    {
                        foreach (var val in condition.Params)
                        {
                            if (node.GetFirstParentOfType(val, ref level2) != null)
                            {
                                return true;
                            }
                        }
                        // Also true when the paragraph directly before on the tree, not only an
                        // ancestor, has one of the listed symbols.
                        var nodeBefore = TreeElem<IDocumentElement>.GetTreeElemOfParagraph(Tree, node.ParagraphNumberOnTree - 1);
                        if (nodeBefore != null)
                        {
                            foreach (var val in condition.Params)
                            {
                                if (nodeBefore.Key.StructureElem.Symbol == val)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    break;

                // Same as the case above, but the ancestor search uses the variant that stops at
                // the first parent with a start character.
                case Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar:
                    int level3a = 0;
                    if (node != null)
                    {
                        foreach (var val in condition.Params)
                        {
                            if (node.GetFirstParentOfType_SearchToFirstParentWithStartChar(val, ref level3a) != null)
                            {
                                return true;
                            }
                        }
                        var nodeBefore = TreeElem<IDocumentElement>.GetTreeElemOfParagraph(Tree, node.ParagraphNumberOnTree - 1);
                        if (nodeBefore != null)
                        {
                            foreach (var val in condition.Params)
                            {
                                if (nodeBefore.Key.StructureElem.Symbol == val)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    break;

                // Only the direct parent's own symbol counts, not its main base symbol.
                case Condition.ConditionType.hasFirstParentOfType:
                    if (node != null)
                    {
                        if (node.Parent != null)
                        {
                            foreach (var val in condition.Params)
                            {
                                if (node.Parent.Key.StructureElem.Symbol == val)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    break;

                // Only the direct parent counts, compared by main base symbol.
                case Condition.ConditionType.hasFirstParentOfMainBaseType:
                    if (node != null)
                    {
                        if (node.Parent != null)
                        {
                            foreach (var val in condition.Params)
                            {
                                if (node.Parent.Key.StructureElem.GetMainBaseElementSymbol() == val)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    break;

                // Looks only at the grandparent's own symbol.
                case Condition.ConditionType.hasSecondParentOfType:
                    if (node != null)
                    {
                        if (node.Parent != null && node.Parent.Parent != null)
                        {
                            foreach (var val in condition.Params)
                            {
                                if (node.Parent.Parent.Key.StructureElem.Symbol == val)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    break;

                case Condition.ConditionType.nodeAfterIsNotTheSameMainTypeOrNodeAfterIsLevelUpAndNodeAfterSemanticErrorElemIsNotOfElem:
                    if (node != null)
                    {
                        // The two paragraphs compared are found from nextNodeParagraphNrOnTree and
                        // the one after it, not from the node's own number. GetIndents passes 0
                        // here.
                        var nextNode = TreeElem<IDocumentElement>.GetTreeElemOfParagraph(Tree, nextNodeParagraphNrOnTree);
                        var nodeAfter = TreeElem<IDocumentElement>.GetTreeElemOfParagraph(Tree, nextNodeParagraphNrOnTree + 1);
                        if (nodeAfter != null && nextNode != null)
                        {
                            // A drop in level after the next paragraph counts as a change of type,
                            // unless the later node's semantic error element has one of the listed
                            // symbols.
                            if (nodeAfter.GetLevelOfNode() < nextNode.GetLevelOfNode())
                            {
                                if (nodeAfter.SemanticErrorElement != null)
                                {
                                    var sElem = nodeAfter.SemanticErrorElement.StructureElem;
                                    foreach (var val in condition.Params)
                                    {
                                        if (sElem.Symbol == val)
                                        {
                                            return false;
                                        }
                                    }
                                }
                                return true;
                            }
                            else if (nodeAfter.Key.StructureElem.GetMainBaseElementSymbol() != nextNode.Key.StructureElem.GetMainBaseElementSymbol())
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // A missing paragraph on either side, or a missing node below, counts
                            // as fulfilled.
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }

                case Condition.ConditionType.hasStartChar_Or_HasParentWithStartChar:
                    if (node != null)
                    {
                        if (!string.IsNullOrEmpty(node.Key.SpecialStartChar))
                        {
                            return true;
                        }
                        if (node.Parent != null)
                        {
                            // Climbs the ancestors one by one; each call passes 0 as the next
                            // paragraph number, which this case does not use.
                            return ConditionFulfilled(condition, node.Parent, Tree, DocumentType, 0);
                        }
                    }
                    break;

                case Condition.ConditionType.isNextParagraphNrOnTree:
                    if (node != null)
                    {
                        // Example with nextNodeParagraphNrOnTree 0: a node at tree 5 and Word 7,
                        // with the next paragraph at tree 6 and Word 8, gives true. With the next
                        // at Word 9 it falls through to false. No next paragraph gives true.
                        var nextNode = TreeElem<IDocumentElement>.GetTreeElemOfParagraph(Tree, node.ParagraphNumberOnTree + 1);

                        if (nextNodeParagraphNrOnTree == 0)
                        {
                            if (nextNode == null)
                            {
                                return true;
                            }
                            else
                            {
                                if (nextNode.ParagraphNumberOnTree == node.ParagraphNumberOnTree + 1)
                                {
                                    // When both paragraphs have positions in Word, they must also
                                    // be adjacent there. Otherwise adjacency on the tree is
                                    // enough.
                                    if (nextNode.ParagraphNumberInWord > 0 && node.ParagraphNumberInWord > 0)
                                    {
                                        if (nextNode.ParagraphNumberInWord == node.ParagraphNumberInWord + 1)
                                        {
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (nextNode != null)
                            {
                                if (node.ParagraphNumberOnTree == nextNodeParagraphNrOnTree - 1)
                                {
                                    if (nextNode.ParagraphNumberInWord > 0 && node.ParagraphNumberInWord > 0)
                                    {
                                        if (nextNode.ParagraphNumberInWord == node.ParagraphNumberInWord + 1)
                                        {
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                // With a given number and no paragraph after the node, the
                                // condition holds only when the node's number is one more than the
                                // given one.
                                if (node.ParagraphNumberOnTree == nextNodeParagraphNrOnTree + 1)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A missing node counts as fulfilled.
                        return true;
                    }

                    break;

                // False when no document type is given.
                case Condition.ConditionType.isDocumentType:
                    if (DocumentType != null)
                    {
                        return condition.Params.Contains(DocumentType.Symbol);
                    }
                    break;

                case Condition.ConditionType.hasAttribute:
                    var attrs = Tree.GetAllAttributesOfNodeAndNextNodesAndChildNodes();
                    foreach (var attr in attrs)
                    {
                        // The attribute checks use Params[0] only and need a non-null Tree.
                        if (attr.Attribute.Symbol == condition.Params[0])
                        {
                            return true;
                        }
                    }
                    break;

                // True when no attribute with the symbol in Params[0] exists in the searched
                // nodes.
                case Condition.ConditionType.hasNoAttribute:
                    var attrs1 = Tree.GetAllAttributesOfNodeAndNextNodesAndChildNodes();
                    foreach (var attr in attrs1)
                    {
                        if (attr.Attribute.Symbol == condition.Params[0])
                        {
                            return false;
                        }
                    }
                    return true;

                // False when there is no document type or when it has no attribute.
                case Condition.ConditionType.isDocumentAttribute:
                    if (DocumentType != null)
                    {
                        if (DocumentType.DocumentTypeAttribute != null)
                        {
                            return condition.Params.Contains(DocumentType.DocumentTypeAttribute);
                        }
                    }
                    break;

                // A document type without an attribute counts as fulfilled; no document type at
                // all does not.
                case Condition.ConditionType.isNoDocumentAttribute:
                    if (DocumentType != null)
                    {
                        if (DocumentType.DocumentTypeAttribute == null)
                        {
                            return true;
                        }
                        return !condition.Params.Contains(DocumentType.DocumentTypeAttribute);
                    }
                    break;

                // A missing node gives false, even though it has no parents.
                case Condition.ConditionType.hasNoParentOfType:
                    int level1 = 0;
                    if (node != null)
                    {
                        foreach (var val in condition.Params)
                        {
                            if (node.GetFirstParentOfType(val, ref level1) != null)
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    break;

                // Each listed symbol is looked up separately among the nodes before this one; any
                // hit fails the condition.
                case Condition.ConditionType.hasNoPreviousElemOfType:
                    int level4 = 0;
                    if (node != null)
                    {
                        foreach (var val in condition.Params)
                        {
                            var prevNode = node.GetFirstNodeBeforeOfSymbol(new List<string>() { val }, Tree);
                            if (prevNode != null)
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    break;

                // True when the node's text is non-null and non-empty; whitespace counts as text.
                case Condition.ConditionType.textIsNotEmpty:
                    if (node != null)
                    {
                        return node.Key.Text != null && !string.IsNullOrEmpty(node.Key.Text.Text);
                    }
                    break;

                case Condition.ConditionType.nodeAfterHasNewValue:
                    // These cases read node.ParagraphNumberOnTree without a null check, so they
                    // need a node.
                    var nextNode12 = TreeElem<IDocumentElement>.GetTreeElemOfParagraph(Tree, node.ParagraphNumberOnTree + 1);
                    if (nextNode12 != null && nextNode12.Key.Value != null)
                    {
                        // Example: a next paragraph holding "1" while its type starts at "1" gives
                        // true.
                        return nextNode12.Key.Value.Value == nextNode12.Key.StructureElem.GetNewValue().Value;
                    }
                    break;

                // A missing next paragraph or number counts as fulfilled.
                case Condition.ConditionType.nodeAfterHasNOTNewValue:
                    var nextNode123 = TreeElem<IDocumentElement>.GetTreeElemOfParagraph(Tree, node.ParagraphNumberOnTree + 1);
                    if (nextNode123 != null && nextNode123.Key.Value != null)
                    {
                        return nextNode123.Key.Value.Value != nextNode123.Key.StructureElem.GetNewValue().Value;
                    }
                    else
                    {
                        return true;
                    }

                // Looks two paragraphs ahead on the tree, not one.
                case Condition.ConditionType.nodeAfterNodeIsOfMainBaseElemSymbol:
                    var nextNode1 = TreeElem<IDocumentElement>.GetTreeElemOfParagraph(Tree, node.ParagraphNumberOnTree + 2);
                    if (nextNode1 != null)
                    {
                        string symb = nextNode1.Key.StructureElem.GetMainBaseElementSymbol();
                        foreach (var val in condition.Params)
                        {
                            if (val == symb)
                            {
                                return true;
                            }
                        }
                    }
                    break;

                // Also looks two ahead; a missing paragraph there counts as fulfilled.
                case Condition.ConditionType.nodeAfterNodeIsNOTOfMainBaseElemSymbol:
                    var nextNode123a = TreeElem<IDocumentElement>.GetTreeElemOfParagraph(Tree, node.ParagraphNumberOnTree + 2);
                    if (nextNode123a != null)
                    {
                        string symb = nextNode123a.Key.StructureElem.GetMainBaseElementSymbol();
                        foreach (var val in condition.Params)
                        {
                            if (val == symb)
                            {
                                return false;
                            }
                        }
                    }
                    return true;

                // True when the node has no previous sibling; false without a node.
                case Condition.ConditionType.isFirstChild:
                    if (node != null)
                    {
                        return node.Previous == null;
                    }
                    break;

                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Works out this element's left and first-line indents. Each is stored as a new object so
        /// the structure's definitions are never changed.
        /// </summary>
        private void SetIndent(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> parent, List<IWordParagraphRange> elemValue, ITreeElem<IDocumentElement> previous, ITreeElem<IDocumentElement> Tree, DocumentType docType, float globalLeftIndent)
        {
            IParagraph_Indent leftIndent;
            IParagraph_Indent firstLineIndent;
            GetIndents(node, Tree, out leftIndent, out firstLineIndent, docType);

            // A null indent leaves the previously stored indent in place rather than clearing it.
            if (leftIndent != null)
            {
                this.Paragraph_LeftIndent = new Paragraph_Indent();
                // The left and first-line indents are resolved separately, each against the same
                // parent and previous paragraph.
                SetWordIndent(this.Paragraph_LeftIndent, leftIndent, elemValue, parent, previous, Tree, docType, globalLeftIndent);
            }
            if (firstLineIndent != null)
            {
                this.Paragraph_FirstLineIndent = new Paragraph_Indent();
                SetWordIndent(this.Paragraph_FirstLineIndent, firstLineIndent, elemValue, parent, previous, Tree, docType, globalLeftIndent);
            }
        }

        /// <summary>
        /// The first special indent whose conditions all hold wins, so their order matters. Without
        /// a node, or when none applies, the structure's default indents are used.
        /// </summary>
        public void GetIndents(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> Tree, out IParagraph_Indent leftIndent, out IParagraph_Indent firstLineIndent, DocumentType docType)
        {
            leftIndent = null;
            firstLineIndent = null;
            ISpecialIndents sIndent = null;
            if (node != null)
            {
                foreach (var ind in this.StructureElem.GetSpecialIndents())
                {
                    bool fulfilled = true;
                    foreach (var cond in ind.Conditions)
                    {
                        // All conditions of one indent must hold, and the first failure stops
                        // checking it. An indent with no conditions always matches and hides every
                        // later one.
                        if (!ConditionFulfilled(cond, node, Tree, docType, 0))
                        {
                            fulfilled = false;
                            break;
                        }
                    }
                    if (fulfilled)
                    {
                        sIndent = ind;
                        break;
                    }
                }
            }
            if (sIndent != null)
            {
                // Both indents come from the chosen special indent, even if one of them is null;
                // there is no per-indent fallback to the structure defaults.
                leftIndent = sIndent.Paragraph_LeftIndent;
                firstLineIndent = sIndent.Paragraph_FirstLineIndent;
            }
            else
            {
                leftIndent = this.StructureElem.GetParagraph_LeftIndent();
                firstLineIndent = this.StructureElem.GetParagraph_FirstLineIndent();
            }
        }

        /// <summary>
        /// Builds an indent from fixed points plus text-based parts, which are measured later in
        /// the word processor. Parent and previous indents are added on, and when they are not yet
        /// known the parent's paragraph is computed again, which may recurse up the tree.
        /// </summary>
        private void SetWordIndent(IParagraph_Indent wIndent, IParagraph_Indent sIndent, List<IWordParagraphRange> elemValue, ITreeElem<IDocumentElement> parent, ITreeElem<IDocumentElement> previous, ITreeElem<IDocumentElement> Tree, DocumentType docType, float globalLeftIndent)
        {
            wIndent.Minus = sIndent.Minus;
            if (sIndent.Type == Paragraph_Indent.ParagraphIndentType.GlobalLeftIndent)
            {
                // Example: -12 becomes 12 with Minus true, and 12 stays 12 with Minus false.
                // Either way the Minus copied from the definition is replaced.
                wIndent.IdentInPoints = globalLeftIndent;
                // A negative global indent is stored as its size with the Minus flag set.
                wIndent.Minus = wIndent.IdentInPoints < 0;
                if (wIndent.Minus)
                {
                    wIndent.IdentInPoints *= -1;
                }
            }
            else
            {
                // Other types start from the definition's fixed points.
                wIndent.IdentInPoints = sIndent.IdentInPoints;
            }

            string cursorText;
            IDocumentElement pDocumentElem = null;
            if (parent != null)
            {
                // When the parent is a parent/child element whose main base symbol is not the
                // parent-side symbol, the indent is taken from the grandparent instead.
                if (parent.Key.ParentChildStructureElem != null && parent.Key.StructureElem.MainBaseStructureElemSymbol != parent.Key.ParentChildStructureElem.ParentChildElementType_ParentSymbol)
                {
                    parent = parent.Parent;
                }

                pDocumentElem = parent.Key;
            }
            IDocumentElement prevDocumentElem = null;
            if (previous != null)
            {
                prevDocumentElem = previous.Key;
            }
            // Each text part either adds points taken from another paragraph or appends a text to
            // be measured later. Appended parts keep the definition's order.
            foreach (var textType in sIndent.TextTypeIndents)
            {
                switch (textType.Type)
                {
                    case TextType_Indent.TextType.ElemNewValue:

                        // The indent is as wide as this element's starting number, rendered
                        // through a temporary element.
                        IDocumentElement docElem = new DocumentElement(this.StructureElem, this.StructureElem.GetNewValue(), null);
                        var val = docElem.GetDocDisplayValue(false, docType, Tree, out cursorText);
                        if (val != null)
                        {
                            wIndent.AddTextTypeIndent(new TextType_Indent(textType.Minus, val));
                        }
                        break;

                    case TextType_Indent.TextType.ElemValue:
                        if (elemValue != null)
                        {
                            // The temporary element has no start character, parent/child structure
                            // or attributes, so only the structure's own template applies;
                            // elemValue serves only as a presence check.
                            IDocumentElement docElemX = new DocumentElement(this.StructureElem, this.Value, null);
                            var valX = docElemX.GetDocDisplayValue(false, docType, Tree, out cursorText);
                            wIndent.AddTextTypeIndent(new TextType_Indent(textType.Minus, valX));
                        }
                        break;

                    // Adds the parent's stored points and text parts; the parent's Minus flag is
                    // not carried over. Example: 10 pt defined here plus a parent at 18 pt gives
                    // 28 pt.
                    case TextType_Indent.TextType.ParentLeftIndent:
                        if (pDocumentElem != null)
                        {
                            var indt = pDocumentElem.Paragraph_LeftIndent;
                            if (indt == null)
                            {
                                // Recomputing runs the parent's whole GetWordParagraph, which also
                                // stores the parent's indents and may recurse further up.
                                IWordParagraph par1 = pDocumentElem.GetWordParagraph(parent, Tree, docType, globalLeftIndent);
                                indt = par1.LeftIndent;
                            }
                            if (indt != null)
                            {
                                var inter = indt;
                                wIndent.IdentInPoints += inter.IdentInPoints;
                                foreach (var txt in inter.TextTypeIndents)
                                {
                                    wIndent.AddTextTypeIndent(txt);
                                }
                            }
                        }
                        break;

                    // Always recomputes the parent's paragraph, ignoring any stored indent.
                    case TextType_Indent.TextType.ParentRealLeftIndent:
                        if (pDocumentElem != null)
                        {
                            IWordParagraph par = pDocumentElem.GetWordParagraph(parent, Tree, docType, globalLeftIndent);
                            var indt = par.LeftIndent;
                            if (indt != null)
                            {
                                wIndent.IdentInPoints += indt.IdentInPoints;
                                foreach (var txt in indt.TextTypeIndents)
                                {
                                    wIndent.AddTextTypeIndent(txt);
                                }
                            }
                        }
                        break;

                    // Uses only the stored indent of the previous paragraph. If that has not been
                    // computed yet, nothing is added.
                    case TextType_Indent.TextType.PreviousLeftIndent:
                        if (prevDocumentElem != null)
                        {
                            var indt = prevDocumentElem.Paragraph_LeftIndent;
                            if (indt != null)
                            {
                                var inter = indt;
                                wIndent.IdentInPoints += inter.IdentInPoints;
                                foreach (var txt in inter.TextTypeIndents)
                                {
                                    wIndent.AddTextTypeIndent(txt);
                                }
                            }
                        }
                        break;

                    // Recomputes the previous paragraph through GetWordParagraph.
                    case TextType_Indent.TextType.PreviousRealLeftIndent:
                        if (prevDocumentElem != null)
                        {
                            IWordParagraph par = prevDocumentElem.GetWordParagraph(previous, Tree, docType, globalLeftIndent);
                            var indt = par.LeftIndent;
                            if (indt != null)
                            {
                                wIndent.IdentInPoints += indt.IdentInPoints;
                                foreach (var txt in indt.TextTypeIndents)
                                {
                                    wIndent.AddTextTypeIndent(txt);
                                }
                            }
                        }
                        break;

                    // Adds the width of the previous element's number as displayed.
                    case TextType_Indent.TextType.PreviousValue:
                        if (prevDocumentElem != null)
                        {
                            IDocumentElement docElemX = new DocumentElement(prevDocumentElem.StructureElem, prevDocumentElem.Value, null);
                            var val1 = docElemX.GetDocDisplayValue(false, docType, Tree, out cursorText);
                            if (val1 != null)
                            {
                                wIndent.AddTextTypeIndent(new TextType_Indent(textType.Minus, val1));
                            }
                        }
                        break;

                    // Adds the width of the parent's current number.
                    case TextType_Indent.TextType.ParentValue:
                        if (pDocumentElem != null)
                        {
                            IDocumentElement docElemX = new DocumentElement(pDocumentElem.StructureElem, pDocumentElem.Value, null);
                            var val2 = docElemX.GetDocDisplayValue(false, docType, Tree, out cursorText);
                            if (val2 != null)
                            {
                                wIndent.AddTextTypeIndent(new TextType_Indent(textType.Minus, val2));
                            }
                        }
                        break;

                    // Adds the width of the parent type's starting number.
                    case TextType_Indent.TextType.ParentNewValue:
                        if (pDocumentElem != null)
                        {
                            IDocumentElement docElemX = new DocumentElement(pDocumentElem.StructureElem, pDocumentElem.StructureElem.GetNewValue(), null);
                            var val3 = docElemX.GetDocDisplayValue(false, docType, Tree, out cursorText);
                            if (val3 != null)
                            {
                                wIndent.AddTextTypeIndent(new TextType_Indent(textType.Minus, val3));
                            }
                        }
                        break;

                    // Adds the width of the starting number of a structure named by the indent
                    // definition; nothing is added without one.
                    case TextType_Indent.TextType.NewValueOfElementOfSymbol:
                        if (textType.ElementStructureOfNewValue != null)
                        {
                            IDocumentElement docElemX = new DocumentElement(textType.ElementStructureOfNewValue, textType.ElementStructureOfNewValue.GetNewValue(), null);
                            var val4 = docElemX.GetDocDisplayValue(false, docType, Tree, out cursorText);
                            if (val4 != null)
                            {
                                wIndent.AddTextTypeIndent(new TextType_Indent(textType.Minus, val4));
                            }
                        }
                        break;

                    // Same rules as ParentLeftIndent, applied to the first-line indent.
                    case TextType_Indent.TextType.ParentFirstLineIndent:
                        if (pDocumentElem != null)
                        {
                            var firstLindt = pDocumentElem.Paragraph_FirstLineIndent;
                            if (firstLindt == null)
                            {
                                IWordParagraph par1 = pDocumentElem.GetWordParagraph(parent, Tree, docType, globalLeftIndent);
                                firstLindt = par1.FirstLineIndent;
                            }
                            if (firstLindt != null)
                            {
                                var inter = firstLindt;
                                wIndent.IdentInPoints += inter.IdentInPoints;
                                foreach (var txt in inter.TextTypeIndents)
                                {
                                    wIndent.AddTextTypeIndent(txt);
                                }
                            }
                        }
                        break;

                    // Always recomputes the parent's paragraph for its first-line indent.
                    case TextType_Indent.TextType.ParentRealFirstLineIndent:
                        if (pDocumentElem != null)
                        {
                            IWordParagraph par = pDocumentElem.GetWordParagraph(parent, Tree, docType, globalLeftIndent);
                            var indt = par.FirstLineIndent;
                            if (indt != null)
                            {
                                wIndent.IdentInPoints += indt.IdentInPoints;
                                foreach (var txt in indt.TextTypeIndents)
                                {
                                    wIndent.AddTextTypeIndent(txt);
                                }
                            }
                        }
                        break;

                    // Uses only the stored first-line indent of the previous paragraph, without
                    // recomputation.
                    case TextType_Indent.TextType.PreviousFirstLineIndent:
                        if (prevDocumentElem != null)
                        {
                            var indt = prevDocumentElem.Paragraph_FirstLineIndent;
                            if (indt != null)
                            {
                                var inter = indt;
                                wIndent.IdentInPoints += inter.IdentInPoints;
                                foreach (var txt in inter.TextTypeIndents)
                                {
                                    wIndent.AddTextTypeIndent(txt);
                                }
                            }
                        }
                        break;

                    // A fixed text is measured as a new text part carrying the definition's Minus
                    // flag.
                    case TextType_Indent.TextType.Text:
                        wIndent.AddTextTypeIndent(new TextType_Indent(textType.Minus, textType.WordText));
                        break;

                    case TextType_Indent.TextType.TextAtTheRight:

                        // The definition's text part object is added as it is.
                        wIndent.AddTextTypeIndent(textType);
                        break;

                    case TextType_Indent.TextType.ElemStartChar:
                        // Only a null start character is skipped; an empty one is still added.
                        if (this.SpecialStartChar != null)
                        {
                            WordParagraphRange rngT = new WordParagraphRange(this.SpecialStartChar, new RangeFormat());
                            wIndent.AddTextTypeIndent(new TextType_Indent(textType.Minus, new List<IWordParagraphRange> { rngT }));
                        }
                        break;

                    case TextType_Indent.TextType.MaxTextAtTheRight:

                        string maxText = "";
                        // Each candidate is rendered as plain text for this element and measured,
                        // and only a strictly wider one replaces the current maximum. Ties
                        // therefore keep the earlier text, and empty candidates are ignored. If
                        // every candidate is empty, the added text is just a space and a carriage
                        // return.
                        foreach (var lst in textType.TextsOfIndent)
                        {
                            var text = DocumentElement.GetTextOfParagraphElemnts(lst, this, docType, Tree);
                            if (!string.IsNullOrEmpty(text) && DocumentElement.StringToPoints(text) > DocumentElement.StringToPoints(maxText))
                            {
                                maxText = text;
                            }
                        }
                        // The widest text gets a trailing space and a carriage return, so its
                        // measured width keeps room for the gap after it.
                        var newIndent = new TextType_Indent(maxText + " " + "\r");
                        newIndent.Type = textType.Type;
                        wIndent.AddTextTypeIndent(newIndent);
                        break;
                }
            }
        }

        /// <summary>
        /// Gives the width of text in points at 10 pt in the system font, converting pixels to
        /// points at 96 DPI (72/96). For example, 40 px gives 30 pt.
        /// </summary>
        public static float StringToPoints(string text)
        {
            // A short-lived control supplies the Graphics object used for measuring.
            using (UserControl userControl1 = new UserControl())
            {
                float interSize = 10;
                string family = System.Drawing.SystemFonts.DefaultFont.Name;

                System.Drawing.Graphics graphics = userControl1.CreateGraphics();
                float val = 0;
                System.Drawing.SizeF size = new System.Drawing.SizeF();
                // Null text measures as 0.
                if (text != null)
                {
                    string txt = null;
                    txt = text;
                    string t = null;
                    // MeasureString returns no useful width for blank text, so the blank is
                    // measured between "1" and "2" and the width of "12" is taken away.
                    if (String.IsNullOrWhiteSpace(txt))
                    {
                        // Example: a single space is measured as "1 2", and the width of "12" is
                        // then subtracted, leaving the width of the space.
                        txt = "1" + txt + "2";
                        t = "12";
                    }

                    System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular;
                    // GenericTypographic drops the default padding, and MeasureTrailingSpaces
                    // makes trailing spaces count, so "a " measures wider than "a".
                    var stringFormat = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
                    stringFormat.FormatFlags = System.Drawing.StringFormatFlags.MeasureTrailingSpaces;

                    size = graphics.MeasureString(txt, new System.Drawing.Font(family,
                                                    interSize, fontStyle),
                                                    1000, stringFormat);

                    float val1 = size.Width * 72 / 96;
                    float val2 = 0;
                    if (t != null)
                    {
                        val2 = graphics.MeasureString(t, new System.Drawing.Font(family,
                                                        interSize, fontStyle),
                                                        1000, stringFormat).Width * 72 / 96;
                    }

                    val = val + val1 - val2;
                }
                graphics.Dispose();
                return val;
            }
        }

        /// <summary>
        /// True only when the structure symbol equals StructureElement.UndefinedElementSymbol;
        /// false without a structure. GetWordParagraph leaves such paragraphs unformatted.
        /// </summary>
        public bool IsUndefinedElement()
        {
            if (this.StructureElem.IsNotNull())
            {
                if (this.StructureElem.Symbol == StructureElement.UndefinedElementSymbol)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same test against StructureElement.ParagraphElementSymbol.
        /// </summary>
        public bool IsParagraphElement()
        {
            if (this.StructureElem.IsNotNull())
            {
                if (this.StructureElem.Symbol == StructureElement.ParagraphElementSymbol)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the Word range from the start of the paragraph text to the end of the paragraph,
        /// or the whole paragraph when there is no text offset. A parent/child parent element gets
        /// the range between its two values instead.
        /// </summary>
        public Microsoft.Office.Interop.Word.Range GetRangeOfText()
        {
            // ParagraphTextInWord must be set; it is dereferenced without a check.
            var paragraphRange = this.ParagraphTextInWord.ParagraphTextInWord;
            if (this.ParentChildStructureElem.IsNotNull() && this.StructureElem.IsNotNull() && this.StructureElem.Symbol == this.ParentChildStructureElem.ParentChildElementType_ParentSymbol)
            {
                return GetRangeOfParentText(paragraphRange);
            }
            int startRangeOfText = -1;
            if (this.Text != null && !string.IsNullOrEmpty(this.Text.Text))
            {
                // The offset is used only when the text is non-empty; an empty text gives the
                // whole paragraph.
                startRangeOfText = this.Text.StartRangeOfText;
            }
            if (startRangeOfText < 0)
            {
                return paragraphRange;
            }
            else
            {
                // Example: a paragraph starting at 100 with a text offset of 6 gives a range from
                // 106 to the paragraph end.
                startRangeOfText += paragraphRange.Start;
                // Duplicate gives a separate Word Range, so narrowing it leaves the paragraph
                // range untouched.
                var rangeOfCounter = paragraphRange.Duplicate;
                rangeOfCounter.SetRange(startRangeOfText, paragraphRange.End);
                return rangeOfCounter;
            }
        }

        public Microsoft.Office.Interop.Word.Range GetRangeOfParentText(Microsoft.Office.Interop.Word.Range rangeFromWord)
        {
            int startRangeOfText = -1;
            if (this.Text != null)
            {
                startRangeOfText = rangeFromWord.Start;
                // When the two values touch, there is nothing between them and null is returned.
                if (this.Text.EndRangeOfValue1 == this.Text.StartRangeOfValue2)
                {
                    return null;
                }

                // Example: a paragraph starting at 200, with value 1 ending at 4 and value 2
                // starting at 9, gives the range 204 to 209.
                var rangeOfCounter = rangeFromWord.Duplicate;
                rangeOfCounter.SetRange(startRangeOfText + this.Text.EndRangeOfValue1, startRangeOfText + this.Text.StartRangeOfValue2);
                return rangeOfCounter;
            }
            // Null when there is no text.
            return null;
        }

        /// <summary>
        /// Checks this element's number against the one that should follow the nearest earlier
        /// element of the same main base type, and fills NumberingErrorPossibleValues with the
        /// accepted numbers. It returns early, leaving NumberingError false, for unnumbered or
        /// ordering-only types, child parts of a parent/child element, and anything under a start
        /// character. Any exception in the check is swallowed and leaves the flags as far as they
        /// were set.
        /// </summary>
        public void SetNumberingError(ITreeElem<IDocumentElement> node, List<string> mainHierarchicalRenumberingElems, ITreeElem<IDocumentElement> tree)
        {
            // The caller's list is modified in place and gains another "srodtytul" entry on every
            // call, so the same list object grows with each paragraph checked.
            mainHierarchicalRenumberingElems.Add("srodtytul");

            // Both flags are reset first so that an early return always leaves the element marked
            // as correctly numbered.
            this.NumberingError = false;
            this.NumberingErrorPossibleValues = new List<IDocElemValue>();

            // Elements under a special start character (quoted or amending text) follow the
            // numbering of the text they quote, so they are never checked.
            if (HasParentWithStartChar(node))
            {
                return;
            }

            // The structure's own numbering type decides whether the element is checked, not the
            // main base type that GetNextValues may switch to.
            var numberingType = this.StructureElem.NumberingType;

            switch (numberingType)
            {
                case StructureElement.NumberingTypes.BrakNumerowania:
                    return;

                case StructureElement.NumberingTypes.Kolejnosc:
                    return;

                default:
                    // The enum default is treated like "no numbering", so an element whose
                    // numbering type was never set is never reported.
                    if (numberingType == default(StructureElement.NumberingTypes))
                    {
                        return;
                    }
                    break;
            }

            if (this.ParentChildStructureElem != null)
            {
                // The child half of a parent/child element is never checked.
                if (this.StructureElem.Symbol == this.ParentChildStructureElem.ParentChildElementType_ChildSymbol)
                {
                    return;
                }
            }

            if (!string.IsNullOrEmpty(node.Key.SpecialStartChar))
            {
                return;
            }

            // An empty value is only an error for an attachment that follows another attachment;
            // then the proposed values are those that follow the previous attachment's number.
            if (this.Value == null || string.IsNullOrEmpty(this.Value.Value))
            {
                try
                {
                    if (node.Key.StructureElem.Symbol == "zalacznik")
                    {
                        // Only a directly preceding zalacznik sibling matters.
                        ITreeElem<IDocumentElement> prevNode = node.Previous;
                        if (prevNode != null && prevNode.Key.StructureElem.Symbol == "zalacznik")
                        {
                            if (prevNode.Key.Value != null)
                            {
                                // GetNextValues returns a non-empty list only when the resolved
                                // type is a digit+letter type, so for other types an empty
                                // zalacznik number is not reported.
                                var possibleValues = this.GetNextValues(prevNode.Key.Value);
                                if (possibleValues.Count > 0)
                                {
                                    this.NumberingErrorPossibleValues = possibleValues;
                                    this.NumberingError = true;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                // An empty value never reaches the comparison below.
                return;
            }

            string pMBE = "";
            try
            {
                // Attachment numbers containing a dot are compound numbers that the next-value
                // rules cannot continue, so both the current and the previous attachment are
                // skipped.
                if (node.Key.StructureElem.Symbol == "zalacznik" || node.Key.StructureElem.Symbol == "zalacznik_zalacznika")
                {
                    // The dot test runs before any stripping, so a trailing dot such as "2." also
                    // skips the check.
                    if (node.Key.Value != null && node.Key.Value.Value.Contains(@"."))
                    {
                        return;
                    }
                    ITreeElem<IDocumentElement> prevNode = node.Previous;
                    if (prevNode != null)
                    {
                        if (prevNode.Key.StructureElem.Symbol == "zalacznik" || prevNode.Key.StructureElem.Symbol == "zalacznik_zalacznika")
                        {
                            if (prevNode.Key.Value != null && prevNode.Key.Value.Value.Contains(@"."))
                            {
                                return;
                            }
                        }
                    }
                }

                var prevVal = this.Value.Value;
                // Dots and closing brackets are stripped before comparing, so "3." and "3)" both
                // compare as "3".
                prevVal = prevVal.Trim().Replace(".", "");
                prevVal = prevVal.Trim().Replace(")", "");

                // before starts as the previous sibling; doIt decides whether the search for an
                // earlier element of the same main type runs at all.
                var before = node.Previous;
                bool doIt = true;
                // For a first child, numbering starts afresh by default; it continues across the
                // parent only when the parent's main type is in the hierarchical renumbering list
                // (for example numbering that runs on through a section heading). Inside
                // attachments it always starts afresh.
                if (node.Previous == null)
                {
                    doIt = false;
                    pMBE = node.Parent != null ? node.Parent.Key.StructureElem.GetMainBaseElementSymbol() : "";
                    if (pMBE == "zalacznik" || pMBE == "zalacznik_zalacznika")
                    {
                        before = null;
                        doIt = false;
                    }
                    else if (mainHierarchicalRenumberingElems.Contains(pMBE))
                    {
                        doIt = true;
                    }
                }

                if (doIt)
                {
                    string mbeSymb = this.StructureElem.GetMainBaseElementSymbol();
                    bool found = false;
                    ITreeElem<IDocumentElement> prevMbeNode = node.Previous;
                    // Walks back over siblings until one of the same main base type is found; if
                    // none is found, prevMbeNode ends on the first sibling, which the type check
                    // below rejects.
                    if (prevMbeNode.IsNotNull())
                    {
                        while (!found)
                        {
                            var prevMbeSymb = prevMbeNode.Key.StructureElem.GetMainBaseElementSymbol();
                            if (prevMbeSymb != mbeSymb)
                            {
                                if (prevMbeNode.Previous != null)
                                {
                                    prevMbeNode = prevMbeNode.Previous;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // A sibling of the same main type is the earlier element to continue from.
                    if (prevMbeNode != null && prevMbeNode.Key.StructureElem.GetMainBaseElementSymbol() == mbeSymb)
                    {
                        before = prevMbeNode;
                    }
                    else if (mbeSymb == "par" || mbeSymb == "art" || (mbeSymb != "zalacznik" && mbeSymb != "zalacznik_zalacznika" && mainHierarchicalRenumberingElems.Contains(mbeSymb)))
                    {
                        // This branch runs only for par, art and the hierarchical types other than
                        // zalacznik ones, and it searches beyond the siblings by climbing the
                        // ancestors. Every other type counts as first.
                        found = false;
                        ITreeElem<IDocumentElement> actNode = node;
                        if (actNode.Parent != null)
                        {
                            if (!string.IsNullOrEmpty(actNode.Parent.Key.SpecialStartChar))
                            {
                                return;
                            }
                        }
                        ITreeElem<IDocumentElement> attachmentNode = null;

                        while (!found)
                        {
                            // Reaching the root means numbering is checked against the whole
                            // document before this node.
                            if (actNode.Parent == null)
                            {
                                found = true;
                                break;
                            }

                            if (actNode.Parent != null)
                            {
                                if (!string.IsNullOrEmpty(actNode.Parent.Key.SpecialStartChar))
                                {
                                    return;
                                }
                            }

                            // pMBE holds the current parent's main base symbol for the checks in
                            // this pass.
                            pMBE = actNode.Parent != null ? actNode.Parent.Key.StructureElem.GetMainBaseElementSymbol() : "";
                            if (actNode.Parent.IsNotNull())
                            {
                                if (pMBE != "zalacznik" && pMBE != "zalacznik_zalacznika")
                                {
                                    // If the parent continues a run of parents of its own type,
                                    // that parent is the point from which the earlier element is
                                    // looked up.
                                    if (actNode.Parent.Previous.IsNotNull())
                                    {
                                        if (actNode.Parent.Previous.Key.StructureElem.GetMainBaseElementSymbol() == pMBE)
                                        {
                                            if (mainHierarchicalRenumberingElems.Contains(pMBE))
                                            {
                                                actNode = actNode.Parent;
                                                found = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            if (actNode.Parent != null && actNode.Parent.IsNotNull())
                            {
                                if (pMBE != "zalacznik" && pMBE != "zalacznik_zalacznika")
                                {
                                    if (mainHierarchicalRenumberingElems.Contains(pMBE))
                                    {
                                        // The parent is also the starting point when any earlier
                                        // sibling of the parent has this element's main type.
                                        var prevNodes = actNode.Parent.GetPreviousElems();
                                        foreach (var prevNd in prevNodes)
                                        {
                                            if (prevNd.Key.StructureElem.GetMainBaseElementSymbol() == mbeSymb)
                                            {
                                                actNode = actNode.Parent;
                                                found = true;
                                                break;
                                            }
                                        }
                                        if (found)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            if (actNode.Parent != null)
                            {
                                if (!mainHierarchicalRenumberingElems.Contains(pMBE))
                                {
                                    // An attachment ends the climb. Numbering restarts inside it,
                                    // so a previous element found before the attachment is
                                    // discarded further down.
                                    if (pMBE == "zalacznik" || pMBE == "zalacznik_zalacznika")
                                    {
                                        found = true;
                                        if (actNode.ParagraphNumberOnTree == node.ParagraphNumberOnTree)
                                        {
                                            // When the node itself is the one directly under the
                                            // attachment, it has no level to search from, and
                                            // before stays null.
                                            actNode = null;
                                        }
                                        attachmentNode = actNode.IsNotNull() && actNode.Parent.IsNotNull() ? actNode.Parent : null;
                                        continue;
                                    }
                                    else
                                    {
                                        // Any other non-hierarchical parent means numbering
                                        // restarts inside it, so nothing is checked.
                                        return;
                                    }
                                }
                            }

                            // No rule stopped the climb, so it goes on one level up.
                            actNode = actNode.Parent;
                        }

                        if (actNode != null)
                        {
                            // The earlier element is looked up from the chosen level by main base
                            // type across the tree.
                            before = actNode.GetFirstNodeBeforeOfMainBaseType(mbeSymb, tree);
                            if (before != null && attachmentNode != null)
                            {
                                // A candidate that lies before the enclosing attachment belongs to
                                // other numbering, so the element is treated as the first one.
                                if (attachmentNode.ParagraphNumberOnTree > before.ParagraphNumberOnTree)
                                {
                                    before = null;
                                }
                            }

                            // An earlier element with a start character, or under one, stops the
                            // check.
                            if (before != null)
                            {
                                if (!string.IsNullOrEmpty(before.Key.SpecialStartChar))
                                {
                                    return;
                                }

                                if (HasParentWithStartChar(before))
                                {
                                    return;
                                }
                            }
                        }
                        else
                        {
                            before = null;
                        }
                    }
                    else
                    {
                        before = null;
                    }
                }

                // With no previous element, the value must equal the type's starting value or one
                // of the allowed first values of the type or its base type. For example, if the
                // starting value is "1", then "2" is an error unless NewValueOfFirstElement is
                // "2".
                if (before == null)
                {
                    // NumberingErrorPossibleValues stays empty in this branch; only the flag is
                    // set.
                    var newValue = this.StructureElem.GetNewValue();

                    if (newValue != null && newValue.Value != null)
                    {
                        if (prevVal != this.StructureElem.GetNewValue().Value)
                        {
                            bool addErrorPossibleValue = true;
                            try
                            {
                                if (!string.IsNullOrEmpty(this.StructureElem.NewValueOfFirstElement) && prevVal == this.StructureElem.NewValueOfFirstElement)
                                {
                                    this.NumberingError = false;
                                    addErrorPossibleValue = false;
                                }
                                // When the first check has already accepted the value, this one is
                                // skipped. When BaseStructureElem is null, the exception is
                                // swallowed and the error is still flagged.
                                if (addErrorPossibleValue && !string.IsNullOrEmpty(this.StructureElem.BaseStructureElem.NewValueOfFirstElement) && prevVal == this.StructureElem.BaseStructureElem.NewValueOfFirstElement)
                                {
                                    this.NumberingError = false;
                                    addErrorPossibleValue = false;
                                }
                            }
                            catch
                            {
                            }
                            if (addErrorPossibleValue)
                            {
                                this.NumberingError = true;
                            }
                        }
                    }
                }
                else
                {
                    var possibleValues = this.GetNextValues(before.Key.Value);
                    try
                    {
                        if (node.Key.StructureElem.Symbol == "zalacznik")
                        {
                            // If the previous attachment had no number but was itself flagged, the
                            // number to expect follows its first suggested value, so one gap is
                            // not reported again down the whole chain.
                            if (before.Key.Value == null || (before.Key.Value != null && string.IsNullOrEmpty(before.Key.Value.Value)))
                            {
                                if (before.Key.NumberingError)
                                {
                                    possibleValues = new List<IDocElemValue>();
                                    // Example: if the previous zalacznik's first suggestion was
                                    // "3" and the next value after it is "4", only "4" is accepted
                                    // here.
                                    var nextVal = this.GetNextValue(before.Key.NumberingErrorPossibleValues[0]);
                                    possibleValues.Add(nextVal);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    // When the list-based lookup gives nothing (it covers only the digit+letter
                    // types), a single next value is used instead.
                    if (possibleValues.Count == 0)
                    {
                        // Covers all the other numbered types and gives exactly one accepted
                        // number.
                        var nextVal = this.GetNextValue(before.Key.Value);
                        possibleValues.Add(nextVal);
                    }
                    this.NumberingErrorPossibleValues = possibleValues;
                    bool isIt = false;
                    foreach (var possibleValue in possibleValues)
                    {
                        // The accepted values are compared with the stripped current number, so
                        // "6." matches an accepted "6".
                        if (possibleValue.Value == prevVal)
                        {
                            isIt = true;
                            break;
                        }
                    }
                    // Any one of the possible values counts as correct. For example, after "5",
                    // both "6" and "5a" may be accepted for digit+letter numbering.
                    this.NumberingError = !isIt;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks the node itself and then each ancestor for a special start character.
        /// </summary>
        public static bool HasParentWithStartChar(ITreeElem<IDocumentElement> node)
        {
            // node must be non-null. The recursion climbs one level per call and stops at the
            // root.
            if (!string.IsNullOrEmpty(node.Key.SpecialStartChar))
            {
                return true;
            }
            if (node.Parent != null)
            {
                return HasParentWithStartChar(node.Parent);
            }
            return false;
        }
    }
}
