using System;
using System.Linq;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Forma zapisu wyszczególnienia prognozy długu
    /// </summary>
    public class DebtForecastSpecification : IComparable
    {
        /// <summary>
        /// Kod
        /// </summary>
        [XmlAttribute("Kod")]
        public string Code { get; set; }
        /// <summary>
        /// Nazwa
        /// </summary>
        [XmlAttribute("Nazwa")]
        public string Name { get; set; }
        /// <summary>
        /// Pozycje
        /// </summary>
        [XmlElement("Pozycja")]
        public DebtForecastPosition[] Positions { get; set; }
        /// <summary>
        /// Wyszukaj pozycję o podanym roku budżetu
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public DebtForecastPosition Find(DebtForecastPosition other)
        {
            // Matches on BudgetYear only, and the first hit wins. Returns null when there are no
            // positions. A position with a null BudgetYear throws here.
            if (Positions != null)
                return Positions.Where((x) =>
                    x.BudgetYear.Equals(other.BudgetYear)).FirstOrDefault();
            else
                return null;
        }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Order comes from hash codes, not from Code
            // or Name.
            if (obj.IsNull())
                return 1;
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
