/*
 * Describes one piece of a paragraph template: a ParElemType that chooses what it contributes,
 * optional literal text, a document attribute symbol with fallback text, and filters on document
 * type and on words the value must or must not contain. Constructors chain to the one that takes
 * only the type, so each list starts empty unless a caller passes null. The constructors and the
 * ValueContainsText setter store text filters uppercased.
 */
using System;
using System.Collections.Generic;
using static LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    [Serializable]
    public class ParagraphElement : IParagraphElement
    {
        /// <summary>
        /// Backing list for ValueContainsText; the setter replaces it with a fresh list, so later
        /// changes to the caller's list do not reach it.
        /// </summary>
        private List<string> valueContainsText = new List<string>();
        /// <summary>
        /// np. elemDisplayValueIfValueIsNotEmpty, elecValueIfValueNotContainsText, elemDisplayValueIfElemValueNotInList, elemValueIfValueIsNotEmpty
        /// </summary>
        public List<string> GetTextAfterAttribIfAttribNotContainsText { get; set; }
        public string TextAfterAttribute { get; set; }
        public bool NotCreateNextEnterOfManyParagraphsIfPargraphElementIsEmpty { get; set; }
        public bool SetCursorAfterText { get; set; }
        public IParagraphRange ParagraphRange { get; set; }

        /// <summary>
        /// The setter copies each entry through ToUpper, which follows the current culture, and a
        /// null value throws NullReferenceException in the foreach. The getter returns the live
        /// list, so entries added through it are not uppercased.
        /// </summary>
        public List<string> ValueContainsText
        {
            get
            {
                return valueContainsText;
            }
            set
            {
                valueContainsText = new List<string>();
                foreach (var v in value)
                {
                    valueContainsText.Add(v.ToUpper());
                }
            }
        }

        public ParElemType Type { get; set; }
        public string DocumentAttributeSymbol { get; set; }
        public string Text { get; set; }
        public string TextIfAttributeNotExists { get; set; }
        public List<string> IsDocumentTypeSymbols { get; set; }
        public List<string> IsNotDocumentTypeSymbols { get; set; }
        public string IsDocumentTypeAttributeSymbol { get; set; }

        /// <summary>
        /// Unlike ValueContainsText, this setter stores the given list as it is, with no
        /// uppercasing; only the constructors uppercase the entries they add.
        /// </summary>
        public List<string> ValueNotContainsText { get; set; }

        /// <summary>
        /// Write-only shortcut: assigning a value replaces IsDocumentTypeSymbols with a new
        /// one-item list, so setting "X" leaves exactly one entry, "X".
        /// </summary>
        public string IsDocumentTypeSymbol
        {
            set
            {
                IsDocumentTypeSymbols = new List<string>(new string[] { value });
            }
        }

        public ParagraphElement(ParElemType type)
        {
            Type = type;
            ValueNotContainsText = new List<string>();
            ValueContainsText = new List<string>();
            IsDocumentTypeSymbols = new List<string>();
            IsNotDocumentTypeSymbols = new List<string>();
            GetTextAfterAttribIfAttribNotContainsText = new List<string>();
        }

        public ParagraphElement(ParElemType type, string text)
            : this(type)
        {
            Text = text;
        }

        public ParagraphElement(string documentTypeSmb, ParElemType type, string text)
            : this(type, text)
        {
            IsDocumentTypeSymbols = new List<string>(new string[] { documentTypeSmb });
        }

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later edits to that list show up
        /// here, and passing null leaves the property null.
        /// </summary>
        public ParagraphElement(List<string> documentTypeSmb, ParElemType type, string text)
            : this(type, text)
        {
            IsDocumentTypeSymbols = documentTypeSmb;
        }

        public ParagraphElement(string docAttributeSymbol, string text, string textIfAttributeNotExists, ParElemType type)
            : this(type, text)
        {
            DocumentAttributeSymbol = docAttributeSymbol;
            TextIfAttributeNotExists = textIfAttributeNotExists;
        }

        public ParagraphElement(string docAttributeSymbol, ParElemType type)
            : this(type)
        {
            DocumentAttributeSymbol = docAttributeSymbol;
        }

        /// <summary>
        /// The single filter word is uppercased before it is added, so passing null throws.
        /// </summary>
        public ParagraphElement(ParElemType type, string text, string valueNotContainsText)
            : this(type, text)
        {
            ValueNotContainsText.Add(valueNotContainsText.ToUpper());
        }

        public ParagraphElement(ParElemType type, string text, List<string> valueNotContainsText)
            : this(type, text)
        {
            foreach (var v in valueNotContainsText)
            {
                ValueNotContainsText.Add(v.ToUpper());
            }
        }

        /// <summary>
        /// The null text resolves to the list overload, because valueNotContainsText is typed as a
        /// list; Text therefore stays null.
        /// </summary>
        public ParagraphElement(ParElemType type, List<string> valueNotContainsText)
            :this(type, null, valueNotContainsText)
        {
            
        }
        

    }

    public class ParagraphElementType
    {
        /// <summary>
        /// Members carry explicit numbers with gaps (no 5 or 7), so any int cast to this type must
        /// use these numbers, not positions.
        /// </summary>
        public enum ParElemType
        {
            elemValue = 1,
            elemValue2 = 2,
            elemDisplaySymbol = 3,
            elemParentValue = 4,
            elemChildValue = 6,
            elemEndChar = 8,
            characters = 9,
            charactersIfStartingNotesNotExists = 10,
            attr1 = 11,
            attr2 = 12,
            attr3 = 13,
            attr4 = 14,
            attr5 = 15,
            charactersIfValueExists = 16,
            charactersIfValue2Exists = 17,
            charactersIfValueNotExists = 18,
            charactersIfValue2NotExists = 19,
            charactersIfTextExists = 20,
            currentYearValue = 21,
            currentYearValueIfValueNotExists = 22,
            charactersIfTextNotExists = 23,
            textBeforeAttributeValuePlusAttributeValue = 24,
            textBeforeAttributeValuePlusAttributeValueIfTextNotExists = 25,
            textBeforeAttributeValuePlusAttributeValueIfValueNotExists = 26,
            elemDisplayValue = 27,
            elemText = 28,
            charactersIfIsBinaryFile = 29,
            first30characters = 30,
            newAttributeIfValueNotExists = 31,
            defaultValueIfValueNotExists = 32,
            newAttributeIfDeafultValueIsEmpty = 33,
            newAttributeIfValue2NotExists = 34,
            newAttributeIfTextNotExists = 35,
            newAttributeIfValue2ExistsAndTextNotExists = 36,
            charactersIfValue2ExistsAndTextNotExists = 37,
            nextAttachmentNrIfValueNotExists = 38,
            mainUnitTitle = 39
        }
    }
}
