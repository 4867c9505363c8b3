/*
 * Declares the two ways paragraphs are removed from the document tree; both take the tree by ref,
 * so an implementation may assign a new root, and both return a list of Word paragraphs.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.UserControls.Views;
using System;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Provider
{
    /// <summary>
    /// Usuwanie akapitów i ich węzłów z drzewa (ParagraphsRemovingService).
    /// </summary>
    public interface IParagraphsRemovingService
    {
        /// <summary>
        /// Removal starting from a single tree node.
        /// </summary>
        List<IWordParagraph> ParagraphRemoved(ITreeElem<IDocumentElement> node, bool changePargraphNr, ref ITreeElem<IDocumentElement> tree, ILErrorPanel errorPanel, ILTreeView formTree);
        /// <summary>
        /// Removal of a run of paragraphs given by starting number and count, checked against the
        /// document's paragraph count.
        /// </summary>
        List<IWordParagraph> ParagraphsRemovedNew(int fromParagraphNr, int paragraphsCount, int documentParagraphsCount, ref ITreeElem<IDocumentElement> tree, ILErrorPanel formErrorPanel, ILErrorPanel errorPanel);
    }
}
