/*
 * Holds string-valued WPF figures, a year-tagged forecast value and the position list of the
 * ventures attachment.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using GALRIZO.BestiaPlugin.ReportsWPF.Models.PositionModel;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public class PositionWpfValue
    {
        public PositionWpfValue()
        { }
        public PositionWpfValue(string value) : this()
        {
            Value = value;
        }

        public string Value { get; set; }
        /// <summary>
        /// Parsed from Value by the ToDecimal extension on every read and never cached, so
        /// assigning a new Value changes the result at once.
        /// </summary>
        public decimal DecimalValue { get { return Value.ToDecimal(); } }
    }

    public class Forecast : PositionWpfValue
    {
        public int Rok { get; set; }
    }

    public class VenturesAttachmentModel
    {
        public string Description { get; set; } = string.Empty;

        public List<PositionProj> Positions { get; set; }
        public VenturesAttachmentModel()
        {
            Positions = new List<PositionProj>();
        }
    }
}
