/*
 * Base for metadata nodes that turn themselves into XElement trees and read them back. GetXml
 * validates, builds the node through ToXml from Name, Value and the attributes that SetAttributes
 * supplies, then calls SetElements and appends each child's GetXml recursively. SetXml ignores
 * null or differently named elements. A matching element has its text and attributes read, and
 * then SetElements(xml) receives it for the children. All hooks do nothing by default.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    using Solmeren.ArchivePackages.Xml;
    using Solmeren.ArchivePackages.Metadata.Attributes;

    public abstract class ElementBase : IXmlElementBase
    {
        public abstract string Name { get; }

        public virtual string Value { get; set; }

        protected List<IXmlElementBase> Elements { get; set; }

        protected List<IAttributeBase> Attributes { get; set; }

        public ElementBase()
        {
            // Both lists start empty, so subclass hooks can add to them directly and a node
            // without hooks serialises as a bare element.
            Elements = new List<IXmlElementBase>();
            Attributes = new List<IAttributeBase>();
        }

        public ElementBase(string value) : this()
        {
            Value = value;
        }

        public virtual void Validate()
        { }

        protected virtual void SetElements()
        { }

        protected virtual void SetElements(XElement xml)
        { }

        protected virtual void SetAttributes()
        { }

        protected virtual void SetAttributes(XElement xml)
        { }

        public XElement GetXml()
        {
            Validate();
            
            XElement e = ToXml();
            SetElements();
            
            foreach (IXmlElementBase element in Elements)
            {
                e.Add(element.GetXml());
            }
            return e;
        }

        public void SetXml(XElement xml)
        {
            if (xml != null && xml.Name.LocalName == Name)
            {
                FromXml(xml);
                SetElements(xml);
            }
        }

        public virtual XElement ToXml()
        {
            SetAttributes();

            XElement e = new XElement(Name);
            if (Value != null)
            {
                e.Value = Value;
            }
            foreach (IAttributeBase attribute in Attributes)
            {
                e.Add(attribute.ToAttribute());
            }
            return e;
        }

        public void FromXml(XElement xml)
        {
            // With child elements present, only direct text nodes are joined. For example,
            // <a>x<b>y</b>z</a> yields "xz".
            Value = xml.HasElements ? string.Concat(xml.Nodes().OfType<XText>().Select(t => t.Value)) : xml.Value;
            SetAttributes(xml);
        }
    }
}
