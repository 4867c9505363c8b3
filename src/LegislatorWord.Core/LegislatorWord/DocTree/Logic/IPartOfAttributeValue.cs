/*
 * One piece of an attribute value: a part type plus one string parameter.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Word;

namespace LegislatorWord.DocTree.Logic
{
    public interface IPartOfAttributeValue
    {
        PartOfAttributeValue.PartOfAttributeValueType Type { get; set; }

        string Param { get; set; }
    }
}
