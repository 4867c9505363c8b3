/*
 * Pairs an XML date string (Value) with its parsed DateTime (Date). One constructor parses text
 * and another formats a DateTime. Neither constructor lets a failure escape, and on failure Date
 * becomes DateTime.MinValue.
 */
using System;
using CommonShared.Extensions;

namespace Solmeren.Common.LegalActXml {
    public class XmlDateTime {
        public string Value { get; private set; }
        public DateTime Date { get; private set; }

        public XmlDateTime()
            : this(DateTime.MinValue) {
        }

        public XmlDateTime(string xmlDateTimeString) {
            try {
                // The literal "1-01-01" maps straight to MinValue without parsing. In this branch
                // and in the plain-parse branch, Value is never set.
                if (xmlDateTimeString == "1-01-01") {
                    Date = DateTime.MinValue;
                }
                else if (xmlDateTimeString.ContainsInTable(false, "+01:00", "Z")) {
                    // "+01:00" is rewritten to "Z" before parsing, so "T10:00:00+01:00" is read as
                    // 10:00 UTC. Convert.ToDateTime returns local time, and ToUniversalTime brings
                    // it back to UTC.
                    Value = xmlDateTimeString.Replace("+01:00", "Z");

                    var utcTime = Convert.ToDateTime(Value);
                    Date = utcTime.ToUniversalTime();
                }
                else {
                    Date = Convert.ToDateTime(xmlDateTimeString);
                }
            }
            catch {
                Date = DateTime.MinValue;
            }
        }

        public XmlDateTime(DateTime dateTime, bool useUniversalTime = false) {
            try {
                var localTime = dateTime;
                // Value comes from the ToXmlDateTimeString extension, while Date keeps the input
                // unchanged whatever useUniversalTime is.
                Value = localTime.ToXmlDateTimeString(useUniversalTime);
                Date = localTime;
            }
            catch {
                Date = DateTime.MinValue;
            }
        }
    }
}
