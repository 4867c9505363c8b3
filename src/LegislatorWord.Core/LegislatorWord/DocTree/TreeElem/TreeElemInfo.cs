/*
 * Serializable snapshot of one node of the document tree. It holds the node's display text,
 * identifier, paragraph positions, structure symbols, status flags, related document elements and
 * links to neighbouring nodes. TreeElemInfoHelper fills and reads these, setting only the Child
 * and Next links.
 */
using LegislatorWord.DocTree.Logic;
using System;

namespace LegislatorWord.DocTree.TreeElem
{
    [Serializable]
    public class TreeElemInfo : ITreeElemInfo
    {
        public string TextOnTreeNode { get; set; }
        public Guid NodeId { get; set; }
        public bool Renumbered { get; set; }
        public bool EndCharsChanged { get; set; }

        public IDocumentElement SemanticErrorElement { get; set; }
        public IDocumentElement Key { get; set; }
        public IDocumentElement KeyOfChangedLevel { get; set; }
        public IDocElemValue NextValueInChangingLevel { get; set; }

        public int ParagraphNumberOnTree { get; set; }
        public int ParagraphNumberInWord { get; set; }
        public string StructureElementSymbol { get; set; }
        public string BaseStructureElementSymbol { get; set; }

        public ITreeElemInfo Parent { get; set; }
        public ITreeElemInfo Child { get; set; }
        public ITreeElemInfo Next { get; set; }
        public ITreeElemInfo Previous { get; set; }
    }
}
