using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Jednostka JPB
    /// </summary>
    public class JPBAttachmentUnit : IComparable
    {
        /// <summary>
        /// Nazwa
        /// </summary>
        [XmlAttribute("Nazwa")]
        public string Name { get; set; }
        /// <summary>
        /// Regon
        /// </summary>
        [XmlAttribute("Regon")]
        public string Regon { get; set; }
        /// <summary>
        /// Symbol
        /// </summary>
        [XmlAttribute("Symbol")]
        public string Symbol { get; set; }
        /// <summary>
        /// Stan środków obrotowych na początek roku budżetowego
        /// </summary>
        [XmlElement("StanSrodkowBO")]
        public ConditionOfFunds ConditionOfFundsBO { get; set; }
        /// <summary>
        /// Przychody
        /// </summary>
        [XmlElement("Przychody")]
        public JPBAttachmentUnitRevenues Revenues { get; set; }
        /// <summary>
        /// Koszty
        /// </summary>
        [XmlElement("Koszty")]
        public JPBAttachmentUnitCosts Costs { get; set; }
        /// <summary>
        /// Stan środków obrotowych na koniec roku budżetowego
        /// </summary>
        [XmlElement("StanSrodkowBZ")]
        public ConditionOfFunds ConditionOfFundsBZ { get; set; }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Order comes from hash codes, not from Name,
            // Regon or Symbol, so sorted units are not in alphabetical or registry order. Use an
            // explicit key when order matters.
            if (obj.IsNull())
                return 1;
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
