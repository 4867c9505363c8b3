/*
 * Static comparison methods shaped like Comparison<T>, for sorting tree nodes, Word paragraphs and
 * structure elements by tree paragraph number or LP. It also offers a plain integer compare.
 */
using System.Collections.Generic;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.DocTree.Logic;

namespace LegislatorWord.Document.Main.Comparer
{
    public static class Comparers
    {
        public static int CompareIntegers(int x, int y)
        {
            return x.CompareTo(y);
        }

        public static int CompareNodesByNrOnTree(ITreeElem<IDocumentElement> x, ITreeElem<IDocumentElement> y)
        {
            // A null on either side counts as equal, so sorting a list with null entries does not
            // throw; those entries just get no particular place in the order.
            if (x == null || y == null)
            {
                return 0;
            }
            else
            {
                return x.ParagraphNumberOnTree.CompareTo(y.ParagraphNumberOnTree);
            }
        }

        public static int CompareParagraphsByNrOnTree(IWordParagraph x, IWordParagraph y)
        {
            if (x == null || y == null)
            {
                return 0;
            }
            else
            {
                return x.NrOnTree.CompareTo(y.NrOnTree);
            }
        }

        /// <summary>
        /// Gives the reverse of CompareParagraphsByNrOnTree, with the same rule that a null operand
        /// compares as equal.
        /// </summary>
        public static int CompareParagraphsByNrOnTreeDesc(IWordParagraph x, IWordParagraph y)
        {
            if (x == null || y == null)
            {
                return 0;
            }
            else
            {
                // The operands are swapped to sort in descending order. For NrOnTree values 3 and
                // 7 it returns a positive number, so 7 comes first.
                return y.NrOnTree.CompareTo(x.NrOnTree);
            }
        }

        /// <summary>
        /// Porównujemy po LP
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static int CompareElemsByLP(IStructureElement x, IStructureElement y)
        {
            if (x == null || y == null)
            {
                return 0;
            }
            else
            {
                return x.LP.CompareTo(y.LP);
            }
        }

    }
}
