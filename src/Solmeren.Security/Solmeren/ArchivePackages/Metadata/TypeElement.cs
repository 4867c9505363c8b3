using Solmeren.ArchivePackages.Xml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    /// <summary>
    /// Typ zasobu
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class TypeElement : XmlElementBase
    {
        /// <summary>
        /// Nazwa elemntu xml
        /// </summary>
        public static string NAME = "typ";

        /// <summary>
        /// Kind and Category are both optional. The base Validate is not overridden, so neither one
        /// is checked here.
        /// </summary>
        public KindOfTypeElement Kind { get; set; }
        public CategoryOfTypeElement Category { get; set; }

        public override string Name => NAME;

        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TypeElement() { }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public TypeElement(XElement xml) : this()
        {
            SetXml(xml);
        }

        /// <summary>
        /// Ustawia dzieci elementu 
        /// </summary>
        protected override void SetElements()
        {
            // Category is written before Kind, and both are added even when null.
            Elements.Add(Category);
            Elements.Add(Kind);
        }

        /// <summary>
        /// Ustawia dzieci elementu 
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            // Both lookups use the local name only, and only the first match for each name is
            // used.
            var kategoria = xml.Elements().Where(x => x.Name.LocalName == CategoryOfTypeElement.NAME).FirstOrDefault();
            if (kategoria != null)
            {
                this.Category = new CategoryOfTypeElement(kategoria);
            }

            // "rodzaj" is also the name used by the status kind and the receiver kind. Only the
            // parent element decides which of them is meant.
            var rodzaj = xml.Elements().Where(x => x.Name.LocalName == KindOfTypeElement.NAME).FirstOrDefault();
            if (rodzaj != null) this.Kind = new KindOfTypeElement(rodzaj);
        }
    }

    /// <summary>
    /// Sprecyzowanie rodzaju w przypadku gdy istnieje taka możliwość
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class KindOfTypeElement : XmlElementBase
    {
        /// <summary>
        /// Nazwa elemntu xml
        /// </summary>
        public static string NAME = "rodzaj";

        public override string Name => NAME;

        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public KindOfTypeElement() { }

        /// <summary>
        /// Konstruktor ustawia wartość elementu
        /// </summary>
        public KindOfTypeElement(string value) : base(value) { }


        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public KindOfTypeElement(XElement xml)
        {
            // This constructor does not chain to the parameterless one. The value is taken as free
            // text and Validate is empty, so any text is accepted.
            SetXml(xml);
        }

        /// <summary>
        /// Walidacja elementu
        /// </summary>
        public override void Validate()
        {
            // brak walidacji
        }
    }

    /// <summary>
    /// Kategoria zasobu
    /// nazwa umownie nadana
    /// #xs:string {enumeration = ('collection, dataset, event, image, interactiveResource, movingImage, physicalObject, service, software, sound, stillImage, text'), maxLength = 64} Minimum: 1
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class CategoryOfTypeElement : XmlElementBase
    {
        /// <summary>
        /// Unlike the other enums, these names are written through ToString with the first letter
        /// lowercased. For example, Dataset is written as "dataset", as in the schema.
        /// </summary>
        public enum Categories
        {
            Collection,
            Dataset,
            Event,
            Image,
            InteractiveResource,
            MovingImage,
            PhysicalObject,
            Service,
            Software,
            Sound,
            StillImage,
            Text
        }

        /// <summary>
        /// Nazwa elemntu xml
        /// </summary>
        public static string NAME = "kategoria";

        public Categories? Category { get; set; }

        public override string Value
        {
            get
            {
                // A category that is not set is written as an empty string.
                if (Category != null) return char.ToLowerInvariant(Category.Value.ToString()[0]) + Category.Value.ToString().Substring(1);
                return string.Empty;
            }
            set
            {
                // Matching ignores case, so "dataset" reads as Dataset. Unknown text gives null,
                // and a null value throws.
                foreach (Categories cat in Enum.GetValues(typeof(Categories)))
                {
                    if (cat.ToString().ToLower() == value.ToLower())
                    {
                        Category = cat;
                        return;
                    }
                    else
                        Category = null;
                }
            }
        }


        public override string Name => NAME;

        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public CategoryOfTypeElement() { }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public CategoryOfTypeElement(XElement xml)
        {
            SetXml(xml);
        }

        /// <summary>
        /// Walidacja elementu
        /// </summary>
        public override void Validate()
        {
            // brak walidacji
        }
    }

    /// <summary>
    /// Typ mime zasobu
    /// #xs:string {maxLength = 64} Minimum: 0
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class TypeSubElement : XmlElementBase
    {
        /// <summary>
        /// Nazwa elemntu xml
        /// </summary>
        public const string NAME = "typ";

        /// <summary>
        /// Nazwa elemntu xml
        /// </summary>
        public override string Name => NAME;

        /// <summary>
        /// Nazwa przestrzeni nazw
        /// </summary>
        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TypeSubElement() { }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public TypeSubElement(XElement xml) : this()
        {
            // The value is kept as plain text, with no check on its length.
            SetXml(xml);
        }
    }

    /// <summary>
    /// Parametry Jakościowe - dodatkowe ... 
    /// #xs:string {maxLength = 64} Minimum: 1
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class ValueElement : XmlElementBase
    {
        /// <summary>
        /// Nazwa elemntu xml
        /// </summary>
        public const string NAME = "wartosc";

        /// <summary>
        /// Nazwa elemntu xml
        /// </summary>
        public override string Name => NAME;

        /// <summary>
        /// Nazwa przestrzeni nazw
        /// </summary>
        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ValueElement() { }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public ValueElement(XElement xml) : this()
        {
            // The value is kept as plain text, with no check on its length.
            SetXml(xml);
        }
    }
}
