/*
 * Declares lookups from tree nodes and new structure elements to their Word paragraphs, and the
 * merging of two lists of changed paragraphs.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Collections.Generic;
using System.Linq;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Akapity Worda odpowiadające węzłom drzewa (ParagraphsManager).
    /// </summary>
    public interface IParagraphsManager
    {
        /// <summary>
        /// The new list comes first and the old list second, so swapping the arguments mixes up the
        /// two lists.
        /// </summary>
        List<IWordParagraph> ConcatParagraphs(List<IWordParagraph> changedParagraphsNew, List<IWordParagraph> changedParagraphsOld);
        /// <summary>
        /// Besides the paragraph, this method also returns the created document element through the
        /// out parameter docElem.
        /// </summary>
        IWordParagraph GetParagraphOfNewElem(IStructureElement structureElem, IDocElemValue newValue, ITreeElem<IDocumentElement> node, bool getBaseStructureElem, out IDocumentElement docElem, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent);
        IWordParagraph GetWordParagaraphOfNode(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent);
    }
}
