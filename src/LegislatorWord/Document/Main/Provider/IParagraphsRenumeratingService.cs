using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree;
using System.Collections.Generic;

using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.DocTree.Utils;
using System;
using System.Linq;
using LegislatorWord.Document.Main.Comparer;
using LegislatorWord.Document.UserControls.Views;
namespace LegislatorWord.Document.Main.Provider
{
    /// <summary>
    /// Renumbering over explicit nodes, a single parent node, or a paragraph number looked up in
    /// the tree.
    /// </summary>
    public interface IParagraphsRenumeratingService
    {
        /// <summary>
        /// Ponumeruj węzły
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        List<ITreeElem<IDocumentElement>> RenumberNodes(List<ITreeElem<IDocumentElement>> nodes);
        /// <summary>
        /// With autoNumbering, gives the node's following units of the same kind their next values
        /// and returns their Word paragraphs; without it, nothing changes.
        /// </summary>
        List<IWordParagraph> RenumberNodes(ITreeElem<IDocumentElement> node, bool autoNumbering, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent, ILTreeView formTree);
        /// <summary>
        /// rNode is the parent whose children get renumbered.
        /// </summary>
        List<ITreeElem<IDocumentElement>> RenumberChildNodes(ITreeElem<IDocumentElement> rNode, DocumentGroup documentGroup);
        /// <summary>
        /// paragraphNrOnTree identifies the parent within tree.
        /// </summary>
        List<ITreeElem<IDocumentElement>> RenumberNodesOfParent(int paragraphNrOnTree, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup);
        IWordParagraph SetNewValue(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> tree, float globalLeftIndent, DocumentType documentType);
        IWordParagraph SetNextValueOfParagraph(ITreeElem<IDocumentElement> Tree, int paragraphNr, int previousParagraphNr, bool getChildOfNode, DocumentType documentType, float globalLeftIndent, ILTreeView formTree);
    }
}
