/*
 * Holds a name, a value and a value type for one XML attribute. Every constructor chains to the
 * parameterless one, so ValueType is characters unless the name-and-type constructor sets it, in
 * which case Value stays null.
 */
using System;

namespace LegislatorWord.DocTree.Logic
{
    [Serializable]
    public class XmlAttribute : IXmlAttribute
    {
        [Serializable]
        public enum XmlAttributeValueType
        {
            characters, unitValue, mainUnitTitle
        }
        public String Name { get; set; }
        public string Value { get; set; }
        public XmlAttributeValueType ValueType { get; set; }

        public XmlAttribute()
        {
            this.ValueType = XmlAttributeValueType.characters;
        }

        public XmlAttribute(String name, String value) : this()
        {
            this.Name = name;
            this.Value = value;
        }

        public XmlAttribute(String name, XmlAttributeValueType valueType) : this()
        {
            this.Name = name;
            this.ValueType = valueType;
        }
    }
}
