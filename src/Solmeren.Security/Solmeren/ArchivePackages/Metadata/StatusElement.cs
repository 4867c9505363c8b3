using Solmeren.ArchivePackages.Xml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    /// <summary>
    /// Element "status": kind and version are required and the description is optional.
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class StatusElement : XmlElementBase
    {
        /// <summary>
        /// Nazwa wymagana w przypadku odwołania się do zasobu
        /// </summary>
        public const string NAME = "status";

        /// <summary>
        /// Nazwa elemntu xml
        /// </summary>
        public override string Name => NAME;

        /// <summary>
        /// Nazwa przestrzeni nazw
        /// </summary>
        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Rodzaj
        /// </summary>
        public KindElement Kind { get; set; }

        /// <summary>
        /// Wersja
        /// </summary>
        public VersionElement Version { get; set; }

        /// <summary>
        /// Opis
        /// </summary>
        public DescriptionElement Description { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public StatusElement() { }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public StatusElement(XElement xml)
        {
            // This constructor does not chain to the parameterless one, so every field starts from
            // its default before SetXml runs.
            SetXml(xml);
        }

        /// <summary>
        /// Ustawia dzieci elementu 
        /// </summary>
        protected override void SetElements()
        {
            // Kind and Version are added even when null, because only Description is checked here.
            // Validate is the step that rejects a missing kind or version.
            Elements.Add(Kind);
            Elements.Add(Version);
            if (Description != null) Elements.Add(Description);
        }

        /// <summary>
        /// Ustawia dzieci elementu 
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            // Only the first child with each local name is used, and the namespace is ignored.
            var rodzaj = xml.Elements().Where(x => x.Name.LocalName == KindElement.NAME).FirstOrDefault();
            if (rodzaj != null) this.Kind = new KindElement(rodzaj);

            var wersja = xml.Elements().Where(x => x.Name.LocalName == VersionElement.NAME).FirstOrDefault();
            if (wersja != null) this.Version = new VersionElement(wersja);

            var opis = xml.Elements().Where(x => x.Name.LocalName == DescriptionElement.NAME).FirstOrDefault();
            if (opis != null) this.Description = new DescriptionElement(opis);
        }

        /// <summary>
        /// Walidacja elementu
        /// </summary>
        public override void Validate()
        {
            // The kind is checked first, so a status missing both fields reports only the kind.
            if (this.Kind == null) throw new Exception("Wymagane jest podanie rodzaju!");
            if (this.Version == null) throw new Exception("Wymagane jest podanie wersji!");
        }
    }

    /// <summary>
    /// Charakter statusu rozumiany jako stan zaawansowania pracy
    ///  #xs:string {enumeration = ('alfaTest, betaTest, briefingDraft, canceled, completed, inForce, newsItem, partSentDown, partSentUp, partNotSent, modified, obsolete, preliminary, proposal, prototype, reject, saved, save, sent, partial, published, flaged, archive, notArchive, concept, partiallyClosed, opened, revoke, inProgress, closed, partialyClosed, closeRevoked, receipted, receiptRevoked, reject, draft, readyToReceipt, error, cancelled, awaiting, inRealization, interruption, readyToArchive, rejected, concluded, archived', 'used'), maxLength = 64} Minimum: 1
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class KindElement : XmlElementBase
    {
        /// <summary>
        /// Nazwa wymagana w przypadku odwołania się do zasobu
        /// </summary>
        public const string NAME = "rodzaj";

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
        public KindElement() { }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public KindElement(XElement xml)
        {
            // The kind is kept as free text. The enumeration listed in the summary is not checked
            // anywhere in this class.
            SetXml(xml);
        }
    }

    /// <summary>
    /// Wersja oopisu statusu
    /// #xs:string {enumeration = ('pierwotny')?, maxLength = 64} Minimum: 1
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class VersionElement : XmlElementBase
    {
        /// <summary>
        /// Nazwa wymagana w przypadku odwołania się do zasobu
        /// </summary>
        public const string NAME = "wersja";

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
        public VersionElement() { }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public VersionElement(XElement xml)
        {
            // The version value is taken as it stands, with no check against the enumeration in
            // the summary.
            SetXml(xml);
        }
    }
}
