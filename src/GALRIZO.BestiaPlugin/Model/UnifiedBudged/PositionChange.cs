/*
 * Describes one change to a position: ConstId and Id are attributes, while the value, the values
 * before and after, the kind and the task name and symbol are child elements. A missing element
 * stays null after reading and is left out when writing.
 */
using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    public class PositionChange : IComparable
    {
        [XmlAttribute("ConstId")]
        public string ConstId { get; set; }

        [XmlElement("Wartosc")]
        public CurrencyElement Value { get; set; }

        [XmlElement("WartoscPrzed")]
        public CurrencyElement ValueBefore { get; set; }

        [XmlElement("WartoscPo")]
        public CurrencyElement ValueAfter { get; set; }

        [XmlAttribute("Id")]
        public string Id { get; set; }

        [XmlElement("Rodzaj")]
        public KindElement Kind { get; set; }

        [XmlElement("NazwaZadania")]
        public StringElement TaskName { get; set; }

        [XmlElement("SymbolZadania")]
        public StringElement TaskSymbol { get; set; }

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
