/*
 * Converts a tree of document elements to serializable info nodes and back, copying the same set
 * of node properties in each direction. Both conversions recurse through Child and Next, so one
 * call converts a whole subtree together with all its following siblings. Parent and Previous are
 * not assigned by either conversion. Before copying, the element-to-info direction refreshes the
 * element's base structure symbol from its key.
 */
using LegislatorWord.DocTree.Logic;
using System;

namespace LegislatorWord.DocTree.TreeElem
{
    public class TreeElemInfoHelper : IDisposable
    {
        public TreeElemInfoHelper()
        {

        }

        /// <summary>
        /// A null element yields null, which ends the recursion at a leaf or at the last sibling.
        /// </summary>
        public ITreeElemInfo Convert(ITreeElem<IDocumentElement> e)
        {
            if (e != null)
            {
                // Updates the source element itself. If Key, its structure element or the lookup
                // throws, the exception is discarded and the element keeps its previous base
                // symbol.
                try
                {
                    e.BaseStructureElementSymbol = e.Key.StructureElem.GetMainBaseElementSymbol();
                }
                catch { }

                TreeElemInfo _returnInfo = new TreeElemInfo()
                {
                    EndCharsChanged = e.EndCharsChanged,
                    Key = e.Key,
                    KeyOfChangedLevel = e.KeyOfChangedLevel,
                    NextValueInChangingLevel = e.NextValueInChangingLevel,
                    NodeId = e.NodeId,
                    ParagraphNumberInWord = e.ParagraphNumberInWord,
                    ParagraphNumberOnTree = e.ParagraphNumberOnTree,
                    Renumbered = e.Renumbered,
                    SemanticErrorElement = e.SemanticErrorElement,
                    TextOnTreeNode = e.TextOnTreeNode,
                    StructureElementSymbol = e.StructureElementSymbol,
                    BaseStructureElementSymbol = e.BaseStructureElementSymbol,
                    Child = Convert(e.Child),
                    Next = Convert(e.Next)
                };
                return _returnInfo;
            }

            return null;
        }

        /// <summary>
        /// Mirror of the other conversion, but it takes the stored base structure symbol instead of
        /// recomputing it.
        /// </summary>
        public ITreeElem<IDocumentElement> Convert(ITreeElemInfo i)
        {
            if (i != null)
            {
                TreeElem<IDocumentElement> _returnElem = new TreeElem<IDocumentElement>()
                {
                    EndCharsChanged = i.EndCharsChanged,
                    Key = i.Key,
                    KeyOfChangedLevel = i.KeyOfChangedLevel,
                    NextValueInChangingLevel = i.NextValueInChangingLevel,
                    NodeId = i.NodeId,
                    ParagraphNumberInWord = i.ParagraphNumberInWord,
                    ParagraphNumberOnTree = i.ParagraphNumberOnTree,
                    Renumbered = i.Renumbered,
                    SemanticErrorElement = i.SemanticErrorElement,
                    TextOnTreeNode = i.TextOnTreeNode,
                    Child = Convert(i.Child),
                    Next = Convert(i.Next),
                    StructureElementSymbol = i.StructureElementSymbol,
                    BaseStructureElementSymbol = i.BaseStructureElementSymbol
                };
                return _returnElem;
            }

            return null;
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
