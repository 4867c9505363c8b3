/*
 * Describes one symbol swap: the current structure-element symbol, its replacement, and a bool
 * flag.
 */
using System.Xml.Serialization;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.DocTree.Logic
{
    public interface IChangeElement
    {
        string CurrentStructureElementSymbol { get; set; }
        string NewStructureElementSymbol { get; set; }
        bool GetBaseStructureElementSymbol { get; set; }
    }
}
