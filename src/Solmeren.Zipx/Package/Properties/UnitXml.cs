/*
 * Holds one XElement and renames it around serialization. Before the XML is produced, BeforeGetXml
 * stores the element's local name in a real-name attribute and renames the element to the name N
 * builds from "Xml". After loading, RepairXmlValue reads that attribute back and restores the
 * name. HasFormatting only reads the element and does not depend on this renaming.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx.Package.RootElements.Common;

namespace Solmeren.Zipx.Package.Properties
{
    public class UnitXml : ZipxXmlBase
    {
        public XElement Xml { get; set; }

        public const string REAL_NAME_ATTR = "real-name";
        public const string XML_NAME = "Xml";

        /// <summary>
        /// True when any descendant of Xml (not Xml itself) is named indeks-dolny, indeks-gorny or
        /// przypis, or is a fragment whose kolor attribute is non-empty or whose indeks-dolny or
        /// indeks-gorny attribute reads as true; false when Xml is null.
        /// </summary>
        public bool HasFormatting()
        {
            if (Xml.IsNotNull())
            {
                return Xml.Descendants().Where(
                    x => x.Name.LocalName == "indeks-dolny" || x.Name.LocalName == "indeks-gorny" || x.Name.LocalName == "przypis"||
                         (x.Name.LocalName == "fragment" && x.Attribute("kolor").Value().IsNotNullOrEmpty()) ||
                         (x.Name.LocalName == "fragment" && x.Attribute("indeks-dolny").Value().ToBool()) ||
                         (x.Name.LocalName == "fragment" && x.Attribute("indeks-gorny").Value().ToBool())
                ).Count() > 0;
            }

            return false;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
        }

        protected override XName N(string localName)
        {
            return Get(localName, "unit-annotations");
        }

        protected override void BeforeGetXml()
        {
            // An element already named Xml is left alone, and an existing real-name is kept. For
            // example, <akapit> becomes Xml with real-name="akapit".
            if (Xml.IsNotNull() && !Xml.Name.LocalName.Equals(XML_NAME))
            {
                if (!Xml.HasAttribute(REAL_NAME_ATTR))
                {
                    Xml.Add(new XAttribute(REAL_NAME_ATTR, Xml.Name.LocalName));
                }
                Xml.Name = GetName();
            }
        }

        private XName GetName()
        {
            return N(XML_NAME);
        }

        protected override void AfterLoadXml()
        {
            RepairXmlValue();
        }

        /// <summary>
        /// Writes back Xml node name basing on attribute REAL_NAME_ATTR
        /// </summary>
        public void RepairXmlValue()
        {
            if (Xml.IsNotNull() && Xml.HasAttribute(REAL_NAME_ATTR))
            {
                var nazwa = Xml.Attribute(REAL_NAME_ATTR).Value();
                if (!nazwa.Equals(Xml.Name.LocalName))
                {
                    // The name is restored in the EDAP 2010 namespace, whatever namespace the
                    // element had before it was renamed.
                    Xml.Name = NamespaceHelper.N(nazwa);
                }
            }
        }
    }
}
