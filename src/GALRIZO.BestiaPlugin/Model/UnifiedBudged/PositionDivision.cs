using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Rozbicie pozycji – dochodu, wydatku
    /// </summary>
    public class PositionDivision : IComparable
    {
        /// <summary>
        /// Rok budżetu
        /// </summary>
        [XmlElement("Rok")]
        public IntElement BudgetYear { get; set; }
        /// <summary>
        /// Źródło finansowania
        /// </summary>
        [XmlElement("Zrodlo")]
        public StringElement Source { get; set; }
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
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Order comes from hash codes, so divisions
            // are not sorted by year or source.
            if (obj.IsNull())
                return 1;
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
