/*
 * Keeps tree nodes in step with the text of their Word paragraphs. A paragraph number is mapped to
 * its node through GetTreeElemOfParagraph. SetTextFromWordInTreeElem parses the paragraph again
 * through the structure elements manager and copies the chosen result into the node. When that
 * parse yields nothing, it falls back to RefreshTextFromWordInTreeElem. That method only
 * re-matches the regular expressions of the node's own element to find the text range, and
 * otherwise uses the whole paragraph.
 */
using LegislatorWord.Document.Main.Providers.Interfaces;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using Microsoft.Office.Interop.Word;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Providers
{
    public partial class WordTextInTreeElementsManager : IWordTextInTreeElementsManager
    {
        #region Fields
        /// <summary>
        /// Created in the constructor and used only by GetDocumentElemOfStructElem.
        /// </summary>
        private IStructureElementsManager _structureElementsManager;
        #endregion

        #region Constructor
        public WordTextInTreeElementsManager()
        {
            InitializeFields();
        }
        #endregion

        private void InitializeFields()
        {
            _structureElementsManager = new StructureElementsManager();
        }


        /// <summary>
        /// Refresh WordText in TreeElement, finding by NrOnTree in ParagraphInfoInWord
        /// </summary>
        /// <param name="paragraphNr"></param>
        /// <param name="rangeFromWord"></param>
        /// <param name="tree"></param>
        public void RefreshTextFromWordInTreeEleme_TakeNodeByParagraphNr(int paragraphNr, Range rangeFromWord, ref ITreeElem<IDocumentElement> tree)
        {
            // The lookup may return null when no node is bound to this number; the refresh below
            // then returns without changing anything.
            ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(paragraphNr);
            this.RefreshTextFromWordInTreeElem(paragraphNr, rangeFromWord, node);
        }

        /// <summary>
        /// Re-reads the node's text from its Word paragraph (the text the tree shows too). The node keeps its structure element
        /// and value; only the text range (positions after the label, notes) is taken again, by the
        /// regular expression of the node's own element. When none of them matches any more, the
        /// whole paragraph becomes the text.
        /// </summary>
        public void RefreshTextFromWordInTreeElem(int paragraphNr, Range rangeFromWord, ITreeElem<IDocumentElement> node)
        {
            if (node == null || node.Key == null || rangeFromWord == null)
            {
                return;
            }
            IParagraphTextInEditor paragraphText = new ParagraphTextInEditor(rangeFromWord);
            // Taken before Text is replaced, so a new range that comes back without formatting can
            // inherit the old one.
            var oldFormat = node.Key.Text != null ? node.Key.Text.FormatOfText : null;
            IEditorRange newText = null;
            // A parent-child element takes precedence over the node's own structure element, so
            // the parent-child regexes are the ones retried.
            IStructureElement sEl = node.Key.ParentChildStructureElem ?? node.Key.StructureElem;
            // Note markers are passed as literals here instead of being taken from a document
            // group, and startRangeOfNoteAtTheEnd from this call feeds every match below.
            string textToParse = EditorRange.SetText(paragraphText, out int startRangeOfNoteAtTheEnd, "", "", "", "", true);
            if (sEl != null && sEl.RegEx != null && textToParse != null)
            {
                // Regexes are tried in list order and the first match wins.
                foreach (RegularExpression regEx in sEl.RegEx)
                {
                    if (sEl.ElemType == StructureElement.StructureElementType.value_parentChild)
                    {
                        // For parent-child elements only the second range is kept and the first
                        // value and range are discarded; the document type is passed as null.
                        if (regEx.IsMatch(paragraphText, textToParse, startRangeOfNoteAtTheEnd, out IDocElemValue v1, out IEditorRange t1, out IDocElemValue v2, out IEditorRange t2, null))
                        {
                            newText = t2;
                            break;
                        }
                    }
                    else if (regEx.IsMatch(paragraphText, textToParse, startRangeOfNoteAtTheEnd, out IDocElemValue value, out IEditorRange text, null))
                    {
                        newText = text;
                        break;
                    }
                }
            }
            if (newText == null)
            {
                // Fallback range that covers the whole paragraph, so Text is never left null once
                // the guards at the top pass.
                newText = new EditorRange(paragraphText, true);
            }
            if (newText.FormatOfText == null)
            {
                newText.FormatOfText = oldFormat;
            }
            // Text and TextInWord are always both replaced, but the node's structure element and
            // value stay untouched.
            node.Key.Text = newText;
            node.Key.TextInWord = paragraphText.Text;
        }

        /// <summary>
        /// Parses the node's Word paragraph again as the node's structure element and puts the
        /// result (value, text, end characters, attributes) into the node; the tree view shows the
        /// node anew. A paragraph that no longer fits its element only gets its text refreshed; a
        /// different element is the job of the paragraph-change path (ParagraphChanged).
        /// </summary>
        public void SetTextFromWordInTreeElem(int paragraphNr, Range rangeFromWord, ref ITreeElem<IDocumentElement> tree,
            ref DocumentGroup documentGroup, ILTreeView formTree,
            ref DocumentType documentType, List<DocumentType> docTypes)
        {
            // A missing tree or range is ignored silently and the view is not refreshed.
            if (tree == null || rangeFromWord == null)
            {
                return;
            }
            ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(paragraphNr);
            if (node == null || node.Key == null)
            {
                return;
            }
            // during a level change the node's paragraph is the unit it is changing into
            IDocumentElement key = node.KeyOfChangedLevel ?? node.Key;
            // Chosen from the level-change key when there is one, so the paragraph is parsed as
            // the element it is changing into.
            IStructureElement sEl = key.ParentChildStructureElem ?? key.StructureElem;
            IParagraphTextInEditor paragraphText = new ParagraphTextInEditor(rangeFromWord);
            // The document group's footnote and endnote markers are read here, so documentGroup
            // must not be null.
            string textToParse = EditorRange.SetText(paragraphText, out int startRangeOfNoteAtTheEnd,
                documentGroup.FootNoteTextBeforeValue, documentGroup.FootNoteTextAfterValue,
                documentGroup.EndNoteTextBeforeValue, documentGroup.EndNoteTextAfterValue, true);
            // Without a structure element the list stays empty, which leads to the text-only
            // refresh further down.
            List<IDocumentElement> parsed = sEl == null ? new List<IDocumentElement>() :
                GetDocumentElemOfStructElem(sEl, paragraphText, textToParse, startRangeOfNoteAtTheEnd, node, null, false,
                    ref tree, documentType, docTypes, documentGroup);
            IDocumentElement found = null;
            foreach (var e in parsed)
            {
                // The parsed element with the same symbol as the key wins. For example, if parsing
                // returns a parent and a child and the key is the child, the child is taken rather
                // than parsed[0].
                if (e.StructureElem != null && key.StructureElem != null && e.StructureElem.Symbol == key.StructureElem.Symbol)
                {
                    found = e;
                    break;
                }
            }
            if (found == null && parsed.Count > 0)
            {
                found = parsed[0];
            }
            if (found != null)
            {
                // Value, Value2, Text and StartingNotesExists are overwritten even if the parse
                // left them null.
                key.Value = found.Value;
                key.Value2 = found.Value2;
                key.Text = found.Text;
                key.StartingNotesExists = found.StartingNotesExists;
                key.TextInWord = paragraphText.Text;
                // End characters and attributes are replaced only when the parse produced some, so
                // an empty result keeps the node's previous ones.
                if (found.SpecialEndChars != null && found.SpecialEndChars.Count > 0)
                {
                    key.SpecialEndChars = found.SpecialEndChars;
                }
                if (found.Attributes != null && found.Attributes.Count > 0)
                {
                    key.Attributes = found.Attributes;
                }
            }
            else
            {
                // Reached when the paragraph no longer parses as its element; the element itself
                // is left unchanged here.
                RefreshTextFromWordInTreeElem(paragraphNr, rangeFromWord, node);
            }
            if (formTree != null)
            {
                // Exceptions from the view refresh are not caught and reach the caller, after the
                // node has already been updated.
                FormTreeRefreshNode(node, formTree);
            }
        }

        public void RefreshTextFromWordInRenumberingTree(List<IWordParagraph> paragraphsToTRefresh, ref ITreeElem<IDocumentElement> tree)
        {
            foreach (IWordParagraph item in paragraphsToTRefresh)
            {
                ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(item.NrOnTree);
            }
        }


        private void FormTreeRefreshNode(ITreeElem<IDocumentElement> node, ILTreeView formTree)
        {
            formTree.RefreshNode(node);
        }

        /// <summary>
        /// Note the manager takes documentGroup before docTypes, the reverse of this method's
        /// order.
        /// </summary>
        private List<IDocumentElement> GetDocumentElemOfStructElem(IStructureElement sEl,
                                                                IParagraphTextInEditor paragraphTextFromWord,
                                                                string textToParse, int startRangeOfFootNoteAtTheEnd,
                                                                ITreeElem<IDocumentElement> node, 
                                                                INextElement nElem, bool checkConditionOfSpecialEndChar,
                                                                ref ITreeElem<IDocumentElement> tree, DocumentType documentType,
                                                                List<DocumentType> docTypes,
                                                                DocumentGroup documentGroup)
        {
            // The manager receives tree by value, so the ref on this wrapper does not let the
            // manager swap the caller's tree.
            return _structureElementsManager.
                GetDocumentElemOfStructElem(sEl, paragraphTextFromWord, textToParse, startRangeOfFootNoteAtTheEnd, node, nElem, checkConditionOfSpecialEndChar,
                                            tree, documentType,documentGroup, docTypes);
        }
    }
}
