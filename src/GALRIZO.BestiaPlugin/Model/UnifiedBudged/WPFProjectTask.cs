using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Pozycja WPF Projektu - Zadania
    /// </summary>
    public class WPFProjectTask : IComparable
    {
        /// <summary>
        /// GUID
        /// </summary>
        [XmlAttribute("ID")]
        public string Guid { get; set; }
        /// <summary>
        /// Nazwa
        /// </summary>
        [XmlAttribute("Nazwa")]
        public string Name { get; set; }
        /// <summary>
        /// Rozdział
        /// </summary>
        [XmlAttribute("Rozdzial")]
        public string Chapter { get; set; }
        /// <summary>
        /// Jednostka odpowiedzialna
        /// </summary>
        [XmlElement("JednostkaOdpowiedzialna")]
        public StringElementWithGuid Unit { get; set; }
        /// <summary>
        /// Rok od
        /// </summary>
        [XmlElement("RokOd")]
        public int YearFrom { get; set; }
        /// <summary>
        /// Rok do
        /// </summary>
        [XmlElement("RokDo")]
        public int YearTo { get; set; }
        /// <summary>
        /// Nakłady
        /// </summary>
        [XmlElement("Naklady")]
        public DecimalElement Use { get; set; }
        /// <summary>
        /// Limit zobowiązań
        /// </summary>
        [XmlElement("LimitZobowiazan")]
        public DecimalElement DebtLimit { get; set; }
        /// <summary>
        /// Prognozy
        /// </summary>
        [XmlElement("Limit")]
        public DecimalPositionWithYear[] Limit { get; set; }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Order comes from hash codes, not from the
            // ID, name or year range, so sorting gives no meaningful sequence.
            if (obj.IsNull())
                return 1;
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
