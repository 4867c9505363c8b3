/*
 * Formats DateTime values as fixed-pattern and Polish-worded strings, and answers quarter and
 * month questions about pairs of dates. Several formatters treat DateTime.MinValue and
 * DateTime.MaxValue as "no date" and return an empty string for them. Polish word forms come from
 * three sources: a temporary switch of the thread culture to pl-PL, the Month enum's description
 * and genitive helpers, or two hard-coded twelve-entry tables. The quarter helpers chain together:
 * QuarterOfDate tests a date against GetStartOfQuarter and GetEndOfQuarter for each quarter, and
 * DatesInQuarter and QuartersOfDates build on QuarterOfDate. Helpers that take a month or quarter
 * number return DateTime.MinValue or an empty string for numbers out of range, rather than
 * throwing.
 */
using Solmeren.Common.Enumerations;
using CommonShared;
using CommonShared.Extensions;
using System;
using System.Globalization;
using System.Threading;
using System.Xml.Linq;

namespace Solmeren.Common.Extensions
{
    public static class DateTimeExtensions
    {
        public static string ToShortDateStringPL(this DateTime date)
        {
            // Custom format with '-' separators in which MM and dd are zero-padded, so month 3 and
            // day 5 print as "-03-05".
            return string.Format("{0:yyyy-MM-dd}", date);
        }

        public static string ToShortDateTimeStringPL(this DateTime date)
        {
            // Hour is the 24-hour Hour property padded to two digits, and seconds are dropped:
            // hour 7 and minute 4 append " 07:04".
            return date.ToShortDateStringPL() + " " + date.Hour.ToString().PadLeft(2, '0') + ":" + date.Minute.ToString().PadLeft(2, '0');
        }

        public static string ToShortDateTimeStringPLOrEmpty(this DateTime date)
        {
            // MinValue and MaxValue act as "no date" markers and give an empty string instead of
            // the extreme calendar dates.
            if (date != DateTime.MinValue && date != DateTime.MaxValue)
            {
                return date.ToShortDateStringPL() + " " + date.Hour.ToString().PadLeft(2, '0') + ":" + date.Minute.ToString().PadLeft(2, '0');
            }
            return string.Empty;
        }

        public static string ToShortDateStringPLOrEmpty(this DateTime date)
        {
            if (date != DateTime.MinValue && date != DateTime.MaxValue)
            {
                // Builds the same year-month-day shape as ToShortDateStringPL by hand, padding
                // month and day to two digits while the year is printed as the plain integer.
                return string.Format("{0}-{1}-{2}", date.Year, date.Month.ToString().PadLeft(2, '0'), date.Day.ToString().PadLeft(2, '0'));
            }
            return string.Empty;
        }

        public static string GetDateName(this DateTime date)
        {
            // Goes through the yyyy-MM-dd text and the ToDateTime extension before naming the
            // date, then uses the prefix "dnia" and, via the two-argument overload, the postfix
            // "r.".
            return date.ToShortDateStringPL().ToDateTime().GetDateName("dnia");
        }

        public static string GetDateName(this DateTime date, string datePrefix)
        {
            return date.GetDateName(datePrefix, "r.");
        }

        public static string GetDateName(this DateTime date, string datePrefix, string datePostfiks)
        {
            // The thread culture is switched to pl-PL only while the genitive month name is read,
            // then put back so callers keep their own culture; the switch is skipped when the
            // culture names already match.
            CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
            CultureInfo plPlCulture = new CultureInfo("pl-Pl");
            if (plPlCulture.Name != originalCulture.Name)
            {
                Thread.CurrentThread.CurrentCulture = plPlCulture;
            }

            // MonthGenitiveNames is zero-based, so month 3 reads index 2.
            string monthName = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];

            if (plPlCulture.Name != originalCulture.Name)
            {
                Thread.CurrentThread.CurrentCulture = originalCulture;
            }

            // Day and year are unpadded; with prefix "dnia" and postfix "r.", day 5 of month 3
            // gives "dnia 5 marca <year> r.".
            return string.Format("{0} {1} {2} {3} {4}", datePrefix, date.Day, monthName, date.Year, datePostfiks);
        }

        public static string GetDateTimeName(this DateTime date, string datePrefix)
        {
            CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
            CultureInfo plPlCulture = new CultureInfo("pl-Pl");
            if (plPlCulture.Name != originalCulture.Name)
            {
                Thread.CurrentThread.CurrentCulture = plPlCulture;
            }

            string monthName = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];

            if (plPlCulture.Name != originalCulture.Name)
            {
                Thread.CurrentThread.CurrentCulture = originalCulture;
            }

            // Uses the same culture-switched month name as GetDateName, followed by a fixed "r."
            // and then "g." with the padded 24-hour time, so hour 9 and minute 5 end in "r.
            // g.09:05".
            return string.Format("{0} {1} {2} {3} r. g.{4}:{5}", datePrefix, date.Day, monthName, date.Year, date.Hour.ToString().PadLeft(2, '0'), date.Minute.ToString().PadLeft(2, '0'));
        }

        public static bool DatesInQuarter(DateTime dFrom, DateTime dTo, int quarter)
        {
            int dateFromQuarter = DateTimeExtensions.QuarterOfDate(dFrom);
            int dateToQuarter = DateTimeExtensions.QuarterOfDate(dTo);

            // Only quarter numbers are compared, not years: with dFrom in quarter 2 and dTo in
            // quarter 3, quarters 2 and 3 return true, and if dFrom falls in a later quarter than
            // dTo, no quarter qualifies.
            return quarter >= dateFromQuarter && quarter <= dateToQuarter;
        }

        public static int QuarterOfDate(DateTime dDate)
        {
            int year = dDate.Year;

            // Tries quarters 1 to 4 in order, against bounds built for the date's own year; each
            // end bound is midnight at the start of the quarter's last day, so whether a later
            // time that day matches depends on IsBetween.
            for (int i = 1; i <= 4; i++)
            {
                if (dDate.IsBetween(DateTimeExtensions.GetStartOfQuarter(i, year), DateTimeExtensions.GetEndOfQuarter(i, year)))
                {
                    return i;
                }
            }

            // 0 means no quarter range matched the date.
            return 0;
        }

        public static DateTime GetStartOfQuarter(int quarter, int year)
        {
            // Quarter numbers outside 1 to 4 yield DateTime.MinValue as a sentinel, but new
            // DateTime still throws for a year outside its supported range.
            switch (quarter)
            {
                case 1:
                    {
                        return new DateTime(year, 1, 1);
                    }
                case 2:
                    {
                        return new DateTime(year, 4, 1);
                    }
                case 3:
                    {
                        return new DateTime(year, 7, 1);
                    }
                case 4:
                    {
                        return new DateTime(year, 10, 1);
                    }
                default:
                    {
                        return DateTime.MinValue;
                    }
            }
        }

        public static DateTime GetEndOfQuarter(int quarter, int year)
        {
            // End bounds are the last calendar day of each quarter at midnight, not the last
            // instant of that day.
            switch (quarter)
            {
                case 1:
                    {
                        return new DateTime(year, 3, 31);
                    }
                case 2:
                    {
                        return new DateTime(year, 6, 30);
                    }
                case 3:
                    {
                        return new DateTime(year, 9, 30);
                    }
                case 4:
                    {
                        return new DateTime(year, 12, 31);
                    }
                default:
                    {
                        return DateTime.MinValue;
                    }
            }
        }

        public static bool DatesInMonth(DateTime dFrom, DateTime dTo, int month)
        {
            int dateFromMonth = dFrom.Month;
            int dateToMonth = dTo.Month;

            // Like DatesInQuarter, this compares only month numbers and ignores the years of both
            // dates.
            return month >= dateFromMonth && month <= dateToMonth;
        }

        public static DateTime GetStartOfMonth(int month, int year)
        {
            // Out-of-range months return DateTime.MinValue instead of letting the DateTime
            // constructor throw.
            if (month >= 1 && month <= 12)
            {
                return new DateTime(year, month, 1);
            }

            return DateTime.MinValue;
        }

        public static DateTime GetEndOfMonth(int month, int year)
        {
            // Months are grouped by length; February depends on IsLeapYear, and any other number
            // falls through to DateTime.MinValue.
            if (month == 1 || month == 3 || month == 5 || month == 7 || month == 8 || month == 10 || month == 12)
            {
                return new DateTime(year, month, 31);
            }

            if (month == 4 || month == 6 || month == 9 || month == 11)
            {
                return new DateTime(year, month, 30);
            }

            if (month == 2)
            {
                if (DateTimeExtensions.IsLeapYear(year))
                {
                    return new DateTime(year, 2, 29);
                }

                return new DateTime(year, 2, 28);
            }


            return DateTime.MinValue;
        }

        public static bool IsLeapYear(int year)
        {
            // && binds tighter than ||, so this reads as (divisible by 4 and not by 100) or
            // divisible by 400: 1900 is not a leap year and 2000 is.
            return year % 4 == 0 && year % 100 != 0 || year % 400 == 0;
        }

        public static string QuartersOfDates(DateTime dF, DateTime dT)
        {
            // Quarters print as Roman numerals via ArabicToRoman; equal quarters collapse to one
            // numeral, otherwise the result is "from - to".
            string fromQuart = IntExtensions.ArabicToRoman(QuarterOfDate(dF));
            string toQuart = IntExtensions.ArabicToRoman(QuarterOfDate(dT));

            if (fromQuart == toQuart)
            {
                return fromQuart;
            }
            else
            {
                return fromQuart + " - " + toQuart;
            }
        }

        public static string MonthsOfDates(DateTime dF, DateTime dT)
        {
            // Applies the same collapsing rule as QuartersOfDates to month numbers.
            string fromMonth = IntExtensions.ArabicToRoman(dF.Month);
            string toMonth = IntExtensions.ArabicToRoman(dT.Month);

            if (fromMonth == toMonth)
            {
                return fromMonth;
            }
            else
            {
                return fromMonth + " - " + toMonth;
            }
        }

        public static string GetPolishMonthGenitiveName(int month)
        {
            if (month >= 1 && month <= 12)
            {
                // Months outside 1 to 12 return an empty string before the cast to Month; the
                // genitive name comes from the Month enum and is lower-cased.
                return ((Month)month).GetGenitiveName().ToLower();
            }
            else
            {
                return "";
            }
        }

        public static DateTime SQLServerDateTime(DateTime date)
        {
            // Values below the SQL Server datetime lower bound are raised to that bound, while
            // later values, including DateTime.MaxValue, pass through unchanged.
            DateTime sqlMinDate = new DateTime(1753, 1, 1);
            if (date < sqlMinDate)
            {
                return sqlMinDate;
            }

            return date;
        }

        public static string PolishMonthsOfDates(DateTime dFrom, DateTime dTo)
        {
            // Uses the Month enum's description, lower-cased, and joins two different months with
            // " - "; DateTime.Month is always 1 to 12, so no range check precedes the cast.
            if (dFrom.Month != dTo.Month)
            {
                return ((Month)dFrom.Month).GetDescription().ToLower() + " - " + ((Month)dTo.Month).GetDescription().ToLower();
            }
            else
            {
                return ((Month)dFrom.Month).GetDescription().ToLower();
            }
        }

        public static string PolishMonthNameUpperFirst(int month)
        {
            // Hard-coded nominative names with a capital first letter, independent of the thread
            // culture; any value other than 1 to 12 gives an empty string.
            switch (month)
            {
                case 1:
                    {
                        return "Styczeń";
                    }
                case 2:
                    {
                        return "Luty";
                    }
                case 3:
                    {
                        return "Marzec";
                    }
                case 4:
                    {
                        return "Kwiecień";
                    }
                case 5:
                    {
                        return "Maj";
                    }
                case 6:
                    {
                        return "Czerwiec";
                    }
                case 7:
                    {
                        return "Lipiec";
                    }
                case 8:
                    {
                        return "Sierpień";
                    }
                case 9:
                    {
                        return "Wrzesień";
                    }
                case 10:
                    {
                        return "Październik";
                    }
                case 11:
                    {
                        return "Listopad";
                    }
                case 12:
                    {
                        return "Grudzień";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        public static string GenitivePolishMonthName(int month)
        {
            // Hard-coded lower-case genitive names, independent of the thread culture, with an
            // empty string outside 1 to 12.
            switch (month)
            {
                case 1:
                    {
                        return "stycznia";
                    }
                case 2:
                    {
                        return "lutego";
                    }
                case 3:
                    {
                        return "marca";
                    }
                case 4:
                    {
                        return "kwietnia";
                    }
                case 5:
                    {
                        return "maja";
                    }
                case 6:
                    {
                        return "czerwca";
                    }
                case 7:
                    {
                        return "lipca";
                    }
                case 8:
                    {
                        return "sierpnia";
                    }
                case 9:
                    {
                        return "września";
                    }
                case 10:
                    {
                        return "października";
                    }
                case 11:
                    {
                        return "listopada";
                    }
                case 12:
                    {
                        return "grudnia";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        public static bool IsCurrentDateWithoutCheckingTime(this DateTime date)
        {
            // Compares calendar parts against the local clock, ignoring the time of day and the
            // DateTimeKind of date.
            DateTime now = DateTime.Now;
            if (now.Year == date.Year && now.Month == date.Month && now.Day == date.Day)
            {
                return true;
            }
            return false;
        }

        public static string GetDayMonthYearDateWithCharBeetwenNumbers(this DateTime date, char charBetween)
        {
            // Format item {1} is reused for both separators; the day stays unpadded while the
            // month is padded, so day 5 of month 3 with '.' gives "5.03.<year>".
            return string.Format("{0}{1}{2}{1}{3}", date.Day, charBetween, date.Month.ToString().PadLeft(2, '0'), date.Year);
        }

        public static string ToShortDateString_ddmmyyyy(this DateTime date)
        {
            // Puts the day first, with dots and zero padding, so day 5 of month 3 gives
            // "05.03.<year>".
            return string.Format("{0:dd.MM.yyyy}", date);
        }

        public static string TotDateTimeString_hhmmss(this DateTime date)
        {
            // Follows the same MinValue/MaxValue rule as the OrEmpty formatters; otherwise prints
            // 24-hour time as two-digit hours, minutes and seconds.
            if (date != DateTime.MinValue && date != DateTime.MaxValue)
            {
                return string.Format("{0}:{1}:{2}", date.Hour.ToString().PadLeft(2, '0'), date.Minute.ToString().PadLeft(2, '0'), date.Second.ToString().PadLeft(2, '0'));
            }
            return "";
        }

        public static string ToStringFromNullable(this DateTime? dt, string format)
        {
            if (dt.HasValue)
            {
                return dt.Value.ToString(format);
            }
            else
            {
                // A missing value yields null rather than an empty string, so callers that
                // concatenate or compare the result must handle null.
                return null;
            }
        }
    }
}
