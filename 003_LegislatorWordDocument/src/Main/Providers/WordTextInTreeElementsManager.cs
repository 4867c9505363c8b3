using LegislatorWord.Document.Main.Providers.Interfaces;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using Microsoft.Office.Interop.Word;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Providers
{
    public partial class WordTextInTreeElementsManager : IWordTextInTreeElementsManager
    {
        #region Fields
        private IStructureElementsManager _structureElementsManager;
        #endregion

        #region Constructor
        public WordTextInTreeElementsManager()
        {
            InitializeFields();
        }
        #endregion

        private void InitializeFields()
        {
            _structureElementsManager = new StructureElementsManager();
        }


        /// <summary>
        /// Refresh WordText in TreeElement, finding by NrOnTree in ParagraphInfoInWord
        /// </summary>
        /// <param name="paragraphNr"></param>
        /// <param name="rangeFromWord"></param>
        /// <param name="tree"></param>
        public void RefreshTextFromWordInTreeEleme_TakeNodeByParagraphNr(int paragraphNr, Range rangeFromWord, ref ITreeElem<IDocumentElement> tree)
        {
            ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(paragraphNr);
            this.RefreshTextFromWordInTreeElem(paragraphNr, rangeFromWord, node);
        }

        public void RefreshTextFromWordInRenumberingTree(List<IWordParagraph> paragraphsToTRefresh, ref ITreeElem<IDocumentElement> tree)
        {
            foreach (IWordParagraph item in paragraphsToTRefresh)
            {
                ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(item.NrOnTree);
            }
        }


        private void FormTreeRefreshNode(ITreeElem<IDocumentElement> node, ILTreeView formTree)
        {
            formTree.RefreshNode(node);
        }

        /// <summary>
        /// Note the manager takes documentGroup before docTypes, the reverse of this method's
        /// order.
        /// </summary>
        private List<IDocumentElement> GetDocumentElemOfStructElem(IStructureElement sEl,
                                                                IParagraphTextInEditor paragraphTextFromWord,
                                                                string textToParse, int startRangeOfFootNoteAtTheEnd,
                                                                ITreeElem<IDocumentElement> node, 
                                                                INextElement nElem, bool checkConditionOfSpecialEndChar,
                                                                ref ITreeElem<IDocumentElement> tree, DocumentType documentType,
                                                                List<DocumentType> docTypes,
                                                                DocumentGroup documentGroup)
        {
            return _structureElementsManager.
                GetDocumentElemOfStructElem(sEl, paragraphTextFromWord, textToParse, startRangeOfFootNoteAtTheEnd, node, nElem, checkConditionOfSpecialEndChar,
                                            ref tree, documentType,documentGroup, docTypes);
        }
    }
}
