using System.Collections.Generic;

using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Forms;
using LegislatorWord.Document.Main.Comparer;
using System;
using System.Linq;
using System.Windows.Forms;
namespace LegislatorWord.Document.Main.Provider
{
    /// <summary>
    /// Each method takes the tree (and group and type where needed) explicitly, so the provider
    /// keeps no document state.
    /// </summary>
    public interface IParagraphsNumbersProvider
    {
        /// <summary>
        /// Określenie numeru akapitu reprezentującego rodzica (Rodzic to np. SŁOWNIK KONTROLOWANY reprezentował go SYMBOL).
        /// <remarks>Numer akapitu(paragraph.nr) = Element_drzewa.nrNaDrzewie</remarks>
        /// </summary>
        int GetTreeParagraphNrOfParentOfSymbolParagraphOrArticle(int paragraphNr, DocTree.ITreeElem<DocTree.IDocumentElement> tree);
        /// <summary>
        /// Same paragraph-number rule as the method above.
        /// </summary>
        int GetTreeParagraphNrOfParent(int paragraphNr, DocTree.ITreeElem<DocTree.IDocumentElement> Tree);
        /// <summary>
        /// onlyMainDocumentToSelect is always assigned before the method returns.
        /// </summary>
        List<int> GetParentsParagraphsNumbersToRenumber(out bool onlyMainDocumentToSelect, bool formating, DocTree.ITreeElem<DocTree.IDocumentElement> tree, DocTree.Logic.DocumentGroup documentGroup);
        /// <summary>
        /// Ponumeruj jednostki redakcyjne
        /// <remarks>Numer akapitu(paragraph.nr) = Element_drzewa.nrNaDrzewie</remarks>
        /// </summary>
        /// <param name="paragraphNrOnTree"></param>
        /// <param name="tree"></param>
        /// <param name="documentGroup"></param>
        /// <param name="documentType"></param>
        /// <returns>Zwraca akapity, u których wystąpiły zmiany przed formatowaniem.</returns>
        List<int> FormatUnits_Paragraphs(DocTree.ITreeElem<DocTree.IDocumentElement> tree, int paragraphNrOnTree, bool asEmpty, DocTree.Logic.DocumentGroup documentGroup, DocTree.Logic.DocumentType documentType);
        /// <summary>
        /// Works on tree paragraph numbers.
        /// </summary>
        int GetPreviousParagraphNrOnTree(int paragraphNr, DocTree.ITreeElem<DocTree.IDocumentElement> tree);
        List<int> GetParagraphsNumbersToRenumber(int paragraphNr, out List<int> childParagraphNodesToRenumber, out IWordParagraph firstChildNewValue, bool renumberChildsOfChild, ITreeElem<IDocumentElement> Tree, DocumentType DocumentType, float GlobalLeftIndent);
    }
}
