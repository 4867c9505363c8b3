/*
 * Pairs a structure element with one of its regular expressions so the two can be stored and
 * passed around together.
 */
using LegislatorWord.DocTree.Logic;

namespace LegislatorWord.Document.Main.Models
{
    public class StructElemWithRegEx
    {
        public IStructureElement StructElem { get; set; }
        public RegularExpression RegEx { get; set; }
        
        public StructElemWithRegEx(IStructureElement structElem, RegularExpression regEx)
        {
            this.StructElem = structElem;
            this.RegEx = regEx;
        }
    }
}
