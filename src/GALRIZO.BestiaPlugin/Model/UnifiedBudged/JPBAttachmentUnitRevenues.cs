using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Jednostka JPB - Przychody
    /// </summary>
    public class JPBAttachmentUnitRevenues
    {
        /// <summary>
        /// Pozycje
        /// </summary>
        [XmlElement("Pozycja")]
        public JPBAttachmentUnitRevenuesPosition[] Positions { get; set; }
    }
}
