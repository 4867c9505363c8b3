using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Forma zapisu załącznika WPF
    /// </summary>
    public class WpfAttachmentPosition : IComparable
    {
        /// <summary>
        /// Atrybut symbol
        /// </summary>
        [XmlAttribute("Symbol")]
        public string Symbol { get; set; }
        /// <summary>
        /// Wykonanie03
        /// </summary>
        [XmlElement("Wykonanie03")]
        public DecimalElement Execution03 { get; set; }
        /// <summary>
        /// Wykonanie02
        /// </summary>
        [XmlElement("Wykonanie02")]
        public DecimalElement Execution02 { get; set; }
        /// <summary>
        /// Plan3Kwartal01
        /// </summary>
        [XmlElement("Plan3Kwartal01")]
        public DecimalElement Plan2Quarter01 { get; set; }
        /// <summary>
        /// PrzewidywaneWykonanie01
        /// </summary>
        [XmlElement("PrzewidywaneWykonanie01")]
        public DecimalElement ExpectedExecution01 { get; set; }
        /// <summary>
        /// Prognozy
        /// </summary>
        [XmlElement("Prognoza")]
        public DecimalPositionWithYear[] Forecasts { get; set; }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Order comes from hash codes, not from
            // Symbol, so Symbol order is not preserved by sorting.
            if (obj.IsNull())
                return 1;
            // The result stays stable only while the object lives.
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
