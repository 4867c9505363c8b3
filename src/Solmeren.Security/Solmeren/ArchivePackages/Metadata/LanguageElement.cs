using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    /// <summary>
    /// Wrapper for the "jezyk" element, which carries an optional code attribute. It is not sealed,
    /// unlike most sibling element classes.
    /// </summary>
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

        /// <summary>
        /// The code attribute is written only when set.
        /// </summary>
        protected override void SetAttributes()
        {
            if (Code != null) Attributes.Add(Code);
        }
    }

    /// <summary>
    /// The attribute's XML name is the literal "Name", as returned below.
    /// </summary>
    public class LanguageCodeAttribute : XmlAttributeBase
    {
        public override string Name
        {
            get
            {
                return "Name";
            }
        }

        public LanguageCodeAttribute()
        {

        }
    }
}
