using Solmeren.ArchivePackages.Xml;
using CommonShared.Extensions;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    /// <summary>
    /// Element "odbiorca": a receiver with a required entity and an optional kind, both read and
    /// written in the ndap namespace.
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class ReceiverElement : XmlElementBase
    {
        /// <summary>
        /// Nazwa wymagana w przypadku odwołania się do zasobu
        /// </summary>
        public const string NAME = "odbiorca";

        /// <summary>
        /// Nazwa elemntu xml
        /// </summary>
        public override string Name => NAME;

        /// <summary>
        /// Nazwa przestrzeni nazw
        /// </summary>
        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        /// <summary>
        /// Rodzaj odbiorcy
        /// </summary>
        public KindOfReceiverElement Kind { get; set; }

        /// <summary>
        /// Podmiot
        /// </summary>
        public EntityElement Entity { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ReceiverElement() { }

        /// <summary>
        /// Konstruktor wypełnia pola wartościami pobranymi z przekazanego elementu xml
        /// </summary>
        public ReceiverElement(XElement xml) : this()
        {
            // Children are read through the SetElements(XElement) override below, so the entity
            // and kind properties are only filled from the children the input actually has.
            SetXml(xml);
        }

        /// <summary>
        /// Ustawia dzieci elementu 
        /// </summary>
        protected override void SetElements()
        {
            // Entity is written before Kind, and this order sets the order of the child elements
            // in the output. Kind is added even when it is null.
            Elements.Add(Entity);
            Elements.Add(Kind);
        }

        /// <summary>
        /// Ustawia dzieci elementu 
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            // The match is on the local name only, so a child element in any namespace is
            // accepted. Only the first match is used and any later duplicates are ignored.
            var podmiot = xml.Elements().Where(x => x.Name.LocalName == EntityElement.NAME).FirstOrDefault();
            if (podmiot != null)
            {
                this.Entity = new EntityElement(podmiot);
            }

            // When there is no kind child, Kind keeps its current value instead of being cleared.
            var rodzaj = xml.Elements().Where(x => x.Name.LocalName == KindOfReceiverElement.NAME).FirstOrDefault();
            if (rodzaj != null) this.Kind = new KindOfReceiverElement(rodzaj);
        }

        /// <summary>
        /// Walidacja elementu
        /// </summary>
        public override void Validate()
        {
            // Only the entity is required. A receiver without a kind still passes validation.
            if (Entity == null) throw new Exception("Nie został podany podmiot w elemencie odbiorca!");
        }
    }

    /// <summary>
    /// Główne działanie, do którego służy przekazanie informacji
    /// #xs:string {maxLength = 64}
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class KindOfReceiverElement : XmlElementBase
    {
        /// <summary>
        /// Typy
        /// </summary>
        public enum Kinds
        {
            /// <summary>
            /// The Description text is the exact value written to the XML and matched when reading,
            /// so it must not be renamed. The enum member names are never written.
            /// </summary>
            [System.ComponentModel.Description("glowny")]
            Main,
            [System.ComponentModel.Description("do wiadomosci")]
            FYI
        }

        /// <summary>
        /// Typ
        /// </summary>
        public Kinds? Kind { get; set; }

        public override string Name => NAME;

        public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

        public override string Value
        {
            get
            {
                // A kind that is not set is written as an empty string, not left out.
                if (Kind != null) return Kind.GetDescription();
                return string.Empty;
            }
            set
            {
                // The match ignores case. An unknown text leaves Kind null, and so does an empty
                // list. A null value throws at ToLower.
                foreach (Kinds kin in Enum.GetValues(typeof(Kinds)))
                {
                    // The else branch resets Kind on every miss, but a later match still wins
                    // because the loop returns at once.
                    if (kin.GetDescription().ToLower() == value.ToLower())
                    {
                        Kind = kin;
                        return;
                    }
                    else
                        Kind = null;
                }
            }
        }

        /// <summary>
        /// Nazwa znacznika xml
        /// </summary>
        public const string NAME = "rodzaj";

        public KindOfReceiverElement()
        {
        }

        public KindOfReceiverElement(XElement xml)
        {
            SetXml(xml);
        }
    }
}
