/*
 * Names an attribute by symbol and by object, gives its value as an ordered list of parts, and
 * flags field creation.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Word;

namespace LegislatorWord.DocTree.Logic
{
    public interface IRegExAttribute
    {
        string AttributeSymbol { get; set; }
        IDocGroupAttribute Attribute { get; set; }
        List<IPartOfAttributeValue> Value { get; set; }
        bool CreateField { get; set; }
    }
}
