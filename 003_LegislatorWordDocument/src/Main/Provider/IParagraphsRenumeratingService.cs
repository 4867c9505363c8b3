using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree;
using System.Collections.Generic;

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
        /// rNode is the parent whose children get renumbered.
        /// </summary>
        List<ITreeElem<IDocumentElement>> RenumberChildNodes(ITreeElem<IDocumentElement> rNode, DocumentGroup documentGroup);
        /// <summary>
        /// paragraphNrOnTree identifies the parent within tree.
        /// </summary>
        List<ITreeElem<IDocumentElement>> RenumberNodesOfParent(int paragraphNrOnTree, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup);
    }
}
