/*
 * Maps the "kwalifikacja" element to a required Category, a required Date and an optional Entity
 * child. Parsing takes the first child with each local name, in any namespace. Writing adds
 * Category, Date and then Entity if set. Validate checks only the two required children. Metadata
 * holds at most one of these, in its Qualification property.
 */
using Solmeren.ArchivePackages.Xml;

using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class QualificationElement : XmlElementBase
    {
        public const string NAME = "kwalifikacja";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public QualificationCategoryElement Category { get; set; }

        public QualificationDateElement Date { get; set; }

        public EntityElement Entity { get; set; }

        public QualificationElement() { }

        public QualificationElement(XElement xml) : this() => SetXml(xml);

        /// <summary>
        /// Category and Date are added even when null, while Entity is skipped when unset, so it
        /// can be absent from Elements.
        /// </summary>
        protected override void SetElements()
        {
            Elements.Add(Category);
            Elements.Add(Date);

            if (Entity != null)
                Elements.Add(Entity);
        }

        /// <summary>
        /// Each lookup ignores namespace and later duplicates. A missing "podmiot" child leaves
        /// Entity null, which Validate accepts.
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            var xCategory = xml.Elements()
                .Where(x => x.Name.LocalName == "kategoria")
                .FirstOrDefault();

            if (xCategory != null)
                Category = new QualificationCategoryElement(xCategory);

            var xDate = xml.Elements()
                .Where(x => x.Name.LocalName == "data")
                .FirstOrDefault();

            if (xDate != null)
                Date = new QualificationDateElement(xDate);

            var xEntity = xml.Elements()
                .Where(x => x.Name.LocalName == "podmiot")
                .FirstOrDefault();

            if (xEntity != null)
                Entity = new EntityElement(xEntity);
        }

        /// <summary>
        /// Category is checked before Date, and the first missing one throws a plain Exception;
        /// Entity is never checked.
        /// </summary>
        public override void Validate()
        {
            if (Category == null)
                throw new Exception("Wartość elementu kategoria w elemencie kwalifikacja nie może być pusta!");

            if (Date == null)
                throw new Exception("Wartość elementu data w elemencie kwalifikacja nie może być pusta!");
        }
    }
}
