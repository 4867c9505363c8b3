using LegislatorWord.Document.Main.Providers.Interfaces;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.DocTree;

namespace LegislatorWord.Document.Main.Providers
{
    public class TablesManager: ITablesManager
    {
        private IDocTableElement firstTableOfDocument;

        /// <summary>
        /// Set true, false value for table node existence
        /// </summary>
        /// <param name="paragraphNr"></param>
        /// <param name="hasTable"></param>
        /// <param name="tree"></param>
        /// <param name="formTree"></param>
        public void SetHasTable(int paragraphNr, bool hasTable, ITreeElem<IDocumentElement> tree, ILTreeView formTree)
        {
            // Returns null when no tree node is bound to this paragraph number; then nothing is
            // changed and the view is left as it is.
            ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(paragraphNr);
            if (node != null)
            {
                node.Key.HasTable = hasTable;
                //odswiezenie treeview
                if (formTree != null)
                {
                    // Errors from the view refresh are swallowed, so the flag set on the node
                    // stays even if redrawing fails.
                    try
                    {
                        formTree.RefreshNode(node);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Only the tree is changed: the parameter is passed by value, so nulling it here never
        /// reaches the caller's reference.
        /// </summary>
        public void ClearTables(IDocTableElement firstTable, ITreeElem<IDocumentElement> tree)
        {
            firstTable = null;
            firstTableOfDocument = null;

            tree.ClearTablesInChildsAndNextNodes();
        }

        /// <summary>
        /// Binds a Word table to the node of the paragraph before it (the table of the document's first paragraph has
        /// no such node and is kept as the document's first table). The first table is returned through firstTable.
        /// </summary>
        public void SetTable(int paragraphNr, Microsoft.Office.Interop.Word.Table table, bool firstTableInDocument, bool signatureTable, ITreeElem<IDocumentElement> tree, ref IDocTableElement firstTable)
        {
            IDocTableElement tableElement = new DocTableElement(table) { SignatureTable = signatureTable };
            if (firstTableInDocument)
            {
                firstTableOfDocument = tableElement;
            }
            else
            {
                ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(paragraphNr);
                if (node != null)
                {
                    node.Key.Table = tableElement;
                    node.Key.HasTable = true;
                }
            }
            firstTable = firstTableOfDocument;
        }
    }
}
