using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Stan środków obrotowych
    /// </summary>
    public class ConditionOfFunds : IComparable
    {
        /// <summary>
        /// Pozycje
        /// </summary>
        [XmlElement("Pozycja")]
        public ConditionOfFundsPosition[] Positions { get; set; }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Otherwise order comes from hash codes, so
            // it is arbitrary but consistent within a run.
            if (obj.IsNull())
                return 1;
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
