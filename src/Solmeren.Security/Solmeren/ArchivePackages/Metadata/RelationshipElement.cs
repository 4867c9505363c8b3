/*
 * Maps the "relacja" element, a typed link to another resource, between objects and XML.
 * RelationshipElement holds two children, a TypeOfRelationshipElement and an IdentityElement:
 * SetElements(XElement) builds them from the children of parsed XML, SetElements() adds them to
 * Elements, and Validate requires both. TypeOfRelationshipElement keeps its text as a nullable
 * Types value and converts between that value and the description strings through its Value
 * property.
 */
using Solmeren.ArchivePackages.Xml;
using CommonShared.Extensions;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class RelationshipElement : XmlElementBase
    {
        /// <summary>
        /// Nazwa wymagana w przypadku odwołania się do zasobu
        /// </summary>
        public const string NAME = "relacja";

        /// <summary>
        /// Nazwa elemntu xml
        /// </summary>
        public override string Name => NAME;

        /// <summary>
        /// Nazwa przestrzeni nazw
        /// </summary>
        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Typ
        /// </summary>
        public TypeOfRelationshipElement Type { get; set; }

        /// <summary>
        /// Identyfikator
        /// </summary>
        public IdentityElement Identity { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public RelationshipElement() { }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public RelationshipElement(XElement xml) : this()
        {
            SetXml(xml);
        }

        /// <summary>
        /// Walidacja elementu
        /// </summary>
        public override void Validate()
        {
            // Validate throws on the first missing child, so a relation that lacks both reports
            // only the missing type.
            if (Type == null) throw new Exception("Relacja musi posiadać typ!");
            if (Identity == null) throw new Exception("Relacja musi posiadać identyfikator!");
        }

        /// <summary>
        /// Ustawia dzieci elementu 
        /// </summary>
        protected override void SetElements()
        {
            // Neither child is checked for null here. Identity is added before Type, and this
            // order sets the order in which they enter Elements.
            Elements.Add(Identity);
            Elements.Add(Type);
        }

        /// <summary>
        /// Ustawia dzieci elementu 
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            // Children are matched by local name only, so any namespace is accepted.
            // FirstOrDefault takes just the first "typ" child and ignores any duplicates.
            var typ = xml.Elements().Where(x => x.Name.LocalName == TypeOfRelationshipElement.NAME).FirstOrDefault();
            if (typ != null)
            {
                this.Type = new TypeOfRelationshipElement(typ);
            }

            var id = xml.Elements().Where(x => x.Name.LocalName == IdentityElement.NAME).FirstOrDefault();
            // A missing child leaves the property as it was, which is null on a new instance, and
            // Validate then rejects it.
            if (id != null)
                this.Identity = new IdentityElement(id);
        }
    }

    /// <summary>
    /// #xs:string {enumeration = ('maFormat, jestFormatem, maWersje, jestWersja, maCzesc, jestCzescia, maOdniesienie, odnosiSieDo, maZrodlo, wymaga, jestWymagany, maDekretacje, jestDekretacja'), maxLength = 64} Minimum: 1
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class TypeOfRelationshipElement : XmlElementBase
    {
        /// <summary>
        /// Typy
        /// </summary>
        public enum Types
        {
            /// <summary>
            /// Each description is the text matched against the input in the Value setter, where
            /// letter case is ignored.
            /// </summary>
            [System.ComponentModel.Description("maFormat")]
            HasFormat,
            [System.ComponentModel.Description("jestFormatem")]
            IsFormat,
            [System.ComponentModel.Description("maWersje")]
            HasVersion,
            [System.ComponentModel.Description("jestWersja")]
            IsVersion,
            [System.ComponentModel.Description("maCzesc")]
            HasPart,
            [System.ComponentModel.Description("jestCzescia")]
            IsPart,
            [System.ComponentModel.Description("maOdniesienie")]
            HasRelation,
            [System.ComponentModel.Description("odnosiSieDo")]
            IsRelation,
            [System.ComponentModel.Description("maZrodlo")]
            HasSource,
            [System.ComponentModel.Description("wymaga")]
            Request,
            [System.ComponentModel.Description("jestWymagany")]
            IsRequested,
            [System.ComponentModel.Description("maDekretacje")]
            HasDecaration,
            [System.ComponentModel.Description("jestDekretacja")]
            IsDeklaration
        }

        /// <summary>
        /// Typ
        /// </summary>
        public Types? Type { get; set; }

        /// <summary>
        /// Value is not stored as text: reading it yields the description of Type, or an empty
        /// string when Type is null.
        /// </summary>
        public override string Value
        {
            get
            {
                if (Type != null) return Type.GetDescription();
                return string.Empty;
            }
            set
            {
                // Both the description and the input are lowercased before comparing, so case in
                // the XML text does not matter. On a match Type is set and the loop stops. Each
                // mismatch sets Type to null, so text that matches no member leaves Type null, and
                // the getter then returns an empty string.
                foreach (Types typ in Enum.GetValues(typeof(Types)))
                {
                    if (typ.GetDescription().ToLower() == value.ToLower())
                    {
                        Type = typ;
                        return;
                    }
                    else
                        Type = null;
                }
            }
        }

        public override string Name => NAME;

        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Nazwa znacznika xml
        /// </summary>
        public const string NAME = "typ";

        public TypeOfRelationshipElement()
        {
        }

        public TypeOfRelationshipElement(XElement xml)
        {
            SetXml(xml);
        }
    }
}
