/*
 * Builds DateTime values from Polish date text, given either as separate day, month and year
 * strings or as one string. The single-string GetDate first tries an OLE Automation day number and
 * otherwise splits the text with DATE_PATTERN, widening two-digit years in GetCorrectYear. Month
 * text is resolved against the Month enum: the three-string GetDate accepts only genitive names,
 * while GetMonth, used by the other two methods, also accepts descriptions and month numbers.
 */
using System;
using System.Text.RegularExpressions;
using Solmeren.Common.Enumerations;
using CommonShared;
using CommonShared.Extensions;

namespace Solmeren.Domain.LegalActs.Parsers
{
    public class DateParser : IDateParser
    {
        /// <summary>
        /// Group 1 is the leading word (day), group 2 the next word (month) and group 3 one to four
        /// digits (year), with any non-word characters between them; '19 listopad 2015' gives '19',
        /// 'listopad' and '2015'.
        /// </summary>
        private const string DATE_PATTERN = @"(\w*)\W{0,}(\w*)\W{0,}(\d{1,4})";

        public DateTime? GetDate(string day, string month, string year)
        {
            var dayValue = day.ToInt();
            var yearValue = year.ToInt();
            Month? monthValue = null;
            foreach (Month item in Enum.GetValues(typeof(Month)))
            {
                if ((!string.IsNullOrEmpty(month)) && (item.GetGenitiveName().ToLower() == month.ToLower()))
                {
                    monthValue = item;
                    break;
                }
            }

            // An invalid day such as 31 for a 30-day month gives null.
            if (dayValue > 0 && monthValue.HasValue && yearValue > 0 &&
                dayValue <= DateTime.DaysInMonth(yearValue, monthValue.ToInt()))
                return new DateTime(yearValue, monthValue.ToInt(), dayValue);
            return null;
        }

        /// <summary>
        /// Same checks as the three-string GetDate, but the month goes through GetMonth, so a
        /// description or a month number such as '11' is accepted too.
        /// </summary>
        public DateTime? GetDateFor(string day, string month, string year)
        {
            var dayValue = day.ToInt();
            var yearValue = year.ToInt();
            var monthValue = GetMonth(month);

            if (dayValue > 0 && monthValue.HasValue && yearValue > 0 &&
                dayValue <= DateTime.DaysInMonth(yearValue, monthValue.ToInt()))
                return new DateTime(yearValue, monthValue.ToInt(), dayValue);
            return null;
        }

        /// <summary>Zwraca datę na podstawie liczby dni lub tekstu, np. '19 listopad 2015'.</summary>
        /// <returns>string</returns>
        public DateTime? GetDate(string date)
        {
            DateTime? result;
            try
            {
                // A value that parses as an integer is taken as an OLE Automation day number; -1
                // from FastToInteger means not numeric.
                var dateAsNumber = date.FastToInteger();
                if ( dateAsNumber != -1)
                {
                    // For example "42327" becomes 19 November 2015, counting days from 30 December
                    // 1899.
                    result = DateTime.FromOADate(dateAsNumber.ToDouble());
                }
                else
                {

                    int  dayValue, yearValue;
                    string month;

                    SeparateDate(date, out dayValue, out yearValue, out month);

                    var monthValue = GetMonth(month);

                    // There is no DaysInMonth check here; a day past the month's end makes the
                    // constructor throw, and the catch below turns that into null.
                    if (dayValue > 0 && monthValue.HasValue && yearValue > 0)
                        result = new DateTime(yearValue, monthValue.ToInt(), dayValue);
                    else
                        result = null;
                }
            }
            catch
            {
                result = null;
            }

            return result;
        }

        private void SeparateDate(string date, out int dayValue, out int yearValue, out string month)
        {
            Match match = Regex.Match(date, DATE_PATTERN);
            dayValue = match.Groups[1].Value.ToInt();
            yearValue = GetCorrectYear(match);
            month = match.Groups[2].Value;
        }

        /// <summary>
        /// Two-digit years 1 to 90 become 20xx and 91 to 99 become 19xx, so '15' gives 2015 and
        /// '95' gives 1995; '00' is tested as text and gives 2000, and other values pass unchanged.
        /// </summary>
        private int GetCorrectYear(Match match)
        {
            var yearValue = match.Groups[3].Value.ToInt();
            if (yearValue > 0 && yearValue <= 99)
            {
                if (yearValue > 90)
                {
                    yearValue = yearValue + 1900;
                }
                else
                {
                    yearValue = yearValue + 2000;
                }
            }
            else
            {
                if (match.Groups[3].Value == "00")
                {
                    yearValue = 2000;
                }
            }
            return yearValue;
        }

        /// <summary>
        /// Compares case-insensitively with each Month member's genitive name and description, and
        /// compares month.ToInt() with the member's number; the first member in enum order that
        /// matches wins, and null or empty text gives null.
        /// </summary>
        private Month? GetMonth(string month)
        {
            Month? monthValue = null;
            foreach (Month item in Enum.GetValues(typeof(Month)))
            {
                if (!string.IsNullOrEmpty(month))
                {
                    if ((item.GetGenitiveName().ToLower() == month.ToLower()) ||
                        (item.GetDescription().ToLower() == month.ToLower()) ||
                        (item.ToInt() == month.ToInt()))
                    {
                        monthValue = item;
                        break;
                    }
                }
            }
            return monthValue;
        }
    }
}
