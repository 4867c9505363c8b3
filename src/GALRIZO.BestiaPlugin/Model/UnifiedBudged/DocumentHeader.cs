using GALRIZO.BestiaPlugin.Enums;
using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Nagłówek dokumentu
    /// </summary>
    public class DocumentHeader : IComparable
    {
        /// <summary>
        /// Jednostka
        /// </summary>
        [XmlElement("Jednostka")]
        public DocumentHeaderUnit Unit { get; set; }
        /// <summary>
        /// Typ
        /// </summary>
        [XmlElement("Typ")]
        public DocumentHeaderType Type { get; set; }
        /// <summary>
        /// Kategoria
        /// </summary>
        [XmlElement("Kategoria")]
        public DocumentHeaderCategory Category { get; set; }
        /// <summary>
        /// Rok budżetowy
        /// </summary>
        [XmlElement("RokBudzetowy")]
        public IntElement BudgedYear { get; set; }
        /// <summary>
        /// OstRokLimituWydatkowWPF
        /// </summary>
        [XmlElement("OstRokLimituWydatkowWPF")]
        public IntElement LastYearWpfExpensesLimit { get; set; }
        /// <summary>
        /// OstRokPrognozyDluguWPF
        /// </summary>
        [XmlElement("OstRokPrognozyDluguWPF")]
        public IntElement LastYearWpfProvideForDebit { get; set; }
        /// <summary>
        /// PodstawaPrawnaProcNaprawczejWPF
        /// </summary>
        [XmlElement("PodstawaPrawnaProcNaprawczejWPF")]
        public IntElement WpfRepairLegalBasis { get; set; }
        /// <summary>
        /// Numer
        /// </summary>
        [XmlElement("Numer")]
        public StringElement Number { get; set; }
        /// <summary>
        /// Data wejścia w życie
        /// </summary>
        [XmlElement("DataWejscia")]
        public DateTimeElement EffectiveDate { get; set; }
        /// <summary>
        /// Data podjęcia
        /// </summary>
        [XmlElement("DataPodjecia")]
        public DateTimeElement DocumentDate { get; set; }
        /// <summary>
        /// Organ podejmujący
        /// </summary>
        [XmlElement("OrganPodejmujacy")]
        public DocumentHeaderLegislativeBody LegislativeBody { get; set; }
        /// <summary>
        /// Dotyczy
        /// </summary>
        [XmlElement("Dotyczy")]
        public StringElement WpfProjectNumber { get; set; }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            try
            {
                // Throws when Category, Number, DocumentDate or EffectiveDate is missing, and the
                // exception is swallowed below.
                return $"{this.Category.Category.GetDescription()} Nr {this.Number.Value} {this.DocumentDate.DateValue.GetDateName()} (Wejście w życie: {this.EffectiveDate.DateValue.GetDateName()})";
            }
            catch { }
            // The fallback is the type name, used whenever any header part needed for the label is
            // absent.
            return base.ToString();
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Order comes from hash codes, not from the
            // year or the document dates.
            if (obj.IsNull())
                return 1;
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
