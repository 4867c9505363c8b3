using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Forma zapisu pozycji prognozy długu
    /// </summary>
    public class DebtForecastPosition : IComparable
    {
        /// <summary>
        /// Rok budżetu
        /// </summary>
        [XmlElement("Rok")]
        public IntElement BudgetYear { get; set; }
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
            // A null argument sorts after this object.
            if (obj.IsNull())
                return 1;
            // Order comes from hash codes, so it carries no meaning about the data and can differ
            // between runs.
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
