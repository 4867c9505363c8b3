using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CommonShared.Extensions
{
    /// <summary>
    /// Reads the dates that the recognition finds in legal texts.
    /// </summary>
    public static class DateStringExtensions
    {
        private static readonly string[] RomanMonths = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI", "XII" };

        /// <summary>
        /// Empty input returns defaultDate, or null when there is none. A date in words ("8 marca
        /// 1990 r."), with a Roman month ("5.IV.2019") or in digits ("08.03.1990", "1990-03-08") is
        /// read; a text that holds no such date gives DateTime.MinValue.
        /// </summary>
        public static DateTime? GetDateByString(this string dateString, DateTime? defaultDate = null)
        {
            if (string.IsNullOrWhiteSpace(dateString))
            {
                return defaultDate;
            }

            var date = dateString.FromDateName();
            if (date != DateTime.MinValue)
            {
                return date;
            }

            var match = Regex.Match(dateString, @"(?<day>\d{1,2})\s*[\.\-/\s]\s*(?<month>\d{1,2}|[IVX]{1,4})\s*[\.\-/\s]\s*(?<year>\d{4})", RegexOptions.IgnoreCase);
            if (match.Success && TryCreate(match.Groups["year"].Value, match.Groups["month"].Value, match.Groups["day"].Value, out date))
            {
                return date;
            }

            match = Regex.Match(dateString, @"(?<year>\d{4})\s*[\.\-/]\s*(?<month>\d{1,2})\s*[\.\-/]\s*(?<day>\d{1,2})");
            if (match.Success && TryCreate(match.Groups["year"].Value, match.Groups["month"].Value, match.Groups["day"].Value, out date))
            {
                return date;
            }

            if (DateTime.TryParse(dateString, CultureInfo.GetCultureInfo("pl-PL"), DateTimeStyles.None, out date))
            {
                return date;
            }

            return DateTime.MinValue;
        }

        private static bool TryCreate(string yearText, string monthText, string dayText, out DateTime date)
        {
            date = DateTime.MinValue;
            int month;
            if (!int.TryParse(monthText, out month))
            {
                month = Array.IndexOf(RomanMonths, monthText.ToUpper()) + 1;
            }

            int year = int.Parse(yearText);
            int day = int.Parse(dayText);
            if (month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month))
            {
                return false;
            }

            date = new DateTime(year, month, day);
            return true;
        }
    }
}
