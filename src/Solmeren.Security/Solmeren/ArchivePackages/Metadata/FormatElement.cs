/*
 * Maps the "format" element to a required Type child and an optional Specification child. Reading
 * copies the first matching children into these two properties. Writing adds them back to Elements
 * with Type first. Validate requires only Type.
 */
using Solmeren.ArchivePackages.Xml;

using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class FormatElement : XmlElementBase
    {
        public const string NAME = "format";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public TypeSubElement Type { get; set; }

        public SpecificationElement Specification { get; set; }

        public FormatElement() { }

        public FormatElement(XElement xml) : this() => SetXml(xml);

        /// <summary>
        /// Type is added without a null check, while Specification is added only when set; this
        /// order puts typ before specyfikacja among the children.
        /// </summary>
        protected override void SetElements()
        {
            Elements.Add(Type);

            if (Specification != null)
                Elements.Add(Specification);
        }

        /// <summary>
        /// Only the first child whose local name is "typ" (and "specyfikacja") is read, whatever its
        /// namespace; later ones are ignored, and a missing one leaves Type (Specification) null.
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            var xType = xml.Elements()
                .Where(x => x.Name.LocalName == "typ")
                .FirstOrDefault();

            if (xType != null)
                Type = new TypeSubElement(xType);

            var xSpecification = xml.Elements()
                .Where(x => x.Name.LocalName == SpecificationElement.NAME)
                .FirstOrDefault();

            if (xSpecification != null)
                Specification = new SpecificationElement(xSpecification);
        }

        /// <summary>
        /// Only checks that Type was set. Specification may stay null, and the content of Type is
        /// not inspected here.
        /// </summary>
        public override void Validate()
        {
            if (Type == null)
                throw new Exception("Wartość elementu typ w elemencie identyfikator nie może być pusta!");
        }
    }
}
