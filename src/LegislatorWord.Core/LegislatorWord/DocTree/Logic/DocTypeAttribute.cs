/*
 * Serializable link from a document type to one group attribute, recording whether it is required.
 * The constructor sets only those two, so Conditions and StructureElementSymbol stay null until
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace LegislatorWord.DocTree.Logic
{
    [Serializable]
    public class DocTypeAttribute : IDocTypeAttribute
    {
        public List<ICondition> Conditions { get; set; }

        public IDocGroupAttribute DocGroupAttribute { get; set; }

        public bool Required { get; set; }

        public string StructureElementSymbol { get; set; }

        public DocTypeAttribute(IDocGroupAttribute docGroupAttribute, bool required)
        {
            this.DocGroupAttribute = docGroupAttribute;
            this.Required = required;
        }
    }
}
