using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Jednostka JPB - Koszty
    /// </summary>
    public class JPBAttachmentUnitCosts
    {
        /// <summary>
        /// Pozycje
        /// </summary>
        [XmlElement("Pozycja")]
        public JPBAttachmentUnitRevenuesPosition[] Positions { get; set; }
    }
}
