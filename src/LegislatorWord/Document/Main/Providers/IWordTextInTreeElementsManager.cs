using System.Collections.Generic;
using LegislatorWord.Document.Main.Providers;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using Word = Microsoft.Office.Interop.Word;
using LegislatorWord.Document.UserControls.Views;

using LegislatorWord.Document.Main.Providers.Interfaces;
using Microsoft.Office.Interop.Word;
namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Copies paragraph text from Word into tree nodes, matched by paragraph number.
    /// </summary>
    public interface IWordTextInTreeElementsManager
    {
        /// <summary>
        /// Odświeża tekst na nodzie ze źródła
        /// </summary>
        /// <param name="paragraphNr">Nr paragrafu zródła</param>
        /// <param name="rangeFromWord">Dokument Word</param>
        /// <param name="tree"> Drzewo z którego brany jest node do odświeżenia</param>
        void RefreshTextFromWordInTreeEleme_TakeNodeByParagraphNr(int paragraphNr, Word.Range rangeFromWord, ref ITreeElem<IDocumentElement> tree);
        /// <summary>
        /// Odświeża tekst na nodzie ze źródła
        /// </summary>
        /// <param name="paragraphNr">Nr paragrafu zródła (dokument)</param>
        /// <param name="rangeFromWord">Dokument Word</param>
        /// <param name="node"> Node do odświezenia</param>
        void RefreshTextFromWordInTreeElem(int paragraphNr, Word.Range rangeFromWord, ITreeElem<IDocumentElement> node);

        /// <summary>
        /// Do zawartości NODA ustawia tekst z paragrafu Word - parsuje i ustawia w zależności od elementu struktury. 
        /// </summary>
        /// <param name="paragraphNr">Nr paragrafu zródła (dokument)</param>
        /// <param name="rangeFromWord">Dokument Word</param>
        /// <param name="tree">Drzewo dokumentu do odswiezenia</param>
        /// <param name="documentGroup">Aktualnie załadowane ustawienia</param>
        /// <param name="formTree">Form z drzewem -> widok</param>
        /// <param name="docTypes">Lista typów dokumentów</param>
        void SetTextFromWordInTreeElem(int paragraphNr, Word.Range rangeFromWord, ref ITreeElem<IDocumentElement> tree, 
            ref DocumentGroup documentGroup, ILTreeView formTree,
            ref DocumentType documentType, List<DocumentType> docTypes);
        void RefreshTextFromWordInRenumberingTree(List<IWordParagraph> paragraphsToTRefresh, ref ITreeElem<IDocumentElement> tree);
    }
}
