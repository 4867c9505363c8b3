using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Pozycja z rozbiciami inflacji - dochodu
    /// </summary>
    public class PositionWithDivisions : Position
    {
        /// <summary>
        /// Rozbicie
        /// </summary>
        [XmlElement("Rozbicie")]
        public PositionDivision[] Divisions { get; set; }
    }
}
