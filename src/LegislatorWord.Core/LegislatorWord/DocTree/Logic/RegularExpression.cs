/*
 * Recognises one kind of structure element in a paragraph taken from a Word range or from HTML
 * text, and pulls the element's value, attributes and text position out of it. Every IsMatch
 * overload first applies the same gates: AnyText, the document type filter, and the main element's
 * global expression. It then runs Expression, or a variant built by SetExpression from start and
 * end characters, through the RegexSOLMEREN match helper. From the named groups of a successful
 * match, GetNewRangeOfText finds where the TEXT part lies in the editor range, and GetValue or
 * GetValueParentChild splits the value into plain and superscript characters. MainStructElem,
 * StructElem and ChildElem are excluded from XML serialization but are read directly by these
 * paths, so they need to be assigned before matching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LegislatorWord.DocTree.Logic.Paragraph;
using Microsoft.Office.Interop.Word;
using LegislatorWord.DocTree.Utils;
namespace LegislatorWord.DocTree.Logic
{
    /// <summary>
    /// Holds the settings that persist with the pattern, such as the expression, attributes,
    /// alignment and document type symbols. The links to structure elements are marked XmlIgnore
    /// and do not travel with the serialized form.
    /// </summary>
    [Serializable]
    public class RegularExpression
    {
        public bool NotIgnoreCase { get; set; }
        public StructureElement.NumberingTypes ChangedNumberingType { get; set; }
        public String ChangePreviousElemTostructElemSymbol { get; set; }
        public String ChangeParentElemTostructElemSymbol { get; set; }
        public Paragraph.Paragraph_Alignment.AlignmentType Alignment { get; set; }
        public string DocumentTypeSymbol { get; set; }
        public string DocumentTypeAttributeSymbol { get; set; }
        /// <summary>
        /// Compared with DocumentType.Symbol by IsDocumentType. When it is null or empty, the
        /// expression applies to every document type.
        /// </summary>
        public string RegExOfDocumentTypeSymbol { get; set; }
        /// <summary>
        /// Filled by the constructors. The list-taking constructors store the caller's list object
        /// itself, so later changes to that list are visible here.
        /// </summary>
        public List<IRegExAttribute> Attributes { get; set; }
        public bool MatchCase { get; set; }
        public bool SyntacticError { get; set; }
        /// <summary>
        /// SetExpression inspects the first character for "^" and the last for "$" so it can insert
        /// start and end character patterns inside the anchors.
        /// </summary>
        public string Expression { get; set; }
        /// <summary>
        /// Supplies GlobalRegularExpr for the pre-check, the footnote and endnote marker texts of
        /// its DocumentGroup, CanBePrim, and the parent/child separator.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public IStructureElement MainStructElem { get; set; }
        /// <summary>
        /// Only its display symbol is used, or the display symbol of its MainBaseStructureElem when
        /// that is set. That character is left out of parent and child values.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public IStructureElement ChildElem { get; set; }

        /// <summary>
        /// Read for ElemType (binary file check), SeparatorCharsCount and
        /// RegularExpressionsStartChars, the fallback start characters used by EndCharsAtTheEnd.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public IStructureElement StructElem { get; set; }
        /// <summary>
        /// When true, each IsMatch overload skips every other check and succeeds for any non-empty
        /// text. For the text to be empty it still has to be non-null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool AnyText { get; set; }
        /// <summary>
        /// UserFields compares content control tags against this prefix and the postfix below, in
        /// all-lowercase or all-uppercase form only.
        /// </summary>
        private static string variablePrefix = "attr_field_";
        private static string userVariablePostfix = "_user";

        private string vartcalTabSign = System.Char.ConvertFromUtf32(0x000B);
        /// <summary>
        /// Code point of the no-break space (U+00A0). Its string form below is removed together
        /// with ordinary spaces in EndCharsAtTheEnd.
        /// </summary>
        private static int _space = System.Char.ConvertToUtf32("\u00A0", 0);
        private static string _space2 = System.Char.ConvertFromUtf32(_space);
        /// <summary>
        /// Every other constructor chains here, directly or through another constructor, so
        /// Attributes starts as an empty list and Alignment as none.
        /// </summary>
        public RegularExpression()
        {
            Attributes = new List<IRegExAttribute>();
            Alignment = Paragraph.Paragraph_Alignment.AlignmentType.none;
        }
        public RegularExpression(bool anyText) : this()
        {
            AnyText = anyText;
        }

        public RegularExpression(string expression)
            : this()
        {
            Expression = expression;
        }
        public RegularExpression(string expression, Paragraph.Paragraph_Alignment.AlignmentType alignment) : this(expression)
        {
            Alignment = alignment;
        }
        public RegularExpression(string expression, Paragraph.Paragraph_Alignment.AlignmentType alignment, IRegExAttribute attr)
            : this(expression, alignment)
        {
            Attributes.Add(attr);
        }
        public RegularExpression(string expression, IRegExAttribute attr)
            : this(expression)
        {
            Attributes.Add(attr);
        }
        public RegularExpression(string expression, string docTypeSymbol)
            : this(expression)
        {
            RegExOfDocumentTypeSymbol = docTypeSymbol;
        }
        public RegularExpression(string expression, IRegExAttribute attr, string documentTypeSymbol)
            : this(expression)
        {
            Attributes.Add(attr);
            DocumentTypeSymbol = documentTypeSymbol;
        }
        /// <summary>
        /// Chains through the (expression, syntacticError) constructor to set SyntacticError, then
        /// replaces the default empty Attributes list with the given one.
        /// </summary>
        public RegularExpression(string expression, List<IRegExAttribute> attr, string documentTypeSymbol, bool syntacticError)
            : this(expression, syntacticError)
        {
            Attributes = attr;
            DocumentTypeSymbol = documentTypeSymbol;
        }
        public RegularExpression(string expression, List<IRegExAttribute> attr, string documentTypeSymbol)
            : this(expression)
        {
            Attributes = attr;
            DocumentTypeSymbol = documentTypeSymbol;
        }
        public RegularExpression(string expression, List<IRegExAttribute> attr)
            : this(expression)
        {
            Attributes = attr;
        }
        public RegularExpression(string expression, bool syntacticError)
            : this(expression)
        {
            SyntacticError = syntacticError;
        }
        public RegularExpression(string expression, StructureElement.NumberingTypes changedNumberingType)
            : this(expression)
        {
            ChangedNumberingType = changedNumberingType;
        }
        /// <summary>
        /// A null or empty RegExOfDocumentTypeSymbol accepts any type, including a null docType.
        /// Otherwise a null docType fails and the symbols must be equal, with case counted. For
        /// example, symbol "L" matches a type whose Symbol is "L" but not one whose Symbol is "l".
        /// </summary>
        private bool IsDocumentType(DocumentType docType)
        {
            if (string.IsNullOrEmpty(RegExOfDocumentTypeSymbol))
            {
                return true;
            }
            else if (docType == null)
            {
                return false;
            }
            else
            {
                return RegExOfDocumentTypeSymbol == docType.Symbol;
            }
        }
        /// <param name="editorRange">"Выделенный объект (абзац,текст)"</param>
        public bool IsMatch(IParagraphTextInEditor editorRange, string textToParse, int startRangeOfFootNoteAtTheEnd, out IDocElemValue value, out IEditorRange rangeOfText, DocumentType docType)
        {
            // Single-value match against a paragraph. With AnyText the returned range covers the
            // whole text. Otherwise a successful match gives a located range for the TEXT group
            // and a value built from the VALUE group. The value's position comes from the range,
            // so the range has to be computed first.
            value = null;

            string text1 = null;
            rangeOfText = null;
            if (AnyText)
            {
                rangeOfText = new EditorRange(editorRange, textToParse);
                return textToParse.Length > 0;
            }
            else if (!IsDocumentType(docType))
            {
                return false;
            }
            else if (!GlobalRegEx(MainStructElem, textToParse))
            {
                return false;
            }

            // The editor range and this object are handed to the match helper along with the text
            // and pattern.
            Match match1 = Utils.RegexSOLMEREN.Match1(textToParse, Expression, editorRange, this);

            if (match1.Success)
            {
                //Заходим если re соответствует тексту      
                string text01 = match1.Groups["VALUE"].Value;
                // A group name that the pattern does not define yields an empty string here, not
                // an exception, so expressions without a TEXT or VALUE group still work.
                text1 = match1.Groups["TEXT"].Value;
                // startRangeOfFootNoteAtTheEnd is converted by GetNewRangeOfText into an offset
                // relative to the start of the editor range.
                rangeOfText = GetNewRangeOfText(text1, editorRange, startRangeOfFootNoteAtTheEnd);

                // StartRangeOfText marks where the TEXT part begins. GetValue scans the characters
                // from there for leading footnote or endnote markers, and that result is recorded
                // on the range.
                value = GetValue(text01, editorRange, rangeOfText.StartRangeOfText, out bool startingNotesExists);
                rangeOfText.StartingNotesExists = startingNotesExists;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds a document attribute from its template by concatenating the template's value
        /// parts in order. Parts of type attr to attr5 take the named group ATTR to ATTR5 from the
        /// match, and parts of type text take the literal Param. Nr ends up as the number of the
        /// last group part seen. For example, parts [text "No. ", attr2] with ATTR2 = "7" give
        /// Value "No. 7" and Nr 2.
        /// </summary>
        private IDocAttribute CreateAttribute(IRegExAttribute attr, Match paragraphMatch)
        {
            IDocAttribute findedAttr = new DocAttribute(attr.Attribute);
            findedAttr.CreateField = attr.CreateField;
            string value = null;

            // A template with no value parts produces an attribute whose Value is null. The caller
            // drops such attributes because it keeps only non-empty values.
            if (attr.Value != null)
            {
                foreach (IPartOfAttributeValue val in attr.Value)
                {
                    string valueOfAttr = null;
                    switch (val.Type)
                    {
                        case PartOfAttributeValue.PartOfAttributeValueType.attr:
                            valueOfAttr = paragraphMatch.Groups["ATTR"].Value;
                            findedAttr.Nr = 1;
                            break;
                        case PartOfAttributeValue.PartOfAttributeValueType.attr2:
                            valueOfAttr = paragraphMatch.Groups["ATTR2"].Value;
                            findedAttr.Nr = 2;
                            break;
                        case PartOfAttributeValue.PartOfAttributeValueType.attr3:
                            valueOfAttr = paragraphMatch.Groups["ATTR3"].Value;
                            findedAttr.Nr = 3;
                            break;
                        case PartOfAttributeValue.PartOfAttributeValueType.attr4:
                            valueOfAttr = paragraphMatch.Groups["ATTR4"].Value;
                            findedAttr.Nr = 4;
                            break;
                        case PartOfAttributeValue.PartOfAttributeValueType.attr5:
                            valueOfAttr = paragraphMatch.Groups["ATTR5"].Value;
                            findedAttr.Nr = 5;
                            break;
                        case PartOfAttributeValue.PartOfAttributeValueType.text:
                            valueOfAttr = val.Param;
                            break;
                    }
                    // Concatenating with null gives an empty string in C#, so a part type with no
                    // case here adds nothing.
                    value = value + valueOfAttr;
                }
            }

            findedAttr.Value = value;
            return findedAttr;
        }
        public bool IsMatch(IParagraphTextInEditor editorRange, string textToParse, out string value, out string value2, out IEditorRange rangeOfText, out List<IDocAttribute> attributes, DocumentType docType, bool createAttributes)
        {
            // Returns the raw VALUE and VALUE2 strings instead of a split value, and optionally
            // the attributes found. The range is located without a footnote offset (zero is
            // passed).
            attributes = new List<IDocAttribute>();
            string text1 = null;
            rangeOfText = null;
            value = null;
            value2 = null;
            if (AnyText)
            {
                rangeOfText = new EditorRange(editorRange, textToParse);
                return textToParse.Length > 0;
            }
            bool isDocTypeOfDocument = true;
            // Elements of type binaryFile match only when the editor range is flagged as a binary
            // attachment. For all other element types only the document type check applies.
            if (StructElem.ElemType == StructureElement.StructureElementType.binaryFile)
            {
                isDocTypeOfDocument = false;
                isDocTypeOfDocument = editorRange.BinaryAttachment;
            }

            // Both gates must pass before the global expression and the pattern are tried. A
            // failed gate returns false with every out value still null.
            if (isDocTypeOfDocument && IsDocumentType(docType))
            {
                if (!GlobalRegEx(MainStructElem, textToParse))
                {
                    return false;
                }
                // Same helper call as the other editor-range overloads, but on the unmodified
                // Expression.
                Match match1 = Utils.RegexSOLMEREN.Match1(textToParse, Expression, editorRange, this);

                if (match1.Success)
                {
                    //Заходим если re соответствует тексту      

                    value = match1.Groups["VALUE"].Value;
                    // VALUE2 is empty when the pattern has no such group.
                    value2 = match1.Groups["VALUE2"].Value; ;
                    text1 = match1.Groups["TEXT"].Value;
                    rangeOfText = GetNewRangeOfText(text1, editorRange, 0);

                    // userFields is never changed in this method. The condition below therefore
                    // keeps attributes that either create a field or are element-only attributes.
                    bool userFields = false;
                    foreach (IRegExAttribute attr in Attributes)
                    {
                        if ((attr.CreateField && userFields == false) || attr.Attribute.OnlyElementAttribute)
                        {
                            IDocAttribute findedAttr = CreateAttribute(attr, match1);
                            // Attributes whose concatenated value is null or empty are not
                            // returned.
                            if (!string.IsNullOrEmpty(findedAttr.Value))
                            {
                                attributes.Add(findedAttr);
                            }
                        }
                    }
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Walks the content controls in a Word range and returns true at the first control whose
        /// tag either lacks the variable prefix or carries both the prefix and the user postfix.
        /// Controls with a null tag, or with the prefix but no postfix, are skipped. For example,
        /// "attr_field_x" is skipped, while "attr_field_x_user" and "title" each return true. Any
        /// COM or other error is rethrown wrapped with a "UserFields:" prefix.
        /// </summary>
        private static bool UserFields(Microsoft.Office.Interop.Word.Range editorRange)
        {
            bool retVal = false;
            try
            {
                // An empty range, or one with no content controls, leaves retVal false.
                foreach (ContentControl cc2 in editorRange.ContentControls)
                {
                    if (cc2.Tag != null)
                    {
                        // Only the all-lowercase and all-uppercase forms are tested, so a
                        // mixed-case tag such as "Attr_Field_x" counts as lacking the prefix.
                        if (cc2.Tag.Contains(variablePrefix.ToLower()) || cc2.Tag.Contains(variablePrefix.ToUpper()))
                        {
                            if (cc2.Tag.Contains(userVariablePostfix.ToLower()) || cc2.Tag.Contains(userVariablePostfix.ToUpper()))
                            {
                                retVal = true;
                                break;
                            }
                            else
                            {
                                continue;
                            }

                        }
                        else
                        {
                            retVal = true;
                            break;
                        }

                    }
                }
                return retVal;
            }
            catch (Exception exc)
            {
                throw new Exception("UserFields:" + exc.Message, exc);
            }
        }
        /// <summary>
        /// Text-only check with no editor range. It does not apply the document type or the global
        /// expression, and it uses the two-argument form of the match helper.
        /// </summary>
        public bool IsMatch(string textToParse)
        {
            if (AnyText)
            {
                return textToParse.Length > 0;
            }

            Match match1 = Utils.RegexSOLMEREN.Match1(textToParse, Expression);
            return match1.Success;
        }
        /// <summary>
        /// Chooses how to locate the matched text: through Word range positions or through string
        /// offsets. Any other editor type gives null.
        /// </summary>
        private IEditorRange GetNewRangeOfText(string text, IParagraphTextInEditor rangeFromEditor, int startRangeOfFootNoteAtTheEnd)
        {
            switch (rangeFromEditor.Type)
            {
                case ParagraphTextInEditor.EditorType.MSWord: return GetNewRangeOfText(text, rangeFromEditor.ParagraphTextInWord, startRangeOfFootNoteAtTheEnd);
                case ParagraphTextInEditor.EditorType.Html: return GetNewRangeOfTextFromHtml(text, rangeFromEditor.Text, rangeFromEditor, startRangeOfFootNoteAtTheEnd);
                default: return null;
            }
        }
        /// <summary>
        /// Finds the span of the paragraph whose text equals the matched text, ignoring case, and
        /// returns a range over that span plus offsets measured from the paragraph start. A list
        /// paragraph returns an empty EditorRange with no offsets. Each COM error is rethrown with
        /// a "GetNewRangeOfText:" prefix.
        /// </summary>
        private IEditorRange GetNewRangeOfText(string text, Microsoft.Office.Interop.Word.Range rangeFromEditor, int startRangeOfFootNoteAtTheEnd)
        {
            try
            {
                // For list paragraphs Word generates the number, so the text is not located.
                // GetValue likewise takes the list string for such paragraphs.
                if (rangeFromEditor.ListParagraphs.Count > 0)
                {
                    return new EditorRange();
                }
                IEditorRange returningRange = new EditorRange();
                int start = 0;
                // The text is normalised by EditorRange.SetText before searching, and the search
                // uses the normalised length and content.
                text = EditorRange.SetText(text);
                int textLength = text.Length;
                int startRangeOfEditor2 = rangeFromEditor.Start;
                if (!string.IsNullOrEmpty(text))
                {
                    string upperText = text.ToUpper();

                    if (textLength > 0)
                    {

                        // Moves the start forward one position at a time while the rest of the
                        // paragraph still contains the target. The first position at which it no
                        // longer does means the target began one character earlier. For a
                        // paragraph at Start 100 reading "1. Abc" and target "ABC", the suffix
                        // from 104 is "bc", so start becomes 103. If every suffix contains the
                        // target, start stays 0, which is an absolute document position.
                        for (int i = startRangeOfEditor2; i < rangeFromEditor.End; i++)
                        {
                            Microsoft.Office.Interop.Word.Range dublicateRange1 = rangeFromEditor.Duplicate;
                            dublicateRange1.SetRange(i, rangeFromEditor.End);
                            if (!(dublicateRange1.Text.ToUpper().Contains(upperText)))
                            {
                                start = i - 1;
                                string t2 = dublicateRange1.Characters[1].Text;
                                break;
                            }
                        }

                        int endCorr = 0;
                        bool found = false;
                        // Shrinks the end from the paragraph end down toward start and records
                        // each end at which [start, end) reads as the target. After the first such
                        // end, the first mismatch stops the loop, so endCorr is the lowest end in
                        // that first run of matches. A SetRange failure or a null Text also stops
                        // the loop.
                        for (int i1 = (rangeFromEditor.End) - 1; i1 >= start; i1--)
                        {
                            Microsoft.Office.Interop.Word.Range dublicateRange1 = rangeFromEditor.Duplicate;
                            try
                            {
                                dublicateRange1.SetRange(start, i1);
                            }
                            catch
                            {
                                break;
                            }
                            if (dublicateRange1.Text == null)
                            {
                                break;
                            }
                            // The comparison is on upper-cased text, so case differences between
                            // the match and the document do not prevent a match.
                            if (dublicateRange1.Text.ToUpper() == upperText)
                            {
                                endCorr = i1;
                                found = true;
                            }
                            else if (found == true)
                            {
                                break;
                            }
                        }
                        // With endCorr still 0 because nothing matched, the returned range spans
                        // from start to position 0.
                        Microsoft.Office.Interop.Word.Range dublicateRange2 = rangeFromEditor.Duplicate;
                        dublicateRange2.SetRange(start, endCorr);
                        returningRange = new EditorRange(new ParagraphTextInEditor(dublicateRange2), dublicateRange2.Text);

                        // Offsets are relative to the paragraph start. In the example above, Start
                        // 100, start 103 and endCorr 106 give StartRangeOfText 3 and LengthOfText
                        // 3.
                        returningRange.StartRangeOfText = start - startRangeOfEditor2;
                        returningRange.StartRangeOfNoteAtTheEnd = startRangeOfFootNoteAtTheEnd - startRangeOfEditor2;
                        returningRange.LengthOfText = endCorr - start;
                    }
                }
                return returningRange;
            }
            catch (Exception exc)
            {
                throw new Exception("GetNewRangeOfText: " + exc.Message, exc);
            }
        }
        /// <summary>
        /// String counterpart of the Word search, applied to the editor's plain text. Offsets are
        /// measured from the start of that string. If the target does not occur at all, the first
        /// loop sets start to -1 on its first step, and Substring then throws. That exception is
        /// rethrown with the "GetNewRangeOfText:" prefix.
        /// </summary>
        private IEditorRange GetNewRangeOfTextFromHtml(string text, string rangeFromEditor, IParagraphTextInEditor editorText, int startRangeOfFootNoteAtTheEnd)
        {
            try
            {
                IEditorRange returnRange = new EditorRange();
                int start = 0;
                text = EditorRange.SetText(text);
                int textLength = text.Length;
                // The HTML text is handled as one string, so the range start is 0 and
                // StartRangeOfNoteAtTheEnd is the given offset unchanged.
                int startRangeOfEditor2 = 0;
                if (!string.IsNullOrEmpty(text))
                {
                    string upperText = text.ToUpper();


                    if (textLength > 0)
                    {
                        int endCorr=0;
                        bool found = false;
                        // Same forward search as the Word path. For "1. Abc" and target "ABC", the
                        // suffix at 4 is "bc", so start becomes 3.
                        for (int i = 0; i < rangeFromEditor.Length; i++)
                        {
                            string textInRange = rangeFromEditor.Substring(i, rangeFromEditor.Length - i);
                            if (!(textInRange.ToUpper().Contains(upperText)))
                            {
                                start = i - 1;
                                break;
                            }
                        }

                        // Starts at the full string length, so the target may reach the last
                        // character. For the example, the substring at (3, 3) is "Abc" and sets
                        // endCorr to 6. The next shorter candidate "Ab" differs and ends the loop.
                        for (int i1 = rangeFromEditor.Length; i1 >= start; i1--)
                        {
                            string textInRange = rangeFromEditor.Substring(start, i1 - start);
                            if (textInRange.ToUpper() == upperText)
                            {
                                endCorr = i1;
                                found = true;
                            }
                            else if (found == true)
                            {
                                break;
                            }
                        }
                        // The range text is cut from the original string, keeping its case, rather
                        // than taken from the upper-cased target.
                        returnRange = new EditorRange(editorText, rangeFromEditor.Substring(start, endCorr - start));

                        returnRange.StartRangeOfText = start;
                        returnRange.StartRangeOfNoteAtTheEnd = startRangeOfFootNoteAtTheEnd - startRangeOfEditor2;
                        returnRange.LengthOfText = endCorr - start;
                    }
                }
                return returnRange;
            }
            catch (Exception exc)
            {
                throw new Exception("GetNewRangeOfText: " + exc.Message, exc); ;
            }
        }

        /// <summary>
        /// Picks the value extraction for the editor type. Any other type returns the matched text
        /// as the value, with no note detection.
        /// </summary>
        private IDocElemValue GetValue(string valueText, IParagraphTextInEditor rangeFromEditor, int startRangeOfTextt, out bool startingNotesExists)
        {
            startingNotesExists = false;
            switch (rangeFromEditor.Type)
            {
                case ParagraphTextInEditor.EditorType.MSWord: return GetValue(valueText, rangeFromEditor.ParagraphTextInWord, startRangeOfTextt, out startingNotesExists);
                case ParagraphTextInEditor.EditorType.Html: return GetValueFromHtml(valueText, rangeFromEditor, rangeFromEditor.Text, startRangeOfTextt, out startingNotesExists);
                default: return new DocElemValue(valueText);
            }
        }
        /// <summary>
        /// Builds the element value for a Word paragraph. A list paragraph's value is Word's list
        /// number string. Otherwise the characters after the value are scanned for a leading note
        /// marker, and when the main element allows superscript parts the value's characters are
        /// split into Value and Prim. Errors are rethrown with a "GetValue:" prefix.
        /// </summary>
        private IDocElemValue GetValue(string valueText, Microsoft.Office.Interop.Word.Range rangeFromEditor, int startRangeOfTextt, out bool startingNotesExists)
        {
            try
            {
                int startRangeOfEditor2 = rangeFromEditor.Start;
                startingNotesExists = false;

                // The VALUE group is ignored in this case; the list string stands in for it.
                if (rangeFromEditor.ListParagraphs.Count > 0)
                {
                    string xText = rangeFromEditor.ListFormat.ListString;
                    return new DocElemValue(xText.ToString());
                }

                // An offset of 0 or less falls back to the paragraph end. The scan for notes then
                // covers an empty range, and the search for the value covers the whole paragraph.
                int endRangeOfTextt;
                if (startRangeOfTextt > 0)
                {
                    endRangeOfTextt = startRangeOfTextt + startRangeOfEditor2;
                }
                else
                {
                    endRangeOfTextt = rangeFromEditor.End;
                }
                Microsoft.Office.Interop.Word.Range remainedRange;
                remainedRange = rangeFromEditor.Duplicate;
                remainedRange.SetRange(endRangeOfTextt, rangeFromEditor.End);
                // Looks only at the characters where the TEXT part begins. Leading superscript
                // characters are skipped unless one is a footnote, endnote or field, or equals one
                // of the group's before/after marker texts; that one flags startingNotesExists.
                // The first non-superscript, non-whitespace character ends the scan without a
                // flag.
                for (int i = 1; i <= remainedRange.Characters.Count; i++)
                {
                    Microsoft.Office.Interop.Word.Range characterRange = remainedRange.Characters[i];
                    // Word reports a true Superscript as -1, so a negative result here means the
                    // character is superscript.
                    int beginEndNote = SuperScript(characterRange);
                    if (beginEndNote < 0)
                    {
                        if (characterRange.Footnotes.Count > 0
                            || characterRange.Endnotes.Count > 0
                            || characterRange.Fields.Count > 0
                            || MainStructElem.DocumentGroup.FootNoteTextBeforeValue.Contains(characterRange.Text)
                            || MainStructElem.DocumentGroup.FootNoteTextAfterValue.Contains(characterRange.Text)
                            || MainStructElem.DocumentGroup.EndNoteTextBeforeValue.Contains(characterRange.Text)
                            || MainStructElem.DocumentGroup.EndNoteTextAfterValue.Contains(characterRange.Text))
                        {
                            startingNotesExists = true;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(characterRange.Text))
                    {
                        break;
                    }
                }
                // Without CanBePrim, or with an empty value, the matched text is returned as it
                // is, with no superscript split.
                if (MainStructElem.CanBePrim && !string.IsNullOrEmpty(valueText))
                {

                    IDocElemValue value = new DocElemValue(null);

                    // Locating is case-insensitive: the value is upper-cased once and compared
                    // with upper-cased range text.
                    string forSerachValueText = valueText.ToUpper();
                    int j = 0;
                    // Finds the first position from the paragraph start at which the text up to
                    // the TEXT part begins with the value. If no position qualifies, j stays 0, an
                    // absolute document position.
                    for (int j1 = startRangeOfEditor2; j1 < endRangeOfTextt; j1++)
                    {
                        Microsoft.Office.Interop.Word.Range remrange = rangeFromEditor.Duplicate;
                        remrange.SetRange(j1, endRangeOfTextt);
                        if (remrange.Text != null && remrange.Text.ToUpper().StartsWith(forSerachValueText))
                        {
                            j = j1;
                            break;
                        }
                    }
                    int k = 0;
                    // Takes the longest span starting at j whose text equals the value, searching
                    // from the start of TEXT downward. If none equals it, k stays 0.
                    for (int k1 = endRangeOfTextt; k1 >= j; k1--)
                    {
                        //чтобы не было вложенности в случае если первая буква это буква из значения
                        Microsoft.Office.Interop.Word.Range remrange = rangeFromEditor.Duplicate;
                        remrange.SetRange(j, k1);
                        if (remrange.Text != null && remrange.Text.ToUpper() == forSerachValueText)
                        {
                            k = k1;
                            break;
                        }
                    }
                    Microsoft.Office.Interop.Word.Range valueRange = rangeFromEditor.Duplicate;
                    valueRange.SetRange(j, k);
                    // Each non-blank character is trimmed and appended to Prim when its
                    // Superscript is non-zero, which includes mixed formatting, or to Value
                    // otherwise. For "12a" with only "a" superscript, Value becomes "12" and Prim
                    // "a". Whitespace characters are dropped from both.
                    for (int i = 1; i <= valueRange.Characters.Count; i++)
                    {
                        Microsoft.Office.Interop.Word.Range characterRange = valueRange.Characters[i];
                        int isSuperScript = SuperScript(characterRange);
                        if (isSuperScript != 0)
                        {
                            if (!string.IsNullOrWhiteSpace(characterRange.Text))
                            {
                                value.Prim = value.Prim + characterRange.Text.Trim();
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(characterRange.Text))
                            {
                                value.Value = value.Value + characterRange.Text.Trim();
                            }
                        }
                    }
                    return value;
                }

                // Reached for non-list paragraphs when the split above is not performed.
                return new DocElemValue(valueText);
            }
            catch (Exception exc)
            {
                throw new Exception("GetValue: " + exc.Message, exc); ;
            }
        }
        /// <summary>
        /// HTML keeps no character formatting here, so the value is returned as matched, and
        /// startingNotesExists is always false.
        /// </summary>
        private IDocElemValue GetValueFromHtml(string valueText, IParagraphTextInEditor editorText, string rangeFromEditor, int startRangeOfTextt, out bool startingNotesExists)
        {
            try
            {
                int startRangeOfEditor2 = 0;
                startingNotesExists = false;

                return new DocElemValue(valueText);
            }
            catch (Exception exc)
            {
                throw new Exception("GetValue: " + exc.Message, exc); ;
            }
        }


        /// <summary>
        /// Defaults are assigned first, so an editor type other than Word or HTML returns empty
        /// values, zero offsets and endOfValue2 = -1.
        /// </summary>
        private void GetValueParentChild(string valueText, string valueParentText, string valueChildText, IParagraphTextInEditor rangeFromEditor, int startRangeOfTextt, out int endOFValue1, out int startOfValue2, out int endOfValue2, out IDocElemValue valueParent, out IDocElemValue valueChild, out bool startingNotesExists)
        {
            valueParent = new DocElemValue(null);
            valueChild = new DocElemValue(null);
            startingNotesExists = false;
            endOfValue2 = -1;
            endOFValue1 = 0;
            startOfValue2 = 0;
            // The callee overwrites every out value, including the defaults set just above.
            switch (rangeFromEditor.Type)
            {
                case ParagraphTextInEditor.EditorType.MSWord: GetValueParentChild(valueText, valueParentText, valueChildText, rangeFromEditor.ParagraphTextInWord, startRangeOfTextt, out endOFValue1, out startOfValue2, out endOfValue2, out valueParent, out valueChild, out startingNotesExists);
                    break;
                case ParagraphTextInEditor.EditorType.Html: GetValueParentChildOfHtml(valueText, valueParentText, valueChildText, rangeFromEditor, rangeFromEditor.Text, startRangeOfTextt, out endOFValue1, out startOfValue2, out endOfValue2, out valueParent, out valueChild, out startingNotesExists);
                    break;
            }
        }
        /// <summary>
        /// Splits a combined parent/child value, such as a parent number and a child number joined
        /// by the main element's separator, into two values. It also reports where the parent ends,
        /// where the child starts and where the text after the child starts, each relative to the
        /// paragraph start. Nothing is computed for an empty value text, and the defaults set above
        /// are returned. Errors are rethrown with a "GetValueParentChild:" prefix.
        /// </summary>
        private void GetValueParentChild(string valueText, string valueParentText, string valueChildText, Microsoft.Office.Interop.Word.Range rangeFromEditor, int startRangeOfTextt, out int endOFValue1, out int startOfValue2, out int endOfValue2, out IDocElemValue valueParent, out IDocElemValue valueChild, out bool startingNotesExists)
        {
            valueParent = new DocElemValue(null);
            valueChild = new DocElemValue(null);
            startingNotesExists = false;
            endOfValue2 = -1;
            endOFValue1 = 0;
            startOfValue2 = 0;
            try
            {

                // The other outputs keep their defaults when the combined value is empty.
                if (!string.IsNullOrEmpty(valueText))
                {
                    int startRangeOfEditor2 = rangeFromEditor.Start;


                    // startRangeOfTextt is the offset of the second TEXT part. It bounds the
                    // search for the combined value, and when it is 0 or less the paragraph end is
                    // used.
                    int endRangeOfTextt;
                    if (startRangeOfTextt > 0)
                    {
                        endRangeOfTextt = startRangeOfTextt + startRangeOfEditor2;
                    }
                    else
                    {
                        endRangeOfTextt = rangeFromEditor.End;
                    }

                    int endvalueParent = -1;
                    int startValueChild = -1;
                    int endValueChild = -1;
                    int startNotes = -1;
                    // The separator is upper-cased, while the character text compared with it is
                    // not. This matters only for letter separators.
                    string separatorParentChild = MainStructElem.SeparatorParentChildValue.ToUpper();
                    // The child's end symbol, and the separator, are excluded from both values
                    // when they are collected.
                    string endSymbolChild = ChildElem.MainBaseStructureElem != null ? ChildElem.MainBaseStructureElem.DisplaySymbol : ChildElem.DisplaySymbol;
                    bool isParentRight = false;
                    bool isChildRight = false;
                    bool isSerchStart = false;
                    bool startingNotesStarted = false;
                    string upperValueOfVersionText = valueText.ToUpper();
                    int i = 0;
                    // Finds where the combined value begins, ignoring case. If it is not found
                    // before the bound, i stays 0.
                    for (int i1 = startRangeOfEditor2; i1 < endRangeOfTextt; i1++)
                    {
                        Microsoft.Office.Interop.Word.Range remrange = rangeFromEditor.Duplicate;
                        remrange.SetRange(i1, endRangeOfTextt);
                        if (remrange.Text.ToUpper().StartsWith(upperValueOfVersionText))
                        {
                            i = i1;
                            break;
                        }
                    }

                    // The character walk runs from the start of the value to the paragraph end,
                    // not only to the start of the TEXT part.
                    Microsoft.Office.Interop.Word.Range remainedRange;
                    remainedRange = rangeFromEditor.Duplicate;
                    remainedRange.SetRange(i, rangeFromEditor.End);
                    endvalueParent = i;
                    isParentRight = true;

                    // State machine over the characters. A separator switches from the parent side
                    // to the child side, and the next separator starts the search for the text
                    // after the child. Digits on the child side set the child start and end.
                    // Worked example: paragraph at 0 reading "12/3/ Body", separator "/". The
                    // first "/" moves to the child side, "3" at 3 sets both child positions to 3,
                    // the second "/" at 4 starts the search, and "B" at 6 ends it with startNotes
                    // 6.
                    for (int j = 1; j <= remainedRange.Characters.Count; j++)
                    {
                        Microsoft.Office.Interop.Word.Range characterRange = remainedRange.Characters[j];
                        int charRangeStart = characterRange.Start;
                        // Once the search has started, superscript note markers set
                        // startingNotesExists and mark where the notes start. The first ordinary
                        // non-blank character marks the start of the text instead. Either case
                        // ends the walk.
                        if (isSerchStart)
                        {
                            int beginEndNote = SuperScript(characterRange);
                            if (beginEndNote < 0)
                            {
                                if (characterRange.Footnotes.Count > 0
                                    || characterRange.Endnotes.Count > 0
                                    || characterRange.Fields.Count > 0
                                    || MainStructElem.DocumentGroup.FootNoteTextBeforeValue.Contains(characterRange.Text)
                                    || MainStructElem.DocumentGroup.FootNoteTextAfterValue.Contains(characterRange.Text)
                                    || MainStructElem.DocumentGroup.EndNoteTextBeforeValue.Contains(characterRange.Text)
                                    || MainStructElem.DocumentGroup.EndNoteTextAfterValue.Contains(characterRange.Text))
                                {
                                    startingNotesStarted = true;
                                    startingNotesExists = true;
                                    startNotes = charRangeStart;
                                    break;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(characterRange.Text))
                            {
                                startNotes = charRangeStart;
                                break;
                            }
                        }
                        else if (!isSerchStart & isChildRight && string.IsNullOrWhiteSpace(characterRange.Text))
                        {
                            // A blank on the child side, after a child end but before any child
                            // start, marks the child start. This happens only when the blank is a
                            // single position wide.
                            if (endValueChild > 0 && startValueChild < 0)
                            {
                                if (characterRange.End == characterRange.Start + 1)
                                {
                                    startValueChild = charRangeStart;
                                }
                            }
                            startingNotesStarted = false;
                        }

                        else if (characterRange.Text == separatorParentChild)
                        {
                            // endvalueParent and isParentRight are both set before the walk, so
                            // the first separator takes the branch that sets isChildRight. The
                            // second separator starts the search and sets startNotes if it is
                            // still unset.
                            if (!isParentRight & !isChildRight)
                            {
                                isParentRight = true;
                                if (StructElem.SeparatorCharsCount == 2)
                                {
                                    isChildRight = true;
                                }
                            }
                            else if (isParentRight & !isChildRight)
                            {
                                isChildRight = true;
                            }
                            else if (isChildRight & !isSerchStart)
                            {
                                isSerchStart = true;
                                if (startNotes < 0)
                                {
                                    startNotes = charRangeStart;
                                }
                            }

                            startingNotesStarted = false;
                        }
                        else
                        {
                            //Если первый символ номер то это сначала номер родителя
                            int numbValue;
                            // Only characters that are not superscript count as digits.
                            // int.TryParse on one character accepts just "0" to "9".
                            int beginEndNote = SuperScript(characterRange);
                            if (beginEndNote == 0)
                            {
                                if (int.TryParse(characterRange.Text, out numbValue))
                                {
                                    if (isParentRight && endvalueParent < 0)
                                    {
                                        endvalueParent = charRangeStart;
                                    }
                                    if (isChildRight)
                                    {
                                        if (startValueChild < 0)
                                        {
                                            startValueChild = charRangeStart;
                                        }
                                        if (endValueChild < 0)
                                        {
                                            endValueChild = charRangeStart;
                                        }
                                    }
                                }
                                startingNotesStarted = false;
                            }
                            else
                            {
                                // A superscript note marker on the child side fixes the child end.
                                // Before the search has started, it also clears a child start that
                                // was already set, so the start is taken again later.
                                if (characterRange.Footnotes.Count > 0
                                   || characterRange.Endnotes.Count > 0
                                   || characterRange.Fields.Count > 0
                                   || MainStructElem.DocumentGroup.FootNoteTextBeforeValue.Contains(characterRange.Text)
                                   || MainStructElem.DocumentGroup.FootNoteTextAfterValue.Contains(characterRange.Text)
                                   || MainStructElem.DocumentGroup.EndNoteTextBeforeValue.Contains(characterRange.Text)
                                   || MainStructElem.DocumentGroup.EndNoteTextAfterValue.Contains(characterRange.Text)
                                    )
                                {
                                    startingNotesStarted = true;
                                    if (isChildRight)
                                    {
                                        if (endValueChild < 0)
                                        {
                                            endValueChild = charRangeStart;
                                        }
                                        if (startValueChild > 0 && !isSerchStart)
                                        {
                                            startValueChild = -1;
                                        }
                                    }
                                }
                                else
                                {
                                    startingNotesStarted = false;
                                }
                            }
                        }
                    }

                    // The parent value is taken from [endvalueParent, endValueChild) and the child
                    // value from [startValueChild, startNotes). In the example these are "12/" and
                    // "3/ ", which become Value "12" and "3" once the separator and blanks are
                    // dropped. Superscript characters go to Prim instead.
                    if (MainStructElem.CanBePrim)
                    {
                        IDocElemValue docElemValue1 = new DocElemValue(null);

                        Microsoft.Office.Interop.Word.Range valueRange = rangeFromEditor.Duplicate;
                        // If no child digit was found, endValueChild is still -1 when it is used
                        // as the range end.
                        valueRange.SetRange(endvalueParent, endValueChild);

                        for (int j = 1; j <= valueRange.Characters.Count; j++)
                        {
                            Microsoft.Office.Interop.Word.Range characterRange = valueRange.Characters[j];
                            int j1 = 0;
                            int isSuperScript = SuperScript(characterRange);
                            if (isSuperScript != 0)
                            {
                                if (!string.IsNullOrWhiteSpace(characterRange.Text) & characterRange.Text != separatorParentChild && characterRange.Text != endSymbolChild)
                                {
                                    docElemValue1.Prim = docElemValue1.Prim + characterRange.Text.Trim();
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrWhiteSpace(characterRange.Text) & characterRange.Text != separatorParentChild && characterRange.Text != endSymbolChild)
                                {
                                    docElemValue1.Value = docElemValue1.Value + characterRange.Text.Trim();
                                }
                            }
                        }

                        valueParent = docElemValue1;
                        IDocElemValue docElemValue2 = new DocElemValue(null);

                        valueRange = rangeFromEditor.Duplicate;
                        // The child value ends where the search stopped. In the example that is
                        // the "B" at 6, so everything between the child number and the text is
                        // checked and the blanks and separator are discarded.
                        valueRange.SetRange(startValueChild, startNotes);
                        for (int j = 1; j <= valueRange.Characters.Count; j++)
                        {
                            Microsoft.Office.Interop.Word.Range characterRange = valueRange.Characters[j];
                            int j1 = 0;
                            int isSuperScript = SuperScript(characterRange);
                            if (isSuperScript != 0)
                            {
                                if (!string.IsNullOrWhiteSpace(characterRange.Text) & characterRange.Text != separatorParentChild && characterRange.Text != endSymbolChild)
                                {
                                    docElemValue2.Prim = docElemValue2.Prim + characterRange.Text.Trim();
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrWhiteSpace(characterRange.Text) & characterRange.Text != separatorParentChild && characterRange.Text != endSymbolChild)
                                {
                                    docElemValue2.Value = docElemValue2.Value + characterRange.Text.Trim();
                                }
                            }
                        }
                        valueChild = docElemValue2;
                    }

                    // Positions that were never set, or that fall at 0, are reported as 0. In the
                    // example the results are 3, 3 and 6.
                    endOFValue1 = endValueChild > 0 ? endValueChild - startRangeOfEditor2 : 0;
                    startOfValue2 = startValueChild > 0 ? startValueChild - startRangeOfEditor2 : 0;
                    endOfValue2 = startNotes > 0 ? startNotes - startRangeOfEditor2 : 0;

                }
            }
            catch (Exception exc)
            {
                throw new Exception("GetValueParentChild: " + exc.Message, exc); ;
            }
        }

        /// <summary>
        /// String version of the parent/child split for HTML text, using the same state machine.
        /// There is no formatting, so nothing is treated as a superscript or a note marker:
        /// startingNotesExists stays false and Prim is never filled. A position still at -1 reaches
        /// Substring and throws, which is rethrown with the "GetValueParentChild:" prefix.
        /// </summary>
        private void GetValueParentChildOfHtml(string valueText, string valueParentText, string valueChildText, IParagraphTextInEditor editorText, string rangeFromEditor, int startRangeOfTextt, out int endOFValue1, out int startOfValue2, out int endOfValue2, out IDocElemValue valueParent, out IDocElemValue valueChild, out bool startingNotesExists)
        {
            valueParent = new DocElemValue(null);
            valueChild = new DocElemValue(null);
            startingNotesExists = false;
            endOfValue2 = -1;
            endOFValue1 = 0;
            startOfValue2 = 0;
            try
            {

                if (!string.IsNullOrEmpty(valueText))
                {
                    int startRangeOfEditor2 = 0;


                    int endRangeOfTextt;
                    if (startRangeOfTextt > 0)
                    {
                        endRangeOfTextt = startRangeOfTextt + startRangeOfEditor2;
                    }
                    else
                    {
                        // Without a TEXT offset, the bound is one character short of the string
                        // length.
                        endRangeOfTextt = rangeFromEditor.Length - 1;
                    }

                    int endvalueParent = -1;
                    int startValueChild = -1;
                    int endValueChild = -1;
                    int startNotes = -1;
                    string separatorParentChild = MainStructElem.SeparatorParentChildValue.ToUpper();
                    string endSymbolChild = ChildElem.MainBaseStructureElem != null ? ChildElem.MainBaseStructureElem.DisplaySymbol : ChildElem.DisplaySymbol;
                    bool isParentRight = false;
                    bool isChildRight = false;
                    bool isSerchStart = false;
                    bool startingNotesStarted = false;
                    string upperValueOfVersionText = valueText.ToUpper();
                    int i = 0;

                    // Substring(i1, bound - i1) covers the text from i1 up to the bound. The first
                    // offset whose slice starts with the value, ignoring case, is taken as the
                    // start.
                    for (int i1 = startRangeOfEditor2; i1 < endRangeOfTextt; i1++)
                    {
                        string remainedRangeHTML = rangeFromEditor.Substring(i1, endRangeOfTextt - i1);
                        if (remainedRangeHTML.ToString().ToUpper().StartsWith(upperValueOfVersionText))
                        {
                            i = i1;
                            break;
                        }
                    }

                    string remainedRange = rangeFromEditor.Substring(i, rangeFromEditor.Length-i);
                    endvalueParent = i;
                    isParentRight = true;

                    // Positions are string offsets: charRangeStart is the index within
                    // remainedRange plus the start of the value.
                    char[] chars = remainedRange.ToCharArray();
                    for (int j = 0; j <= chars.Length-1; j++)
                    {
                        char characterRange = chars[j];
                        int charRangeStart = j + endvalueParent;
                        if (isSerchStart)
                        {
                            // beginEndNote is fixed at 0 here, so after the search starts the
                            // first non-blank character ends the walk.
                            int beginEndNote = 0;
                            if (beginEndNote < 0)
                            {
                                continue;
                            }
                            else if (!string.IsNullOrWhiteSpace(characterRange.ToString()))
                            {
                                startNotes = charRangeStart;
                                break;
                            }
                        }
                        else if (!isSerchStart & isChildRight && string.IsNullOrWhiteSpace(characterRange.ToString()))
                        {
                            // Unlike the Word path, any blank character qualifies here, since each
                            // char is one position wide.
                            if (endValueChild > 0 && startValueChild < 0)
                            {
                                startValueChild = charRangeStart;
                            }
                            startingNotesStarted = false;
                        }

                        else if (characterRange.ToString() == separatorParentChild)
                        {
                            if (!isParentRight & !isChildRight)
                            {
                                isParentRight = true;
                                if (StructElem.SeparatorCharsCount == 2)
                                {
                                    isChildRight = true;
                                }
                            }
                            else if (isParentRight & !isChildRight)
                            {
                                isChildRight = true;
                            }
                            else if (isChildRight & !isSerchStart)
                            {
                                isSerchStart = true;
                                if (startNotes < 0)
                                {
                                    startNotes = charRangeStart;
                                }
                            }

                            startingNotesStarted = false;
                        }
                        else
                        {
                            //Если первый символ номер то это сначала номер родителя
                            int numbValue;
                            int beginEndNote = 0;
                            if (beginEndNote == 0)
                            {
                                if (int.TryParse(characterRange.ToString(), out numbValue))
                                {
                                    if (isParentRight && endvalueParent < 0)
                                    {
                                        endvalueParent = charRangeStart;
                                    }
                                    if (isChildRight)
                                    {
                                        if (startValueChild < 0)
                                        {
                                            startValueChild = charRangeStart;
                                        }
                                        if (endValueChild < 0)
                                        {
                                            endValueChild = charRangeStart;
                                        }
                                    }
                                }
                                startingNotesStarted = false;
                            }
                            else
                            {
                                startingNotesStarted = false;
                            }
                        }
                    }

                    if (MainStructElem.CanBePrim)
                    {
                        // The parent value is the string from the parent start up to the child
                        // end. Separator, blank and child end-symbol characters are dropped, and
                        // every kept character goes to Value.
                        string valueRange = rangeFromEditor.Substring(endvalueParent, endValueChild - endvalueParent);
                        char[] charsValueRange = valueRange.ToCharArray();
                        for (int j = 0; j <= charsValueRange.Length - 1; j++)
                        {
                            char characterRange = charsValueRange[j];
                            int j1 = 0;
                            int isSuperScript = 0;
                            if (isSuperScript == 0)
                            {
                                if (!string.IsNullOrWhiteSpace(characterRange.ToString()) & characterRange.ToString() != separatorParentChild && characterRange.ToString() != endSymbolChild)
                                {
                                    valueParent.Value = valueParent.Value + characterRange.ToString().Trim();
                                }
                            }
                        }

                        // The child value spans from the child start to the start of the text
                        // after it. It is filtered the same way as the parent value.
                        valueRange = rangeFromEditor.Substring(startValueChild, startNotes - startValueChild);
                        charsValueRange = valueRange.ToCharArray();
                        for (int j = 0; j <= charsValueRange.Length - 1; j++)
                        {
                            char characterRange = charsValueRange[j];
                            int j1 = 0;
                            int isSuperScript = 0;
                            if (isSuperScript == 0)
                            {
                                if (!string.IsNullOrWhiteSpace(characterRange.ToString()) & characterRange.ToString() != separatorParentChild && characterRange.ToString() != endSymbolChild)
                                {
                                    valueChild.Value = valueChild.Value + characterRange.ToString().Trim();
                                }
                            }
                        }
                    }

                    // startRangeOfEditor2 is 0 here, so the outputs are the raw string offsets,
                    // with unset or zero positions reported as 0.
                    endOFValue1 = endValueChild > 0 ? endValueChild - startRangeOfEditor2 : 0;
                    startOfValue2 = startValueChild > 0 ? startValueChild - startRangeOfEditor2 : 0;
                    endOfValue2 = startNotes > 0 ? startNotes - startRangeOfEditor2 : 0;

                }
            }
            catch (Exception exc)
            {
                throw new Exception("GetValueParentChild: " + exc.Message, exc); ;
            }
        }
        /// <summary>
        /// Returns Word's Font.Superscript for the range, or 0 if reading it throws. Word reports
        /// -1 for true and a non-zero value when the formatting is mixed. The value splitters treat
        /// any non-zero as superscript, while the note scans look only for negative values.
        /// </summary>
        private int SuperScript(Microsoft.Office.Interop.Word.Range w)
        {
            int vertAlign = 0;
            try
            {
                vertAlign = w.Font.Superscript;
            }
            catch { }
            return vertAlign;
        }

        /// <summary>
        /// 
        /// <param name="editorRange">"Выделенный объект (абзац,текст)"</param>
        /// <param name="textToParse"> 
        /// Текст который выделен с нихначалом и концом
        /// </param>
        /// <param name="newRangeOfText1">
        /// реальные границы обрабатываемого текста (останутся только мусор)
        /// </param>
        /// </summary>
        public bool IsMatch(IParagraphTextInEditor editorRange, string textToParse, int startRangeOfFootNoteAtTheEnd, out IDocElemValue value1, out IEditorRange newRangeOfText1, out IDocElemValue value2, out IEditorRange newRangeOfText2, DocumentType docType)
        {
            // Parent/child match without start or end characters. Under AnyText it returns only
            // whether the text is non-empty, leaving both ranges and values null. Otherwise it
            // locates TEXT and TEXT2, splits VALUE_PARENT_CHILD into parent and child values, and
            // copies the value positions onto both ranges.
            value1 = null;
            string text1 = null;
            value2 = null;
            string text2 = null;
            newRangeOfText1 = null;
            newRangeOfText2 = null;
            if (AnyText)
            {
                return textToParse.Length > 0;
            }
            else if (!IsDocumentType(docType))
            {
                return false;
            }
            else if (!GlobalRegEx(MainStructElem, textToParse))
            {
                return false;
            }

            // Same helper call as the single-value overload, applied to the unmodified Expression.
            Match match1 = Utils.RegexSOLMEREN.Match1(textToParse, Expression, editorRange, this);

            if (match1.Success)
            {
                //Заходим если re соответствует тексту      
                string textValue = match1.Groups["VALUE_PARENT_CHILD"].Value;
                // VALUE and VALUE2 hold the separate parent and child versions. VALUE_PARENT_CHILD
                // holds the combined text that the split works on.
                string textValueNotes = match1.Groups["NOTES"].Value;
                string textVersionParent = match1.Groups["VALUE"].Value;
                text1 = match1.Groups["TEXT"].Value;
                string textVersionChild = match1.Groups["VALUE2"].Value;
                text2 = match1.Groups["TEXT2"].Value;
                // Both ranges receive the same footnote offset, each converted to be relative to
                // the paragraph start.
                newRangeOfText1 = GetNewRangeOfText(text1, editorRange, startRangeOfFootNoteAtTheEnd);
                newRangeOfText2 = GetNewRangeOfText(text2, editorRange, startRangeOfFootNoteAtTheEnd);

                // The start of TEXT2 bounds the search for the combined value, so TEXT2 has to be
                // located before this call.
                GetValueParentChild(textValue, textVersionParent, textVersionChild, editorRange, newRangeOfText2.StartRangeOfText, out int endOFValue1, out int startOfValue2, out int endOfValue2, out value1, out value2, out bool startingNotesExists);

                // Both ranges carry the same three value positions, so either one can be used to
                // cut the paragraph into parent, child and text parts.
                newRangeOfText1.EndRangeOfValue1 = endOFValue1;
                newRangeOfText1.StartRangeOfValue2 = startOfValue2;
                newRangeOfText1.EndRangeOfValue2 = endOfValue2;
                newRangeOfText2.StartingNotesExists = startingNotesExists;
                newRangeOfText2.EndRangeOfValue1 = endOFValue1;
                newRangeOfText2.StartRangeOfValue2 = startOfValue2;
                newRangeOfText2.EndRangeOfValue2 = endOfValue2;
                newRangeOfText2.StartingNotesExists = startingNotesExists;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Tells whether the text, stripped of spaces, ends with a configured end character
        /// (including alternatives and error variants) and is not made up of quoted segments. An
        /// empty endChars list always gives false. The result decides whether the plain-expression
        /// fallback in the end-character IsMatch overloads is attempted.
        /// </summary>
        public bool EndCharsAtTheEnd(string textToParse1, List<ISpecialEndChar> endChars, string startChar, List<string> otherStartChars)
        {
            if (endChars.Count == 0)
            {
                return false;
            }
            // Ordinary and no-break spaces are removed everywhere, not only at the ends, so "a ;"
            // is tested as "a;".
            string textToParse = textToParse1.Trim();
            textToParse = textToParse.Replace(" ", "");
            textToParse = textToParse.Replace(_space2, "");

            // allSstart is a copy of otherStartChars, so adding startChar below leaves the
            // caller's list as it was.
            List<string> allSstart = new List<string>(otherStartChars);
            if (!string.IsNullOrWhiteSpace(startChar))
            {
                allSstart.Add(startChar);
            }

            // Only the first start character that matches is considered. Only one character is
            // removed, even when that start character is longer.
            foreach (string st in allSstart)
            {
                if (textToParse.StartsWith(st))
                {
                    textToParse = textToParse.Substring(1, textToParse.Length - 1);
                    break;
                }
            }
            // All end characters, their alternatives and their error forms are pooled without
            // duplicates. A text ending in any of them counts as ending in an end character.
            List<string> allEndChars = new List<string>();
            foreach (ISpecialEndChar endC in endChars)
            {
                string cE = endC.EndChar;
                if (!allEndChars.Contains(cE))
                {
                    allEndChars.Add(cE);
                }
                foreach (string cE2 in endC.OtherAsEndChars)
                {
                    if (!allEndChars.Contains(cE2))
                    {
                        allEndChars.Add(cE2);
                    }
                }
                foreach (string cE4 in endC.ErrorEndChars)
                {
                    if (!allEndChars.Contains(cE4))
                    {
                        allEndChars.Add(cE4);
                    }
                }
            }

            bool endCharsFound = false;
            // Every candidate is checked, and a single match is enough to set the flag.
            foreach (string cE3 in allEndChars)
            {
                if (textToParse.EndsWith(cE3))
                {
                    endCharsFound = true;
                }
            }
            if (endCharsFound)
            {
                // These three fragments describe text outside quotes, text inside quotes, and the
                // quote marks themselves: „, ”, “ and the straight double quote.
                string nonQuotation = "[^„”“”\"]";
                string notThink = @"([^„”“”\""\.,:;]+|(\s*[\.,:;]+\s*[a-z].*[^„”“”\""]*))";
                string quotation = "[„”“”\"]";
                // Matches text that has at least one quoted segment with non-quote text around it.
                // For example, "x„abc”;" matches, so the method returns false even though it ends
                // with ";". "1)abc;" has no quotes and returns true.
                string regExOfQuotation = "^\\s*(" + nonQuotation + "+(" + quotation + notThink + quotation + ")+" + nonQuotation + @"*)+\s*$";
                if (Regex.IsMatch(textToParse, regExOfQuotation, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 
        /// <param name="editorRange">"Выделенный объект (абзац,текст)"</param> 
        /// <param name="textToParse"> 
        /// Текст который уже очищен от (т номера префикса) 
        /// </param>
        /// <param name="value">
        /// Значение (изначально номер префикса )
        /// </param>
        /// </summary>
        public bool IsMatch(IParagraphTextInEditor editorRange, string textToParse, int startRangeOfFootNoteAtTheEnd, string startChar, List<string> otherStartChars, List<ISpecialEndChar> endChars, out IDocElemValue value, out IEditorRange newRangeOfText, out List<ISpecialEndChar> specialEndChars, DocumentType docType, out List<ISpecialEndChar> errorEndChars)
        {
            // End-character-aware single-value match. It tries the expression once per end
            // character, then, if none matched, the plain expression with only start characters,
            // and finally the error end characters. specialEndChars lists the end characters that
            // matched, and errorEndChars is non-empty only when the match came from an error
            // variant. Value and range are produced as in the first overload.
            value = null;
            string text1 = null;
            specialEndChars = new List<ISpecialEndChar>();
            bool matched = false;
            Match match1 = null;
            newRangeOfText = null;
            errorEndChars = new List<ISpecialEndChar>();
            bool foundError = false;
            List<ISpecialEndChar> newESpCList = new List<ISpecialEndChar>();
            Match match2 = null;
            if (AnyText)
            {
                newRangeOfText = new EditorRange(editorRange, textToParse);
                return textToParse.Length > 0;
            }
            else if (!IsDocumentType(docType))
            {
                return false;
            }
            else if (!GlobalRegEx(MainStructElem, textToParse))
            {
                return false;
            }

            // When several end characters match, each is added to specialEndChars and the match of
            // the last one is used for the value and range.
            if (endChars.Count > 0)
            {
                // End characters whose ExceptRegExText matches the text are left out. An end
                // character with an empty ExceptRegExText has no exception and is always tried.
                foreach (ISpecialEndChar endCh in endChars)
                {
                    string newExpr = SetExpression(Expression, startChar, otherStartChars, endCh.EndChar, endCh.OtherAsEndChars);
                    if (!string.IsNullOrEmpty(endCh.ExceptRegExText))
                    {
                        string newExpr0 = SetExpression(endCh.ExceptRegExText, startChar, otherStartChars, null, new List<string>());
                        if (!Regex.IsMatch(textToParse, newExpr0, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace))
                        {
                            newESpCList.Add(endCh);
                        }
                    }
                    else
                    {
                        newESpCList.Add(endCh);
                    }
                }
                // Each pattern is the expression wrapped with the start character alternatives and
                // this end character with its alternatives.
                foreach (ISpecialEndChar endCh in newESpCList)
                {
                    string newExpr = SetExpression(Expression, startChar, otherStartChars, endCh.EndChar, endCh.OtherAsEndChars);
                    Match match12 = Utils.RegexSOLMEREN.Match1(textToParse, newExpr, editorRange, this);
                    if (match12.Success)
                    {
                        matched = true;
                        match1 = match12;
                        specialEndChars.Add(endCh);
                    }
                }
            }
            // The plain fallback runs only when the text does not already end in an end character.
            // If startChar is null, the element's own RegularExpressionsStartChars are used for
            // that check.
            if (!matched)
            {
                // With startChar null, SetExpression adds no start pattern, and with endChar null
                // no end pattern, so the fallback is the expression with at most the start
                // character pattern.
                if (!EndCharsAtTheEnd(textToParse, endChars, startChar, (startChar != null) ? otherStartChars : StructElem.RegularExpressionsStartChars))
                {
                    string propRegExp2 = SetExpression(Expression, startChar, otherStartChars, null, null);
                    match1 = Utils.RegexSOLMEREN.Match1(textToParse, propRegExp2, editorRange, this);
                    matched = match1.Success;
                }
            }
            // Error end characters are tried only after both the normal and the fallback attempts
            // fail, and only for end characters that passed the exception filter.
            if (!matched)
            {
                //поиск результатов с ошибками в конце
                foreach (ISpecialEndChar endCh in newESpCList)
                {
                    if (endCh.ErrorEndChars.Count > 0)
                    {

                        // With an empty end character, GetStringOfChars builds an alternation of
                        // only the error forms. For ["..", ","] that is "(\.\s*\.\s*\s*|,\s*)".
                        string newExpr = SetExpression(Expression, startChar, otherStartChars, "", endCh.ErrorEndChars);
                        match2 = Utils.RegexSOLMEREN.Match1(textToParse, newExpr, editorRange, this);

                        if (match2.Success)
                        {
                            errorEndChars.Add(endCh);
                            specialEndChars.Add(endCh);
                            foundError = true;
                            match1 = match2;
                        }
                    }
                }
            }
            // A normal match wins over error matches, and clears errorEndChars. If only error
            // variants matched, the last one supplies the groups.
            if (matched | foundError)
            {
                if (matched)
                {
                    errorEndChars = new List<ISpecialEndChar>();
                }
                matched = true;
                string text01 = match1.Groups["VALUE"].Value;
                text1 = match1.Groups["TEXT"].Value;
                newRangeOfText = GetNewRangeOfText(text1, editorRange, startRangeOfFootNoteAtTheEnd);

                value = GetValue(text01, editorRange, newRangeOfText.StartRangeOfText, out bool startingNotesExists);
                newRangeOfText.StartingNotesExists = startingNotesExists;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Pre-check against the main element's global expression, case-insensitive and with
        /// pattern whitespace ignored. A missing element or expression passes, and so does an
        /// expression that throws, for example because its pattern is invalid.
        /// </summary>
        private bool GlobalRegEx(IStructureElement structureElement, string textToParse)
        {
            try
            {
                if (structureElement != null && structureElement.GlobalRegularExpr != null)
                {
                    return Regex.IsMatch(textToParse, structureElement.GlobalRegularExpr.Expression, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                }
            }
            catch { }
            return true;
        }
        /// <summary>
        /// <param name="editorRange">"Выделенный объект (абзац,текст)"</param> 
        /// <param name="textToParse"> 
        /// Текст который выделен с нихначалом и концом
        /// </param>
        /// <param name="newRangeOfText1">
        /// реальные границы обрабатываемого текста (останутся только мусор)
        /// </param>
        /// <param name="value1">
        /// Значение (изначально номер префикса )
        /// </param>
        /// </summary>
        public bool IsMatch(IParagraphTextInEditor editorRange, string textToParse, int startRangeOfFootNoteAtTheEnd, string startChar, List<string> otherStartChars, List<ISpecialEndChar> endChars, out IDocElemValue value1, out IEditorRange newRangeOfText1, out IDocElemValue value2, out IEditorRange newRangeOfText2, out List<ISpecialEndChar> specialEndChars, DocumentType docType, out List<ISpecialEndChar> endCharsWithError)
        {
            // Parent/child version of the end-character-aware match. It follows the same
            // three-stage sequence (end characters, plain fallback, error end characters) and then
            // extracts the two ranges and the split values as in the parent/child overload. Under
            // AnyText it returns only whether the text is non-empty, with both ranges null.
            value1 = null;
            string text1 = null;
            value2 = null;
            string text2 = null;
            endCharsWithError = new List<ISpecialEndChar>();
            specialEndChars = new List<ISpecialEndChar>();
            bool matched = false;
            Match match1 = null;
            newRangeOfText1 = null;
            newRangeOfText2 = null;
            List<ISpecialEndChar> newESpCList = new List<ISpecialEndChar>();
            Match match2 = null;
            if (AnyText)
            {
                return textToParse.Length > 0;
            }
            else if (!IsDocumentType(docType))
            {
                return false;
            }
            else if (!GlobalRegEx(MainStructElem, textToParse))
            {
                return false;
            }

            // End characters whose ExceptRegExText matches the text are excluded, as in the
            // single-value overload. Those with no exception are always tried.
            if (endChars.Count > 0)
            {
                foreach (ISpecialEndChar endCh in endChars)
                {
                    string newExpr = SetExpression(Expression, startChar, otherStartChars, endCh.EndChar, endCh.OtherAsEndChars);
                    if (!string.IsNullOrEmpty(endCh.ExceptRegExText))
                    {
                        string newExpr0 = SetExpression(endCh.ExceptRegExText, startChar, otherStartChars, null, new List<string>());
                        if (!Regex.IsMatch(textToParse, newExpr0, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace))
                        {
                            newESpCList.Add(endCh);
                        }
                    }
                    else
                    {
                        newESpCList.Add(endCh);
                    }
                }
                foreach (ISpecialEndChar endCh in newESpCList)
                {
                    string newExpr = SetExpression(Expression, startChar, otherStartChars, endCh.EndChar, endCh.OtherAsEndChars);
                    Match match12 = Utils.RegexSOLMEREN.Match1(textToParse, newExpr, editorRange, this);
                    if (match12.Success)
                    {
                        matched = true;
                        match1 = match12;
                        specialEndChars.Add(endCh);
                    }
                }
            }
            // The fallback conditions are the same as in the single-value overload.
            if (!matched)
            {
                if (!EndCharsAtTheEnd(textToParse, endChars, startChar, (startChar != null) ? otherStartChars : StructElem.RegularExpressionsStartChars))
                {
                    string propRegExp2 = SetExpression(Expression, startChar, otherStartChars, null, null);
                    match1 = Utils.RegexSOLMEREN.Match1(textToParse, propRegExp2, editorRange, this);
                    matched = match1.Success;
                }
            }
            bool foundError = false;
            if (!matched)
            {
                //поиск результатов с ошибками в конце
                foreach (ISpecialEndChar endCh in newESpCList)
                {
                    if (endCh.ErrorEndChars.Count > 0)
                    {

                        string newExpr = SetExpression(Expression, startChar, otherStartChars, "", endCh.ErrorEndChars);
                        match2 = Utils.RegexSOLMEREN.Match1(textToParse, newExpr, editorRange, this);

                        if (match2.Success)
                        {
                            endCharsWithError.Add(endCh);
                            specialEndChars.Add(endCh);
                            foundError = true;
                            match1 = match2;
                        }
                    }
                }
            }
            // The same precedence applies: a normal match clears endCharsWithError, and otherwise
            // the last error variant that matched is used.
            if (matched | foundError)
            {
                if (matched)
                {
                    endCharsWithError = new List<ISpecialEndChar>();
                }
                matched = true;
                string text01 = match1.Groups["VALUE"].Value;
                text1 = match1.Groups["TEXT"].Value;
                string text02 = match1.Groups["VALUE2"].Value;
                text2 = match1.Groups["TEXT2"].Value;
                newRangeOfText1 = GetNewRangeOfText(text1, editorRange, startRangeOfFootNoteAtTheEnd);
                newRangeOfText2 = GetNewRangeOfText(text2, editorRange, startRangeOfFootNoteAtTheEnd);
                string textValue = match1.Groups["VALUE_PARENT_CHILD"].Value;
                string textValueNotes = match1.Groups["NOTES"].Value;
                // The combined value is bounded by where TEXT2 starts. The resulting positions are
                // copied onto both ranges below.
                GetValueParentChild(textValue, text01, text02, editorRange, newRangeOfText2.StartRangeOfText, out int endOFValue1, out int startOfValue2, out int endOfValue2, out value1, out value2, out bool startingNotesExists);

                newRangeOfText1.EndRangeOfValue1 = endOFValue1;
                newRangeOfText1.StartRangeOfValue2 = startOfValue2;
                newRangeOfText1.EndRangeOfValue2 = endOfValue2;
                newRangeOfText2.StartingNotesExists = startingNotesExists;
                newRangeOfText2.EndRangeOfValue1 = endOFValue1;
                newRangeOfText2.StartRangeOfValue2 = startOfValue2;
                newRangeOfText2.EndRangeOfValue2 = endOfValue2;
                newRangeOfText2.StartingNotesExists = startingNotesExists;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Lets spaces appear after each character of a literal. "ab" becomes "a\s*b\s*" and an
        /// empty string becomes "". Nothing is escaped here; the dots are escaped by the caller.
        /// </summary>
        private string AddWhiteSpacesToLetters(string text)
        {
            string expr = "";
            string stext = text;
            for (int i = 0; i < stext.Length; i++)
            {
                char chr = stext[i];
                expr = expr + chr.ToString() + @"\s*";
            }
            return expr;
        }

        /// <summary>
        /// Builds a pattern for a character sequence and its alternatives, escaping dots and
        /// allowing spaces between letters. No alternatives gives the main pattern alone. For ";"
        /// with [":"] the result is "(;\s*\s*|:\s*)". An empty main character leaves only the
        /// alternatives.
        /// </summary>
        private string GetStringOfChars(string sChar1, List<string> otherAsChars1)
        {
            string expr1;
            string expr2 = AddWhiteSpacesToLetters(sChar1);
            expr2 = expr2.Replace(".", "\\.");
            List<string> newOtherAsEndCs = new List<string>();
            foreach (string ss in otherAsChars1)
            {
                string eOs2 = AddWhiteSpacesToLetters(ss);
                eOs2 = eOs2.Replace(".", "\\.");
                newOtherAsEndCs.Add(eOs2);
            }
            // With two or more alternatives, all but the last are followed by "\s*|", and the
            // whole alternation is wrapped in one group.
            if (newOtherAsEndCs.Count > 1)
            {
                if (!string.IsNullOrEmpty(expr2))
                {
                    expr1 = expr2 + @"\s*|";
                }
                else
                {
                    expr1 = "";
                }

                for (int i = 0; i <= newOtherAsEndCs.Count - 2; i++)
                {
                    expr1 = expr1 + newOtherAsEndCs[i] + @"\s*|";
                }
                expr1 = "(" + expr1 + newOtherAsEndCs[newOtherAsEndCs.Count - 1] + ")";
            }
            else if (newOtherAsEndCs.Count == 1)
            {
                // With one alternative, the main pattern is included only if it is non-empty.
                expr1 = "(" + (!string.IsNullOrEmpty(expr2) ? (expr2 + @"\s*|") : "") + newOtherAsEndCs[0] + ")";
            }
            else
            {
                // Also reached when both the main character and the list are empty, which yields
                // an empty pattern.
                expr1 = expr2;
            }
            return expr1;
        }
        /// <summary>
        /// Places the start character pattern after a leading "^" (or before the expression) and
        /// the end character pattern before a trailing "$" (or after the expression), then prefixes
        /// "\s*". For example, "^X$" with start "a" and end ";" and no alternatives gives
        /// "\s*^\s*a\s*X;\s*\s*$". A null startChar or endChar leaves that side unchanged, and in
        /// that case its alternatives list is not read.
        /// </summary>
        private string SetExpression(string expression, string startChar, List<string> otherAsStartChars, string endChar, List<string> otherAsEndChars)
        {
            string expr = expression; ;
            if (startChar != null)
            {
                string expr1 = GetStringOfChars(startChar, otherAsStartChars);

                // The first-character check needs a non-empty expression whenever a start
                // character is given.
                if (expression.Substring(0, 1) == "^")
                {
                    expr = @"^\s*" + expr1 + expression.Substring(1, expression.Length - 1);
                }
                else
                {
                    expr = expr1 + expression;
                }
            }
            if (endChar != null)
            {
                string expr1 = GetStringOfChars(endChar, otherAsEndChars);

                // The end pattern goes inside the "$" anchor, followed by optional whitespace, so
                // trailing spaces after the end character are still accepted.
                if (expr.Substring(expr.Length - 1, 1) == "$")
                {
                    expr = expr.Substring(0, expr.Length - 1) + expr1 + @"\s*$";
                }
                else
                {
                    expr = expr + expr1;
                }
            }

            // The leading "\s*" is added to every returned pattern, including one returned with no
            // start or end characters.
            return @"\s*" + expr;
        }


    }
}
