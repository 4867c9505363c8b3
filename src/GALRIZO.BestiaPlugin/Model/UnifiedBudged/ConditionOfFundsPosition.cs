using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Pozycja planu Stanu środków obrotowych
    /// </summary>
    public class ConditionOfFundsPosition : IComparable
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
        /// Wartość
        /// </summary>
        [XmlElement("Wartosc")]
        public CurrencyElement Value { get; set; }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Order comes from hash codes, not from
            // Section, Chapter or Value, so sorting does not group positions by classification.
            if (obj.IsNull())
                return 1;
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
