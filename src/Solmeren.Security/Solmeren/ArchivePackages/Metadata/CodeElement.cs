/*
 * Models the "kod" element as a plain leaf, with no attributes or children of its own; it
 * overrides only Name and Namespace, so all other behaviour comes from XmlElementBase.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class CodeElement : XmlElementBase
    {
        public const string NAME = "kod";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public CodeElement() { }

        /// <summary>
        /// Runs the empty constructor first, then passes xml to the base class's SetXml.
        /// </summary>
        public CodeElement(XElement xml) : this() => SetXml(xml);
    }
}
