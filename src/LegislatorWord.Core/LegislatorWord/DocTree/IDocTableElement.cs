/*
 * Contract linking an element to a live Word table, which XML serialization skips, plus a
 * SignatureTable flag.
 */
using System.Xml.Serialization;

namespace LegislatorWord.DocTree
{
    public interface IDocTableElement
    {
        [XmlIgnore]
        Microsoft.Office.Interop.Word.Table WordTable { get; set; }        
        bool SignatureTable { get; set; }
    }

   
}
