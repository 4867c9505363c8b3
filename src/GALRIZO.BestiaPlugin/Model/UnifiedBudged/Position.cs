using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Enums;
using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Pozycja inflacji – dochodu, wydatku
    /// </summary>
    public class Position : IBudgedPositonBase, IComparable
    {
        /// <summary>
        /// The description shown for the group of positions that IsValueInGroup selects.
        /// </summary>
        public const string VALUE_IN_GROUP_DESCRIPTION = "w tym z tytułu dotacji i środków na finansowanie wydatków na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3";
        /// <summary>
        /// Dział
        /// </summary>
        [XmlElement("Dzial")]
        public StringElement Section { get; set; }
        /// <summary>
        /// Rozdział
        /// </summary>
        [XmlElement("Rozdzial")]
        public StringElement Chapter { get; set; }
        /// <summary>
        /// Grupa paragrafów paragrafu
        /// </summary>
        [XmlElement("Grupa")]
        public StringElement Group { get; set; }
        /// <summary>
        /// Paragraf
        /// </summary>
        [XmlElement("Paragraf")]
        public StringElement Paragraph { get; set; }
        /// <summary>
        /// Podparagraf 
        /// </summary>
        [XmlElement("P4")]
        public StringElement ParagraphExtension { get; set; }
        /// <summary>
        /// Identyfikator jednostki, z której wynika realizacja zadania
        /// </summary>
        [XmlElement("IDJednostki")]
        public StringElement UnitId { get; set; }
        /// <summary>
        /// Dłuży symbol budżetu z którego realizowane jest zadanie
        /// </summary>
        [XmlElement("SymbolJednostki")]
        public StringElement UnitSymbol { get; set; }
        /// <summary>
        /// Typ zadania
        /// </summary>
        [XmlElement("Rodzaj")]
        public KindElement Kind { get; set; }
        /// <summary>
        /// Nazwa zadania
        /// </summary>
        [XmlElement("NazwaZadania")]
        public StringElement TaskName { get; set; }
        /// <summary>
        /// Symbol zadania
        /// </summary>
        [XmlElement("SymbolZadania")]
        public StringElement TaskSymbol { get; set; }
        /// <summary>
        /// Część budżetu
        /// </summary>
        [XmlElement("CzescBudzetu")]
        public BudgetPart BudgetPart { get; set; }
        /// <summary>
        /// Wartość
        /// </summary>
        [XmlElement("Wartosc")]
        public CurrencyElement Value { get; set; }
        /// <summary>
        /// Zmiany
        /// </summary>
        [XmlElement("Zmiany")]
        public PositionChanges Changes { get; set; }

        /// <summary>
        /// Wartość paragrafu przypisanego do pozycji
        /// </summary>
        public string ParagraphValue
        {
            get
            {
                // Paragraph may be absent in the XML, so check for null rather than dereferencing
                // it.
                if (Paragraph.IsNotNull())
                    return Paragraph.Value;
                return String.Empty;
            }
        }

        /// <summary>
        /// Symbol paragrafu i podparagrafu przypisanych do pozycji
        /// </summary>
        public string ParagraphSymbol
        {
            get
            {
                if (Paragraph.IsNotNull())
                {
                    // The paragraph followed directly by the sub-paragraph, for example "2010" and
                    // "1" give "20101". If the extension's Value is null, only the paragraph
                    // remains.
                    if (Paragraph.Value.IsNotNullOrEmpty() && ParagraphExtension.IsNotNull())
                        return String.Format(string.Format($@"{Paragraph.Value}{ParagraphExtension.Value}"));
                    else if (Paragraph.Value.IsNotNullOrEmpty())
                        return Paragraph.Value;
                }
                // A missing paragraph element, or one with an empty value, yields an empty symbol.
                return String.Empty;
            }
        }


        /// <summary>
        /// Wartość podparagrafu przypisanego do pozycji
        /// </summary>
        public int ParagraphExtensionIntValue
        {
            get
            {
                int value = 0;
                // A missing, empty or non-numeric P4 gives 0, which IsValueInGroup treats as
                // outside the group.
                int.TryParse(ParagraphExtension?.Value, out value);
                return value;
            }
        }

        /// <summary>
        /// Sprawdza czy pozycja należy do grupy pozycji, w których wartość należy wykazać z tytułu dotacji i środków na finansowanie wydatków na realizację zadań finansowanych
        /// z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3. Jest to warunek wymagany do sprawdzenia wskaźników.
        /// </summary>
        /// <returns>True jeżeli podparagraf wskazuje zadania realizowane w ramach środków krajowych i umów międzynarodowych w myśl ustawy o finansach.</returns>
        public bool IsValueInGroup()
        {
            // Sub-paragraphs 0, 3 and 4 are outside the group. Any other value, including one that
            // does not parse, counted as 0 only when parsing fails, puts the position in the
            // group.
            switch (ParagraphExtensionIntValue)
            {
                case 0:
                case 3:
                case 4:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Pobiera lub ustawia rodzaj budżetu do którego jest przypisana pozycja
        /// </summary>
        ParagraphGroupType IBudgedPositonBase.ParagraphGroupType { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość budżetu
        /// </summary>
        decimal IBudgedPositonBase.Value
        {
            // Throws when the Wartosc element is absent, because Value is dereferenced without a
            // check.
            get { return Value.DecimalValue; }
            // Replaces the element outright, so anything else held in the old CurrencyElement is
            // lost.
            set { Value = new CurrencyElement(value); }
        }
        /// <summary>
        /// Pobiera lub ustawia wartość grupy jako ciąg znaków
        /// </summary>
        string IBudgedPositonBase.Group
        {
            // A missing group element reads as an empty string.
            get { return Group.IsNotNull() ? Group.Value : string.Empty; ; }
            set { Group = new StringElement { Value = value }; }
        }
        /// <summary>
        /// Wartość z elementu GetP4
        /// </summary>
        int IBudgedPositonBase.GetP4
        {
            get { return ParagraphExtensionIntValue; }
        }
        /// <summary>
        /// Pobiera lub ustawia rodzaj budżetu
        /// </summary>
        TaskKind IBudgedPositonBase.BudgedKind
        {
            // A missing Rodzaj element reads as Brak, while an element with an empty value reads
            // as Wlasne.
            get { return Kind.IsNotNull() ? Kind.Kind : TaskKind.Brak; }
            set { Kind = new KindElement(value); }
        }
        /// <summary>
        /// Pobiera lub ustawia Paragraf usługi WWW
        /// </summary>
        string IBudgedPositonBase.SymbolParagraph
        {
            get { return Paragraph.IsNotNull() ? Paragraph.Value : string.Empty; }
            // Setting the paragraph replaces the whole element and leaves P4 unchanged.
            set  {  Paragraph = new StringElement { Value = value }; }
        }
        /// <summary>
        /// Pobiera lub ustawia za jaki rok budżetu odczytano pozycje
        /// </summary>
        [XmlIgnore()]
        public int BudgetYear { get; set; }
        /// <summary>
        /// Pobiera lub ustawia typ załącznika z którego pochodzi pozycja
        /// </summary>
        [XmlIgnore()]
        public AttachmentType AttachmentType { get; set; }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            if (obj.IsNull())
                return 1;
            // A null argument sorts after this object. Order comes from hash codes, not from the
            // classification fields.
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
