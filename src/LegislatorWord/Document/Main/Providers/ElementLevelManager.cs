/*
 * Places one document element in a tree where each element has Parent, Child, Next and Previous
 * links, moving it to the right depth after it is parsed or edited. SetNodeLevel is the entry
 * point: it decides from the element's state, configured parent symbols and the caller's flags
 * whether to relink, then calls SetElementLevel. SetElementLevel picks the anchor element and the
 * kind of move (low, zero or up), measures the depth difference with MoveElement, and runs one of
 * three splice routines. When the caller's keep-following flag is set, the element's trailing
 * siblings travel with it and get its new parent afterwards. Each public method wraps failures in
 * an exception prefixed with its own name.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.Xml;
using System;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Holds no fields, so every method works only on the nodes and flags passed in.
    /// </summary>
    public class ElementLevelManager
        : IElementLevelManager
    {
        public bool LevelChanged(ITreeElem<IDocumentElement> previousElemOfNewDocumentElem
            , StructureElement.Levels levelOfNewDocElem, int currentLevelOfNode)
        {
            // With no previous element there is nothing to compare against, so the level counts as
            // unchanged.
            if (previousElemOfNewDocumentElem != null)
            {
                var prevLevel = previousElemOfNewDocumentElem.GetLevelOfNode();
                // The expected level is the previous element's level, plus one for low, minus one
                // for up, unchanged for zero; for example previous level 2 and low expect 3, so a
                // node at 3 returns false and a node at 2 returns true.
                var levelChange = 0;
                if (levelOfNewDocElem == StructureElement.Levels.low)
                {
                    levelChange = 1;
                }
                else if (levelOfNewDocElem == StructureElement.Levels.up)
                {
                    levelChange = -1;
                }
                return currentLevelOfNode == prevLevel + levelChange ? false : true;
            }
            return false;
        }

        /// <summary>
        /// Adjusts the caller's anchor and move kind through the ref parameters. When parentNode is
        /// set, a low move becomes a zero move anchored on prevNode, and a zero move becomes up.
        /// Otherwise the anchor is replaced by prevNode only if it currently equals prevNode1.
        /// </summary>
        public void SetPreviousElementAndLevelOfDocumentForPrevNodeUndefinedElem(
            ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNewDocument,
            ref ITreeElem<IDocumentElement> previousElem, ITreeElem<IDocumentElement> prevNode1, bool parentNode)
        {
            if (parentNode)
            {
                if (levelOfNewDocument == StructureElement.Levels.low)
                {
                    previousElem = prevNode;
                    levelOfNewDocument = StructureElement.Levels.zero;
                }
                else if (levelOfNewDocument == StructureElement.Levels.zero)
                {
                    levelOfNewDocument = StructureElement.Levels.up;
                }
            }
            else if(previousElem == prevNode1)
            {
                previousElem = prevNode;
            }
        }

        /// <summary>
        /// Chooses the final anchor and move kind, overriding the values passed in when the node is
        /// a root element, carries a root attribute, or has a configured parent object. It then
        /// relinks the node and, if requested, reparents its following siblings.
        /// </summary>
        public void SetElementLevel(ITreeElem<IDocumentElement> node, StructureElement.Levels levelOfNewDocumentElem,
            ITreeElem<IDocumentElement> previousElemOfNewDocumentElem, bool levelOfNextElemsSameAsNode, ITreeElem<IDocumentElement> tree)
        {
            try
            {
                // Root status starts from the structure definition and may be cleared or confirmed
                // by a root attribute below.
                var setAsRoot = node.Key.StructureElem.RootElement;
                if (node.Key.Attributes.Count > 0)
                {
                    // Only the first attribute marked as root is acted on; every branch inside
                    // breaks out of the loop.
                    foreach (var attr in node.Key.Attributes)
                    {
                        if (attr.Attribute.RootAttribute)
                        {
                            var symbols = new List<string> { "zalacznik", "zalacznik_zalacznika" };
                            // Looks back through the tree for the nearest element with either of
                            // the two listed symbols; with none found, the node is treated as a
                            // root.
                            var last = node.GetFirstNodeBeforeOfSymbol(symbols, tree);
                            if (last == null)
                            {
                                setAsRoot = true;
                                break;
                            }

                            // The node belongs under the found element, and its following siblings
                            // are forced to move with it.
                            setAsRoot = false;
                            if (last.Child != null)
                            {
                                // The found element already has children, so the node becomes a
                                // sibling after the last of them, bounded by the node's paragraph
                                // number.
                                previousElemOfNewDocumentElem = last.Child.GetLastNextElemOfNode(node.ParagraphNumberOnTree);
                                levelOfNewDocumentElem = StructureElement.Levels.zero;
                                levelOfNextElemsSameAsNode = true;
                                break;
                            }
                            else
                            {
                                // The found element has no children yet, so the node becomes its
                                // first child.
                                previousElemOfNewDocumentElem = last;
                                levelOfNewDocumentElem = StructureElement.Levels.low;
                                levelOfNextElemsSameAsNode = true;
                                break;
                            }
                        }
                    }
                }

                if (setAsRoot)
                {
                    // A node with no parent is already at the top, so nothing is relinked.
                    if (node.Parent == null)
                        return;

                    // The anchor becomes the last element of the top-level chain up to the node's
                    // paragraph. An up move is used when the node has successors, so those
                    // successors are taken in by SetElementLevelUp.
                    previousElemOfNewDocumentElem = tree.GetLastNextElemOfNode(node.ParagraphNumberOnTree);
                    if (node.Next != null)
                    {
                        levelOfNewDocumentElem = StructureElement.Levels.up;
                    }
                    else
                    {
                        levelOfNewDocumentElem = StructureElement.Levels.zero;
                    }
                }
                else if (node.Key.StructureElem.ParentObject != null && node.Key.AttachmentProperties == null
                    && !node.Key.StructureElem.ParentObject.SetToParent)
                {
                    // The anchor is searched for by the parent-object rule, then by the nearest
                    // earlier element with the child-of symbol, then the top-level chain. If the
                    // found anchor is already the node's parent, the method returns without
                    // relinking.
                    levelOfNewDocumentElem = StructureElement.Levels.zero;
                    previousElemOfNewDocumentElem = GetParentelem(node.Key.StructureElem.ParentObject, tree, node, null);
                    if (previousElemOfNewDocumentElem == null && !string.IsNullOrEmpty(node.Key.StructureElem.ChildElemOfElemSymbol))
                    {
                        previousElemOfNewDocumentElem = node.GetFirstNodeBeforeOfSymbol(new List<string> { node.Key.StructureElem.ChildElemOfElemSymbol }, tree);
                    }
                    if (previousElemOfNewDocumentElem == null)
                    {
                        previousElemOfNewDocumentElem = tree.GetLastNextElemOfNode(node.ParagraphNumberOnTree);
                    }
                    else if (node.Parent != previousElemOfNewDocumentElem)
                    {
                        // The anchor has children, so the node goes after the last of them; when
                        // the node has successors the up move lets it adopt them.
                        if (previousElemOfNewDocumentElem.Child != null)
                        {
                            previousElemOfNewDocumentElem = previousElemOfNewDocumentElem.Child.GetLastNextElemOfNode(node.ParagraphNumberOnTree);
                            if (node.Next != null)
                            {
                                levelOfNewDocumentElem = StructureElement.Levels.up;
                            }
                        }
                        else
                        {
                            // The anchor has no children, so the node becomes its first child.
                            levelOfNewDocumentElem = StructureElement.Levels.low;
                        }
                    }
                    else return;
                }

                int parentLevel = 0;
                StructureElement.Levels movingOfNewElem = StructureElement.Levels.zero;
                // Compares the anchor's level with the node's level before any links change, since
                // the splice routines read these results.
                MoveElement(node, previousElemOfNewDocumentElem, out parentLevel, out movingOfNewElem);

                switch (levelOfNewDocumentElem)
                {
                    case StructureElement.Levels.zero:
                        SetElementLevelZero(node, previousElemOfNewDocumentElem, levelOfNextElemsSameAsNode, setAsRoot, movingOfNewElem);
                        break;
                    case StructureElement.Levels.low:
                        SetElementLevelLow(node, previousElemOfNewDocumentElem, levelOfNextElemsSameAsNode);
                        break;
                    case StructureElement.Levels.up:
                        SetElementLevelUp(node, previousElemOfNewDocumentElem, levelOfNextElemsSameAsNode, setAsRoot,
                            parentLevel, movingOfNewElem, tree);
                        break;
                }

                // The node's parent may have changed, so the same parent is written to every
                // sibling that followed it.
                if (levelOfNextElemsSameAsNode)
                {
                    node.SetParentOfNodeAndNextNodes(node.Parent);
                }
            }
            catch (Exception ex)
            {
                // Keeps the original exception as the inner exception and prefixes its message
                // with the method name.
                throw new Exception("SetElementLevel: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// The branch is chosen from two flags: undefinedElem and structureElemChanged. A defined
        /// element whose structure changed is relinked directly. An undefined element is attached
        /// under the nearest earlier element whose symbol is listed as a parent symbol. A defined,
        /// unchanged element is relinked only when the caller's levelChanged is set.
        /// </summary>
        public void SetNodeLevel(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> previousElemOfNewDocumentElem
            , StructureElement.Levels levelOfNewDocElem, IStructureElement parentMainStructElem, bool undefinedElem
            , bool structureElemChanged, ref bool levelChanged, DocumentType documentType, ITreeElem<IDocumentElement> tree
            , DocumentGroup documentGroup, ILTreeView formTree, IParsingArgs args)
        {
            try
            {
                if (!undefinedElem & structureElemChanged)
                {
                    // parsingDuringRemoving is passed as the keep-following flag, so following
                    // siblings move with the node during removal parsing.
                    SetElementLevel(node, levelOfNewDocElem, previousElemOfNewDocumentElem, args.parsingDuringRemoving, tree);

                    // The form view is refreshed only when the whole tree is not being drawn or
                    // built, since those paths render every node anyway.
                    if (!args.drawTreeOnForm && !args.creatingNewTree)
                    {
                        FormTreeRefreshNode(node, formTree);
                    }
                }
                else if (undefinedElem)
                {
                    List<string> parentsStructureElemsSymbols = new List<string>();
                    // Parent symbols come from the document type when present, otherwise from the
                    // document group, which must then be non-null.
                    if (documentType != null)
                        parentsStructureElemsSymbols = documentType.ParentsStructureElemsSymbols;
                    else
                        parentsStructureElemsSymbols = documentGroup.ParentsStructureElemsSymbols;

                    if (parentsStructureElemsSymbols.Count > 0)
                    {
                        bool setAsSibling = true;
                        ITreeElem<IDocumentElement> prev = null;
                        // The search normally starts at the node itself. If the paragraph just
                        // before it has special end characters, the search starts there instead.
                        ITreeElem<IDocumentElement> prev1 = node;
                        ITreeElem<IDocumentElement> prev2 = tree.GetTreeElemOfParagraph(node.ParagraphNumberOnTree - 1);
                        if (prev2 != null && prev2.Key.SpecialEndChars.Count > 0)
                            prev1 = prev2;
                        // prev is the nearest earlier element with one of the parent symbols.
                        prev = prev1.GetFirstNodeBeforeOfSymbol(parentsStructureElemsSymbols, tree);
                        if (prev != null)
                        {
                            // If the found parent has the same symbol as parentMainStructElem,
                            // after mapping to its main base element, the node is left where it
                            // is.
                            if (parentMainStructElem != null)
                            {
                                IStructureElement parentElem = prev.Key.StructureElem;
                                if (parentElem.MainBaseStructureElem != null)
                                {
                                    parentElem = parentElem.MainBaseStructureElem;
                                }
                                if (parentMainStructElem.Symbol == parentElem.Symbol)
                                    setAsSibling = false;
                            }
                            if (setAsSibling)
                            {
                                // Reported to the caller through the ref parameter so it knows the
                                // tree was reshaped.
                                levelChanged = true;
                                // The parent candidate has no children, so the node becomes its
                                // first child.
                                if (prev.Child == null)
                                {
                                    SetElementLevel(node, StructureElement.Levels.low, prev, args.parsingDuringRemoving, tree);
                                }
                                else if (prev.Next != null)
                                {
                                    var last = prev.GetLastNextElemOfNode();

                                    // Walks the candidate's sibling chain and keeps the last
                                    // sibling whose paragraph comes before the node, then places
                                    // the node after it unless that sibling is already its parent.
                                    foreach (var child in prev.GetNextElems())
                                    {
                                        if (child.ParagraphNumberOnTree >= node.ParagraphNumberOnTree)
                                        {
                                            break;
                                        }

                                        prev = child;
                                    }

                                    if (node.Parent != prev)
                                    {
                                        SetElementLevel(node, StructureElement.Levels.zero, prev, args.parsingDuringRemoving, tree);
                                    }
                                }
                                else
                                {
                                    var parentLevel = prev.GetLevelOfNode();
                                    var nodeLevel = node.GetLevelOfNode();

                                    // When the candidate is at or deeper than the node's level,
                                    // the node goes after the candidate's last child.
                                    if (parentLevel >= nodeLevel)
                                    {
                                        var lastInPrevParent = prev.Child.GetLastNextElemOfNode();
                                        SetElementLevel(node, StructureElement.Levels.zero, lastInPrevParent, args.parsingDuringRemoving, tree);
                                    }
                                    else
                                    {
                                        // Each zero move anchored on the current parent lifts the
                                        // node one level. For example, candidate level 1 and node
                                        // level 4 give a difference of 3, so the loop runs twice.
                                        var levelChange = nodeLevel - parentLevel;
                                        for (int i = 1; i < levelChange; i++)
                                        {
                                            SetElementLevel(node, StructureElement.Levels.zero, node.Parent, args.parsingDuringRemoving, tree);
                                        }
                                    }
                                }
                            }
                        }
                        else if (node.Parent != null)
                        {
                            // With no parent candidate found, a node that is its parent's first
                            // child is lifted, with its trailing siblings, to become the siblings
                            // right after that parent.
                            var oldParent = node.Parent;
                            var oldParentNext = node.Parent.Next;
                            var succ = node.GetLastNextElemOfNode();
                            if (oldParent.Child == node)
                            {
                                oldParent.Child = null;
                                // The whole chain takes the old parent's parent, because those
                                // elements now sit at the old parent's level.
                                node.SetParentOfNodeAndNextNodes(oldParent.Parent);
                                // The end of the lifted chain is joined to the old parent's former
                                // successor, so no siblings are lost.
                                succ.Next = oldParentNext;
                                oldParent.Next = node;
                            }
                        }
                    }
                }
                else if (undefinedElem && !structureElemChanged)
                {
                    if (!args.creatingNewTree)
                    {
                        FormTreeRefreshNode(node, formTree);
                    }
                }
                else if (!undefinedElem && !structureElemChanged)
                {
                    // The caller decides whether a relink is needed; the form view is refreshed in
                    // every case.
                    if (levelChanged)
                    {
                        SetElementLevel(node, levelOfNewDocElem, previousElemOfNewDocumentElem, args.parsingDuringRemoving, tree);
                    }

                    if (args.drawTreeOnForm)
                    {
                        FormTreeRefreshNode(node, formTree);
                    }
                    else 
                    {
                        FormTreeRefreshNode(node, formTree);
                    }
                }
                else if (previousElemOfNewDocumentElem != null)
                {
                    var parentLevel = previousElemOfNewDocumentElem.GetLevelOfNode();
                    var nodeLevel = node.GetLevelOfNode();
                    if (levelChanged)
                    {
                        SetElementLevel(node, levelOfNewDocElem, previousElemOfNewDocumentElem, args.parsingDuringRemoving, tree);
                    }
                    else
                    {
                        if (!args.creatingNewTree)
                        {
                            FormTreeRefreshNode(node, formTree);
                        }
                    }
                }
                else if (!args.creatingNewTree)
                {
                    FormTreeRefreshNode(node, formTree);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SetNodeLevel: " + ex.Message, ex);
            }
        }


        /// <summary>
        /// The view is optional; a null view skips the refresh.
        /// </summary>
        private void FormTreeRefreshNode(ITreeElem<IDocumentElement> node, ILTreeView formTree)
        {
            if (formTree != null)
            {
                formTree.RefreshNode(node);
            }
        }

        /// <summary>
        /// Reports the anchor's level, or 0 with no anchor, and the direction of the move. up means
        /// the anchor is shallower than the node, low means it is deeper, zero means they match.
        /// For example, node level 3 and anchor level 2 give up.
        /// </summary>
        private void MoveElement(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> previousElemOfNewDocumentElem, out int levelOfPrevElem, out StructureElement.Levels movingOfNewElem)
        {
            int nodeLevel = node.GetLevelOfNode();
            levelOfPrevElem = 0;
            if (previousElemOfNewDocumentElem != null)
            {
                levelOfPrevElem = previousElemOfNewDocumentElem.GetLevelOfNode();
            }
            movingOfNewElem = StructureElement.Levels.zero;
            if (levelOfPrevElem < nodeLevel)
            {
                movingOfNewElem = StructureElement.Levels.up;
            }
            else if (levelOfPrevElem > nodeLevel)
            {
                movingOfNewElem = StructureElement.Levels.low;
            }
        }

        /// <summary>
        /// Puts the node directly after the anchor, at the anchor's parent. When the node was
        /// deeper than the anchor, it takes its old successors and the deeper elements that follow
        /// as children. Nothing happens when the node already follows the anchor.
        /// </summary>
        private void SetElementLevelUp(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> previousElemOfNewDocumentElem,
            bool levelOfNextElemsSameAsNode, bool setAsRoot, int levelOfPrevElem,
            StructureElement.Levels movingOfNewElem, ITreeElem<IDocumentElement> tree)
        {
            if (previousElemOfNewDocumentElem != null && previousElemOfNewDocumentElem.Next != node)
            {
                var oldPrev = node.Previous;
                var oldSucc = node.Next;
                var oldChild = node.Child;
                var oldLastNodeInChild = node.GetLastNextElemOfNode();
                ITreeElem<IDocumentElement> newLastInChild = null;
                var oldOldParent = node.Parent;
                // When the node is a root, the anchor's current successor is used instead of the
                // old parent's successor, because that is where the carried chain must reconnect.
                var oldOldParentSucc = oldOldParent != null ? oldOldParent.Next : null;

                if (setAsRoot)
                {
                    if (previousElemOfNewDocumentElem != null)
                    {
                        oldOldParentSucc = previousElemOfNewDocumentElem.Next;
                    }
                }

                // Links are rewritten in this order so the anchor's old successor is read before
                // the anchor is pointed at the node.
                node.Previous = null;
                node.Parent = previousElemOfNewDocumentElem.Parent;
                
                if (!levelOfNextElemsSameAsNode)
                {
                    // Without the keep-following flag, the node takes over the anchor's former
                    // successor; with it, the node keeps its own chain.
                    node.Next = previousElemOfNewDocumentElem.Next;
                }
                previousElemOfNewDocumentElem.Next = node;

                if (movingOfNewElem == StructureElement.Levels.up)
                {
                    // The node left its old chain, so the element before it no longer points
                    // forward.
                    if (oldPrev != null)
                    {
                        if (!levelOfNextElemsSameAsNode)
                        {
                            oldPrev.Next = null;
                        }
                        else
                        {
                            oldPrev.Next = null;
                        }
                    }
                        
                    // Without the keep-following flag, the node's old successors become its
                    // children: its first children if it had none, otherwise appended after its
                    // last child.
                    if (oldChild == null)
                    {
                        if (!levelOfNextElemsSameAsNode)
                        {
                            node.Child = oldSucc;
                        }
                    }
                    else
                    {
                        newLastInChild = oldChild.GetLastNextElemOfNode();
                        if (newLastInChild != null)
                        {
                            if (!levelOfNextElemsSameAsNode)
                            {
                                newLastInChild.Next = oldSucc;
                            }
                        }
                        else
                        {
                            if (!levelOfNextElemsSameAsNode)
                            {
                                oldChild.Next = oldSucc;
                            }
                        }
                    }

                    // The adopted successors get the node as their parent. With no successors, the
                    // collection below starts from the node's last child instead.
                    if (oldSucc != null)
                    {
                        if (!levelOfNextElemsSameAsNode)
                        {
                            oldSucc.SetParentOfNodeAndNextNodes(node);
                        }
                    }
                    else
                    {
                        oldLastNodeInChild = newLastInChild;
                    }

                    if (!levelOfNextElemsSameAsNode)
                    {
                        if (oldLastNodeInChild != null)
                        {
                            // Every following paragraph deeper than the anchor's level becomes a
                            // child of the node. Each is chained after the previous one and cut
                            // from an old predecessor outside the collected set.
                            var nextElemsOfParentLevel = GetAllNodesOfLevelAfterParagarphNr(oldLastNodeInChild.ParagraphNumberOnTree, levelOfPrevElem, tree);
                            var prev = oldLastNodeInChild;
                            foreach (ITreeElem<IDocumentElement> elem in nextElemsOfParentLevel)
                            {
                                elem.Parent = node;
                                bool nextElem = false;
                                if (elem.Previous != null)
                                {
                                    var prev1 = elem.Previous;
                                    foreach (ITreeElem<IDocumentElement> elem1 in nextElemsOfParentLevel)
                                    {
                                        if (prev1 == elem1)
                                        {
                                            nextElem = true;
                                            break;
                                        }
                                    }
                                    if (!nextElem)
                                    {
                                        elem.Previous.Next = null;
                                    }
                                }

                                elem.Previous = null;
                                if (prev != null)
                                {
                                    prev.Next = elem;
                                }
                                else
                                {
                                    node.Child = elem;
                                }
                                prev = elem;
                            }
                        }
                    }
                    else if (oldOldParent != null && oldLastNodeInChild != null)
                    {
                        // With the keep-following flag, the end of the carried chain is joined to
                        // the saved successor so the rest of the old level stays reachable.
                        oldLastNodeInChild.Next = oldOldParentSucc as ITreeElem<IDocumentElement>;
                        return;
                    }
                }
                else if (oldPrev != null)
                {
                    // For a sideways or deeper move, the gap in the old chain is closed. With the
                    // keep-following flag, the chain is cut there because the successors travel
                    // with the node.
                    if (!levelOfNextElemsSameAsNode)
                    {
                        oldPrev.Next = oldSucc;
                    }
                    else
                    {
                        oldPrev.Next = null;
                    }
                }
            }
        }

        /// <summary>
        /// Makes the node the anchor's first child and replaces any existing Child link. The
        /// branches in this class that choose low themselves do so only when the anchor has no
        /// child. Nothing happens if the node is already that child.
        /// </summary>
        private void SetElementLevelLow(ITreeElem<IDocumentElement> node,
            ITreeElem<IDocumentElement> previousElemOfNewDocumentElem, bool levelOfNextElemsSameAsNode)
        {
            if (previousElemOfNewDocumentElem.Child != node)
            {
                var oldPrev = node.Previous;
                var oldSucc = node.Next;
                var oldParent = node.Parent;
                var oldChild = node.Child;

                previousElemOfNewDocumentElem.Child = node;
                // Without the keep-following flag, the node's successors stay at the old level and
                // are spliced back to its old predecessor below.
                if (!levelOfNextElemsSameAsNode)
                {
                    node.Next = null;
                }
                node.Previous = null;

                if (oldPrev != null)
                {
                    if (!levelOfNextElemsSameAsNode)
                    {
                        oldPrev.Next = oldSucc;
                    }
                    else
                    {
                        oldPrev.Next = null;
                    }
                }
                // An undefined element does not keep children, so its old children become its
                // following siblings under its new parent.
                if (node.Key.IsUndefinedElement())
                {
                    if (oldChild != null)
                    {
                        node.Next = oldChild;
                        oldChild.SetParentOfNodeAndNextNodes(node.Parent);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the node directly after the anchor as a sibling. When the node was deeper than the
        /// anchor, its old successors become its children. Nothing happens when the node already
        /// follows the anchor.
        /// </summary>
        private void SetElementLevelZero(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> previousElemOfNewDocumentElem,
            bool levelOfNextElemsSameAsNode, bool setAsRoot, StructureElement.Levels movingOfNewElem)
        {
            if (previousElemOfNewDocumentElem != null && previousElemOfNewDocumentElem.Next != node)
            {
                var oldChild = node.Child;
                ITreeElem<IDocumentElement> newLastInChild = null;
                var oldSucc = node.Next;
                var oldPrev = node.Previous;
                var oldNext = previousElemOfNewDocumentElem.Next;

                previousElemOfNewDocumentElem.Next = node;

                node.Parent = previousElemOfNewDocumentElem.Parent;
                // A root node always takes the anchor's former successor, even when its own chain
                // is meant to travel with it.
                if (!levelOfNextElemsSameAsNode | setAsRoot)
                {
                    node.Next = oldNext;
                }
                // The node rose toward the anchor's level, so its old successors are appended
                // after its children, or become its children if it had none.
                if (movingOfNewElem == StructureElement.Levels.up)
                {
                    if (oldChild != null)
                    {
                        if (!levelOfNextElemsSameAsNode)
                        {
                            newLastInChild = oldChild.GetLastNextElemOfNode();
                            if (newLastInChild != null)
                            {
                                newLastInChild.Next = oldSucc;
                            }
                        }
                    }
                    else
                    {
                        if (!levelOfNextElemsSameAsNode)
                        {
                            node.Child = oldSucc;
                        }
                    }

                    if (!levelOfNextElemsSameAsNode)
                    {
                        if (oldSucc != null)
                        {
                            oldSucc.SetParentOfNodeAndNextNodes(node);
                        }
                    }

                    // The old predecessor is cut only when other paragraphs lie between the anchor
                    // and the node. For example, anchor 5 and node 8 cut it, while anchor 7 and
                    // node 8 leave it.
                    if (previousElemOfNewDocumentElem.ParagraphNumberOnTree < node.ParagraphNumberOnTree - 1)
                    {
                        if (oldPrev != null)
                        {
                            oldPrev.Next = null;
                        }
                    }
                }
                else if (movingOfNewElem == StructureElement.Levels.low)
                {
                    // Same gap handling as for a move into a deeper position: close the gap
                    // normally, or cut when the successors travel with the node.
                    if (oldPrev != null)
                    {
                        if (!levelOfNextElemsSameAsNode)
                        {
                            oldPrev.Next = oldSucc;
                        }
                        else
                        {
                            oldPrev.Next = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks backward one candidate at a time, recursing from each rejected one, until an
        /// attribute comparison succeeds or no earlier candidate remains, which returns null. The
        /// node's attribute value is read only on the first call and passed down, so every
        /// candidate is compared with the original node.
        /// </summary>
        private ITreeElem<IDocumentElement> GetParentelem(IParentObject parentObject
            , ITreeElem<IDocumentElement> Tree, ITreeElem<IDocumentElement> node
            , string nodeAttr)
        {
            try
            {
                var prev = node.GetFirstNodeBeforOfSymbol(new List<string> { parentObject.ElemToFindSymbol }
                    , Tree, int.MaxValue);

                if (prev != null)
                {
                    // A missing attribute compares as the empty string on either side.
                    string prevAttr = "";
                    foreach (var subAttr in prev.Key.Attributes)
                    {
                        if (subAttr.Attribute.Symbol == parentObject.ElemToFindAttributeSymbol)
                        {
                            prevAttr = subAttr.Value;
                            break;
                        }
                    }
                    if(nodeAttr == null)
                    {
                        nodeAttr = "";
                        foreach (var attr in node.Key.Attributes)
                        {
                            if (attr.Attribute.Symbol == parentObject.ElemAttributeSymbol)
                            {
                                nodeAttr = attr.Value;
                                break;
                            }
                        }
                    }

                    if (ParentObject.CompareAttributes(parentObject.TypeOfAttributeComparison, prevAttr, nodeAttr))
                    {
                        // Depending on the configuration, the match itself or its parent is
                        // returned. Any other parent type falls through to keep searching.
                        switch (parentObject.TypeOfParent)
                        {
                            case ParentObject.ParentObjectType.parentOfElemToFind:
                                return prev.Parent;
                            case ParentObject.ParentObjectType.elemToFind:
                                return prev;
                        }
                    }

                    // Each rejected candidate adds a recursion level, and each level wraps an
                    // exception again, so messages repeat the prefix once per level.
                    return GetParentelem(parentObject, Tree, prev, nodeAttr);
                }

                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("GetParentelem: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Collects consecutive paragraphs after parNr whose level is deeper than level. It stops
        /// at the first paragraph that is not deeper, which is excluded, or at the first paragraph
        /// number with no element. For example, parNr 10 and level 1 with paragraphs 11 at level 3,
        /// 12 at level 2 and 13 at level 1 returns 11 and 12.
        /// </summary>
        private List<ITreeElem<IDocumentElement>> GetAllNodesOfLevelAfterParagarphNr(int parNr, int level
            , ITreeElem<IDocumentElement> tree)
        {
            var elems = new List<ITreeElem<IDocumentElement>>();
            bool end = false;
            while (!end)
            {
                parNr++;

                var parElem = tree.GetTreeElemOfParagraph(parNr);
                if (parElem != null)
                {
                    if (parElem.GetLevelOfNode() > level)
                    {
                        elems.Add(parElem);
                    }
                    else
                    {
                        return elems;
                    }
                }
                else
                {
                    end = true;
                }
            }

            return elems;
        }
        
    }
}
