/*
 * Maps the "tworca" element to and from XML; it is made of a "funkcja" child (FunctionElement) and
 * a "podmiot" child (EntityElement). Reading takes the first child with each local name and
 * ignores namespaces. Writing emits the function before the entity, after Validate has checked
 * that both are set.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class CreatorElement : XmlElementBase
    {
        public const string NAME = "tworca";

        public EntityElement Entity { get; set; }
        public FunctionElement Function { get; set; }

        public override string Name { get { return NAME; } }
        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        #region Konstruktory
        public CreatorElement() : base() { }

        public CreatorElement(XElement xml)
            : this()
        {
            base.SetXml(xml);
        }
        #endregion
        #region Metody prywatne (przeciążone z dziedziczonej klasy)

        /// <summary>
        /// The order here fixes the child order in GetXml output; null children are skipped there.
        /// </summary>
        protected override void SetElements()
        {
            this.Elements.Add(this.Function);
            this.Elements.Add(this.Entity);
        }

        protected override void SetElements(XElement xml)
        {
            // Only the first match is used; a missing child leaves the property unchanged.
            XElement entityXml = xml.Elements().Where(x => x.Name.LocalName == "podmiot").FirstOrDefault();
            if (entityXml!=null)
            {
                this.Entity = new EntityElement(entityXml);
            }
            XElement functionXml = xml.Elements().Where(x => x.Name.LocalName == FunctionElement.NAME).FirstOrDefault();
            if (functionXml != null)
            {
                this.Function = new FunctionElement(functionXml);
            }
        }

        /// <summary>
        /// GetXml calls this first, so serializing a creator that lacks either part throws before
        /// any XML is built.
        /// </summary>
        public override void Validate()
        {
            if (this.Function == null)
            {
                throw new Exception("Podaj funkcję dla elementu twórca!");
            }
            if (this.Entity == null)
            {
                throw new Exception("Podaj podmiot dla elementu twórca!");
            }
        }
        #endregion
    }
}
