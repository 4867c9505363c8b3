/*
 * Models the "uprawnienia" element as a leaf in the metadata namespace. Metadata collects any
 * number of these in its permissions list, and this class adds nothing beyond Name and Namespace.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class PermissionsElement : XmlElementBase
    {
        public const string NAME = "uprawnienia";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public PermissionsElement() { }

        /// <summary>
        /// Runs the empty constructor, then passes xml to SetXml of the base class.
        /// </summary>
        public PermissionsElement(XElement xml) : this() => SetXml(xml);
    }
}
