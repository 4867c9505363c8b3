/*
 * Pairs a DateTime with its XML text form. Values are read from a string or built from a DateTime.
 * Any parse failure, including null input, leaves Date as DateTime.MinValue.
 */
using System;

namespace Legislator.Common.Types
{
    public class XmlDateTime
    {
        public string Value { get; private set; }

        public DateTime Date { get; private set; }

        /// <summary>
        /// Yields Date = MinValue and Value "1-01-01T00:00:00Z", because the year is not
        /// zero-padded.
        /// </summary>
        public XmlDateTime() : this(DateTime.MinValue)
        {
        }

        public XmlDateTime(string xmlDateTimeString)
        {
            try
            {
                if (xmlDateTimeString == "1-01-01")
                {
                    Date = DateTime.MinValue;
                }
                else if (xmlDateTimeString.Length == 10)
                {
                    // Ten-character strings are read as plain dates in the current culture, and
                    // Value stays null.
                    Date = Convert.ToDateTime(xmlDateTimeString);
                }
                else
                {
                    // The +01:00 offset becomes Z, so the clock time is kept as UTC.
                    // "T10:00:00+01:00" parses to local time, and ToUniversalTime turns it back
                    // into 10:00 UTC.
                    this.Value = xmlDateTimeString.Replace("+01:00", "Z");
                    DateTime date = Convert.ToDateTime(Value);
                    Date = date.ToUniversalTime();
                }
            }
            catch
            {
                this.Date = DateTime.MinValue;
            }
        }

        public XmlDateTime(DateTime dateTime)
        {
            try
            {
                DateTime dt = dateTime;
                // Writes the year, then two-digit month, day, hour, minute and second in
                // yyyy-MM-ddTHH:mm:ssZ shape. Fractions of a second are dropped, and Z is appended
                // whatever dateTime.Kind is.
                this.Value = $"{dt.Year}-{((dt.Month < 10) ? "0" + dt.Month.ToString() : dt.Month.ToString())}-{((dt.Day < 10) ? "0" + dt.Day.ToString() : dt.Day.ToString())}T{((dt.Hour < 10) ? "0" + dt.Hour.ToString() : dt.Hour.ToString())}:{((dt.Minute < 10) ? "0" + dt.Minute.ToString() : dt.Minute.ToString())}:{((dt.Second < 10) ? "0" + dt.Second.ToString() : dt.Second.ToString())}Z";
                Date = dt;
            }
            catch
            {
                Date = DateTime.MinValue;
            }
        }
    }
}
