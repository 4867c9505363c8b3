/*
 * Leaf "imie" element in the metadata namespace. It can be built empty, from a text value given to
 * the base constructor, or from an existing XElement through SetXml.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class FirstNameElement : XmlElementBase
    {
        public const string NAME = "imie";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public FirstNameElement() { }

        /// <summary>
        /// The string goes unchanged to the XmlElementBase constructor; this class does not check
        /// it for null or empty text.
        /// </summary>
        public FirstNameElement(string value) : base(value) { }

        public FirstNameElement(XElement xml) : this() => SetXml(xml);
    }
}
