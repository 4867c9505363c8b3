/*
 * Contract for recording Word tables on the document tree by paragraph number. SetTable returns
 * the first table through a ref parameter, and ClearTables later takes that table as a parameter.
 */
using LegislatorWord.DocTree;

using LegislatorWord.Document.Main.Providers.Interfaces;
using LegislatorWord.Document.UserControls.Views;
namespace LegislatorWord.Document.Main.Providers
{
    public interface ITablesManager
    {
        void SetHasTable(int paragraphNr, bool hasTable, ITreeElem<IDocumentElement> tree, Document.UserControls.Views.ILTreeView formTree);

        void ClearTables(IDocTableElement firstTable, ITreeElem<IDocumentElement> tree);

        void SetTable(int paragraphNr, Microsoft.Office.Interop.Word.Table table, bool firstTableInDocument, bool signatureTable, ITreeElem<IDocumentElement> tree, ref IDocTableElement firstTable);
    }
}
