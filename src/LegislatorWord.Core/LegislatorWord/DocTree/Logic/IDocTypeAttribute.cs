/*
 * Ties an attribute definition to one structure element symbol, with a required flag and a list of
 * conditions.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic
{
    public interface IDocTypeAttribute
    {
        IDocGroupAttribute DocGroupAttribute { get; set; }
        bool Required { get; set; }
        string StructureElementSymbol { get; set; }
        List<ICondition> Conditions { get; set; }

    }
}
