using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// The tree and group are passed in on each call.
    /// </summary>
    public interface INodesRenumerator
    {
        /// <summary>
        /// The result is the list of renumbered nodes.
        /// </summary>
        List<ITreeElem<IDocumentElement>> RenumberTree(List<int> parentsParagraphNrOnTree, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup);
        List<ITreeElem<IDocumentElement>> GetRootNodesToRenumber(ITreeElem<IDocumentElement> tree);
        /// <summary>
        /// Tests one node.
        /// </summary>
        bool IsNumberingTypeElem(ITreeElem<IDocumentElement> t);
    }
}
