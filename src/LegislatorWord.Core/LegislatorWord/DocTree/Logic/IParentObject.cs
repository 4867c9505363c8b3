/*
 * Describes how to find a related element: the symbol to look for, the attributes to compare on it
 * and on this element, the parent and comparison kinds, and a SetToParent flag.
 */
using System.Xml.Serialization;
using Microsoft.Office.Interop.Word;

namespace LegislatorWord.DocTree.Logic
{
    public interface IParentObject
    {
        string ElemToFindSymbol { get; set; }
        string ElemToFindAttributeSymbol { get; set; }
        string ElemAttributeSymbol { get; set; }
        ParentObject.ParentObjectType TypeOfParent { get; set; }
        ParentObject.AttributeComparisonType TypeOfAttributeComparison { get; set; }
        bool SetToParent { get; set; }


    }


}
