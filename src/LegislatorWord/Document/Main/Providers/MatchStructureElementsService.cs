/*
 * Reclassifies paragraphs of a document tree so that each one's structure element fits the
 * paragraph beside it. MatchElementToElementAfter and MatchElementToElementBefore gather candidate
 * elements from the structure-element manager's next-element rules or from a node's base elements.
 * They keep the candidates whose allowed successors include the neighbour's element and whose
 * regular expressions match the paragraph's rendered text, pick one, and store a new document
 * element in the node's KeyOfChangedLevel. The public Match* methods wrap these two with
 * particular neighbour choices. MatchNodeToNodeAfter instead picks an end character from the
 * following node's base symbol and switches the node to the sibling variant ending with it. Every
 * method reads KeyOfChangedLevel in preference to Key, so the order in which paragraphs are
 * processed changes the results.
 */
using LegislatorWord.Document.Main.Models;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using static LegislatorWord.DocTree.Logic.StructureElement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Keeps no document state of its own; every result is written onto the tree nodes passed in,
    /// and the rebuilt Word paragraphs are returned to the caller.
    /// </summary>
    public class MatchStructureElementsService : IMatchStructureElementsService
    {
        /// <summary>
        /// Resolves structure elements by symbol, computes allowed next elements and builds
        /// parent-child document elements.
        /// </summary>
        private IStructureElementsManager _structureElementsManager;
        /// <summary>
        /// Builds the replacement document elements that end up in a node's KeyOfChangedLevel.
        /// </summary>
        private IDocumentElementCreator _documentElementCreator;

        /// <summary>
        /// Each instance builds its own collaborators in InitializeFields, so nothing is shared
        /// between instances.
        /// </summary>
        public MatchStructureElementsService()
        {
            InitializeFields();
        }

        private void InitializeFields()
        {
            _structureElementsManager = new StructureElementsManager();
            _documentElementCreator = new DocumentElementCreator();
        }

        /// <summary>
        /// Reclassifies paragraph paragraphOfElemNr so that it fits the element that follows it.
        /// When nodeAfterLL is given it is the successor; otherwise the successor is tree paragraph
        /// paragraphOfElemNr + 1. The result is empty when there is no successor or node, or when
        /// no candidate passes. Otherwise it holds the one rebuilt paragraph, and only when the
        /// chosen element differs from the node's previous changed level.
        /// </summary>
        public List<IWordParagraph> MatchElementToElementAfter(
            int paragraphOfElemNr,
            ITreeElem<IDocumentElement> nodeAfterLL,
            bool levelUp,
            ref ITreeElem<IDocumentElement> tree,
            DocumentGroup documentGroup,
            DocumentType documentType,
            float globalLeftIndent
        )
        {
            var changedParagraphs = new List<IWordParagraph>();

            ITreeElem<IDocumentElement> nodeAfter = null;
            IStructureElement nodeAfterNewStructElem = null;
            if (nodeAfterLL == null)
            {
                nodeAfter = tree.GetTreeElemOfParagraph(paragraphOfElemNr + 1);
            }
            else
            {
                nodeAfter = nodeAfterLL;
            }
            if (nodeAfter != null)
            {
                // The successor's effective element is its changed-level element when it has one,
                // so matches made earlier in the same pass are respected.
                var elemNodeAfter = nodeAfter.Key.StructureElem;
                if (nodeAfter.KeyOfChangedLevel != null)
                {
                    elemNodeAfter = nodeAfter.KeyOfChangedLevel.StructureElem;
                }

                var node = tree.GetTreeElemOfParagraph(paragraphOfElemNr);
                if (node != null)
                {
                    var wordPar = node.Key.ParagraphTextInWord;
                    var text = node.Key.Text;
                    // For a parent-child node the text that is tested comes from its Child node.
                    if (node.Key.ParentChildStructureElem != null)
                    {
                        text = node.Child.Key.Text;
                    }



                    IStructureElement structElemOfNode = null;
                    IStructureElement nodeMainStructElem = null;
                    string endChar = null;
                    // An already assigned changed-level element takes precedence over the original
                    // key for the text, the element and the end character.
                    if (node.KeyOfChangedLevel != null)
                    {
                        text = node.KeyOfChangedLevel.Text;
                        structElemOfNode = node.KeyOfChangedLevel.StructureElem;
                        nodeMainStructElem = structElemOfNode;
                        endChar = structElemOfNode.EndChar;
                        // For a parent-child changed level, its parent part is used when it shares
                        // the successor's main base symbol, otherwise its child part. For example,
                        // if both the successor and the parent resolve to the same main base
                        // symbol, structElemOfNode becomes the parent. nodeMainStructElem keeps
                        // the combined element for the later family filter and symbol comparison.
                        if (node.KeyOfChangedLevel.ParentChildStructureElem != null)
                        {
                            nodeAfterNewStructElem = node.KeyOfChangedLevel.ParentChildStructureElem;
                            var par = GetStructureElement(documentGroup, node.KeyOfChangedLevel.ParentChildStructureElem.ParentChildElementType_ParentSymbol);
                            var chil = GetStructureElement(documentGroup, node.KeyOfChangedLevel.ParentChildStructureElem.ParentChildElementType_ChildSymbol);
                            if (elemNodeAfter.GetMainBaseElementSymbol() == par.GetMainBaseElementSymbol())
                            {
                                structElemOfNode = par;
                            }
                            else
                            {
                                structElemOfNode = chil;
                            }
                            nodeMainStructElem = node.KeyOfChangedLevel.ParentChildStructureElem;
                            endChar = structElemOfNode.EndChar;
                        }
                    }
                    else
                    {
                        // When there is no changed level and the successor was found by number, a
                        // parent-child node steps down to its Child if the child shares the
                        // successor's main base symbol. The child's element is then the one that
                        // gets rematched.
                        if (node.Key.ParentChildStructureElem != null)
                        {
                            nodeAfterNewStructElem = node.Key.ParentChildStructureElem;
                            endChar = node.Key.ParentChildStructureElem.EndChar;
                            if (nodeAfterLL == null)
                            {
                                if (node.Child.Key.StructureElem.GetMainBaseElementSymbol() == elemNodeAfter.GetMainBaseElementSymbol())
                                {
                                    node = node.Child;
                                }
                            }
                        }
                        else
                        {
                            endChar = node.Key.StructureElem.EndChar;
                        }
                        structElemOfNode = node.Key.StructureElem;
                        nodeMainStructElem = structElemOfNode;
                    }

                    // The preceding paragraph decides which elements may stand here. Without one,
                    // the candidates come from the node's own element and its base elements
                    // instead.
                    var parentOfNode = tree.GetTreeElemOfParagraph(paragraphOfElemNr - 1);
                    var elemrhsRSEAfterNode = new List<IStructureElement>();

                    if (parentOfNode != null)
                    {
                        // A non-empty BaseElemsInChangingLevel on the parent-child element is used
                        // directly as the candidate set, and the rule lookup is skipped.
                        if (nodeAfterNewStructElem != null)
                        {
                            if (nodeAfterNewStructElem.BaseElemsInChangingLevel.Count > 0)
                            {
                                elemrhsRSEAfterNode = nodeAfterNewStructElem.BaseElemsInChangingLevel;
                            }
                        }
                        if (elemrhsRSEAfterNode.Count == 0)
                        {
                            var nextElemOfNode = parentOfNode.Key;
                            if (parentOfNode.KeyOfChangedLevel != null)
                            {
                                nextElemOfNode = parentOfNode.KeyOfChangedLevel;
                            }
                            // When the preceding node is parent-child, its Child is passed to the
                            // rule lookup, so the allowed successors are computed at the child
                            // level.
                            if (nextElemOfNode.ParentChildStructureElem != null)
                            {
                                parentOfNode = parentOfNode.Child;
                            }
                            // Only the successors sharing the node's main base symbol are kept, so
                            // the reclassification stays within the node's base element.
                            var elemsRSEAfterNode = GetNextElementsOfNode(parentOfNode, levelUp, tree, documentGroup, documentType);
                            foreach (var structElem in elemsRSEAfterNode)
                            {
                                if (structElem.GetMainBaseElementSymbol() == nodeMainStructElem.GetMainBaseElementSymbol())
                                {
                                    elemrhsRSEAfterNode.Add(structElem);
                                }

                            }
                        }

                    }
                    else
                    {
                        if (nodeAfterNewStructElem != null)
                        {
                            if (nodeAfterNewStructElem.BaseElemsInChangingLevel.Count > 0)
                            {
                                elemrhsRSEAfterNode = nodeAfterNewStructElem.BaseElemsInChangingLevel;
                            }
                        }
                        if (elemrhsRSEAfterNode.Count == 0)
                        {
                            // This is the fallback when there is no preceding paragraph. It first
                            // uses the element's own BaseElemsInChangingLevel. Otherwise it
                            // collects, from each base element (or from the element itself if it
                            // has none), every variant of the same ElemType with the node's end
                            // character, without repeats.
                            if (structElemOfNode.BaseElemsInChangingLevel.Count > 0)
                            {
                                elemrhsRSEAfterNode = structElemOfNode.BaseElemsInChangingLevel;
                            }
                            else
                            {
                                var structElems = new List<IStructureElement>();
                                if (structElemOfNode.AllBaseElements.Count > 0)
                                {
                                    structElems = structElemOfNode.AllBaseElements;
                                }
                                else
                                {
                                    structElems.Add(structElemOfNode);
                                }
                                foreach (var structElem in structElems)
                                {
                                    foreach (var elem in structElem.AllStructureElemsOfBaseElement)
                                    {
                                        if (elem.ElemType == structElem.ElemType)
                                        {
                                            // A null endChar adds no variant, which leaves the
                                            // candidate list empty and the method returns no
                                            // paragraphs.
                                            if (endChar != null)
                                            {
                                                if (elem.EndChar == endChar)
                                                {
                                                    if (!elemrhsRSEAfterNode.Contains(elem))
                                                    {
                                                        elemrhsRSEAfterNode.Add(elem);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }

                    // A candidate is accepted only when one of its next elements, as resolved by
                    // the manager, has the successor's symbol, and one of its regular expressions
                    // matches the paragraph's display text.
                    var lhsRSEWithRegexOK = new List<StructElemWithRegEx>();
                    foreach (var structElem in elemrhsRSEAfterNode)
                    {
                        var nextElems = new List<INextElement>();
                        var structElemOfNextElse = structElem;

                        // With an explicit successor, a parent-child candidate takes its next
                        // elements from its parent part when the successor is the very next tree
                        // paragraph, and from its child part otherwise.
                        if (nodeAfterLL != null)
                        {
                            if(structElemOfNextElse.ElemType == StructureElementType.value_parentChild)
                            { 
                                if (nodeAfterLL.ParagraphNumberOnTree == node.ParagraphNumberOnTree + 1)
                                {
                                    structElemOfNextElse = GetStructureElement(documentGroup, structElemOfNextElse.ParentChildElementType_ParentSymbol);
                                }
                                else
                                {
                                    structElemOfNextElse = GetStructureElement(documentGroup, structElemOfNextElse.ParentChildElementType_ChildSymbol);
                                }
                            }
                        }
                        foreach (var nextElem in structElemOfNextElse.NextElems)
                        {
                            nextElems.Add(nextElem);
                        }
                        var structElems = GetStructureElems(nextElems, node, levelUp, nodeAfter, tree, documentType, documentGroup);
                        foreach (var elemOfEndChar in structElems)
                        {
                            if (elemOfEndChar.Symbol == elemNodeAfter.Symbol)
                            {
                                RegularExpression rightRegEx = null;
                                if (nodeAfterLL != null)
                                {
                                    rightRegEx = CanBeStructureElement(structElem, text, wordPar, documentGroup, documentType, tree);
                                }
                                else
                                {
                                    rightRegEx = CanBeStructureElement(structElem, text, wordPar, documentGroup, documentType, tree);
                                }
                                if (rightRegEx != null)
                                {
                                    lhsRSEWithRegexOK.Add(new StructElemWithRegEx(structElem, rightRegEx));
                                }
                            }
                        }

                    }
                    // Selection keeps the node's current element when possible: either the same
                    // symbol, or one element's BaseElementSymbol naming the other. Failing that it
                    // takes the first candidate. With levelUp it takes the first candidate whose
                    // BaseElementSymbol is null or equals its main base symbol.
                    var structElemWithRegExOfNode = (StructElemWithRegEx)null;
                    if (lhsRSEWithRegexOK.Count > 0)
                    {

                        foreach (var structElem in lhsRSEWithRegexOK)
                        {
                            if (structElem.StructElem.Symbol == nodeMainStructElem.Symbol ||
                                structElem.StructElem.BaseElementSymbol == nodeMainStructElem.Symbol ||
                                structElem.StructElem.Symbol == nodeMainStructElem.BaseElementSymbol
                            )
                            {
                                structElemWithRegExOfNode = structElem;
                                break;
                            }
                        }
                        if (structElemWithRegExOfNode == null)
                        {
                            structElemWithRegExOfNode = lhsRSEWithRegexOK[0];
                            if (levelUp)
                            {
                                foreach (var structElem in lhsRSEWithRegexOK)
                                {
                                    if (structElem.StructElem.GetMainBaseElementSymbol() == structElem.StructElem.BaseElementSymbol || structElem.StructElem.BaseElementSymbol == null)
                                    {
                                        structElemWithRegExOfNode = structElem;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if ((structElemWithRegExOfNode != null))

                    {
                        // The change test must run before KeyOfChangedLevel is overwritten,
                        // because it compares against the previous value.
                        bool isStructureElemChanged = StructureElemChanged(node, structElemWithRegExOfNode);
                        var newDocElem = CreateNewDocumentElement(structElemWithRegExOfNode, node, documentGroup);
                        // The Word paragraph is rebuilt and the changed level stored in every
                        // case, but the paragraph is reported only when the element really
                        // changed.
                        var newWordPar = newDocElem.GetWordParagraph(node, tree, documentType, globalLeftIndent);
                        node.KeyOfChangedLevel = newDocElem;
                        if (isStructureElemChanged)
                        {
                            changedParagraphs.Add(newWordPar);
                        }
                    }
                }
            }
            return changedParagraphs;
        }

        /// <summary>
        /// Reclassifies paragraph paragraphOfElemNr so that it follows validly from the paragraph
        /// before it. The candidates must also lead to the following paragraph's element. matched
        /// is set once a candidate is accepted, even if the resulting element equals the previous
        /// one.
        /// </summary>
        public List<IWordParagraph> MatchElementToElementBefore(
            int paragraphOfElemNr,
            bool levelUp,
            out bool matched,
            ref ITreeElem<IDocumentElement> tree,
            DocumentGroup documentGroup,
            DocumentType documentType,
            float globalLeftIndent
        )
        {
            matched = false;
            var changedParagraphs = new List<IWordParagraph>();

            var nodeBefore = tree.GetTreeElemOfParagraph(paragraphOfElemNr - 1);
            var rhsRSEAfterNodeNoDuplicates = new List<IStructureElement>();

            var node = tree.GetTreeElemOfParagraph(paragraphOfElemNr);

            // Null only when the node is missing, in which case the whole body is skipped and an
            // empty list is returned.
            var elemNodeBeforeOld = node?.Key.StructureElem;
            if (node != null)
            {
                var text = node.Key.Text;
                if (node.Key.ParentChildStructureElem != null)
                {
                    text = node.Child.Key.Text;
                }
                var nodeNext = tree.GetTreeElemOfParagraph(paragraphOfElemNr + 1);
                // With a predecessor, the candidates are its allowed successors that share the
                // node's main base structure symbol. Without one, they are all base elements of
                // the node's current element.
                if (nodeBefore != null)
                {
                    var elemsRSEAfterNode = GetNextElementsOfNode(nodeBefore, levelUp, tree, documentGroup, documentType);
                    foreach (var structElem in elemsRSEAfterNode) 
                    {
                        elemNodeBeforeOld = node.Key.StructureElem;
                        if(node.KeyOfChangedLevel != null)
                        {
                            elemNodeBeforeOld = node.KeyOfChangedLevel.StructureElem;
                        }
                        if (structElem.MainBaseStructureElemSymbol == elemNodeBeforeOld.MainBaseStructureElemSymbol)
                        {
                            rhsRSEAfterNodeNoDuplicates.Add(structElem);
                        }
                    }
                }
                else
                {
                    elemNodeBeforeOld = node.Key.StructureElem;
                    if (node.KeyOfChangedLevel != null)
                    {
                        elemNodeBeforeOld = node.KeyOfChangedLevel.StructureElem;
                    }
                    rhsRSEAfterNodeNoDuplicates = elemNodeBeforeOld.AllBaseElements;
                }

                var lhsRSEWithRegexOK = new List<StructElemWithRegEx>();
                foreach (var structElem in rhsRSEAfterNodeNoDuplicates)
                {
                    var nextElems = new List<INextElement>();
                    foreach (var nextElem in structElem.NextElems)
                    {
                        nextElems.Add(nextElem);
                    }
                    // With no following paragraph no candidate can be verified, so the last
                    // paragraph of the tree is never matched here.
                    if (nodeNext != null)
                    {
                        var structElems = GetStructureElems(nextElems, node, levelUp, nodeNext, tree, documentType, documentGroup);
                        foreach (var elemOfEndChar in structElems)
                        {
                            var elemNext = nodeNext.Key.StructureElem;
                            if (nodeNext.KeyOfChangedLevel != null)
                            {
                                elemNext = nodeNext.KeyOfChangedLevel.StructureElem;
                            }
                            // Only the first next element with the following node's symbol counts:
                            // the regex test runs once and the loop stops whether it passes or
                            // fails.
                            if (elemOfEndChar.Symbol == elemNext.Symbol)
                            {
                                var rightRegEx = CanBeStructureElement(structElem, text, node.Key.ParagraphTextInWord, documentGroup, documentType, tree);
                                if (rightRegEx == null)
                                {
                                    break;
                                }
                                lhsRSEWithRegexOK.Add(new StructElemWithRegEx(structElem, rightRegEx));

                                break;
                            }
                        }
                    }
                }
                var structElemWithRegExOfNode = (StructElemWithRegEx)null;
                if (lhsRSEWithRegexOK.Count > 0)
                {

                    // Same preference as in MatchElementToElementAfter, applied to the node's
                    // effective element before the change.
                    foreach (var structElem in lhsRSEWithRegexOK)
                    {
                        if (structElem.StructElem.Symbol == elemNodeBeforeOld.Symbol ||
                            structElem.StructElem.BaseElementSymbol == elemNodeBeforeOld.Symbol ||
                            structElem.StructElem.Symbol == elemNodeBeforeOld.BaseElementSymbol
                        )
                        {
                            structElemWithRegExOfNode = structElem;
                            break;
                        }
                    }
                    if (structElemWithRegExOfNode == null)
                    {
                        structElemWithRegExOfNode = lhsRSEWithRegexOK[0];
                        if (levelUp)
                        {
                            foreach (var structElem in lhsRSEWithRegexOK)
                            {
                                if (structElem.StructElem.GetMainBaseElementSymbol() == structElem.StructElem.BaseElementSymbol || structElem.StructElem.BaseElementSymbol == null)
                                {
                                    structElemWithRegExOfNode = structElem;
                                    break;
                                }
                            }
                        }
                    }
                }
                if ((structElemWithRegExOfNode != null))
                {
                    bool isStructureElemChanged = StructureElemChanged(node, structElemWithRegExOfNode);
                    // Reported as matched even when StructureElemChanged finds the element
                    // unchanged and no paragraph is returned.
                    matched = true;
                    var newDocElem = CreateNewDocumentElement(structElemWithRegExOfNode, node, documentGroup);
                    var newWordPar = newDocElem.GetWordParagraph(node, tree, documentType, globalLeftIndent);
                    node.KeyOfChangedLevel = newDocElem;
                    if (isStructureElemChanged)
                    {
                        changedParagraphs.Add(newWordPar);
                    }
                }
            }
            return changedParagraphs;
        }

        /// <summary>
        /// Reclassifies the tree node preceding the first paragraph, using the first paragraph node
        /// itself as the explicit successor. The tree must contain firstParagraphNr, because nodeF
        /// is dereferenced unchecked. Passing the node makes MatchElementToElementAfter choose a
        /// parent-child candidate's parent or child part by whether the two paragraph numbers are
        /// adjacent.
        /// </summary>
        public List<IWordParagraph> MatchPreviousOfFirstParagraphToFirstParagraph1(
            int firstParagraphNr,
            bool levelUp,
            ref ITreeElem<IDocumentElement> tree,
            DocumentGroup documentGroup,
            DocumentType documentType,
            float globalLeftIndent
        )
        {
            var paragraphsChanged = new List<IWordParagraph>();
            var nodeF = tree.GetTreeElemOfParagraph(firstParagraphNr);
            var nodeBeforeF = nodeF.Previous;
            if (nodeBeforeF != null)
            {
                var partOfListChanged = MatchElementToElementAfter(nodeBeforeF.ParagraphNumberOnTree, nodeF, levelUp, ref tree, documentGroup, documentType, globalLeftIndent);
                // The accumulator starts empty here, so merging only copies the new list.
                paragraphsChanged = ConcatParagraphs(partOfListChanged, paragraphsChanged);
            }
            // A single reported paragraph is checked with NodeChanged, and an empty list is
            // returned when it reports no change.
            if (paragraphsChanged.Count == 1)
            {
                if (!NodeChanged(firstParagraphNr, paragraphsChanged[0], tree, documentType, globalLeftIndent))
                {
                    return new List<IWordParagraph>();

                }
            }
            return paragraphsChanged;
        }

        /// <summary>
        /// Like the variant above, but the successor is looked up by number as the predecessor's
        /// number plus one, not passed in. This also enables the step down to a parent-child node's
        /// child in MatchElementToElementAfter.
        /// </summary>
        public List<IWordParagraph> MatchPreviousOfFirstParagraphToFirstParagraph2(
            int firstParagraphNr,
            bool levelUp,
            ref ITreeElem<IDocumentElement> tree,
            DocumentGroup documentGroup,
            DocumentType documentType,
            float globalLeftIndent
        )
        {
            var paragraphsChanged = new List<IWordParagraph>();
            var nodeBeforeF = tree.GetTreeElemOfParagraph(firstParagraphNr).Previous;
            if (nodeBeforeF != null)
            {
                var partOfListChanged = MatchElementToElementAfter(nodeBeforeF.ParagraphNumberOnTree, null, levelUp, ref tree, documentGroup, documentType, globalLeftIndent);
                paragraphsChanged = ConcatParagraphs(partOfListChanged, paragraphsChanged);
            }
            if (paragraphsChanged.Count == 1)
            {
                if (!NodeChanged(firstParagraphNr, paragraphsChanged[0], tree, documentType, globalLeftIndent))
                {
                    return new List<IWordParagraph>();

                }
            }
            return paragraphsChanged;
        }

        /// <summary>
        /// Forwards matched from MatchElementToElementBefore unchanged, even when the returned list
        /// is emptied afterwards.
        /// </summary>
        public List<IWordParagraph> MatchFirstParagraphToParagraphBefore(
            int firstParagraphNr,
            bool levelUp,
            out bool matched,
            ref ITreeElem<IDocumentElement> tree,
            DocumentGroup documentGroup,
            DocumentType documentType,
            float globalLeftIndent
        )
        {
            var paragraphsChanged = MatchElementToElementBefore(firstParagraphNr, levelUp, out matched, ref tree, documentGroup, documentType, globalLeftIndent);
            if (paragraphsChanged.Count == 1)
            {
                if (!NodeChanged(firstParagraphNr, paragraphsChanged[0], tree, documentType, globalLeftIndent))
                {
                    return new List<IWordParagraph>();

                }
            }
            return paragraphsChanged;
        }
        /// <summary>
        /// Uses number firstParagraphNr - 1 directly, not the tree's Previous link, so it acts on
        /// whatever node carries that number.
        /// </summary>
        public List<IWordParagraph> MatchBeforeFirstParagraphToFirstParagraph(
            int firstParagraphNr,
            bool levelUp,
            ref ITreeElem<IDocumentElement> tree,
            DocumentGroup documentGroup,
            DocumentType documentType,
            float globalLeftIndent
        )
        {
            var paragraphsChanged = MatchElementToElementAfter(firstParagraphNr - 1, null, levelUp, ref tree, documentGroup, documentType, globalLeftIndent);
            if (paragraphsChanged.Count == 1)
            {
                if (!NodeChanged(firstParagraphNr, paragraphsChanged[0], tree, documentType, globalLeftIndent))
                {
                    return new List<IWordParagraph>();

                }
            }
            return paragraphsChanged;
        }

        /// <summary>
        /// The matched flag is discarded; callers see only the list of changed paragraphs.
        /// </summary>
        public List<IWordParagraph> MatchParagraphToParagraphBefore(
            int paragraphNr,
            bool levelUp,
            ref ITreeElem<IDocumentElement> tree,
            DocumentGroup documentGroup,
            DocumentType documentType,
            float globalLeftIndent
        )
        {
            var changedParagraphs = MatchElementToElementBefore(paragraphNr, levelUp, out bool matched, ref tree, documentGroup, documentType, globalLeftIndent);
            if (changedParagraphs.Count == 1)
            {
                if (!NodeChanged(paragraphNr, changedParagraphs[0], tree, documentType, globalLeftIndent))
                {
                    return new List<IWordParagraph>();
                }
            }
            return changedParagraphs;
        }


        /// <summary>
        /// The successor is tree paragraph paragraphNr + 1, found by number inside
        /// MatchElementToElementAfter.
        /// </summary>
        public List<IWordParagraph> MatchParagraphToParagraphAfter(
            int paragraphNr,
            bool levelUp,
            ref ITreeElem<IDocumentElement> tree,
            DocumentGroup documentGroup,
            DocumentType documentType,
            float globalLeftIndent
        )
        {
            var paragraphsChanged = MatchElementToElementAfter(paragraphNr, null, levelUp, ref tree, documentGroup, documentType, globalLeftIndent);
            if (paragraphsChanged.Count == 1)
            {
                if (!NodeChanged(paragraphNr, paragraphsChanged[0], tree, documentType, globalLeftIndent))
                {
                    return new List<IWordParagraph>();
                }
            }
            return paragraphsChanged;
        }

        /// <summary>
        /// Chooses the end character of paragraph parNr from the main base symbols of itself and
        /// the following paragraph, then switches the node to the sibling variant with that ending.
        /// For example, a following 'lit' after a 'pkt' node asks for ':', and after another node
        /// for ','. A following 'pkt' asks for ':' after 'par', 'art' or 'ustep_kropka', and ';'
        /// otherwise. A few combinations replace the element outright and return early.
        /// </summary>
        public List<IWordParagraph> MatchNodeToNodeAfter(
            int parNr,
            ref ITreeElem<IDocumentElement> tree,
            DocumentGroup documentGroup,
            DocumentType documentType,
            float globalLeftIndent
        )
        {
            var changedParagraphs = new List<IWordParagraph>();

            var node = tree.GetTreeElemOfParagraph(parNr);
            var nodeAfter = tree.GetTreeElemOfParagraph(parNr + 1);
            IStructureElement nextStructElemAfterNode = null;
            string endCharToFind = "a";
            if (node != null && nodeAfter != null)
            {
                // elemNodeAfter holds the node's own effective element, and
                // elemNodeAfterNextElemOfMatched holds the following node's.
                var elemNodeAfter = node.KeyOfChangedLevel != null ? node.KeyOfChangedLevel.StructureElem : node.Key.StructureElem;
                var elemNodeAfterNextElemOfMatched = nodeAfter.KeyOfChangedLevel != null ? nodeAfter.KeyOfChangedLevel.StructureElem : nodeAfter.Key.StructureElem;

                var elemsWhichHasSpecificEndingLetter = new List<string> { "pkt", "lit", "tiret", "tiretpodwojne" };
                var elemsWhichHasSpecificStartLetter = new List<string> { "par", "art", "ustep_kropka" };

                string baseElemOfElemNodeAfterNextElemOfMatched = elemNodeAfterNextElemOfMatched.GetMainBaseElementSymbol();
                string baseElemOfElemNodeAfter = elemNodeAfter.GetMainBaseElementSymbol();

                // Followers outside the pkt/lit/tiret family ask for a full stop, unless the
                // follower carries its own SpecialEndChar.
                if (!elemsWhichHasSpecificEndingLetter.Contains(baseElemOfElemNodeAfterNextElemOfMatched))
                {
                    if (nodeAfter.Key.SpecialEndChar == null)
                    {
                        endCharToFind = ".";
                        // A following 'ustep_kropka' after a 'par' or 'art' node turns the node
                        // into the matching 'par_ustep_pierwszy_kropka' or
                        // 'art_ustep_pierwszy_kropka' element. The paragraph is then reported
                        // without any end-character search.
                        if (baseElemOfElemNodeAfterNextElemOfMatched == "ustep_kropka" && baseElemOfElemNodeAfterNextElemOfMatched != baseElemOfElemNodeAfter)
                        {
                            if (baseElemOfElemNodeAfter == "par" || baseElemOfElemNodeAfter == "art")
                            {
                                var newNodeAfter = CreateNewDocumentElement(GetStructureElement(documentGroup, baseElemOfElemNodeAfter == "par" ? "par_ustep_pierwszy_kropka" : "art_ustep_pierwszy_kropka"), node, documentGroup);
                                var newWordParNodeAfter = newNodeAfter.GetWordParagraph(node, tree, documentType, globalLeftIndent);
                                node.KeyOfChangedLevel = newNodeAfter;
                                changedParagraphs.Add(newWordParNodeAfter);
                                return changedParagraphs;
                            }
                        }
                        else if ((baseElemOfElemNodeAfterNextElemOfMatched == "par" || baseElemOfElemNodeAfterNextElemOfMatched == "art") && node.Key.ParentChildStructureElem != null)
                        {
                            // A following 'par' or 'art' after a parent-child node replaces the
                            // combined element with the plain element of the follower's symbol.
                            var newNodeAfter = CreateNewDocumentElement(GetStructureElement(documentGroup, baseElemOfElemNodeAfterNextElemOfMatched), node, documentGroup);
                            var newWordParNodeAfter = newNodeAfter.GetWordParagraph(node, tree, documentType, globalLeftIndent);
                            node.KeyOfChangedLevel = newNodeAfter;
                            changedParagraphs.Add(newWordParNodeAfter);
                            return changedParagraphs;
                        }
                    }
                }
                else
                if (baseElemOfElemNodeAfterNextElemOfMatched == "pkt")
                {
                    // A 'pkt' follower means the node introduces a list, so a 'par', 'art' or
                    // 'ustep_kropka' node must end with a colon.
                    if (elemsWhichHasSpecificStartLetter.Contains(baseElemOfElemNodeAfter))
                    {
                        endCharToFind = ":";
                        if (node.Key.ParentChildStructureElem != null)
                        {
                            var childs = new List<ITreeElem<IDocumentElement>>();
                            var hasChilds = childs.Count == 0 ? true : false;
                            ITreeElem<IDocumentElement> firstUnchangedChild = null;

                            // Looks for the first node after the child that has no changed-level
                            // element yet.
                            foreach (var child1 in node.Child.GetNextElems())
                            {
                                if (child1.KeyOfChangedLevel == null)
                                {
                                    hasChilds = true;
                                    firstUnchangedChild = child1;
                                    break;
                                }
                            }

                            if (hasChilds)
                            {
                                var childStructElem = GetStructureElement(documentGroup, node.Key.ParentChildStructureElem.ParentChildElementType_ChildSymbol);
                                // When no such node exists, or it does not share the child part's
                                // main base symbol, the node moves to the parent part's colon
                                // variant and returns at once.
                                if (firstUnchangedChild == null || firstUnchangedChild.Key.StructureElem.GetMainBaseElementSymbol() != childStructElem.GetMainBaseElementSymbol())
                                {
                                    nextStructElemAfterNode = FindStructElemWithEndChar(GetStructureElement(documentGroup, node.Key.ParentChildStructureElem.ParentChildElementType_ParentSymbol), endCharToFind);
                                    var newNodeAfter = CreateNewDocumentElement(nextStructElemAfterNode, node, documentGroup);
                                    var newWordParNodeAfter = newNodeAfter.GetWordParagraph(node, tree, documentType, globalLeftIndent);
                                    node.KeyOfChangedLevel = newNodeAfter;
                                    changedParagraphs.Add(newWordParNodeAfter);
                                    return changedParagraphs;
                                }
                            }
                        }
                    }
                    else
                    {
                        endCharToFind = ";";
                    }
                }
                else
                if (baseElemOfElemNodeAfterNextElemOfMatched == "lit")
                {
                    if (baseElemOfElemNodeAfter == "pkt")
                    {
                        endCharToFind = ":";
                    }
                    else
                    {
                        endCharToFind = ",";
                    }

                }
                else
                if (baseElemOfElemNodeAfterNextElemOfMatched == "lit" || baseElemOfElemNodeAfterNextElemOfMatched == "tiret" || baseElemOfElemNodeAfterNextElemOfMatched == "tiretpodwojne")
                {
                    if (baseElemOfElemNodeAfter == "lit")
                    {
                        endCharToFind = ":";
                    }
                    else
                    {
                        endCharToFind = ",";
                    }
                }
                else
                if (baseElemOfElemNodeAfterNextElemOfMatched.Contains("czesc_wspolna"))
                {
                    endCharToFind = "";
                }

                // For a parent-child node the search starts from the combined element, so the
                // variant found keeps the parent-child form.
                if (node.Key.ParentChildStructureElem != null)
                {
                    elemNodeAfter = node.Key.ParentChildStructureElem;
                }
                nextStructElemAfterNode = FindStructElemWithEndChar(elemNodeAfter, endCharToFind);

                if (nextStructElemAfterNode != null)
                {
                    // Nothing changes when the element already ends with the wanted character. For
                    // example, a 'pkt' node ending ';' before a 'lit' gets its ':' variant stored
                    // and reported.
                    if (endCharToFind != elemNodeAfter.EndChar)
                    {
                        var newNodeAfter = CreateNewDocumentElement(nextStructElemAfterNode, node, documentGroup);
                        var newWordParNodeAfter = newNodeAfter.GetWordParagraph(node, tree, documentType, globalLeftIndent);
                        node.KeyOfChangedLevel = newNodeAfter;
                        changedParagraphs.Add(newWordParNodeAfter);
                    }
                }
            }
            return changedParagraphs;
        }

        /// <summary>
        /// Returns the first variant in ErrorSameElements whose EndChar equals endChar, or null if
        /// none does. An element with an empty list is searched through its BaseStructureElem
        /// instead, when it has one.
        /// </summary>
        private IStructureElement FindStructElemWithEndChar(IStructureElement sElem, string endChar)
        {
            if (sElem.ErrorSameElements.Count == 0)
                if (sElem.BaseStructureElem != null)
                    sElem = sElem.BaseStructureElem;

            foreach (var st in sElem.ErrorSameElements)
            {
                if (st.EndChar == endChar)
                {
                    return st;
                }
            }
            return null;
        }

        /// <summary>
        /// Merges two result lists so that each new paragraph replaces an old one with the same
        /// NrOnTree. For example, old [3, 5] and new [5, 7] give [3, new 5, 7]: surviving old
        /// entries come first. Repeats within the new list are kept.
        /// </summary>
        private List<IWordParagraph> ConcatParagraphs(List<IWordParagraph> changedParagraphsNew, List<IWordParagraph> changedParagraphsOld)
        {
            foreach (var par in changedParagraphsNew)
            {
                IWordParagraph parToRemove = null;
                foreach (var parOld in changedParagraphsOld)
                {
                    if (par.NrOnTree == parOld.NrOnTree)
                    {
                        parToRemove = parOld;
                        break;
                    }
                }
                if (parToRemove != null)
                {
                    changedParagraphsOld.Remove(parToRemove);
                }
            }

            return changedParagraphsOld.Concat(changedParagraphsNew).ToList();
        }

        private bool NodeChanged(int nodeNr, IWordParagraph newPar, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent)
        {
            return true;
        }

        /// <summary>
        /// Overload that builds the element from a matched candidate and its regular expression.
        /// </summary>
        private IDocumentElement CreateNewDocumentElement(StructElemWithRegEx newStructElemOfNode, ITreeElem<IDocumentElement> node, DocumentGroup documentGroup)
        {
            return _documentElementCreator.CreateNewDocumentElement(newStructElemOfNode, node, documentGroup);
        }

        /// <summary>
        /// Reports no change only when the node already has a changed level equivalent to the new
        /// candidate. With no changed level yet, the result is true. When neither side is
        /// parent-child, they are equivalent if they share a symbol, or share a main base symbol
        /// and an end character. When both are parent-child, they are equivalent if the stored
        /// element's parent-child and plain parts share a main base symbol and the end characters
        /// agree.
        /// </summary>
        private bool StructureElemChanged(ITreeElem<IDocumentElement> node, StructElemWithRegEx newStructElemOfNode)
        {
            bool structureElemChanged = true;
            if (node.KeyOfChangedLevel != null)
            {
                if (node.KeyOfChangedLevel.ParentChildStructureElem == null && newStructElemOfNode.StructElem.ElemType != StructureElementType.value_parentChild)
                {
                    if (newStructElemOfNode.StructElem.Symbol == node.KeyOfChangedLevel.StructureElem.Symbol)
                    {
                        structureElemChanged = false;
                    }
                    else if (newStructElemOfNode.StructElem.GetMainBaseElementSymbol() == node.KeyOfChangedLevel.StructureElem.GetMainBaseElementSymbol()
                        && newStructElemOfNode.StructElem.GetEndChar() == node.KeyOfChangedLevel.StructureElem.GetEndChar())
                    {
                        structureElemChanged = false;
                    }
                }
                else if (node.KeyOfChangedLevel.ParentChildStructureElem != null && newStructElemOfNode.StructElem.ElemType == StructureElementType.value_parentChild
                    && node.KeyOfChangedLevel.ParentChildStructureElem.GetMainBaseElementSymbol() == node.KeyOfChangedLevel.StructureElem.GetMainBaseElementSymbol()
                    && newStructElemOfNode.StructElem.GetEndChar() == node.KeyOfChangedLevel.ParentChildStructureElem.GetEndChar())
                {
                    structureElemChanged = false;
                }
            }
            return structureElemChanged;
        }

        /// <summary>
        /// Tests whether the paragraph could be written as newStructElem. It builds a trial
        /// document element with a fresh value, then renders the display text from both kinds of
        /// display values, the paragraph's own substring and the trailing text. It returns the
        /// first of the element's regular expressions that matches. The result is null for other
        /// element types or when nothing matches. Without a Word range, the empty string is tested.
        /// </summary>
        private RegularExpression CanBeStructureElement(
            IStructureElement newStructElem,
            IEditorRange nodeText,
            IParagraphTextInEditor rangeFromWord,
            DocumentGroup documentGroup,
            DocumentType documentType,
            ITreeElem<IDocumentElement> tree
        )
        {
            try
            {
                IDocumentElement newDocElem = null;
                var displayText = "";
                if (newStructElem.ElemType == StructureElementType.value_simple)
                {
                    newDocElem = new DocumentElement(newStructElem, newStructElem.GetNewValue(), nodeText);
                }
                else if (newStructElem.ElemType == StructureElementType.value_parentChild)
                {
                    var parentStructElem = GetStructureElement(documentGroup, newStructElem.ParentChildElementType_ParentSymbol);
                    IDocElemValue newDocElemValue2 = null;
                    var childStructElem = GetStructureElement(documentGroup, newStructElem.ParentChildElementType_ChildSymbol);
                    // The child value prefers the child's own first-element value, then its main
                    // base element's, and only then a fresh GetNewValue.
                    var newValueOfFirstElem = childStructElem.NewValueOfFirstElement_inParentChildStructureElem;
                    if (newValueOfFirstElem == null && childStructElem.MainBaseStructureElem != null)
                    {
                        newValueOfFirstElem = childStructElem.MainBaseStructureElem.NewValueOfFirstElement_inParentChildStructureElem;
                    }
                    if (newValueOfFirstElem != null)
                    {
                        newDocElemValue2 = new DocElemValue(newValueOfFirstElem);
                    }
                    else
                    {
                        newDocElemValue2 = childStructElem.GetNewValue();
                    }
                    // The parent part gets no text of its own; the node's range goes to the child
                    // part, and only the first element created is used.
                    newDocElem = CreateParentChildDocumentElement(newStructElem, parentStructElem.GetNewValue(), null, newDocElemValue2, nodeText, documentGroup)[0];
                }
                if (newDocElem != null)
                {
                    if (rangeFromWord != null)
                    {
                        displayText = newDocElem.GetElementText(
                        newDocElem.GetDocDisplayValue(false, documentType, tree, out string symbol).Concat(newDocElem.GetDocDisplayValue(true, documentType, tree, out symbol)).ToList(),
                        (rangeFromWord.GetSubstring(nodeText.StartRangeOfText, nodeText.LengthOfText)),
                        newDocElem.GetDocDisplayTextAfterText());
                    }
                    else
                    {
                        displayText = "";
                    }

                    foreach (var regEx in newStructElem.RegEx)
                    {
                        if (regEx.IsMatch(displayText))
                        {
                            return regEx;

                        }
                    }
                }
                return null;
            }
            catch (Exception e)
            {

                // Rethrows with the method name prefixed to the message and the original exception
                // kept as the inner exception.
                throw new Exception("CanBeStructureElement: " + e.Message, e);
            }
        }

        private List<IStructureElement> GetStructureElems(List<INextElement> nextElemsAfterElement, ITreeElem<IDocumentElement> node, bool levelUp, ITreeElem<IDocumentElement> nodeAfter, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup)
        {
            // Resolves the concrete elements allowed for the given next-element rules, taking both
            // the node and its successor into account.
            return _structureElementsManager.GetStructureElems(nextElemsAfterElement, node, levelUp, nodeAfter, tree, documentType, documentGroup);
        }

        private List<IStructureElement> GetNextElementsOfNode(ITreeElem<IDocumentElement> nodeBefore, bool levelUp, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType)
        {
            // The manager takes documentGroup before tree, in a different order from this
            // wrapper's parameters.
            return _structureElementsManager.GetNextElementsOfNode(nodeBefore, levelUp, documentGroup, tree, documentType);
        }

        private IStructureElement GetStructureElement(DocumentGroup documentGroup, string symbol)
        {
            // Callers dereference the result without a null check, so every symbol passed here
            // must be known to the manager.
            return _structureElementsManager.GetStructureElement(documentGroup, symbol);
        }

        private IDocumentElement CreateNewDocumentElement(IStructureElement structureElement, ITreeElem<IDocumentElement> node, DocumentGroup documentGroup)
        {
            return _documentElementCreator.CreateNewDocumentElement(structureElement, node, documentGroup);
        }

        private List<IDocumentElement> CreateParentChildDocumentElement(IStructureElement sEl, IDocElemValue value, IEditorRange text, IDocElemValue value2, IEditorRange text2, DocumentGroup documentGroup)
        {
            // Returns the parent and child document elements built for a parent-child element;
            // callers here use the first entry.
            return _structureElementsManager.CreateParentChildDocumentElement(sEl, value, text, value2, text2, documentGroup);
        }
    }
}
