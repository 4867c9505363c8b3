/*
 * Pairs a Word interop table with a flag marking it as a signature table; the table is excluded
 * from XML serialization, so only the flag is written.
 */
using System;
using System.Xml.Serialization;

using Microsoft.Office.Interop.Word;


namespace LegislatorWord.DocTree
{
    [Serializable]
    public class DocTableElement : IDocTableElement
    {
        [XmlIgnore]
        public Table WordTable { get; set; }
        public Boolean SignatureTable { get; set; }

        public DocTableElement()
        {
        }

        public DocTableElement (Table table) : this()
        {
            WordTable = table;
        }
    }
}
