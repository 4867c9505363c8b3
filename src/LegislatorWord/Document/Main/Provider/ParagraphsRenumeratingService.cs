/*
 * Renumbers document elements held in a tree of IDocumentElement nodes, and turns the results into
 * Word paragraphs and form-tree refreshes. RenumberNodesOfParent handles a whole region: it
 * gathers elements by the document group's symbols and lets the list overload of RenumberNodes
 * store pending numbers in RenumberingTreeNewValue. It then descends through RenumberChildNodes
 * and returns the nodes whose numbers differ. The public SetNewValue later commits a pending
 * number to Value, copies it into Value2 of the paired parent or child element and builds the
 * paragraph. The other RenumberNodes overload and SetNextValueOfParagraph assign values at once
 * and refresh the ILTreeView nodes they touch.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.DocTree.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using LegislatorWord.Document.Main.Comparer;
using LegislatorWord.Document.UserControls.Views;

namespace LegislatorWord.Document.Main.Provider
{
    /// <summary>
    /// The class has no fields of its own. All progress, such as the Renumbered flags and
    /// RenumberingTreeNewValue, is kept on the tree nodes, so repeated calls on the same tree see
    /// earlier results.
    /// </summary>
    public class ParagraphsRenumeratingService : IParagraphsRenumeratingService
    {
        /// <summary>
        /// Asks the edited node to assign the following values to the elements after it, starting
        /// from its main base element's symbol or, without one, its own symbol. Returns one
        /// paragraph for each element touched. When autoNumbering is false nothing changes and an
        /// empty list is returned.
        /// </summary>
        public List<IWordParagraph> RenumberNodes(ITreeElem<IDocumentElement> node, bool autoNumbering, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent,
            ILTreeView formTree)
        {
            var wordParagraphs = new List<IWordParagraph>();

            var workerWorkSpace = new List<ITreeElem<IDocumentElement>>();

            if (autoNumbering)
            {
                string symbol = node.Key.StructureElem.Symbol;
                if (node.Key.StructureElem.MainBaseStructureElem != null)
                {
                    symbol = node.Key.StructureElem.MainBaseStructureElem.Symbol;
                }
            workerWorkSpace = node.SetNextValueForNextElems(symbol, node.Key);
                // When the node is the parent side of a parent-child element pair and has a child,
                // the child's own run of following elements is renumbered as well and appended
                // after the node's run.
                if (node.Key.ParentChildStructureElem != null && node.Child != null
                    && (node.Key.StructureElem.GetMainBaseElementSymbol() == node.Key.ParentChildStructureElem.ParentChildElementType_ParentSymbol || node.Key.StructureElem.Symbol == node.Key.ParentChildStructureElem.ParentChildElementType_ParentSymbol))
                {
                    string symbol2 = node.Child.Key.StructureElem.Symbol;
                    if (node.Child.Key.StructureElem.MainBaseStructureElem != null)
                    {
                        symbol2 = node.Child.Key.StructureElem.MainBaseStructureElem.Symbol;
                    }
                    workerWorkSpace = workerWorkSpace.Concat(node.Child.SetNextValueForNextElems(symbol2, node.Child.Key)).ToList();
                }

                // Every touched node gets a rebuilt paragraph and a form-tree refresh, in the
                // order that SetNextValueForNextElems returned them.
                foreach (var nd in workerWorkSpace)
                {
                    var inProvider = nd.Key.GetWordParagraph(nd, tree, documentType, globalLeftIndent);
                    wordParagraphs.Add(inProvider);

                    FormTreeRefreshNode(nd, formTree);
                }

            }

            return wordParagraphs;
        }

        /// <summary>
        /// Computes pending numbers into RenumberingTreeNewValue without changing Value. The
        /// caller's list is sorted in place by tree position, so callers that iterate the same list
        /// afterwards see it in tree order. An empty list returns an empty result.
        /// </summary>
        public List<ITreeElem<IDocumentElement>> RenumberNodes(List<ITreeElem<IDocumentElement>> nodes)
        {
            nodes.Sort(Comparers.CompareNodesByNrOnTree);

            List<ITreeElem<IDocumentElement>> renumberedElems = new List<ITreeElem<IDocumentElement>>();

            if (nodes.Count > 0)
            {
                ITreeElem<IDocumentElement> firstElem = nodes.First();
                IDocumentElement previousDocElem = firstElem.Key;

                bool docNumbersValueChanged = false;
                IDocElemValue prevWorkDocElemNewValue = null;

                // The first element starts from the structure's renumbering start value when there
                // is one, and otherwise from its ordinary new value.
                string firstElemNewValue = firstElem.Key.StructureElem.GetRenumberingNewValueOfFirstElement();
                if (firstElemNewValue != null)
                {
                  prevWorkDocElemNewValue = new DocElemValue(firstElemNewValue);
                  previousDocElem.RenumberingTreeNewValue = prevWorkDocElemNewValue;
                }
                else
                {
                  prevWorkDocElemNewValue = firstElem.Key.StructureElem.GetNewValue();
                  firstElem.Key.RenumberingTreeNewValue = prevWorkDocElemNewValue;
                }

                IDocElemValue currentDocElemValue = prevWorkDocElemNewValue;

                foreach (ITreeElem<IDocumentElement> nd in nodes)
                {
                    if (nd != firstElem)
                    {
                        // GetNextValues may offer several candidates after the previous pending
                        // number. Numeric elements and single-candidate cases take the first,
                        // other cases take the second, and an empty list falls back to
                        // GetNextValue.
                        List<IDocElemValue> nextValues = previousDocElem.GetNextValues(prevWorkDocElemNewValue);
                        if (nextValues.Count == 0)
                        {
                          prevWorkDocElemNewValue = previousDocElem.GetNextValue(currentDocElemValue);
                        }
                        else if(DocTreeUtils.IsNumeric(nd.Key))
                        {
                            prevWorkDocElemNewValue = nextValues[0];
                        }
                        else if (nextValues.Count == 1)
                        {
                            prevWorkDocElemNewValue = nextValues[0];
                        }
                        else
                        {
                            prevWorkDocElemNewValue = nextValues[1];
                        }
                        nd.Key.RenumberingTreeNewValue = prevWorkDocElemNewValue;
                    }
                    previousDocElem = nd.Key;
                    currentDocElemValue = prevWorkDocElemNewValue;

                    // The flag is never reset, so the first element whose current value differs
                    // from its pending one is returned along with every later element. Example:
                    // current 1, 2, 4, 5 with pending 1, 2, 3, 4 returns the last two. Current 1,
                    // 3, 3 with pending 1, 2, 3 also returns the last two, including the third,
                    // whose number already matches. A null pending value does not raise the flag.
                    if (prevWorkDocElemNewValue != null && previousDocElem.Value.Value != prevWorkDocElemNewValue.Value)
                    {
                        docNumbersValueChanged = true;
                    }

                    bool numberChanged = docNumbersValueChanged;

                    if (numberChanged)
                    {
                        renumberedElems.Add(nd);
                    }
                }
            }

            return renumberedElems;
        }

        /// <summary>
        /// Tries rNode's numbering child symbols in order, stops after the first symbol that yields
        /// any elements, renumbers those elements and recurses into each of them. Once Renumbered
        /// is true, later calls for the same node return an empty list. The flag is set as soon as
        /// a symbol is tried on a node that has a child, even if nothing matched.
        /// </summary>
        public List<ITreeElem<IDocumentElement>> RenumberChildNodes(ITreeElem<IDocumentElement> rNode,
            DocumentGroup documentGroup)
        {
            List<ITreeElem<IDocumentElement>> renumberedNodes = new List<ITreeElem<IDocumentElement>>();

            if (!rNode.Renumbered && !rNode.Key.StructureElem.NotRenumberChildNodes)
            {
                var childSymbols = rNode.Key.StructureElem.GetNumberingChildsSymbols();
                bool continueNext = true;
                foreach (string symbl in childSymbols)
                {
                    if (!continueNext)
                    {
                        break;
                    }   

                    if (rNode.Child != null)
                    {
                        var childElems = rNode.Child.GetAllElemsOfMainSymbol(documentGroup.RenumberingGroupsStructureElemsSymbols, symbl, true, onlyTheSameSymbol: false);
                        var renumberedElems = RenumberNodes(childElems); 
                        renumberedNodes = renumberedNodes.Concat(renumberedElems).ToList();
                        // The flag is set before recursing into the children.
                        rNode.Renumbered = true;

                        if(childElems.Count > 0)
                        {
                            continueNext = false;
                        }

                        foreach (ITreeElem<IDocumentElement> nd in childElems)
                        {
                            var rElems = RenumberChildNodes(nd, documentGroup);
                            renumberedNodes = renumberedNodes.Concat(rElems).ToList();
                        }
                    }
                }
            }

            return renumberedNodes;
        }

        /// <summary>
        /// Works under the element at paragraphNrOnTree, or under the whole tree when the number is
        /// zero or negative. Returns the changed nodes reported by every stage, and an empty list
        /// when no element is found or documentGroup is null.
        /// </summary>
        public List<ITreeElem<IDocumentElement>> RenumberNodesOfParent(int paragraphNrOnTree, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup)
        {
            try
            {
                List<ITreeElem<IDocumentElement>> renumberedNodes = new List<ITreeElem<IDocumentElement>>();

                ITreeElem<IDocumentElement> pParentTreeElem = null;
                if (paragraphNrOnTree > 0)
                {
                    pParentTreeElem = tree.GetTreeElemOfParagraph(paragraphNrOnTree);
                }
                else
                {
                    pParentTreeElem = tree;
                }

                if (pParentTreeElem != null && documentGroup != null)
                {
                    // Each main renumbering symbol is handled in turn. Children are renumbered
                    // only after their parents' pending values are set, and the children's results
                    // are placed before the parents' in the returned list.
                    foreach (string symbl in documentGroup.MainRenumberingStructureElemsSymbols)
                    {
                        var rElems = pParentTreeElem.GetAllElemsOfMainSymbol(documentGroup.RenumberingGroupsStructureElemsSymbols, symbl,
                            paragraphNrOnTree == 0, onlyTheSameSymbol: false);
                        var renumberedElems = RenumberNodes(rElems);
                        foreach (ITreeElem<IDocumentElement> nd in rElems)
                        {
                            var rElems2 = RenumberChildNodes(nd, documentGroup);
                            renumberedNodes = renumberedNodes.Concat(rElems2).ToList();
                        }

                        renumberedNodes = renumberedNodes.Concat(renumberedElems).ToList();
                    }

                    // Only the first hierarchical symbol that finds any elements is renumbered;
                    // the break skips the rest.
                    foreach (string symbl in documentGroup.MainHierarchicalRenumberingStructureElemsSymbols)
                    {
                        var rElems = pParentTreeElem.GetAllElemsOfMainSymbol(documentGroup.RenumberingGroupsStructureElemsSymbols, symbl,
                            paragraphNrOnTree == 0, onlyTheSameSymbol: false);
                        if (rElems.Count > 0)
                        {
                            var renumberedElems = RenumberNodes(rElems);
                            foreach (ITreeElem<IDocumentElement> nd in rElems)
                            {
                                var rElems2 = RenumberChildNodes(nd, documentGroup);
                                renumberedNodes = renumberedNodes.Concat(rElems2).ToList();
                            }

                            renumberedNodes = renumberedNodes.Concat(renumberedElems).ToList();
                            break;
                        }
                    }
                }

                return renumberedNodes;
            }
            catch (Exception e)
            {
                // Any failure is rethrown with the method name prefixed to its message, and the
                // original error is kept as the inner exception.
                throw new Exception("RenumberNodesOfParent: " + e.Message, e);
            }
        }

        /// <summary>
        /// Commits the pending RenumberingTreeNewValue, so it has to be set first, for example by
        /// RenumberNodes, because the private overload reads its Value. Marks the paragraph for
        /// formatting and returns it.
        /// </summary>
        public IWordParagraph SetNewValue(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> tree, float globalLeftIndent,
            DocumentType documentType)
        {
            SetNewValue(node, node.Key, node.Key.RenumberingTreeNewValue);
            IDocumentElement docElem = node.Key;
            bool childNodeValueChanged = false;
            if (docElem.ParentChildStructureElem != null)
            {
                if (docElem.StructureElem.GetMainBaseElementSymbol() == docElem.ParentChildStructureElem.ParentChildElementType_ChildSymbol || docElem.StructureElem.Symbol == docElem.ParentChildStructureElem.ParentChildElementType_ChildSymbol)
                {
                    childNodeValueChanged = true;
                }
            }

            // For the child side of a parent-child pair, the paragraph is rebuilt from the parent
            // node, while NrInWord still comes from the original node.
            var valueChangedNode = node;
            if (childNodeValueChanged)
            {
                valueChangedNode = node.Parent;
            }
            valueChangedNode.Key.FormatParagraph = true;
            var wordParagraph = valueChangedNode.Key.GetWordParagraph(valueChangedNode, tree, documentType, globalLeftIndent);
            wordParagraph.NrInWord = node.ParagraphNumberInWord;

            return wordParagraph;
        }

        /// <summary>
        /// Gives the paragraph at paragraphNr the number that follows its previous element, or a
        /// fresh start value, and writes it straight into Value. Returns null when the paragraph is
        /// not found, its numbering type is BrakNumerowania, or no value can be produced.
        /// </summary>
        public IWordParagraph SetNextValueOfParagraph(ITreeElem<IDocumentElement> Tree, int paragraphNr, int previousParagraphNr, bool getChildOfNode,
            DocumentType documentType, float globalLeftIndent, ILTreeView formTree)
        {
          ITreeElem<IDocumentElement> node = Tree.GetTreeElemOfParagraph(paragraphNr);
          if (node == null)
          {
              return null;
          }
          StructureElement.NumberingTypes numberingType = node.Key.StructureElem.MainBaseStructureElem != null ? node.Key.StructureElem.MainBaseStructureElem.NumberingType : node.Key.StructureElem.NumberingType;
          bool baseElemNumberingTypeIsNone = numberingType == StructureElement.NumberingTypes.BrakNumerowania;
        if (!baseElemNumberingTypeIsNone)
            {
                // A previous element with a different main base symbol belongs to another
                // numbering sequence, so it is ignored and numbering restarts from the structure's
                // new value.
                ITreeElem<IDocumentElement> pPrevious = node.Previous;
                if (pPrevious != null && pPrevious.Key.StructureElem.GetMainBaseElementSymbol() != node.Key.StructureElem.GetMainBaseElementSymbol())
                {
                    pPrevious = null;
                }

                if (node != null)
                {
                    IDocElemValue nextValue = null;

                    if (pPrevious != null)
                    {
                        nextValue = pPrevious.Key.GetNextValue();
                    }
                    else
                    {
                        nextValue = node.Key.StructureElem.GetNewValue();
                    }

                    if (nextValue != null)
                    {
                        node.Key.Value = nextValue;
                        IWordParagraph wordParagraph = node.Key.GetWordParagraph(node, Tree, documentType, globalLeftIndent);
                        FormTreeRefreshNode(node, formTree);
                        // The editor id is copied so the returned paragraph can be matched to the
                        // node.
                        wordParagraph.EditorId = node.EditorId;

                        return wordParagraph;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Writes newVal only when its text differs from the current value, so an equal value
        /// leaves the paired elements untouched. For the parent side of a pair the child gets the
        /// same value in Value2; for any other element with a pair definition, the parent gets it.
        /// </summary>
        private void SetNewValue(ITreeElem<IDocumentElement> node, IDocumentElement docElem, IDocElemValue newVal)
        {
            bool valueChanged = true;
            if (docElem.Value.Value == newVal.Value)
            {
                valueChanged = false;
            }

            if (valueChanged)
            {
                docElem.Value = newVal;
                if (docElem.ParentChildStructureElem != null)
                {
                    if (docElem.StructureElem.GetMainBaseElementSymbol() == docElem.ParentChildStructureElem.ParentChildElementType_ParentSymbol || docElem.StructureElem.Symbol == docElem.ParentChildStructureElem.ParentChildElementType_ParentSymbol)
                    {
                        if (node.Child != null)
                        {
                            node.Child.Key.Value2 = newVal;
                        }
                    }
                    else
                    {
                        if (node.Parent != null)
                        {
                            node.Parent.Key.Value2 = newVal;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every form-tree refresh in this service goes through here.
        /// </summary>
        private void FormTreeRefreshNode(ITreeElem<IDocumentElement> node, ILTreeView formTree)
        {
            formTree.RefreshNode(node);
        }
    }
}
