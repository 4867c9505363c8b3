/*
 * Declares per-node bookkeeping for a document tree: links to neighboring nodes, the document
 * elements a node refers to, two paragraph numbers and change flags.
 */
using System;

namespace LegislatorWord.DocTree.TreeElem
{
    public interface ITreeElemInfo
    {
        string TextOnTreeNode { get; set; }
        Guid NodeId { get; set; }
        bool Renumbered { get; set; }
        bool EndCharsChanged { get; set; }
        IDocumentElement SemanticErrorElement { get; set; }
        ITreeElemInfo Parent { get; set; }
        /// <summary>
        /// With a single Child reference, further children can be reached through the Next and
        /// Previous sibling links.
        /// </summary>
        ITreeElemInfo Child { get; set; }
        ITreeElemInfo Next { get; set; }
        ITreeElemInfo Previous { get; set; }
        IDocumentElement Key { get; set; }
        IDocumentElement KeyOfChangedLevel { get; set; }
        IDocElemValue NextValueInChangingLevel { get; set; }
        int ParagraphNumberOnTree { get; set; }
        int ParagraphNumberInWord { get; set; }
        string StructureElementSymbol { get; set; }
        string BaseStructureElementSymbol { get; set; }
    }
}
