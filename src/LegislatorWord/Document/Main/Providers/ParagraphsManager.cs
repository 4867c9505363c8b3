/*
 * Helpers for level changes. ConcatParagraphs merges lists of changed paragraphs by tree number,
 * and GetParagraphOfNewElem builds the Word paragraph a node would have with a new element.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Collections.Generic;
using System.Linq;

namespace LegislatorWord.Document.Main.Providers
{
    public class ParagraphsManager : IParagraphsManager
    {
        #region Methods

        #region IParagraphsManager Members

        /// <summary>
        /// Mutates changedParagraphsOld: for each new paragraph, the first old one with the same
        /// NrOnTree is removed. It then returns a new list of the remaining old paragraphs followed
        /// by all new ones. Example: old 3 and 5 with new 5 and 7 give 3, the new 5, then 7.
        /// </summary>
        public List<IWordParagraph> ConcatParagraphs(List<IWordParagraph> changedParagraphsNew, List<IWordParagraph> changedParagraphsOld)
        {
            foreach (var par in changedParagraphsNew)
            {
                IWordParagraph paragraphToDelete = null;
                foreach (var parDel in changedParagraphsOld)
                {
                    if (par.NrOnTree == parDel.NrOnTree)
                    {
                        paragraphToDelete = parDel;
                        break;
                    }
                }
                if (paragraphToDelete != null)
                {
                    changedParagraphsOld.Remove(paragraphToDelete);
                }
            }
            return changedParagraphsOld.Concat(changedParagraphsNew).ToList();
        }

        public IWordParagraph GetParagraphOfNewElem(IStructureElement structureElem, IDocElemValue newValue, ITreeElem<IDocumentElement> node, bool getBaseStructureElem, out IDocumentElement docElem, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent)
        {
            // The node's text moves into the new element, and an empty range is passed as null
            // instead.
            IEditorRange editorRange = node.Key.Text;

            if (editorRange.IsEmptyText)
                editorRange = null;

            docElem = new DocumentElement(structureElem, newValue, editorRange);
            return docElem.GetWordParagraph(node, tree, documentType, globalLeftIndent);
        }

        /// <summary>
        /// A null node gives null.
        /// </summary>
        public IWordParagraph GetWordParagaraphOfNode(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent)
        {
            if (node != null)
            {
                return node.Key.GetWordParagraph(node, tree, documentType, globalLeftIndent);
            }
            return null;
        }

        #endregion IParagraphsManager Members

        #endregion Methods
    }
}
