using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Forma zapisu załącznika
    /// </summary>
    public class WPFProjectsAttachmentPosition : IComparable
    {
        /// <summary>
        /// Atrybut symbol
        /// </summary>
        [XmlAttribute("Symbol")]
        public string Symbol { get; set; }
        /// <summary>
        /// Nakłady
        /// </summary>
        [XmlElement("Naklady")]
        public DecimalElement[] Use { get; set; }
        /// <summary>
        /// Limit zobowiązań
        /// </summary>
        [XmlElement("LimitZobowiazan")]
        public DecimalElement[] DebtLimit { get; set; }
        /// <summary>
        /// Prognozy
        /// </summary>
        [XmlElement("Limit")]
        public DecimalPositionWithYear[] Limit { get; set; }
        /// <summary>
        /// Lista przedsięwzięć
        /// </summary>
        [XmlElement("Przedsiewziecia")]
        public WPFProjects Projects { get; set; }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Order comes from hash codes, not from
            // Symbol or any amounts.
            if (obj.IsNull())
                return 1;
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
