/*
 * Converts between DateTime and an ISO-like text form ending in Z, keeping both the parsed Date
 * and, when one is kept, the text Value. Text that cannot be parsed falls back to
 * DateTime.MinValue.
 */
using System;

namespace LegislatorWord.Common.Xml
{
    public class XmlDateTime
    {
        public string Value { get; private set; }
        public DateTime Date { get; private set; }

        public XmlDateTime() : this(DateTime.MinValue) { }
        public XmlDateTime(string xmlDateTimeString)
        {
            try
            {
                // Date-only text of ten characters is parsed with the current culture and leaves
                // Value null. Other text has any "+01:00" replaced with Z before parsing, is
                // converted to UTC and kept in Value. Null or unparseable input leaves Date at
                // MinValue.
                if (xmlDateTimeString == "1-01-01")
                    Date = DateTime.MinValue;
                else if (xmlDateTimeString.Length == 10)
                    Date = Convert.ToDateTime(xmlDateTimeString);
                else
                {
                    Value = xmlDateTimeString.Replace("+01:00", "Z");
                    DateTime d = Convert.ToDateTime(Value);
                    Date = d.ToUniversalTime();
                }
            }
            catch (Exception e)
            {
                Date = DateTime.MinValue;
            }
        }

        public XmlDateTime(DateTime dateTime)
        {
            try
            {
                DateTime d = dateTime;
                // Every part except the year is zero-padded to two digits, so 7:05:09 gives
                // T07:05:09, and year 1 gives 1-01-01T00:00:00Z. Z is appended whatever the Kind,
                // milliseconds are dropped, and Date keeps the input unchanged.
                Value = String.Format("{0}-{1}-{2}T{3}:{4}:{5}Z", new object[] { 
                        d.Year, 
                        (d.Month < 10) ? "0" + d.Month.ToString() : d.Month.ToString(),
                        (d.Day < 10) ? "0" + d.Day.ToString() : d.Day.ToString(),
                        (d.Hour < 10) ? "0" + d.Hour.ToString() : d.Hour.ToString(),
                        (d.Minute < 10) ? "0" + d.Minute.ToString() : d.Minute.ToString(),
                        (d.Second < 10) ? "0" + d.Second.ToString() : d.Second.ToString() 
                    }
                                  );
                Date = d;
            }
            catch (Exception e)
            {
                Date = DateTime.MinValue;
            }
        }
    }
}
