using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.Document.Main.Models;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Two overloads, differing in whether the struct element carries a regular expression.
    /// </summary>
    public interface IDocumentElementCreator
    {
        /// <summary>
        /// node is the tree node for which the element is created.
        /// </summary>
        IDocumentElement CreateNewDocumentElement(StructElemWithRegEx newStructElemOfNode, ITreeElem<IDocumentElement> node, DocumentGroup documentGroup);
        IDocumentElement CreateNewDocumentElement(IStructureElement newStructElemOfNode, ITreeElem<IDocumentElement> node, DocumentGroup documentGroup);
    }
}
