/*
 * Converts between DateTime and a text timestamp ending in "Z", keeping the parsed DateTime in
 * Date and the text in Value. Parsing failures never escape a constructor; they leave Date at
 * DateTime.MinValue.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
{
    using System;

    public class XmlDateTime
    {
        public string Value { get; private set; }

        public DateTime Date { get; private set; }

        public XmlDateTime()
            : this(DateTime.MinValue)
        {
        }

        /// <summary>
        /// Value is set only on the last branch; the special year-one text and ten-character
        /// date-only input leave Value null. A null argument fails the Length check and lands in
        /// the catch, giving MinValue.
        /// </summary>
        public XmlDateTime(string xmlDateTimeString)
        {
            try
            {
                // This text is what the DateTime constructor below produces for year one, since
                // the year is not zero-padded.
                if (xmlDateTimeString == "1-01-01")
                {
                    Date = DateTime.MinValue;
                }
                else if (xmlDateTimeString.Length == 10)
                {
                    Date = System.Convert.ToDateTime(xmlDateTimeString);
                }
                else
                {
                    // A "+01:00" offset is rewritten as "Z" before parsing, so the text is read as
                    // UTC; Convert yields local time and ToUniversalTime turns it back to UTC.
                    Value = xmlDateTimeString.Replace("+01:00", "Z");
                    DateTime dt = System.Convert.ToDateTime(this.Value);
                    this.Date = dt.ToUniversalTime();
                }
            }
            catch
            {
                Date = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Month, day, hour, minute and second are padded to two digits, month 3 becomes "03" and
        /// hour 14 stays "14"; the year is written without padding. "Z" is appended whatever the
        /// input's Kind, and Date keeps the input unchanged.
        /// </summary>
        public XmlDateTime(DateTime dateTime)
        {
            try
            {
                DateTime dt = dateTime;

                Value = string.Format(
                    "{0}-{1}-{2}T{3}:{4}:{5}Z",
                    dt.Year,
                    dt.Month < 10 ? "0" + dt.Month.ToString() : dt.Month.ToString(),
                    dt.Day < 10 ? "0" + dt.Day.ToString() : dt.Day.ToString(),
                    dt.Hour < 10 ? "0" + dt.Hour.ToString() : dt.Hour.ToString(),
                    dt.Minute < 10 ? "0" + dt.Minute.ToString() : dt.Minute.ToString(),
                    dt.Second < 10 ? "0" + dt.Second.ToString() : dt.Second.ToString());
                Date = dt;
            }
            catch
            {
                Date = DateTime.MinValue;
            }
        }
    }
}
