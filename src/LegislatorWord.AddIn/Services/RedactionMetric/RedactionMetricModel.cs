/*
 * Holds act details read from the redaction settings and builds the metric header text. The act
 * type with an optional number comes first, then the legislative body in the genitive, then a date
 * line.
 */
using System;
using System.Text;

namespace LegislatorWord.AddIn.Services.RedactionMetric
{
    public class RedactionMetricModel
    {
        /// <summary>
        /// Word uses a carriage return as its paragraph mark, so each one starts a new paragraph in
        /// the inserted text.
        /// </summary>
        private const string breakParagraphSing = "\r";

        public string ActNumber { get; set; }
        public string LegislativeBodyGenetive { get; set; }
        public string ActDate { get; set; }

        /// <summary>
        /// Null or empty gives an empty string. A parsable date is rendered with the current
        /// culture's long date pattern. Unparsable text is returned unchanged.
        /// </summary>
        public string GetDateWithFormatText()
        {
            if (string.IsNullOrEmpty(ActDate))
                return string.Empty;

            DateTime dateResult;
            if (DateTime.TryParse(this.ActDate, out dateResult))
            {
                string dateWithLongFormat = dateResult.ToLongDateString();

                return dateWithLongFormat;
            }

            return this.ActDate;
        }

        public string LegislativeBodyNominative { get; set; }
        public string ActType { get; set; }
        public string GenerateJustification { get; set; }

        /// <summary>
        /// Example: ActType "wyrok", ActNumber "12", body "Sądu", date "X" gives "WYROK NR
        /// 12\rSądu\rz dnia X r.".
        /// </summary>
        public string GetMetricText()
        {
            StringBuilder metricTextBuilder = new StringBuilder();
            metricTextBuilder.Append(GetActType());

            if (!string.IsNullOrEmpty(ActNumber))
                metricTextBuilder.AppendFormat(" NR {0}", ActNumber);

            // Both breaks are always appended, even when the body name is null, which appends
            // nothing.
            metricTextBuilder.Append(breakParagraphSing);

            metricTextBuilder.Append(LegislativeBodyGenetive);
            metricTextBuilder.Append(breakParagraphSing);

            if (!string.IsNullOrEmpty(ActDate))
                metricTextBuilder.AppendFormat("z dnia {0} r.", GetDateWithFormatText());

            return metricTextBuilder.ToString();
        }

        /// <summary>
        /// ActType must be non-null, since ToUpper is called on it. The underscore form maps to the
        /// spaced Polish name with its diacritic. Any other value is returned uppercased.
        /// </summary>
        public string GetActType()
        {
            if (ActType.ToUpper() == "ROZSTRZYGNIECIE_NADZORCZE")
                return "ROZSTRZYGNIĘCIE NADZORCZE";
            if (ActType.ToUpper() == "WYROK")
                return "WYROK";

            return ActType.ToUpper();
        }
    }
}
