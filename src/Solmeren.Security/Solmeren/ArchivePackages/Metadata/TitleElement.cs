using Solmeren.ArchivePackages.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    /// <summary>
    /// Element "tytul": holds one or more original titles and any number of alternative titles.
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class TitleElement : XmlElementBase
    {
        /// <summary>
        /// Both lists are created in the constructor and never replaced, so they are never null.
        /// </summary>
        private List<AlternativeTitleElement> alternativeTitles;
        private List<OrginalTitleElement> orginalTitles;

        /// <summary>
        /// Nazwa elementu xml
        /// </summary>
        public static string NAME = "tytul";

        public override string Name => NAME;

        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TitleElement()
        {
            // The lists must exist before SetXml runs. The XElement constructor chains to this one
            // for that reason.
            alternativeTitles = new List<AlternativeTitleElement>();
            orginalTitles = new List<OrginalTitleElement>();
        }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public TitleElement(XElement xml) : this()
        {
            SetXml(xml);
        }

        /// <summary>
        /// Walidacja elementu
        /// </summary>
        public override void Validate()
        {
            // An original title is required. Alternative titles may be absent.
            if (orginalTitles.Count == 0) throw new Exception("Tytuł oryginalny jest wymagany");
        }

        /// <summary>
        /// Ustawia dzieci elementu 
        /// </summary>
        protected override void SetElements()
        {
            // Original titles are always written before alternative ones, whatever order they were
            // added or read in.
            foreach (var x in orginalTitles)
            {
                Elements.Add(x);
            }
            foreach (var x in alternativeTitles)
            {
                Elements.Add(x);
            }
        }

        /// <summary>
        /// Dodaje tytuł alternatywny
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public TitleElement AddAlternativeTitle(AlternativeTitleElement title)
        {
            // The title is not checked for null or duplicates. Returning this allows calls to be
            // chained.
            alternativeTitles.Add(title);
            return this;
        }

        /// <summary>
        /// Dodaje tytuł oryginalny
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public TitleElement AddOrginalTitle(OrginalTitleElement title)
        {
            orginalTitles.Add(title);
            return this;
        }

        /// <summary>
        /// Ustawia dzieci elementu 
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            // Every matching child is kept, not only the first. Reading into an object that
            // already holds titles adds to them.
            foreach (var title in xml.Elements().Where(x => x.Name.LocalName == OrginalTitleElement.NAME))
            {
                AddOrginalTitle(new OrginalTitleElement(title));
            }
            foreach (var title in xml.Elements().Where(x => x.Name.LocalName == AlternativeTitleElement.NAME))
            {
                AddAlternativeTitle(new AlternativeTitleElement(title));
            }
        }
    }

    /// <summary>
    /// Tytuł
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public abstract class TitleElementBase : XmlElementBase
    {
        /// <summary>
        /// Atrybut języka
        /// </summary>
        public LanguageAttribute Language { get; set; }

        /// <summary>
        /// An abstract base for title elements that carry an optional language attribute.
        /// </summary>
        public TitleElementBase() { }

        public TitleElementBase(string value) : base(value) { }

        /// <summary>
        /// Ustawia elementy dzieci
        /// </summary>
        protected override void SetAttributes()
        {
            // Language is added even when it is null.
            Attributes.Add(Language);
        }

        /// <summary>
        /// Ustawia elementy dzieci
        /// </summary>
        protected override void SetAttributes(XElement xml)
        {
            // The attribute is looked up by its plain NAME, so it only matches an attribute
            // without a namespace. The Select is an identity projection.
            var jezyk = xml.Attributes(LanguageAttribute.NAME).Select(x => x).FirstOrDefault();
            if (jezyk != null)
            {
                Language = new LanguageAttribute(jezyk);
            }
        }
    }

    /// <summary>
    /// Tytuł oryginalny
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class OrginalTitleElement : TitleElementBase
    {
        /// <summary>
        /// Nazwa elementu xml
        /// </summary>
        public static string NAME = "oryginalny";

        public override string Name => NAME;

        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        public OrginalTitleElement() { }
        public OrginalTitleElement(string value) : base(value) { }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public OrginalTitleElement(XElement xml) : this()
        {
            // The parameterless constructor runs first, so reading starts with an empty element.
            SetXml(xml);
        }
    }

    /// <summary>
    /// Tytuł alternatywny
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class AlternativeTitleElement : TitleElementBase
    {
        /// <summary>
        /// Nazwa elementu xml
        /// </summary>
        public static string NAME = "alternatywny";

        public override string Name => NAME;

        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        public AlternativeTitleElement() { }
        public AlternativeTitleElement(string value) : base(value) { }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public AlternativeTitleElement(XElement xml) : this()
        {
            // The parameterless constructor runs first, so reading starts with an empty element.
            SetXml(xml);
        }
    }
}
