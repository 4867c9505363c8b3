/*
 * Declares renumbering of numbered units in the structure tree. Whole-tree renumbering starts from
 * parent paragraph numbers or root nodes, while the node-level methods return the Word paragraphs
 * whose text must then be updated.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using System.Collections.Generic;

using LegislatorWord.Document.Main.Provider;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.DocTree.Logic.Paragraph;
using System;
using System.Linq;
namespace LegislatorWord.Document.Main.Providers
{
    public interface INodesRenumerator
    {
        /// <summary>
        /// Parents are given as paragraph numbers on the tree, not as nodes.
        /// </summary>
        List<ITreeElem<IDocumentElement>> RenumberTree(List<int> parentsParagraphNrOnTree, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup);
        List<ITreeElem<IDocumentElement>> GetRootNodesToRenumber(ITreeElem<IDocumentElement> tree);
        /// <summary>
        /// Decides whether a node takes part in numbering at all.
        /// </summary>
        bool IsNumberingTypeElem(ITreeElem<IDocumentElement> t);
        /// <summary>
        /// Renumbers the nodes after the given one; the returned paragraphs carry their new values.
        /// </summary>
        List<IWordParagraph> RenumberNextNodesOfNode(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent, ILTreeView formTree);
        List<IWordParagraph> RenumberNode1(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent, ILTreeView formTree);
    }
}
