using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Pozycja WPF Projektu
    /// </summary>
    public class WPFProject : IComparable
    {
        /// <summary>
        /// Kolejność pozycji
        /// </summary>
        [XmlElement("Kolejnosc")]
        public IntElement Order { get; set; }
        /// <summary>
        /// Nazwa celu
        /// </summary>
        [XmlElement("NazwaCel")]
        public StringElement TargetName { get; set; }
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
        /// Lista zadań
        /// </summary>
        [XmlElement("Zadania")]
        public WPFProjectTasks Tasks { get; set; }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Order comes from hash codes, not from the
            // Order element, so sort by Order explicitly when sequence matters.
            if (obj.IsNull())
                return 1;
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
