/*
 * Maps the "grupowanie" element to three children: Type, Code and Description. Parsing picks the
 * first child with each local name, in any namespace. Writing adds all three to Elements in that
 * order. Validate rejects the element unless all three were found or set.
 */
using Solmeren.ArchivePackages.Xml;

using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class GroupingElement : XmlElementBase
    {
        public const string NAME = "grupowanie";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public TypeSubElement Type { get; set; }
        public CodeElement Code { get; set; }
        public DescriptionElement Description { get; set; }

        public GroupingElement() { }

        public GroupingElement(XElement xml) : this() => SetXml(xml);

        /// <summary>
        /// Adds whatever the three properties hold, with no null checks; Validate is the only place
        /// that guards against a missing child.
        /// </summary>
        protected override void SetElements()
        {
            Elements.Add(Type);
            Elements.Add(Code);
            Elements.Add(Description);
        }

        /// <summary>
        /// Matching is on LocalName alone, so a "kod" child in any namespace is accepted. A missing
        /// child leaves its property unchanged, which is null on a freshly built instance.
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            var xType = xml.Elements()
                .Where(x => x.Name.LocalName == "typ")
                .FirstOrDefault();

            if (xType != null)
                Type = new TypeSubElement(xType);

            var xCode = xml.Elements()
               .Where(x => x.Name.LocalName == "kod")
               .FirstOrDefault();

            if (xCode != null)
                Code = new CodeElement(xCode);

            var xDescription = xml.Elements()
               .Where(x => x.Name.LocalName == "opis")
               .FirstOrDefault();

            if (xDescription != null)
                Description = new DescriptionElement(xDescription);
        }

        /// <summary>
        /// Checks typ, then kod, then opis, and throws on the first one missing, so the message
        /// names only one absent child even when several are absent.
        /// </summary>
        public override void Validate()
        {
            if (Type == null)
                throw new Exception("Wartość elementu typ w elemencie grupowanie nie może być pusta!");

            if (Code == null)
                throw new Exception("Wartość elementu kod w elemencie grupowanie nie może być pusta!");

            if (Description == null)
                throw new Exception("Wartość elementu opis w elemencie grupowanie nie może być pusta!");
        }
    }
}
