/*
 * Renumbers elements of a document tree and collects what changed. RenumberTree hands each parent
 * paragraph number to a ParagraphsRenumeratingService and merges the returned nodes. RenumberNode1
 * gives a node a new value, descends into its first child, then calls RenumberNextNodesOfNode.
 * That method walks the elements yielded by SetNextValueForNextElems, building a Word paragraph
 * and refreshing the view tree for each one. GetRootNodesToRenumber picks the starting elements,
 * and IsNumberingTypeElem decides which elements count as numbered. The constructor creates the
 * service, so it exists before any method runs.
 */
using LegislatorWord.Document.Main.Provider;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LegislatorWord.Document.Main.Providers
{
    public class NodesRenumerator : INodesRenumerator
    {
        /// <summary>
        /// Created once in the constructor and reused for every RenumberTree call.
        /// </summary>
        private IParagraphsRenumeratingService _paragraphsRenumeratingService;

        public NodesRenumerator()
        {
            InitializeFields();
        }

        public List<ITreeElem<IDocumentElement>> RenumberTree(List<int> parentsParagraphNrOnTree,
            ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup)
        {
            try
            {
                // Results are appended in the order the parent numbers are given. For example,
                // with parents [3, 5], the nodes for 3 come before those for 5. An empty parent
                // list returns an empty list.
                List<ITreeElem<IDocumentElement>> allItems = new List<ITreeElem<IDocumentElement>>();
                foreach (int parentNr in parentsParagraphNrOnTree)
                {
                    allItems = allItems.Concat(RenumberNodesOfParent(parentNr, tree, documentGroup)).ToList();
                }

                List<ITreeElem<IDocumentElement>> result = new List<ITreeElem<IDocumentElement>>();
                foreach (ITreeElem<IDocumentElement> item in allItems)
                {
                    // A node returned for more than one parent is kept only at its first position.
                    // List.Contains is a linear scan, so this merge grows quadratically with the
                    // number of nodes.
                    if (!result.Contains(item))
                    {
                        result.Add(item);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with a method tag in front of its message, and the
                // original exception is kept as InnerException.
                throw new Exception("RenumberTree(main): " + ex.Message, ex);
            }
        }

        public List<IWordParagraph> RenumberNextNodesOfNode(ITreeElem<IDocumentElement> node,
            ITreeElem<IDocumentElement> tree, DocumentType documentType, float globalLeftIndent, ILTreeView formTree)
        {
            List<IWordParagraph> listParagraphs = new List<IWordParagraph>();
            if (node != null)
            {
                // SetNextValueForNextElems receives the main base element's symbol when there is
                // one; otherwise it receives the node's own symbol.
                string numberingWord = node.Key.StructureElem.Symbol;
                if (node.Key.StructureElem.MainBaseStructureElem != null)
                {
                    numberingWord = node.Key.StructureElem.MainBaseStructureElem.Symbol;
                }

                foreach (var item in node.SetNextValueForNextElems(numberingWord, node.Key))
                {
                    // Elements that have neither Value nor Value2 produce no paragraph and get no
                    // view refresh.
                    if (item.Key.Value != null || item.Key.Value2 != null)
                    {
                        listParagraphs.Add(item.Key.GetWordParagraph(item, tree, documentType, globalLeftIndent));
                        FormTreeRefreshNode(item, formTree);
                    }
                }
            }

            return listParagraphs;
        }

        /// <summary>
        /// Проставляє значення вузла node дереву його новим значенням, та включає до документу цей вузол з його дітьми,
        /// після цього вносить в документ наступні вузли на цьому дереві і далі рекурсивно вносить в документ інші
        /// вузли на дереві на цих же рівнях
        /// </summary>
        /// <param name="node">вузол, який проставляється в документі новим значенням і включається в документ з усім дітьми</param>
        /// <param name="tree">все дерево документу</param>
        /// <param name="documentType">тип документу</param>
        /// <param name="globalLeftIndent">max довжина нумерації вузлів</param>
        /// <param name="formTree">форма дерева документу</param>
        /// <returns>Параграфи поновленого документу</returns>
        public List<IWordParagraph> RenumberNode1(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> tree,
            DocumentType documentType, float globalLeftIndent, ILTreeView formTree)
        {
            List<IWordParagraph> listParagraphs = new List<IWordParagraph>();
            if (node != null)
            {
                //постановка нового вузла
                IDocElemValue newValue = node.Key.StructureElem.GetNewValue();
                // When GetNewValue returns null, the node keeps its current value and adds no
                // paragraph. Its child and the following nodes are still processed.
                if (newValue != null)
                {
                    node.Key.Value = newValue;
                    IWordParagraph para = node.Key.GetWordParagraph(node, tree, documentType, globalLeftIndent);
                    listParagraphs.Add(para);
                    FormTreeRefreshNode(node, formTree);
                }

                //перепостановка дітей
                if (node.Child != null && !node.Child.Key.StructureElem.NotRenumberChildNodes)
                {
                    listParagraphs = listParagraphs.Concat(RenumberNode1(node.Child, tree, documentType,
                        globalLeftIndent, formTree)).ToList();
                }

                //переперетановка подальших вузлів (дітей над parent) в дереві
                listParagraphs = listParagraphs.Concat(RenumberNextNodesOfNode(node, tree, documentType,
                    globalLeftIndent, formTree)).ToList();
            }

            return listParagraphs;
        }

        public List<ITreeElem<IDocumentElement>> GetRootNodesToRenumber(ITreeElem<IDocumentElement> tree)
        {
            List<ITreeElem<IDocumentElement>> result = new List<ITreeElem<IDocumentElement>>();
            // Records the main base symbols already taken, so only the first following element for
            // each symbol is returned.
            List<string> addedSymbols = new List<string>();

            if (tree != null)
            {
                // The root is added on its numbering type alone, and its symbol is not put into
                // addedSymbols. A later element with the same symbol can therefore still be added.
                if (IsNumberingTypeElem(tree))
                {
                    result.Add(tree);
                }

                foreach (ITreeElem<IDocumentElement> item in tree.GetNextElems())
                {
                    if (IsNumberingTypeElem(item))
                    {
                        string symbol = item.Key.StructureElem.GetMainBaseElementSymbol();
                        if (!addedSymbols.Contains(symbol))
                        {
                            addedSymbols.Add(symbol);
                            result.Add(item);
                        }
                    }
                }
            }

            return result;
        }

        public bool IsNumberingTypeElem(ITreeElem<IDocumentElement> t)
        {
            // An element counts as numbered unless its numbering type is BrakNumerowania or
            // Kolejnosc. The parameter t and its Key must be non-null.
            return t.Key.StructureElem.NumberingType != StructureElement.NumberingTypes.BrakNumerowania &&
                   t.Key.StructureElem.NumberingType != StructureElement.NumberingTypes.Kolejnosc;
        }

        private void FormTreeRefreshNode(ITreeElem<IDocumentElement> node, ILTreeView formTree)
        {
            // formTree is dereferenced here, so a null view fails as soon as any paragraph is
            // produced.
            formTree.RefreshNode(node);
        }

        //renumbers nodes of the parent paragraph with the given number on the tree
        private IEnumerable<ITreeElem<IDocumentElement>> RenumberNodesOfParent(int paragraphNrOnTree,
            ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup)
        {
            return _paragraphsRenumeratingService.RenumberNodesOfParent(paragraphNrOnTree, tree, documentGroup);
        }

        private void InitializeFields()
        {
            // A new service instance is created for each NodesRenumerator, so no service state is
            // shared between renumerators.
            _paragraphsRenumeratingService = new ParagraphsRenumeratingService();
        }
    }
}
