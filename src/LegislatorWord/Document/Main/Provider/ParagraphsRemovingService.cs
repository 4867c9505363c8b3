/*
 * Removes paragraphs from the document tree and re-links the nodes that follow them. Both methods
 * take the tree by ref, because removing the root moves the tree reference to another node. Each
 * removed node has its error cleared and refreshed in the error panel before it is unlinked and
 * cleared. Paragraph numbers after the removed range are then lowered by the removed count through
 * ParagraphNrMinus. ParagraphsRemovedNew also reports which surviving paragraphs were attached to
 * a new parent or predecessor.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.UserControls.Views;
using System;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Provider
{
    public class ParagraphsRemovingService : IParagraphsRemovingService
    {
        /// <summary>
        /// Removes one node. For a parent-child element, the child is removed first by a recursive
        /// call with changePargraphNr false, so only the outer call lowers numbers. A node without
        /// a child goes through RemoveNodeWithoutChild; a node with a child goes through
        /// RemoveNodeWithChild, except at the root, where the child takes the root's place.
        /// Elements returned by the renumbering get their errors refreshed.
        /// </summary>
        public List<IWordParagraph> ParagraphRemoved(ITreeElem<IDocumentElement> node, bool changePargraphNr, ref ITreeElem<IDocumentElement> tree,
            ILErrorPanel errorPanel, ILTreeView formTree)
        {
            List<IWordParagraph> restoredParagraphsNodes = new List<IWordParagraph>();
            List<IWordParagraph> morphed = new List<IWordParagraph>();
            if (node != null)
            {
                int deletedNrParagraph = node.ParagraphNumberOnTree;
                List<ITreeElem<IDocumentElement>> otherElems = null;

                if (node.Key.ParentChildStructureElem != null)
                {
                    ParagraphRemoved(node.Child, false, ref tree, errorPanel, formTree);
                }

                // otherElems starts empty, so with changePargraphNr false the refresh loop below
                // does nothing.
                otherElems = new List<ITreeElem<IDocumentElement>>();

                if (node.Child == null)
                {
                    // Removing the root moves the tree reference to the next sibling. Without a
                    // next sibling the cleared node stays as the tree's only node.
                    if (node == tree)
                    {
                        ITreeElem<IDocumentElement> treeNext = node.Next;
                        if (treeNext != null)
                        {
                            tree = treeNext;
                            treeNext.Previous = null;
                        }
                        // The error is set to null before RefreshError, so the panel is refreshed
                        // with the node already free of errors.
                        node.Key.Error = null;
                        errorPanel.RefreshError(node);
                        tree.ClearNode(node);
                    }
                    else
                    {
                        node.Key.Error = null;
                        errorPanel.RefreshError(node);
                        tree.RemoveNodeWithoutChild(node);
                    }

                    List<ITreeElem<IDocumentElement>> undeletedParagraphsNodes = new List<ITreeElem<IDocumentElement>>();
                    if (changePargraphNr)
                    {
                        // The count of removed paragraphs is 1, and the start is the number after
                        // the deleted one: deleting 7 passes 8 and 1.
                        otherElems = tree.ParagraphNrMinus(deletedNrParagraph + 1, 1, ref undeletedParagraphsNodes);
                    }
                }
                else
                {
                    List<ITreeElem<IDocumentElement>> undeletedParagraphsNodes = new List<ITreeElem<IDocumentElement>>();
                    if (node == tree)
                    {
                        // At the root, the child becomes the new root. Its chain of next siblings
                        // is linked to the old root's Next only when the last of them has a lower
                        // number. The whole chain then gets a null parent, so it sits at the top
                        // level.
                        ITreeElem<IDocumentElement> child = node.Child;
                        ITreeElem<IDocumentElement> elemNext = node.Next;
                        ITreeElem<IDocumentElement> lastNext = child.GetLastNextElemOfNode();
                        tree = child;
                        if (elemNext != null && lastNext.ParagraphNumberOnTree < elemNext.ParagraphNumberOnTree)
                        {
                            lastNext.Next = elemNext;
                        }

                        child.SetParentOfNodeAndNextNodes(null);

                        node.Key.Error = null;
                        errorPanel.RefreshError(node);
                        // ClearNode is called on the new root, with the removed node as its
                        // argument.
                        tree.ClearNode(node);
                    }
                    else
                    {
                        node.Key.Error = null;
                        errorPanel.RefreshError(node);
                        tree.RemoveNodeWithChild(node);
                    }

                    if (changePargraphNr)
                    {
                        otherElems = tree.ParagraphNrMinus(deletedNrParagraph + 1, 1, ref undeletedParagraphsNodes);
                    }
                }

                foreach (ITreeElem<IDocumentElement> elem in otherElems)
                {
                    errorPanel.RefreshError(elem);
                }
                try
                {
                    // Any failure in the tree view's button update is ignored, so the removal
                    // still returns normally.
                    formTree.SetRemovingErrorsButton();
                }
                catch { }
            }
            return restoredParagraphsNodes;
        }

        /// <summary>
        /// Removes paragraphsCount paragraphs starting at fromParagraphNr and re-links the nodes
        /// that follow. FirstParent, the paragraph just before the range, and LastNext, the one
        /// just after it, bound the splice. The followers are walked in number order and attached
        /// under FirstParent, after it, or as the new root. The result holds one WordParagraph per
        /// re-linked node, with only NrOnTree set.
        /// </summary>
        public List<IWordParagraph> ParagraphsRemovedNew(int fromParagraphNr, int paragraphsCount, int documentParagraphsCount,
            ref ITreeElem<IDocumentElement> tree, ILErrorPanel formErrorPanel, ILErrorPanel errorPanel)
        {
            List<IWordParagraph> deletingErrorsParagraphsNodes = new List<IWordParagraph>();
            List<ITreeElem<IDocumentElement>> elementsToRemove = new List<ITreeElem<IDocumentElement>>();
            try
            {
                ITreeElem<IDocumentElement> FirstParent;
                ITreeElem<IDocumentElement> LastNext;
                List<ITreeElem<IDocumentElement>> elemsToChangeErrors;

                #region ...

                // For example, fromParagraphNr 5 and paragraphsCount 3 look up 5, 6 and 7. A
                // number missing from the tree adds a null entry, which is skipped when clearing;
                // the child of a parent-child element whose symbol is the parent symbol is removed
                // too.
                for (int i = fromParagraphNr; i < paragraphsCount + fromParagraphNr; i++)
                {
                    ITreeElem<IDocumentElement> treeElem1 = tree.GetTreeElemOfParagraph(i);
                    elementsToRemove.Add(treeElem1);
                    if (treeElem1 != null)
                    {
                        if (treeElem1.Key.ParentChildStructureElem != null)
                        {
                            if (treeElem1.Key.StructureElem.Symbol == treeElem1.Key.ParentChildStructureElem.ParentChildElementType_ParentSymbol)
                            {
                                elementsToRemove.Add(treeElem1.Child);
                            }
                        }
                    }
                }

                FirstParent = tree.GetTreeElemOfParagraph(fromParagraphNr - 1);
                if (FirstParent != null)
                {
                    if (FirstParent.Key.ParentChildStructureElem != null)
                    {
                        // Re-linked nodes are attached against the child of a parent-child element
                        // rather than the element itself.
                        FirstParent = FirstParent.Child;
                    }
                }

                LastNext = tree.GetTreeElemOfParagraph(fromParagraphNr + paragraphsCount);
                // nodeLevel is the level the followers are compared with; it is 0 when nothing
                // precedes the range.
                int nodeLevel = FirstParent != null ? FirstParent.GetLevelOfNode() : 0;

                List<ITreeElem<IDocumentElement>> childToChangeErrors = new List<ITreeElem<IDocumentElement>>();
                if (LastNext != null)
                {
                    bool isAfterEnd = false;
                    int nextNrForParent = LastNext.ParagraphNumberOnTree;
                    // Queues the followers by consecutive number, with the child of each
                    // parent-child element. It stops at the first number not on the tree, or after
                    // adding a node that has no Parent.
                    while (!isAfterEnd)
                    {
                        ITreeElem<IDocumentElement> scanedElem = tree.GetTreeElemOfParagraph(nextNrForParent);
                        if ((scanedElem == null && nextNrForParent <= documentParagraphsCount) || scanedElem == null)
                        {
                            break;
                        }

                        childToChangeErrors.Add(scanedElem);
                        if (scanedElem.Key.ParentChildStructureElem != null)
                        {
                            childToChangeErrors.Add(scanedElem.Child);
                        }

                        if (scanedElem.Parent == null)
                        {
                            break;
                        }
                        nextNrForParent++;
                    }
                    if (childToChangeErrors.Count > 0)
                    {
                        // The scan starts at LastNext itself, which the walk handles first, so it
                        // is dropped from the queue.
                        childToChangeErrors.RemoveAt(0);
                    }
                }
                elemsToChangeErrors = new List<ITreeElem<IDocumentElement>>();

                ITreeElem<IDocumentElement> elem = LastNext;
                ITreeElem<IDocumentElement> previousElem = FirstParent;
                while (elem != null)
                {
                    // A node whose parent is removed becomes the root when nothing precedes it. It
                    // joins after previousElem when its own predecessor is absent or removed;
                    // otherwise it takes its previous sibling's parent.
                    if (elementsToRemove.Contains(elem.Parent))
                    {
                        if (previousElem == null)
                        {
                            tree = elem;
                            elem.Parent = null;
                            elem.Previous = null;
                        }
                        else
                        {
                            if (elem.Previous == null || elementsToRemove.Contains(elem.Previous))
                            {
                                previousElem.Next = elem;
                                elem.Parent = previousElem.Parent;
                                elemsToChangeErrors.Add(elem);
                            }
                            else
                            {
                                elem.Parent = elem.Previous.Parent;
                                // A node after an already reported sibling is reported too when
                                // its main base symbol differs from that sibling's.
                                if (elem.Previous != null && elemsToChangeErrors.Contains(elem.Previous))
                                {
                                    if (elem.Previous.Key.StructureElem.GetMainBaseElementSymbol() != elem.Key.StructureElem.GetMainBaseElementSymbol())
                                    {
                                        elemsToChangeErrors.Add(elem);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Here the parent stays but the predecessor is removed. With a level not
                        // above nodeLevel, the node closes the gap after previousElem, or becomes
                        // the root, and the walk ends. Otherwise, on the first step only, it
                        // becomes FirstParent's first child.
                        if (elementsToRemove.Contains(elem.Previous))
                        {
                            if (elem.GetLevelOfNode() <= nodeLevel)
                            {
                                if (FirstParent != null)
                                {
                                    previousElem.Next = elem;
                                    elem.Parent = previousElem.Parent;
                                    elemsToChangeErrors.Add(elem);
                                    break;
                                }
                                else
                                {
                                    tree = elem;
                                    elem.Parent = null;
                                    elem.Previous = null;
                                    break;
                                }
                            }
                            if (FirstParent != null)
                            {
                                if (previousElem == FirstParent)
                                {
                                    FirstParent.Child = elem;
                                    elem.Previous = null;
                                    elem.Parent = FirstParent;
                                }
                            }
                        }
                    }

                    previousElem = elem;
                    if (childToChangeErrors.Count > 0)
                    {
                        elem = childToChangeErrors[0];
                        childToChangeErrors.Remove(elem);
                    }
                    else
                    {
                        elem = null;
                    }
                }
                if (FirstParent != null)
                {
                    // FirstParent must not keep Child or Next links into the removed range.
                    if (elementsToRemove.Contains(FirstParent.Child))
                    {
                        FirstParent.Child = null;
                    }
                    if (elementsToRemove.Contains(FirstParent.Next))
                    {
                        FirstParent.Next = null;
                    }
                }

                foreach (ITreeElem<IDocumentElement> e in elementsToRemove)
                {
                    if (e != null)
                    {
                        e.Key.Error = null;
                        errorPanel.RefreshError(e);
                        tree.ClearNode(e);
                    }
                }

                List<ITreeElem<IDocumentElement>> otherElems = new List<ITreeElem<IDocumentElement>>();

                // The start is the number after the range and the shift is the removed count:
                // removing 5 to 7 passes 8 and 3.
                otherElems = tree.ParagraphNrMinus(fromParagraphNr + paragraphsCount, paragraphsCount, ref otherElems);
                #endregion

                // Numbers are read after renumbering, so they are whatever ParagraphNrMinus left
                // on the nodes.
                foreach (ITreeElem<IDocumentElement> elemNode in elemsToChangeErrors)
                {
                    IWordParagraph morphedParagraph = new WordParagraph();
                    morphedParagraph.NrOnTree = elemNode.ParagraphNumberOnTree;
                    deletingErrorsParagraphsNodes.Add(morphedParagraph);
                }

                return deletingErrorsParagraphsNodes;
            }
            catch (Exception exception)
            {
                // Any failure is rethrown with a prefix, and the original is kept as the inner
                // exception.
                throw new Exception("ParagraphsRemoved: " + exception.Message, exception);
            }
        }
    }
}
