/*
 * Moves paragraphs of a document tree one structure level up or down and builds the Word
 * paragraphs they would become. For each paragraph, ChangeLevelOfParagraph asks
 * StructureElementsManager for the structure element of the new level. It picks the new numbering
 * value from the parent, from an earlier unit or from a fresh start, and has ParagraphsManager
 * build the paragraph of a new DocumentElement. The nodes' Key elements are not replaced: values
 * handed out during a pass are kept on nodes in NextValueInChangingLevel, and each new element in
 * KeyOfChangedLevel, so later paragraphs of the same pass continue the numbering.
 * ClearChangingLevelData resets this state; left in place, it would carry numbering into a later
 * pass.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main.Providers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LegislatorWord.Document.Main.Providers
{
    public partial class ParagraphsLevelChangingService : IParagraphsLevelChangingService
    {
        #region Fields

        /// <summary>
        /// These helpers are created in the constructor, and each private wrapper method below only
        /// forwards to one of them.
        /// </summary>
        private IParagraphsManager _paragraphsManager;
        private IStructureElementsManager _structureElementsManager;
        private INodesProvider _nodesProvider;

        #endregion Fields

        #region Constructors

        public ParagraphsLevelChangingService()
        {
            InitializeFields();
        }

        #endregion Constructors

        #region Methods

        #region IParagraphsLevelChangingService Members

        /// <summary>
        /// Changes the level of each paragraph in order and merges the results, so a later
        /// paragraph's result replaces an earlier one with the same tree number. The out list holds
        /// the nodes touched by all paragraphs, accumulated in order.
        /// </summary>
        public List<IWordParagraph> ChangeLevelOfParagraphs(List<IWordParagraph> paragraphs, bool levelUp, out List<ITreeElem<IDocumentElement>> nodesWithChangedNewValueInChangingLevel1, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent)
        {
            var changedParagraphsNew = new List<IWordParagraph>();
            List<IWordParagraph> changedParagraphsNew1;
            var resultNodesWithChangedNewValueInChangingLevel = new List<ITreeElem<IDocumentElement>>();

            // The list must not be empty: indexing its last element throws
            // ArgumentOutOfRangeException when it is.
            _ = paragraphs[paragraphs.Count - 1].NrOnTree;
            nodesWithChangedNewValueInChangingLevel1 = new List<ITreeElem<IDocumentElement>>();
            foreach (var paragraph in paragraphs)
            {
                // Each call gets the whole list as changingParagraphs, so level-down numbering can
                // tell whether the paragraph just after an earlier unit is also being moved.
                // Values written to nodes by earlier iterations are seen by later ones.
                changedParagraphsNew1 = ChangeLevelOfParagraph(paragraph, levelUp, out nodesWithChangedNewValueInChangingLevel1, paragraphs, tree, documentGroup, documentType, globalLeftIndent);
                // Example: if paragraph 5 was produced earlier and this call yields 5 and 7, the
                // earlier 5 is dropped and the list ends with the new 5 and 7.
                changedParagraphsNew = ConcatParagraphs(changedParagraphsNew1, changedParagraphsNew);
                resultNodesWithChangedNewValueInChangingLevel = resultNodesWithChangedNewValueInChangingLevel.Concat(nodesWithChangedNewValueInChangingLevel1).ToList();
            }

            nodesWithChangedNewValueInChangingLevel1 = resultNodesWithChangedNewValueInChangingLevel;
            return changedParagraphsNew;
        }

        public List<IWordParagraph> ChangeLevel(List<IWordParagraph> paragraphs, bool levelUp)
        {
            return new List<IWordParagraph>();
        }

        /// <summary>
        /// Resets the state written during a change pass. NextValueInChangingLevel is cleared on
        /// the given nodes. NextValueInChangingLevel, KeyOfChangedLevel and ParagraphTextInWord are
        /// cleared on each paragraph's node. For a node with a parent-child structure element the
        /// child node is reset too, because moving up works on that child. Paragraphs with no node
        /// are skipped.
        /// </summary>
        public void ClearChangingLevelData(List<ITreeElem<IDocumentElement>> nodesWithChangedNewValueInChangingLevel, List<IWordParagraph> paragraphs, ITreeElem<IDocumentElement> tree)
        {
            var nodesToClear = new List<ITreeElem<IDocumentElement>>();
            foreach (var p in paragraphs)
            {
                var node = tree.GetTreeElemOfParagraph(p.NrOnTree);
                if (node != null)
                {
                    nodesToClear.Add(node);
                    if (node.Key.ParentChildStructureElem != null && node.Child != null)
                        nodesToClear.Add(node.Child);
                }
            }
            ClearNextValueInChangingLevel(nodesWithChangedNewValueInChangingLevel);
            ClearNextValueInChangingLevel(nodesToClear);
            foreach (var node in nodesToClear)
            {
                node.KeyOfChangedLevel = null;
                node.Key.ParagraphTextInWord = null;
                if (node.KeyOfChangedLevel != null)
                    node.KeyOfChangedLevel.ParagraphTextInWord = null;
            }
        }

        /// <summary>
        /// Returns at most one paragraph. The list is empty when the node is not first of its
        /// group, when its element has LevelUp false, or when no structure element exists for the
        /// new level. The out list names the nodes whose NextValueInChangingLevel this call set or
        /// used, so the caller can clear them. Any exception, including the one raised for a
        /// paragraph with no tree node, is rethrown with the method name prefixed and the original
        /// kept as inner exception.
        /// </summary>
        public List<IWordParagraph> ChangeLevelOfParagraph(IWordParagraph paragraph, bool levelUp, out List<ITreeElem<IDocumentElement>> nodesWithChangedNewValueInChangingLevel, List<IWordParagraph> changingParagraphs, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, float globalLeftIndent)
        {
            nodesWithChangedNewValueInChangingLevel = new List<ITreeElem<IDocumentElement>>();
            var changedParagraphsNew = new List<IWordParagraph>();
            // A null nextNode marks the paragraph as the last on the tree; this is passed on as
            // getBaseStructureElem when the new paragraph is built.
            var nextNode = tree.GetTreeElemOfParagraph(paragraph.NrOnTree + 1);
            IStructureElement structureElem = null;
            IDocElemValue newValue = null;
            var prevNode = tree.GetTreeElemOfParagraph(paragraph.NrOnTree - 1);
            try
            {
                var node = tree.GetTreeElemOfParagraph(paragraph.NrOnTree);
                bool firstOfGroup = true;
                // Moving down: if the node's kind matches one of the group's root elements and the
                // previous node is not of that kind, firstOfGroup is cleared and an empty list is
                // returned. If no root element matches, or the previous node is of the same kind,
                // the change goes ahead.
                if (!levelUp)
                {
                    var mainBaseSymbol = node.Key.StructureElem.GetMainBaseElementSymbol();
                    foreach (var elem in documentGroup.RootElements)
                    {
                        if (elem.GetMainBaseElementSymbol() == mainBaseSymbol)
                        {
                            if (node.Previous != null && node.Previous.Key.StructureElem.GetMainBaseElementSymbol() == mainBaseSymbol)
                            {
                                break;
                            }
                            else
                            {
                                firstOfGroup = false;
                                break;
                            }
                        }
                    }
                }
                if (firstOfGroup)
                {
                    // For a combined parent-child element, moving up works on its child node,
                    // while moving down keeps the node itself.
                    if (node.Key.ParentChildStructureElem != null)
                    {
                        if (levelUp)
                            node = node.Child;
                    }

                    if (node.Key.LevelUp)
                    {
                        structureElem = GetStructureElemOfNewLevel(node, levelUp, documentGroup);
                        if (structureElem != null)
                        {
                            if (levelUp)
                            {
                                bool generateNew = true;

                                // When moving up into the parent's kind, the number continues from
                                // the parent and the previous paragraph is not consulted.
                                if (node.Parent != null && node.Parent.Key.StructureElem.GetMainBaseElementSymbol() == structureElem.GetMainBaseElementSymbol())
                                {
                                    bool prvParentGenerateNew = true;
                                    // If the parent is exactly the kind this combined element
                                    // names as its parent, the node takes the parent's own value.
                                    // The parent's next value is also set to it, so a following
                                    // paragraph of the pass continues after it.
                                    if (node.Key.ParentChildStructureElem != null && node.Parent.Key.StructureElem.GetMainBaseElementSymbol() == node.Key.ParentChildStructureElem.ParentChildElementType_ParentSymbol)
                                    {
                                        newValue = node.Parent.Key.Value;
                                        node.Parent.NextValueInChangingLevel = newValue;
                                        prvParentGenerateNew = false;
                                    }
                                    if (prvParentGenerateNew)
                                        newValue = GetNextValueOfElementChangingLevel(node.Parent, structureElem);
                                    nodesWithChangedNewValueInChangingLevel.Add(node.Parent);
                                    generateNew = false;
                                }
                                // With no matching parent, numbering continues from the previous
                                // paragraph if it (or its child, for a combined element) has the
                                // new kind. Otherwise the new kind's numbering starts with
                                // GetNewValue.
                                if (generateNew)
                                {
                                    if (prevNode != null)
                                    {
                                        if (prevNode.Key.ParentChildStructureElem != null)
                                        {
                                            prevNode = prevNode.Child;
                                        }
                                        if (prevNode.Key.StructureElem.GetMainBaseElementSymbol() == structureElem.GetMainBaseElementSymbol())
                                        {
                                            newValue = prevNode.Key.GetNextValue();
                                            node.NextValueInChangingLevel = newValue;
                                            nodesWithChangedNewValueInChangingLevel.Add(node);
                                            generateNew = false;
                                        }
                                    }
                                    if (generateNew)
                                    {
                                        newValue = GetStructureElement(documentGroup, structureElem.GetMainBaseElementSymbol()).GetNewValue();
                                        node.NextValueInChangingLevel = newValue;
                                        nodesWithChangedNewValueInChangingLevel.Add(node);
                                    }
                                }
                            }
                            else
                            {

                                // Moving down: the previous paragraph's element as changed in this
                                // pass (KeyOfChangedLevel) is used if there is one, else its own
                                // element or its child's.
                                bool prevNextValue = true;
                                if (prevNode != null)
                                {
                                    var drp = prevNode.Key;
                                    if (prevNode.KeyOfChangedLevel != null)
                                        drp = prevNode.KeyOfChangedLevel;
                                    else
                                    {
                                        if (prevNode.Key.ParentChildStructureElem != null)
                                            prevNode = prevNode.Child;
                                        drp = prevNode.Key;
                                    }

                                    var structureElemSymbol = structureElem.GetMainBaseElementSymbol();
                                    // When that element is of another kind, the closest earlier
                                    // unit of the new kind is searched for from the paragraph
                                    // before. That unit is used only if the paragraph right after
                                    // its last leaf is being changed in this call. Example: a unit
                                    // at paragraph 4 whose last leaf is paragraph 8 is used only
                                    // when paragraph 9 is in changingParagraphs; otherwise
                                    // numbering starts afresh.
                                    if (drp.StructureElem.GetMainBaseElementSymbol() != structureElemSymbol)
                                    {
                                        prevNode = GetNodeBeforeElemOfSymbol(structureElemSymbol, prevNode.ParagraphNumberOnTree - 1, tree);
                                        bool nodeIsChangingParagrpah = false;
                                        if (prevNode != null)
                                        {
                                            var prevNodeParNr = prevNode.ParagraphNumberOnTree;
                                            var last = prevNode.GetLastChildLeaf();
                                            if (last != null)
                                                prevNodeParNr = last.ParagraphNumberOnTree;

                                            foreach (var par in changingParagraphs)
                                            {
                                                if (par.NrOnTree == prevNodeParNr + 1)
                                                    nodeIsChangingParagrpah = true;
                                            }
                                            if (!nodeIsChangingParagrpah)
                                                prevNode = null;
                                        }
                                    }

                                    if (prevNode != null)
                                    {
                                        // Continuing from prevNode also stores the value on it, so
                                        // the next moved paragraph after it gets the following
                                        // number.
                                        newValue = GetNextValueOfElementChangingLevel(prevNode, structureElem);
                                        nodesWithChangedNewValueInChangingLevel.Add(prevNode);
                                        node.NextValueInChangingLevel = newValue;
                                        prevNextValue = false;
                                    }
                                    else
                                        prevNextValue = true;
                                }
                                // With no usable earlier unit, the new kind starts its own
                                // numbering.
                                if (prevNextValue)
                                {
                                    newValue = GetStructureElement(documentGroup, structureElem.GetMainBaseElementSymbol()).GetNewValue();
                                    node.NextValueInChangingLevel = newValue;
                                    nodesWithChangedNewValueInChangingLevel.Add(node);
                                }
                            }
                            IDocumentElement newDocElem;
                            // The new element is kept in KeyOfChangedLevel, where later paragraphs
                            // of the pass and GetNextValueOfElementChangingLevel read it.
                            var changedParNew = GetParagraphOfNewElem(structureElem, newValue, node, nextNode == null, out newDocElem, tree, documentType, globalLeftIndent);
                            node.KeyOfChangedLevel = newDocElem;
                            changedParagraphsNew.Add(changedParNew);
                        }
                    }
                }
                return changedParagraphsNew;
            }
            catch (Exception ex)
            {
                throw new Exception("ChangeLevelOfParagraph: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Value that follows node (a unit of the kind of structureElem) when paragraphs change
        /// level in one pass: it goes on from the value already handed out after node in this
        /// pass (NextValueInChangingLevel), else from node's own value (its new element when it
        /// changed level itself), under structureElem's numbering. The value is kept on node, so
        /// the next paragraph of the pass continues from it.
        /// </summary>
        private IDocElemValue GetNextValueOfElementChangingLevel(ITreeElem<IDocumentElement> node, IStructureElement structureElem)
        {
            IDocElemValue prevValue = node.NextValueInChangingLevel;
            if (prevValue == null)
            {
                prevValue = (node.KeyOfChangedLevel ?? node.Key).Value;
            }
            IDocElemValue value = new DocumentElement(structureElem).GetNextValue(prevValue);
            node.NextValueInChangingLevel = value;
            return value;
        }

        /// <summary>
        /// Returns the element's ChangeLevelOnEnter flag and sets clearParagraph from its
        /// ChangingLevelOnEnter_ClearParagraph flag. For a combined element, the child node's flags
        /// are used when moving up. A paragraph with no tree node gives false for both. Exceptions
        /// are rethrown with the method name prefixed.
        /// </summary>
        public bool ChangeLevelOnEnter(int paragraphNrOnTree, bool levelUp, out bool clearParagraph, ITreeElem<IDocumentElement> tree)
        {
            var resultChange = false;
            clearParagraph = false;
            try
            {
                var node = tree.GetTreeElemOfParagraph(paragraphNrOnTree);
                if (node != null)
                {
                    if (node.Key.ParentChildStructureElem != null)
                    {
                        if (levelUp)
                            node = node.Child;
                    }                    
                    clearParagraph = node.Key.ChangingLevelOnEnter_ClearParagraph;                    
                    return node.Key.ChangeLevelOnEnter;
                }
                return resultChange;
            }
            catch (Exception ex)
            {
                throw new Exception("ChangeLevelOnEnter: " + ex.Message, ex);
            }
        }

        #endregion IParagraphsLevelChangingService Members

        /// <summary>
        /// Null entries are skipped.
        /// </summary>
        private void ClearNextValueInChangingLevel(List<ITreeElem<IDocumentElement>> nodes)
        {
            foreach (var node in nodes)
            {
                if (node != null)
                    node.NextValueInChangingLevel = null;
            }
        }

        private IStructureElement GetStructureElement(DocumentGroup documentGroup, string symbol)
        {
            return _structureElementsManager.GetStructureElement(documentGroup, symbol);
        }

        private IStructureElement GetStructureElemOfNewLevel(ITreeElem<IDocumentElement> node, bool levelUp, DocumentGroup documentGroup)
        {
            return _structureElementsManager.GetStructureElemOfNewLevel(node, levelUp, documentGroup);
        }

        private List<IWordParagraph> ConcatParagraphs(List<IWordParagraph> changedParagraphsNew, List<IWordParagraph> changedParagraphsOld)
        {
            return _paragraphsManager.ConcatParagraphs(changedParagraphsNew, changedParagraphsOld);
        }

        private IWordParagraph GetParagraphOfNewElem(IStructureElement structureElem, IDocElemValue newValue, ITreeElem<IDocumentElement> node, bool getBaseStructureElem, out IDocumentElement docElem, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent)
        {
            return _paragraphsManager.GetParagraphOfNewElem(structureElem, newValue, node, getBaseStructureElem, out docElem, tree, documentType, globalLeftIndent);
        }

        private ITreeElem<IDocumentElement> GetNodeBeforeElemOfSymbol(string symbol, int parNr, ITreeElem<IDocumentElement> tree)
        {
            return _nodesProvider.GetNodeBeforeElemOfSymbol(symbol, parNr, tree);
        }
        #endregion Methods

        #region Initializing Fields

        private void InitializeFields()
        {
            _paragraphsManager = new ParagraphsManager();
            _structureElementsManager = new StructureElementsManager();
            _nodesProvider = new NodesProvider();
        }

        #endregion Initializing Fields
    }
}
