/*
 * Declares how a structure element maps to XML: the element, parent and attribute names, the value
 * type, default attributes, and flags for saving text, attribute values and the placement of child
 * nodes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic
{
    public interface IXmlAttribute
    {
        string Name { get; set; }

        string Value { get; set; }

        XmlAttribute.XmlAttributeValueType ValueType { get; set; }
    }

    public interface IXmlConfig
    {
        string ElementName { get; set; }
        string ParentName { get; set; }
        string AttributeName { get; set; }
        XmlConfig.ValueTypes ValueType { get; set; }
        List<IXmlAttribute> DefaultAttributes { get; set; }
        bool SaveFirstParagraphAsText { get; set; }

        /// <summary>
        /// TextOfStructureElem_XmlConfig is itself an IXmlConfig, so configurations can nest
        /// through this reference.
        /// </summary>
        IXmlConfig TextOfStructureElem_XmlConfig { get; set; }

        bool RootElement { get; set; }

        bool SaveOnlyAttributeValue { get; set; }
        bool ChildNodesSaveAtTheSameLevel { get; set; }
    }

}
