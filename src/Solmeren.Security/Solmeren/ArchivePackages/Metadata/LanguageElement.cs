/*
 * Maps the "jezyk" element with an optional "kod" attribute, which is modelled by the
 * LanguageCodeAttribute class declared below. Reading copies the attribute's text into a new
 * LanguageCodeAttribute. Writing adds that object to Attributes only when Code is set, so an
 * element parsed without the attribute is written without it.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class LanguageElement : XmlElementBase
    {
        public const string NAME = "jezyk";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public LanguageCodeAttribute Code { get; set; }

        public LanguageElement() { }

        public LanguageElement(XElement xml) : this() => SetXml(xml);

        protected override void SetAttributes()
        {
            // The null check keeps an unset Code out of Attributes, unlike IdElement, which adds
            // its Type unconditionally.
            if (Code != null) Attributes.Add(Code);
        }

        protected override void SetAttributes(XElement xml)
        {
            var xAttribute = xml.Attribute(LanguageCodeAttribute.NAME);
            // Only the attribute's Value is copied, through an object initializer; if the
            // attribute is absent, Code stays null.
            if (xAttribute != null) Code = new LanguageCodeAttribute { Value = xAttribute.Value };
        }
    }

    /// <summary>
    /// The schema's "kod" attribute of the language element.
    /// </summary>
    public class LanguageCodeAttribute : XmlAttributeBase
    {
        public const string NAME = "kod";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        /// <summary>
        /// Leaves Value unset, so SetAttributes fills it with an object initializer right after
        /// construction.
        /// </summary>
        public LanguageCodeAttribute()
        {

        }
    }
}
