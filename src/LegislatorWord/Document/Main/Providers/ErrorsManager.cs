/*
 * Turns errors found on a document tree into lists of IWordParagraph objects that describe the
 * paragraphs to rewrite or merge. FixError is the entry point: it chooses punctuation, structure
 * or merge-with-unit handling by error type, and returns an empty list for any other type.
 * Structure fixes renumber a node and its same-symbol followers from the nearest earlier element
 * of the target symbol, then recurse into colon-ended children. Punctuation fixes reset end
 * characters and structure elements on the node or on its parent-child pair. Structure lookups and
 * reparsing go through one StructureElementsManager created in the constructor.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.Document.UserControlsAndForms.Forms;
using System;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Providers
{
    public class ErrorsManager : IErrorsManager
    {
        /// <summary>
        /// Assigned once in InitializeFields from the constructor and used by both private
        /// wrappers, for symbol lookup and for reparsing text.
        /// </summary>
        IStructureElementsManager _structureElementManager;

        public ErrorsManager()
        {
            InitializeFields();
        }

        void InitializeFields()
        {
            _structureElementManager = new StructureElementsManager();
        }

        /// <summary>
        /// Returns an empty list when no error can be resolved or its type is none of the three
        /// handled ones. Any exception from a handler is rethrown wrapped, with its message
        /// prefixed by "FixError: " and the original kept as the inner exception.
        /// </summary>
        public List<IWordParagraph> FixError(ITreeElem<IDocumentElement> node, IErrorObject error, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent, DocumentGroup documentGroup, ILTreeView formTree, List<DocumentType> docTypes)
        {
            List<IWordParagraph> nodesToDelete = new List<IWordParagraph>();
            try
            {
                // With no error given, the node is looked up again in the tree by its paragraph
                // number. Only a stored punctuation error is picked up here; any other stored type
                // is dropped, and nothing is fixed.
                if (error == null)
                {
                    node = tree.GetTreeElemOfParagraph(node.ParagraphNumberOnTree);
                    // If the lookup finds nothing, error stays null, so the switch below is
                    // skipped and an empty list comes back.
                    if (node != null)
                    {
                        error = node.Key.Error;
                        if (error == null || error.Type != ErrorType.punctuation)
                            error = null;
                    }
                }

                if (error != null)
                {
                    switch (error.Type)
                    {
                        case ErrorType.punctuation:
                            return FixPunctuationError(node, error, tree, documentType, globalLeftIndent, documentGroup);

                        case ErrorType.structure:
                            return FixStructureError(node, error, tree, documentType, globalLeftIndent, documentGroup, formTree, docTypes);

                        case ErrorType.mergeWithUnit:
                            return MergeWithUnit(node, error, tree);
                    }
                }
                return nodesToDelete;
            }
            catch (Exception ex)
            {
                throw new Exception("FixError: " + ex.Message, ex);
            }


        }

        /// <summary>
        /// Acts only on a first child that has a parent; in every other case it returns an empty
        /// list. The result holds bare WordParagraph objects with only NrOnTree set, naming the
        /// parent, the node and the unitText paragraphs right after the node.
        /// </summary>
        public List<IWordParagraph> MergeWithUnit(ITreeElem<IDocumentElement> node, IErrorObject error, ITreeElem<IDocumentElement> tree)
        {
            List<IWordParagraph> nodesToDelete = new List<IWordParagraph>();
            List<ITreeElem<IDocumentElement>> nodesToChange = new List<ITreeElem<IDocumentElement>>();
            if (node.Previous == null && node.Parent != null)
            {
                nodesToChange.Add(node.Parent);
                nodesToChange.Add(node);
                ITreeElem<IDocumentElement> lastNextElemOfNode = node.GetLastNextElemOfNode();
                // Scans paragraph numbers from the one after the node up to, but not including,
                // the node's last next element. Without that element endNr equals the start and
                // the loop runs zero times. E.g. a node at 10 with its last next element at 14
                // checks 11, 12 and 13, stopping at the first one not of type unitText.
                int startNodeNr = node.ParagraphNumberOnTree + 1;
                int endNr = lastNextElemOfNode != null ? lastNextElemOfNode.ParagraphNumberOnTree : startNodeNr;
                for (; startNodeNr < endNr; startNodeNr++)
                {
                    ITreeElem<IDocumentElement> startNode = tree.GetTreeElemOfParagraph(startNodeNr);
                    if (startNode.Key.StructureElem.ElemType != StructureElement.StructureElementType.unitText)
                        break;

                    nodesToChange.Add(startNode);
                }

                // Outside a podstawaPrawna parent, the last collected entry is dropped when it
                // sits at endNr or when the last next element's main symbol differs from the
                // node's, so the list loses at most one entry.
                if (node.Parent.Key.StructureElem.GetMainBaseElementSymbol() != "podstawaPrawna")
                {
                    if (nodesToChange[nodesToChange.Count - 1].ParagraphNumberOnTree == endNr || lastNextElemOfNode.Key.StructureElem.GetMainBaseElementSymbol() != node.Key.StructureElem.GetMainBaseElementSymbol())
                        nodesToChange.RemoveAt(nodesToChange.Count - 1);
                }

                foreach (var startNode in nodesToChange)
                {
                    IWordParagraph startWordParagraph = new WordParagraph();
                    startWordParagraph.NrOnTree = startNode.ParagraphNumberOnTree;
                    nodesToDelete.Add(startWordParagraph);
                }
            }
            return nodesToDelete;
        }

        /// <summary>
        /// Applies only to documents whose type symbol is UCHWAŁA, ZARZĄDZENIE or ROZPORZĄDZENIE,
        /// and only when the very next element is trescMetrykowa. Any exception is swallowed, and
        /// the list returned is then empty, because entries are added only at the very end.
        /// </summary>
        public List<IWordParagraph> GetMetricsParagraphsAfterLegalBasisToMerge(ITreeElem<IDocumentElement> node, DocumentType documentType)
        {
            List<IWordParagraph> nodesToDelete = new List<IWordParagraph>();
            try
            {
                if (documentType != null && (documentType.Symbol == "UCHWAŁA" || documentType.Symbol == "ZARZĄDZENIE" || documentType.Symbol == "ROZPORZĄDZENIE"))
                {
                    List<ITreeElem<IDocumentElement>> nodesToChange = new List<ITreeElem<IDocumentElement>>();
                    if (node.Next.Key.StructureElem.Symbol == "trescMetrykowa")
                    {
                        nodesToChange.Add(node);
                        node = node.Next;
                        while (node.IsNotNull() && node.Key.StructureElem.Symbol == "trescMetrykowa")
                        {
                            nodesToChange.Add(node);
                            node = node.Next;
                        }

                        // The last collected element is kept out of the merge. E.g. node 5
                        // followed by trescMetrykowa at 6 and 7 and something else at 8 collects
                        // 5, 6 and 7, and returns stubs for 5 and 6.
                        nodesToChange.Remove(nodesToChange[nodesToChange.Count - 1]);

                        foreach (var startNode in nodesToChange)
                        {
                            IWordParagraph startWordParagraph = new WordParagraph();
                            startWordParagraph.NrOnTree = startNode.ParagraphNumberOnTree;
                            nodesToDelete.Add(startWordParagraph);
                        }
                    }
                }
            }
            catch
            {

            }


            return nodesToDelete;
        }

        /// <summary>
        /// Does nothing without a panel, and any exception raised while refreshing is ignored.
        /// </summary>
        public void RefreshErrorOnList(ITreeElem<IDocumentElement> node, ILErrorPanel errorPanel)
        {
            try
            {
                if (errorPanel != null)
                    errorPanel.RefreshError(node);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renumbers the node and its followers as structure element p and returns one regenerated
        /// IWordParagraph per changed node, plus those from recursive calls for children that need
        /// a new level. With nextNodesToChange null, the followers are the node's next elements
        /// sharing its main base symbol; otherwise they are exactly the given list. An empty p
        /// makes the node's stored correct symbol the target. Returns an empty list when no
        /// structure element is found.
        /// </summary>
        public List<IWordParagraph> ChangeStructElemOfNodeAndNextNodesOfTheSameSymbol(ITreeElem<IDocumentElement> node, string p, List<ITreeElem<IDocumentElement>> nextNodesToChange, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent, ILTreeView formTree, List<DocumentType> docTypes)
        {
            // Out value filled by EditorRange.SetText for each reparsed paragraph and passed on to
            // the reparse call.
            int startRangeOfFootNoteAtTheEnd = 0;
            List<IWordParagraph> nodeToChange = new List<IWordParagraph>();
            IStructureElement startElement = null;
            // The node's stored correct symbol takes precedence when it resolves to an element
            // whose main base symbol is p, or when p is empty.
            IStructureElement structCorrectElem = GetStructureElement(documentGroup, node.Key.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType);
            if (structCorrectElem != null)
            {
                if (structCorrectElem.GetMainBaseElementSymbol() == p || p == "")
                    startElement = structCorrectElem;
            }
            if (startElement == null)
            {
                startElement = GetStructureElement(documentGroup, p);
                // For a node in a parent-child pair, art and par are swapped for
                // art_ustep_pierwszy_kropka and par_ustep_pierwszy_kropka before a second lookup.
                // Because p itself changes, the search for a preceding element below uses the new
                // symbol.
                if (node.Key.ParentChildStructureElem != null)
                {
                    if (p == "art")
                        p = "art_ustep_pierwszy_kropka";
                    else if (p == "par")
                        p = "par_ustep_pierwszy_kropka";
                    startElement = GetStructureElement(documentGroup, p);
                }

            }

            if (startElement != null)
            {
                string symb = node.Key.StructureElem.GetMainBaseElementSymbol();
                List<ITreeElem<IDocumentElement>> nodesToChange = new List<ITreeElem<IDocumentElement>>();
                List<ITreeElem<IDocumentElement>> correctEndCharNodes = new List<ITreeElem<IDocumentElement>>();
                nodesToChange.Add(node);
                if (nextNodesToChange == null)
                {
                    foreach (ITreeElem<IDocumentElement> nextElem in node.GetNextElems())
                    {
                        if (nextElem.Key.StructureElem.GetMainBaseElementSymbol() == symb)
                            nodesToChange.Add(nextElem);
                    }
                }
                else
                {
                    foreach (ITreeElem<IDocumentElement> nextElem in nextNodesToChange)
                    {
                        nodesToChange.Add(nextElem);
                    }
                }

                IDocumentElement startElem = null;
                // The numbering start comes from the paragraph just before the node. That is the
                // paragraph itself if its main symbol is p; else the child of a parent-child
                // paragraph if that matches; else its first ancestor of main base type p. With
                // none found, the first node gets a fresh value.
                ITreeElem<IDocumentElement> prevElem = tree.GetTreeElemOfParagraph(node.ParagraphNumberOnTree - 1);
                if (prevElem != null)
                {
                    if (prevElem.Key.StructureElem.GetMainBaseElementSymbol() == p)
                        startElem = prevElem.Key;
                    else
                    {
                        if (prevElem.Key.ParentChildStructureElem != null && prevElem.Child.Key.StructureElem.GetMainBaseElementSymbol() == p)
                            startElem = prevElem.Child.Key;

                        if (startElem == null)
                        {
                            prevElem = prevElem.GetFirstParentOfMainBaseType(p);
                            if (prevElem != null && prevElem.Key.StructureElem.GetMainBaseElementSymbol() == p)
                                startElem = prevElem.Key;
                        }
                    }
                }

                foreach (var wordNode in nodesToChange)
                {
                    // The first variant in ErrorSameElements whose EndChar equals the node's
                    // current end char replaces the start element, so a node keeps its closing
                    // mark while changing level.
                    IStructureElement newSymbolOfStructElem = startElement;
                    foreach (IStructureElement structElem in startElement.ErrorSameElements)
                    {
                        if (structElem.EndChar != null && structElem.EndChar == wordNode.Key.StructureElem.EndChar)
                        {
                            // When followers were collected here and the node ends with a colon
                            // and has a child, its children may move one level down. The child's
                            // correct symbol is stored and the child queued for a recursive call
                            // after the loop, unless it already has that symbol.
                            if (nextNodesToChange == null && wordNode.Key.StructureElem.EndChar != null && wordNode.Key.StructureElem.EndChar == ":" && wordNode.Child != null)
                            {
                                string newCorrectSymbol = GetCorrectSymbol(startElement);
                                if (newCorrectSymbol.IsNotNull() && newCorrectSymbol != wordNode.Child.Key.StructureElem.GetMainBaseElementSymbol())
                                {
                                    correctEndCharNodes.Add(wordNode.Child);
                                    wordNode.Child.Key.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType = newCorrectSymbol;
                                }
                            }
                            newSymbolOfStructElem = structElem;
                            break;
                        }
                    }

                    bool isUndefinedElement = wordNode.Key.IsUndefinedElement();
                    IStructureElement semanticError_CorrectElement = wordNode.SemanticErrorElement != null ? wordNode.SemanticErrorElement.StructureElem : null;
                    // With an explicit list, a node carrying a semantic error element is reparsed
                    // as that element from its Word text. The first parsed element, if any,
                    // becomes the node's key before renumbering.
                    if (nextNodesToChange != null && semanticError_CorrectElement != null)
                    {
                        string textToParse = EditorRange.SetText(wordNode.Key.ParagraphTextInWord, out startRangeOfFootNoteAtTheEnd, documentGroup.FootNoteTextBeforeValue, documentGroup.FootNoteTextAfterValue, documentGroup.EndNoteTextBeforeValue, documentGroup.EndNoteTextAfterValue, true);

                        List<IDocumentElement> docElems = GetDocumentElemOfStructElem(semanticError_CorrectElement, wordNode.Key.ParagraphTextInWord, textToParse, startRangeOfFootNoteAtTheEnd, wordNode, null, true, tree, documentType, documentGroup, docTypes);
                        if (docElems.Count > 0)
                            wordNode.Key = docElems[0];

                    }

                    // Snapshot of the structure element, Value and Value2 taken before the changes
                    // below; it is put back onto ordinary nodes after the loop.
                    wordNode.KeyOfChangedLevel = new DocumentElement(wordNode.Key.StructureElem, wordNode.Key.Value);
                    wordNode.KeyOfChangedLevel.Value2 = wordNode.Key.Value2;
                    // The two ustep_pierwszy_kropka forms are never stored on the node; they only
                    // alter the generated text below.
                    if (newSymbolOfStructElem.Symbol != "art_ustep_pierwszy_kropka" && newSymbolOfStructElem.Symbol != "par_ustep_pierwszy_kropka")
                        wordNode.Key.StructureElem = newSymbolOfStructElem;
                    bool isFirstElem = startElem == null;

                    // Values chain: the first node without a start element gets GetNewValue, and
                    // each later one gets GetNextValue of the key renumbered before it, since
                    // startElem then moves to the current key.
                    wordNode.Key.Value = isFirstElem ? newSymbolOfStructElem.GetNewValue() : startElem.GetNextValue();
                    startElem = wordNode.Key;
                    IWordParagraph changedWordParagraph = wordNode.Key.GetWordParagraph(wordNode, tree, documentType, globalLeftIndent);

                    // For the first node of a ustep_kropka run, the first range whose text is
                    // exactly "2" is rewritten to "1"; later ranges are left alone.
                    if (newSymbolOfStructElem.Symbol == "ustep_kropka" && isFirstElem)
                    {
                        foreach (var rs in changedWordParagraph.Value)
                        {
                            if (rs.Text == "2")
                            {
                                rs.Text = "1";
                                break;
                            }
                        }
                    }
                    else if (newSymbolOfStructElem.Symbol == "art_ustep_pierwszy_kropka" || newSymbolOfStructElem.Symbol == "par_ustep_pierwszy_kropka")
                    {
                        // Switches the article marker between its two forms: an "Art" range
                        // becomes "§" with the following range set to a no-break space, and a "§"
                        // range becomes "Art.". The counter nr tracks the current range index so
                        // its neighbour can be reached, and only the first match changes.
                        int nr = 0;
                        foreach (var rs in changedWordParagraph.Value)
                        {
                            if (rs.Text == "Art" && newSymbolOfStructElem.Symbol == "par_ustep_pierwszy_kropka")
                            {
                                rs.Text = "§";
                                changedWordParagraph.Value[nr + 1].Text = ("\u00A0").ToString();
                                break;
                            }
                            else if (rs.Text == "§" && newSymbolOfStructElem.Symbol == "art_ustep_pierwszy_kropka")
                            {
                                rs.Text = "Art.";
                                break;
                            }
                            nr++;
                        }
                    }

                    changedWordParagraph.Node = wordNode;
                    if (changedWordParagraph.Text != null)
                    {
                        // For an undefined element that was not reparsed, a zero text length is
                        // replaced with the length of its Word text.
                        if (isUndefinedElement && changedWordParagraph.Text.LengthOfText == 0 && wordNode.Key.ParagraphTextInWord != null && semanticError_CorrectElement == null)
                            changedWordParagraph.Text.LengthOfText = wordNode.Key.ParagraphTextInWord.Text.Length;
                    }
                    nodeToChange.Add(changedWordParagraph);
                    // A failure to refresh the tree view is ignored, so the remaining nodes are
                    // still processed.
                    try
                    {
                        formTree.RefreshNode(wordNode);
                    }
                    catch
                    {
                    }
                }

                // Nodes outside a parent-child pair get their pre-change snapshot back as key, so
                // the tree keeps their old structure element and value while the returned
                // paragraphs carry the new ones. Pair members keep the changed key, and the
                // snapshot is cleared on all nodes.
                foreach (var nToUpdate in nodesToChange)
                {
                    if (nToUpdate.Key.ParentChildStructureElem == null)
                        nToUpdate.Key = nToUpdate.KeyOfChangedLevel;
                    nToUpdate.KeyOfChangedLevel = null;
                }

                // Each queued colon child is processed with an empty p, which makes its stored
                // correct symbol the target, and its paragraphs are appended to the result.
                foreach (var nodeEndChar in correctEndCharNodes)
                {
                    foreach (var wordP in ChangeStructElemOfNodeAndNextNodesOfTheSameSymbol(nodeEndChar, "", nextNodesToChange, tree, documentGroup, documentType, globalLeftIndent, formTree, docTypes))
                    {
                        nodeToChange.Add(wordP);
                    }
                }
            }
            return nodeToChange;
        }

        private IStructureElement GetStructureElement(DocumentGroup documentGroup, string symbol)
        {
            return _structureElementManager.GetStructureElement(documentGroup, symbol);
        }

        private List<IDocumentElement> GetDocumentElemOfStructElem(IStructureElement sEl, IParagraphTextInEditor paragraphTextFromWord, string textToParse, int startRangeOfFootNoteAtTheEnd, ITreeElem<IDocumentElement> node, INextElement nElem, bool checkConditionOfSpecialEndChar, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes)
        {
            return _structureElementManager.GetDocumentElemOfStructElem(sEl, paragraphTextFromWord, textToParse, startRangeOfFootNoteAtTheEnd, node, nElem, checkConditionOfSpecialEndChar, tree, documentType, documentGroup, docTypes);
        }

        /// <summary>
        /// Maps a parent level to the level its children take: pkt to lit, ustep_kropka to pkt, lit
        /// to tiret. Any other symbol gives null, and then no child is queued.
        /// </summary>
        private string GetCorrectSymbol(IStructureElement parent)
        {
            string parentSymbol = parent.GetMainBaseElementSymbol();
            if (parentSymbol == "pkt")
                return "lit";
            else if (parentSymbol == "ustep_kropka")
                return "pkt";
            else if (parentSymbol == "lit")
                return "tiret";
            return null;
        }

        /// <summary>
        /// Works on the parent when the node is the child half of a parent-child pair. A paragraph
        /// is regenerated only for a regex-found syntactic error, a stored correct end char or a
        /// stored correct element, so the result holds that one paragraph or nothing.
        /// </summary>
        private List<IWordParagraph> FixPunctuationError(ITreeElem<IDocumentElement> node, IErrorObject error, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent, DocumentGroup documentGroup)
        {
            IWordParagraph wordParagraph = null;
            IDocumentElement elem = node.Key;
            List<IWordParagraph> nodeChanged = new List<IWordParagraph>();
            if (node.Key.ParentChildStructureElem != null && node.Key.StructureElem.Symbol == node.Key.ParentChildStructureElem.ParentChildElementType_ChildSymbol)
            {
                node = node.Parent;
                elem = node.Key;
            }

            // A stored correct end char becomes the only special end char and the error end chars
            // are cleared; the parent half of a pair gets the same list.
            if (elem.Error_CorrectEndChar != null)
            {
                elem.SpecialEndChars = new List<ISpecialEndChar>();
                elem.SpecialEndChars.Add(elem.Error_CorrectEndChar);
                elem.ErrorEndChars = new List<ISpecialEndChar>();

                if (node.Key.ParentChildStructureElem != null && node.Key.StructureElem.Symbol == node.Key.ParentChildStructureElem.ParentChildElementType_ParentSymbol)
                {
                    node.Key.SpecialEndChars = elem.SpecialEndChars;
                    node.Key.ErrorEndChars = new List<ISpecialEndChar>();
                }
            }
            if (elem.SyntacticError_CorrectElement == null)
            {
                if (elem.SyntacticErrorFromRegEx || elem.Error_CorrectEndChar != null)
                {
                    elem.SyntacticErrorFromRegEx = false;
                    wordParagraph = elem.GetWordParagraph(node, tree, documentType, true, globalLeftIndent);
                }
            }
            else if (elem.SyntacticError_CorrectElement != null || elem.Error_CorrectEndChar != null)
            {
                // An ordinary correct element simply replaces the structure element and clears the
                // error flags. A value_parentChild element splits instead: this node takes the
                // element of its child symbol, the parent takes the element of its parent symbol,
                // both record the pair, and the paragraph is generated from the parent.
                if (elem.SyntacticError_CorrectElement.ElemType != StructureElement.StructureElementType.value_parentChild)
                {
                    elem.StructureElem = elem.SyntacticError_CorrectElement;
                    elem.SyntacticError = false;
                    elem.SyntacticErrorFromRegEx = false;
                    elem.SyntacticError_CorrectElement = null;
                    wordParagraph = elem.GetWordParagraph(node, tree, documentType, true, globalLeftIndent);
                }
                else
                {
                    elem.StructureElem = GetStructureElement(documentGroup, elem.SyntacticError_CorrectElement.ParentChildElementType_ChildSymbol);
                    node.Parent.Key.StructureElem = GetStructureElement(documentGroup, elem.SyntacticError_CorrectElement.ParentChildElementType_ParentSymbol);

                    node.Key.ParentChildStructureElem = elem.SyntacticError_CorrectElement;
                    node.Parent.Key.ParentChildStructureElem = elem.SyntacticError_CorrectElement;

                    elem.SyntacticError = false;
                    elem.SyntacticError_CorrectElement = null;
                    wordParagraph = node.Parent.Key.GetWordParagraph(node.Parent, tree, documentType, true, globalLeftIndent);
                }
            }

            // the closing mark the error asks for stands after the text, in a range of its own when no range ends with it
            string endChar = elem.StructureElem.GetEndChar();
            var after = wordParagraph?.TextAfterText;
            // Skipped when the element already has a special end char. The whole TextAfterText
            // list is replaced rather than appended to; e.g. with endChar "." and a last range
            // "abc", the list becomes the single range ".".
            if (wordParagraph != null && elem.SpecialEndChar == null && !string.IsNullOrEmpty(endChar)
                && (after == null || after.Count == 0 || after[after.Count - 1]?.Text == null || !after[after.Count - 1].Text.EndsWith(endChar)))
                wordParagraph.TextAfterText = new List<IWordParagraphRange> { new WordParagraphRange(endChar, null) };

            if (wordParagraph != null)
                nodeChanged.Add(wordParagraph);

            return nodeChanged;
        }

        /// <summary>
        /// Uses the node's stored correct symbol to renumber the node and its same-symbol
        /// followers. Without that symbol it shows the frmZTP form modally and returns an empty
        /// list, changing nothing.
        /// </summary>
        private List<IWordParagraph> FixStructureError(ITreeElem<IDocumentElement> node, IErrorObject error, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent, DocumentGroup documentGroup, ILTreeView formTree, List<DocumentType> docTypes)
        {

            if (!string.IsNullOrWhiteSpace(node.Key.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType))
            {
                return ChangeStructElemOfNodeAndNextNodesOfTheSameSymbol(node, node.Key.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType, null, tree, documentGroup, documentType, globalLeftIndent, formTree, docTypes);
            }
            else
            {
                frmZTP ztp = new frmZTP();
                ztp.ShowDialog();
            }
            return new List<IWordParagraph>();
        }
    }
}
