/*
 * Collects position changes from repeated Zmiana elements and carries the last ConstId and the
 * final values as attributes. The decimal attributes are value types, so they are always written,
 * as 0 when unset, and a missing attribute reads as 0.
 */
using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    public class PositionChanges : IComparable
    {
        [XmlElement("Zmiana")]
        public PositionChange[] Positions { get; set; }

        [XmlAttribute("ConstId")]
        public string LastConstId { get; set; }

        [XmlAttribute("Wartosc")]
        public decimal FinalValue { get; set; }

        [XmlAttribute("WartoscPrzed")]
        public decimal FinalValueBefore { get; set; }

        [XmlAttribute("WartoscPo")]
        public decimal FinalValueAfter { get; set; }

        #region IComparable
        public int CompareTo(object obj)
        {
            if (__Extensions.IsNull(obj))
                return 1;
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }
}
