/*
 * Declares how nodes receive their structure levels. Levels are derived from the previous element
 * and the level chosen for the new element; SetNodeLevel reports through levelChanged whether the
 * node moved, which LevelChanged can also compute alone.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;

namespace LegislatorWord.Document.Main.Providers
{
    public interface IElementLevelManager
    {
        /// <summary>
        /// Both the level and the previous element are ref parameters, so the caller's values are
        /// adjusted in place.
        /// </summary>
        void SetPreviousElementAndLevelOfDocumentForPrevNodeUndefinedElem(ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNewDocument, ref ITreeElem<IDocumentElement> previousElem, ITreeElem<IDocumentElement> prevNode1, bool parentNode);

        void SetElementLevel(ITreeElem<IDocumentElement> node, StructureElement.Levels levelOfNewDocumentElem,
            ITreeElem<IDocumentElement> previousElemOfNewDocumentElem, bool levelOfNextElemsSameAsNode, ITreeElem<IDocumentElement> tree);

        /// <summary>
        /// levelChanged is ref, so a caller can accumulate it across several nodes.
        /// </summary>
        void SetNodeLevel(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> previousElemOfNewDocumentElem,
            StructureElement.Levels levelOfNewDocElem, IStructureElement parentMainStructElem,
            bool undefinedElem, bool structureElemChanged, ref bool levelChanged, DocumentType documentType,
            ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, LegislatorWord.Document.UserControls.Views.ILTreeView formTree, IParsingArgs args);

        /// <summary>
        /// Compares the level implied by the previous element and new level against the node's
        /// current numeric level.
        /// </summary>
        bool LevelChanged(ITreeElem<IDocumentElement> previousElemOfNewDocumentElem, 
            StructureElement.Levels levelOfNewDocElem, int currentLevelOfNode);
    }
}
