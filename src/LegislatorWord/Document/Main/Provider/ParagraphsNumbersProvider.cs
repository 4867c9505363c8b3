/*
 * Answers tree-position questions about document paragraphs and works out which paragraph numbers
 * must be renumbered or formatted. Every method takes the tree of ITreeElem<IDocumentElement>
 * nodes as an argument and looks paragraphs up by their number on it, so the class keeps no state
 * between calls. Results are paragraph numbers, and 0 comes back where no paragraph applies; in
 * the renumbering-group selection, 0 also stands for the main document. Nodes whose main base
 * symbol is "par" or "art" count as the enclosing units: they are searched for as ancestors and
 * left out of renumbering lists.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Forms;
using LegislatorWord.Document.Main.Comparer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LegislatorWord.Document.Main.Provider
{
    public class ParagraphsNumbersProvider : IParagraphsNumbersProvider
    {
        /// <summary>
        /// Finds the "par" or "art" unit a paragraph belongs to. A paragraph that is itself such a
        /// unit returns its own number. Otherwise the search starts at the first parent without a
        /// start char and returns that parent if it is a unit; failing that, it climbs from there.
        /// A point whose first such parent is a "par" node at 10 yields 10. Returns 0 when the
        /// paragraph is not on the tree or no unit is found.
        /// </summary>
        public int GetTreeParagraphNrOfParentOfSymbolParagraphOrArticle(int paragraphNr, ITreeElem<IDocumentElement> tree)
        {
            try
            {
                int result;
                ITreeElem<IDocumentElement> elemOfParagraph = tree.GetTreeElemOfParagraph(paragraphNr);
                // The null-conditional leaves the symbol null for a paragraph missing from the
                // tree, and the null check below then sends that case to the 0 result.
                string elemSymbol = elemOfParagraph?.Key.StructureElem.GetMainBaseElementSymbol();

                if (elemOfParagraph != null)
                {
                    if (elemSymbol == "par" || elemSymbol == "art")
                    {
                        result = paragraphNr;
                        return result;
                    }
                    else
                    {
                        int level = 0;
                        // The level is only needed for the call's ref signature; its value is not
                        // read afterwards.
                        ITreeElem<IDocumentElement> firstParentWithoutStartChar = elemOfParagraph.GetFirstParentWithoutStartChar(ref level);
                        if (firstParentWithoutStartChar != null)
                        {
                            elemSymbol = firstParentWithoutStartChar.Key.StructureElem.GetMainBaseElementSymbol();

                            if (elemSymbol == "par" || elemSymbol == "art")
                            {
                                result = firstParentWithoutStartChar.ParagraphNumberOnTree;
                                return result;
                            }

                            // The "par" search runs before the "art" search, so when both would
                            // succeed the "par" result wins.
                            ITreeElem<IDocumentElement> firstParentOfType = firstParentWithoutStartChar.GetFirstParentOfMainBaseType("par");
                            if (firstParentOfType != null)
                            {
                                result = firstParentOfType.ParagraphNumberOnTree;
                                return result;
                            }

                            firstParentOfType = firstParentWithoutStartChar.GetFirstParentOfMainBaseType("art");
                            if (firstParentOfType != null)
                            {
                                result = firstParentOfType.ParagraphNumberOnTree;
                                return result;
                            }
                        }
                    }
                }
                result = 0;
                return result;
            }
            catch (Exception exception)
            {
                // Any failure is rethrown with a method-name prefix and the original kept as the
                // inner exception.
                throw new Exception("GetTreeParagraphNrOfParent: " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns the number of the paragraph's first parent without a start char, but only when
        /// that parent is also the paragraph's direct Parent. A farther ancestor or a missing
        /// paragraph gives 0. For example, a node whose Parent is at 4 and whose search stops at 4
        /// returns 4, while one whose search goes on up to 2 returns 0.
        /// </summary>
        public int GetTreeParagraphNrOfParent(int paragraphNr, ITreeElem<IDocumentElement> Tree)
        {
            try
            {
                int result;
                ITreeElem<IDocumentElement> elemOfParagraph = Tree.GetTreeElemOfParagraph(paragraphNr);
                string elemSymbol = elemOfParagraph?.Key.StructureElem.GetMainBaseElementSymbol();

                if (elemOfParagraph != null)
                {
                    int level = 0;
                    ITreeElem<IDocumentElement> firstParentWithoutStartChar = elemOfParagraph.GetFirstParentWithoutStartChar(ref level);
                    if (firstParentWithoutStartChar != null)
                    {
                        // Paragraph numbers, not references, decide whether the found parent is
                        // the direct one.
                        if (firstParentWithoutStartChar.ParagraphNumberOnTree == elemOfParagraph.Parent.ParagraphNumberOnTree)
                            return firstParentWithoutStartChar.ParagraphNumberOnTree;
                    }
                }
                return 0;
            }
            catch (Exception exception)
            {
                throw new Exception("GetTreeParagraphNrOfParent: " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Builds the paragraph numbers to renumber from one paragraph. The returned list holds the
        /// nodes collected for the paragraph's symbol, and childParagraphNodesToRenumber holds
        /// those collected from its first child. When the child's value is reassigned here,
        /// firstChildNewValue carries the Word paragraph rebuilt for it; otherwise it stays null. A
        /// paragraph not on the tree gives two empty lists.
        /// </summary>
        public List<int> GetParagraphsNumbersToRenumber(int paragraphNr, out List<int> childParagraphNodesToRenumber,
            out IWordParagraph firstChildNewValue, bool renumberChildsOfChild, ITreeElem<IDocumentElement> Tree, DocumentType DocumentType, float GlobalLeftIndent)
        {
            List<int> paragraphsNumbersToRenumber = new List<int>();
            childParagraphNodesToRenumber = new List<int>();
            firstChildNewValue = null;

            ITreeElem<IDocumentElement> elemOfParagraph = Tree.GetTreeElemOfParagraph(paragraphNr);
            if (elemOfParagraph != null)
            {
                List<ITreeElem<IDocumentElement>> nodesToRenumber = new List<ITreeElem<IDocumentElement>>();
                // When a main base structure exists, its symbol replaces the element's own, so
                // elements that share a base are collected together.
                string symbol = elemOfParagraph.Key.StructureElem.Symbol;
                if (elemOfParagraph.Key.StructureElem.MainBaseStructureElem != null)
                {
                    symbol = elemOfParagraph.Key.StructureElem.MainBaseStructureElem.Symbol;
                }

                nodesToRenumber = elemOfParagraph.GetNodesToRenumber(symbol, elemOfParagraph.Key);

                // The paragraph itself is added only when several things hold. The collected nodes
                // must skip it, it must not be a parent-child element, and its value must already
                // equal what its structure would assign. In addition, neither its structure nor
                // the main base structure may set a first-element value. Any exception during this
                // check is swallowed and leaves the list as collected.
                try
                {
                    if (!nodesToRenumber.Contains(elemOfParagraph))
                    {
                        if (elemOfParagraph.Key.ParentChildStructureElem == null)
                        {
                            bool newValueVerificatedAsNull = elemOfParagraph.Key.StructureElem.NewValueOfFirstElement == null;
                            if (newValueVerificatedAsNull)
                            {
                                if (elemOfParagraph.Key.StructureElem.MainBaseStructureElem != null)
                                {
                                    newValueVerificatedAsNull = elemOfParagraph.Key.StructureElem.MainBaseStructureElem.NewValueOfFirstElement == null;
                                }
                            }

                            if (elemOfParagraph.Key.Value.Value == elemOfParagraph.Key.StructureElem.GetNewValue().Value &
                                newValueVerificatedAsNull)
                            {
                                nodesToRenumber.Add(elemOfParagraph);
                            }
                        }
                    }
                }
                catch { }

                List<ITreeElem<IDocumentElement>> childNodesToRenumber = new List<ITreeElem<IDocumentElement>>();
                // This branch reads Child directly, so a parent-child element is expected to have
                // one; the child's nodes are collected without changing its value.
                if (elemOfParagraph.Key.ParentChildStructureElem != null)
                {
                    string childSymbol = elemOfParagraph.Child.Key.StructureElem.Symbol;
                    if (elemOfParagraph.Child.Key.StructureElem.MainBaseStructureElem != null)
                    {
                        childSymbol = elemOfParagraph.Child.Key.StructureElem.MainBaseStructureElem.Symbol;
                    }
                    childNodesToRenumber = elemOfParagraph.Child.GetNodesToRenumber(childSymbol, elemOfParagraph.Child.Key).ToList();
                }
                else
                    if (elemOfParagraph.Child != null)
                {
                    if (elemOfParagraph.Child.Key.ParentChildStructureElem == null)
                    {
                        // The child gets the value its structure would assign in two cases only:
                        // it is not a parent-child element, and its numbering type is not
                        // BrakNumerowania. The value is written into its Key before the Word
                        // paragraph is built, so firstChildNewValue reflects the new value.
                        if (elemOfParagraph.Child.Key.StructureElem.NumberingType != StructureElement.NumberingTypes.BrakNumerowania)
                        {
                            IDocElemValue newFirstChildValue = elemOfParagraph.Child.Key.StructureElem.GetNewValue();
                            if (newFirstChildValue != null)
                            {
                                elemOfParagraph.Child.Key.Value = newFirstChildValue;
                                firstChildNewValue = elemOfParagraph.Child.Key.GetWordParagraph(
                                    elemOfParagraph.Child, Tree, DocumentType, GlobalLeftIndent);
                            }
                        }
                    }

                    string childSymbol = elemOfParagraph.Child.Key.StructureElem.Symbol;
                    if (elemOfParagraph.Child.Key.StructureElem.MainBaseStructureElem != null)
                    {
                        childSymbol = elemOfParagraph.Child.Key.StructureElem.MainBaseStructureElem.Symbol;
                    }

                    childNodesToRenumber = elemOfParagraph.Child.GetNodesToRenumber(childSymbol, elemOfParagraph.Child.Key).ToList();
                }

                // "par" and "art" nodes are filtered out of both lists, so callers never get the
                // numbers of those units.
                foreach (ITreeElem<IDocumentElement> node in nodesToRenumber)
                {
                    if (node.Key.StructureElem.GetMainBaseElementSymbol() != "par" &&
                        node.Key.StructureElem.GetMainBaseElementSymbol() != "art")
                    {
                        paragraphsNumbersToRenumber.Add(node.ParagraphNumberOnTree);
                    }
                }

                foreach (ITreeElem<IDocumentElement> node in childNodesToRenumber)
                {
                    if (node.Key.StructureElem.GetMainBaseElementSymbol() != "par" &&
                        node.Key.StructureElem.GetMainBaseElementSymbol() != "art")
                    {
                        childParagraphNodesToRenumber.Add(node.ParagraphNumberOnTree);
                    }
                }
            }

            // Only the main list is sorted; the child list keeps the order in which its nodes were
            // collected.
            paragraphsNumbersToRenumber.Sort(Comparers.CompareIntegers);

            return paragraphsNumbersToRenumber;
        }

        /// <summary>
        /// Collects the numbers of the group parents to renumber. Without a document group the list
        /// is empty, and onlyMainDocumentToSelect stays true. Otherwise, the elements matching the
        /// group's renumbering symbols are copied into a TreeView; if none match, the result is
        /// just [0]. If some match, a checked node with a null Tag is put first. Then each node
        /// returned by frmRenumbering.SelectNodes adds its tree element's number, or 0 for a node
        /// without a tag, such as that first one.
        /// </summary>
        public List<int> GetParentsParagraphsNumbersToRenumber(out bool onlyMainDocumentToSelect, bool formating,
            ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup)
        {
            List<int> parentsParagraphsNodesToRenumber = new List<int>();
            onlyMainDocumentToSelect = true;

            if (documentGroup != null)
            {
                TreeView newTree = new TreeView();
                TreeNode selectedNode = null;

                // The TreeView only holds nodes for selection; the tree elements travel in each
                // node's Tag.
                tree.GetTreeOfElemsOfSymbols(
                    documentGroup.RenumberingGroupsStructureElemsSymbols, tree, ref newTree, ref selectedNode, null, true);

                if (newTree.Nodes.Count == 0)
                {
                    parentsParagraphsNodesToRenumber.Add(0);
                }
                else
                {
                    onlyMainDocumentToSelect = false;
                    TreeNode mainDocumentNode = new TreeNode("DOKUMENT GŁÓWNY");
                    mainDocumentNode.Checked = true;
                    newTree.Nodes.Insert(0, mainDocumentNode);
                    foreach (TreeNode node in
                        frmRenumbering.SelectNodes(newTree.Nodes, formating))
                    {
                        ITreeElem<IDocumentElement> nodeTag = (ITreeElem<IDocumentElement>)node.Tag;
                        if (nodeTag != null)
                        {
                            parentsParagraphsNodesToRenumber.Add(nodeTag.ParagraphNumberOnTree);
                        }
                        else
                        {
                            parentsParagraphsNodesToRenumber.Add(0);
                        }
                    }
                }
            }

            return parentsParagraphsNodesToRenumber;
        }

        /// <summary>
        /// Lists the paragraph numbers of "art" units when the document type symbol is "USTAWA",
        /// and of "par" units otherwise. A positive number searches under that paragraph; otherwise
        /// the search starts at the tree root, and the last flag is set only for exactly 0. With
        /// asEmpty false, a unit is kept only if its first child's main base symbol is one of the
        /// three content symbols checked below; with asEmpty true, every unit found is kept. For
        /// example, with asEmpty false, a "par" at 12 whose child is "trescJednostki" adds 12,
        /// while one at 15 without a child is skipped. A missing paragraph or a null group gives an
        /// empty list.
        /// </summary>
        public List<int> FormatUnits_Paragraphs(ITreeElem<IDocumentElement> tree, int paragraphNrOnTree, bool asEmpty,
            DocumentGroup documentGroup, DocumentType documentType)
        {
            List<int> resultParagraphsNrs = new List<int>();

            try
            {
                List<ITreeElem<IDocumentElement>> parentsParagraphsNodesToRenumber = new List<ITreeElem<IDocumentElement>>();

                ITreeElem<IDocumentElement> pElement = null;

                if (paragraphNrOnTree > 0)
                {
                    pElement = tree.GetTreeElemOfParagraph(paragraphNrOnTree);
                }
                else
                {
                    pElement = tree;
                }
                if (pElement != null)
                {
                    if (documentGroup != null)
                    {

                        List<string> symbols = new List<string>();

                        if (documentType != null && documentType.Symbol == "USTAWA")
                            symbols.Add("art");
                        else
                            symbols.Add("par");


                        List<ITreeElem<IDocumentElement>> paragraphNodes = pElement.GetAllElemsOfMainSymbol(
                          !asEmpty, documentGroup.RenumberingGroupsStructureElemsSymbols,
                          symbols, paragraphNrOnTree == 0);

                        foreach (ITreeElem<IDocumentElement> node in paragraphNodes)
                        {
                            // Duplicates are dropped by number, so a unit reached twice is listed
                            // once, in the order returned by GetAllElemsOfMainSymbol.
                            if (!resultParagraphsNrs.Contains(node.ParagraphNumberOnTree))
                            {
                                if (!asEmpty)
                                {
                                    if (node.Child != null)
                                    {
                                        string childSymbolElem = node.Child.Key.StructureElem.GetMainBaseElementSymbol();
                                        if (childSymbolElem == "trescJednostki" || childSymbolElem == "trescJednostkiDwukropek"
                                            || childSymbolElem == "ustep_kropka")
                                        {
                                            resultParagraphsNrs.Add(node.ParagraphNumberOnTree);
                                        }
                                    }
                                }
                                else
                                {
                                    resultParagraphsNrs.Add(node.ParagraphNumberOnTree);
                                }
                            }
                        }
                    }
                }

                return resultParagraphsNrs;
            }
            catch (Exception exception)
            {
                throw new Exception("FormatUnits_Paragraphs: " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns the number of the paragraph's Previous sibling, or 0 when the paragraph is not
        /// on the tree or has no previous sibling.
        /// </summary>
        public int GetPreviousParagraphNrOnTree(int paragraphNr, ITreeElem<IDocumentElement> tree)
        {
            ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(paragraphNr);
            if (node != null && node.Previous != null)
            {
                return node.Previous.ParagraphNumberOnTree;
            }

            return 0;
        }
    }
}
