using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic
{
    [Serializable]
    public class XmlConfig : IXmlConfig
    {
        /// <summary>
        /// Zapisuje wszystkie dzieci na poziomie dziecka np pozycja1 i pozycja2 a nie child w childa
        /// </summary>
        public bool ChildNodesSaveAtTheSameLevel { get; set; }


        public IXmlConfig TextOfStructureElem_XmlConfig { get; set; }


        public String ElementName { get; set; }
        public String ParentName { get; set; }
        public String AttributeName { get; set; }
        [Serializable]
        public enum ValueTypes { none, text, formattedText, firstChildFormattedText }
        public ValueTypes ValueType { get; set; }
        public List<IXmlAttribute> DefaultAttributes { get; set; }

        /// <summary>
        /// The defaults are text value, an empty attribute list, and saving the first paragraph as
        /// text. The chained constructors below all start from these defaults.
        /// </summary>
        public XmlConfig()
        {
            this.ValueType = ValueTypes.text;
            this.DefaultAttributes = new List<IXmlAttribute>();
            this.SaveFirstParagraphAsText = true;
        }


        public bool SaveFirstParagraphAsText { get; set; }

        public XmlConfig(String elementName) : this()
        {
            this.ElementName = elementName;
        }

        public XmlConfig(String elementName, ValueTypes valueType) : this(elementName)
        {
            this.ValueType = valueType;
        }

        /// <summary>
        /// Sets only the attribute name. ValueType stays text.
        /// </summary>
        public XmlConfig(String elementName, String attributeName) : this(elementName)
        {
            this.AttributeName = attributeName;
        }

        public bool SaveOnlyAttributeValue { get; set; }

        /// <summary>
        ///  jeżeli StructureElem tworzy ten element konfig to zostanie ten element zapisany jako root (podst. pr.)
        /// </summary>
        public bool RootElement { get; set; }
    }
}
