/*
 * Attribute that holds one string, the XmlElementNameAttribute property, which only its
 * constructor sets and outside code can only read.
 */
using System;

namespace CommonShared.LegalActXmlBasics.Attributes
{
    public class XmlElementName : Attribute
    {
        public string XmlElementNameAttribute { get; private set; }

        public XmlElementName(string name)
        {
            XmlElementNameAttribute = name;
        }
    }
}
