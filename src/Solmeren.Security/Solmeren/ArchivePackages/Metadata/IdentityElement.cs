/*
 * Maps the "identyfikator" element to a Type child and a ValueElement child, and Validate requires
 * both. Parsing takes the first child with each wanted local name, in any namespace. Writing adds
 * Type, then ValueElement, to Elements.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class IdentityElement : XmlElementBase
    {
        public const string NAME = "identyfikator";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public TypeSubElement Type { get; set; }

        public ValueElement ValueElement { get; set; }

        public IdentityElement() { }

        public IdentityElement(XElement xml) : this() => SetXml(xml);

        protected override void SetElements()
        {
            Elements.Add(Type);
            Elements.Add(ValueElement);
        }

        /// <summary>
        /// A missing child leaves its property null, and Validate reports that later; further
        /// children with the same local name are ignored.
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            var xType = xml.Elements()
                .Where(x => x.Name.LocalName == "typ")
                .FirstOrDefault();

            if (xType != null)
                Type = new TypeSubElement(xType);

            // The first child whose local name is "dostep" is the one wrapped into ValueElement.
            var xdostep = xml.Elements()
             .Where(x => x.Name.LocalName == "dostep")
             .FirstOrDefault();

            if (xdostep != null)
                ValueElement = new ValueElement(xdostep);
        }

        /// <summary>
        /// Type is checked before ValueElement, so only the first missing property is reported.
        /// </summary>
        public override void Validate()
        {
            if (Type == null)
                throw new Exception("Wartość elementu typ w elemencie identyfikator nie może być pusta!");

            if (ValueElement == null)
                throw new Exception("Wartość elementu wartość w elemencie identyfikator nie może być pusta!");
        }

    }
}
