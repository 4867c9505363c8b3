/*
 * Looks up tree nodes by paragraph number. One method walks backwards from a paragraph to the
 * nearest node whose own symbol or main base symbol matches. The other collects the nodes after a
 * paragraph for as long as they lie deeper than a given level.
 */
using LegislatorWord.Document.Main.Comparer;
using LegislatorWord.Document.Main.Providers.Interfaces;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.DocTree;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Providers.Interfaces
{
    /// <summary>
    /// Poszukiwanie węzłów o znanym symbolu, info o jego paragrafie
    /// </summary>
    public class NodesProvider : INodesProvider
    {
        /// <summary>
        /// Moves one paragraph lower on each recursive call. It stops at the first match, or
        /// returns null at the first paragraph number without a node. For a match at 5 searched
        /// from 8, it visits 8, 7, 6 and 5.
        /// </summary>
        public ITreeElem<IDocumentElement> GetNodeBeforeElemOfSymbol(string symbol, int parNr, ITreeElem<IDocumentElement> tree)
        {
            ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(parNr);
            
            if (node != null)
            {
                // Either the element's own symbol or its main base element symbol satisfies the
                // search.
                if (node.Key.StructureElem.GetMainBaseElementSymbol() == symbol || node.Key.StructureElem.Symbol == symbol)
                {
                    return node;
                }
                else
                {
                    return this.GetNodeBeforeElemOfSymbol(symbol, parNr - 1, tree);
                }
            }
            return null;
        }

        /// <summary>
        /// Wszytskie podlegle jednostki, zwracane po danym numerze paragrafu
        /// </summary>
        /// <param name="parNr"></param>
        /// <param name="level"></param>
        /// <param name="tree"></param>
        /// <returns></returns>
        public List<ITreeElem<IDocumentElement>> GetAllNodesOfLevelAfterParagarphNr(int parNr, int level, ITreeElem<IDocumentElement> tree)
        {
            // Starts at parNr + 1 and keeps going while consecutive paragraphs have nodes deeper
            // than level. With level 2 and following node levels 3, 3, 2, it returns the first two
            // nodes.
            List<ITreeElem<IDocumentElement>> childNodes = new List<ITreeElem<IDocumentElement>>();
            bool stop = false;
            while (!stop)
            {
                parNr++;
                ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(parNr);
                if (node != null)
                {
                    if (node.GetLevelOfNode() > level)
                    {
                        childNodes.Add(node);
                    }
                    else
                    {
                        // The first node at or above level ends the run, so deeper nodes after it
                        // are not collected.
                        return childNodes;
                    }
                }
                else
                {
                    // A paragraph number with no node also ends the scan, returning whatever was
                    // gathered.
                    stop = true;
                }
            }
            return childNodes;
        }
    }
}
