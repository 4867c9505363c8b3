using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Jednostka JPB - Pozycja
    /// </summary>
    public class JPBAttachmentUnitRevenuesPosition
    {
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
        /// Grupa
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
        /// Wartość
        /// </summary>
        [XmlElement("Wartosc")]
        public CurrencyElement Value { get; set; }
    }
}
