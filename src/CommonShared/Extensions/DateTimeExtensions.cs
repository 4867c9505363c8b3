/*
 * Converts between DateTime values and Polish genitive date text, formats DateTime as XML-style
 * text, and tests dates for emptiness markers and against optional ranges. The formatters and
 * FromDateName share the month tables at the bottom. GenitivePolishMonthName maps 1–12 to genitive
 * names, and GetNumberOfPolishMonthName maps nominative or genitive names back to 1–12. IsBetween2
 * adds special cases for DateTime.MinValue and MaxValue bounds on top of IsBetween, and IsNotEmpty
 * is the negation of IsEmpty.
 */
using System;
using System.Text.RegularExpressions;

namespace CommonShared.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Formatuje datę. Zwraca datę w postaci: d miesiąca rrrr
        /// </summary>
        /// <param name="dTime"></param>
        /// <returns></returns>
        public static string GenitivePolishDateName(this DateTime dTime)
        {
            // Day and year are written without padding and the month comes from
            // GenitivePolishMonthName, so day 5 of month 3 gives "5 marca" followed by the year.
            return dTime.Day.ToString() + " " + GenitivePolishMonthName(dTime.Month) + " " + dTime.Year.ToString();
        }

        /// <summary>
        /// Zwraca DateTime Name
        /// </summary>
        /// <param name="dTime"></param>
        /// <returns></returns>
        public static string GenitivePolishDateTimeName(this DateTime dTime)
        {
            // Same text as GenitivePolishDateName, with hour and minute appended after a space as
            // plain integers joined by a colon.
            return dTime.Day.ToString() + " " + GenitivePolishMonthName(dTime.Month) + " " + dTime.Year.ToString() + " " + dTime.Hour.ToString() + ":" + dTime.Minute.ToString();
        }
        /// <summary>
        /// konwegruje do stringa dateTime formatu xml
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="useUniversalTime"></param>
        /// <returns></returns>
        public static string ToXmlDateTimeString(this DateTime dateTime, bool useUniversalTime = false)
        {
            try
            {
                // With useUniversalTime the value is first converted with ToUniversalTime and the
                // text ends in Z; otherwise no zone suffix is written.
                if (useUniversalTime == true)
                {
                    dateTime = dateTime.ToUniversalTime();
                    // Month, day, hour, minute and second are padded to two digits by hand, in
                    // yyyy-MM-ddTHH:mm:ss order, so month 3 and second 7 appear as 03 and 07.
                    return string.Format("{0}-{1}-{2}T{3}:{4}:{5}Z", dateTime.Year, dateTime.Month < 10 ? "0" + dateTime.Month.ToString() : dateTime.Month.ToString(), dateTime.Day < 10 ? "0" + dateTime.Day.ToString() : dateTime.Day.ToString(), dateTime.Hour < 10 ? "0" + dateTime.Hour.ToString() : dateTime.Hour.ToString(), dateTime.Minute < 10 ? "0" + dateTime.Minute.ToString() : dateTime.Minute.ToString(), dateTime.Second < 10 ? "0" + dateTime.Second.ToString() : dateTime.Second.ToString());
                }
                else
                {
                    return string.Format("{0}-{1}-{2}T{3}:{4}:{5}", dateTime.Year, dateTime.Month < 10 ? "0" + dateTime.Month.ToString() : dateTime.Month.ToString(), dateTime.Day < 10 ? "0" + dateTime.Day.ToString() : dateTime.Day.ToString(), dateTime.Hour < 10 ? "0" + dateTime.Hour.ToString() : dateTime.Hour.ToString(), dateTime.Minute < 10 ? "0" + dateTime.Minute.ToString() : dateTime.Minute.ToString(), dateTime.Second < 10 ? "0" + dateTime.Second.ToString() : dateTime.Second.ToString());
                }
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// konwegruje do stringa dateTime formatu xml
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string ToXmlDateTimeString(this DateTime? dateTime)
        {
            try
            {
                // When IsNull reports no value the result is an empty string; otherwise the value
                // goes through the non-UTC overload, so no Z is appended.
                if (dateTime.IsNull())
                {
                    return string.Empty;
                }
                else
                {
                    return ToXmlDateTimeString(dateTime.Value, false);
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        public static DateTime FromDateName(this string dateName)
        {
            // The pattern finds the first day, genitive month name and four-digit year anywhere in
            // the text. Only genitive forms match, and IgnoreCase also lets "Marca" through, which
            // is why the month is lowercased before the lookup.
            Regex polishDateRegex = new Regex(@"(?<day>[0-9]{1,2})\s+(?<month>(stycznia|lutego|marca|kwietnia|maja|czerwca|lipca|sierpnia|września|października|listopada|grudnia))\s+(?<year>[0-9]{4})", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            Match m = polishDateRegex.Match(dateName);
            if (m.Success)
            {
                // DateTime's constructor throws for an impossible day, such as 31 with lutego, and
                // that exception is not caught here.
                return new DateTime(m.Groups["year"].Value.ToInt(), GetNumberOfPolishMonthName(m.Groups["month"].Value.ToLower()), m.Groups["day"].Value.ToInt());
            }
            // Text with no match becomes DateTime.MinValue, which IsEmpty treats as empty.
            return DateTime.MinValue;
        }
        #region Private methods

        private static string GenitivePolishMonthName(int month)
        {
            // Both callers pass DateTime.Month, which is always 1–12, so they never reach the
            // default empty string.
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

        public static int GetNumberOfPolishMonthName(string monthName)
        {
            // Matching is case-sensitive and expects lowercase. The nominative forms are reached
            // only through direct calls, because FromDateName's pattern accepts genitives only.
            // Any other text returns 0.
            switch (monthName)
            {
                case "styczeń":
                case "stycznia":
                    return 1;
                case "luty":
                case "lutego":
                    return 2;
                case "marzec":
                case "marca":
                    return 3;
                case "kwiecień":
                case "kwietnia":
                    return 4;
                case "maj":
                case "maja":
                    return 5;
                case "czerwiec":
                case "czerwca":
                    return 6;
                case "lipiec":
                case "lipca":
                    return 7;
                case "sierpień":
                case "sierpnia":
                    return 8;
                case "wrzesień":
                case "września":
                    return 9;
                case "październik":
                case "października":
                    return 10;
                case "listopad":
                case "listopada":
                    return 11;
                case "grudzień":
                case "grudnia":
                    return 12;
                default:
                    return 0;

            }
        }

        /// <summary>
        /// Sprawdza czy data jest pusta
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsEmpty(this DateTime date)
        {
            bool empty = false;
            try
            {

                // DateTime.MinValue is compared first without parsing, and the string markers are
                // converted with ToDateTime on each call. If a conversion throws, the catch leaves
                // the result false.
                if (date == DateTime.MinValue || date == "1900-01-01".ToDateTime() || date == "0000-01-01".ToDateTime() || date == "0001-01-01".ToDateTime())
                {
                    empty = true;
                }
            }
            catch
            {

            }
            return empty;

        }

        public static bool IsNotEmpty(this DateTime date)
        {
            return !date.IsEmpty();
        }

        /// <summary>
        /// Sprawdza czy data jest zawarta w tym przedziale 
        /// </summary>
        /// <param name="now"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public static bool IsBetween(this DateTime now, DateTime? from, DateTime? to)
        {
            // Null and DateTime.MinValue both mean an open bound, and both ends are inclusive.
            // With from set and to null, only from <= now is checked; with both bounds open the
            // result is false.
            if (from != null && from != DateTime.MinValue && to != null && to != DateTime.MinValue)
            {
                return to >= now && from <= now;
            }
            if (from != null && from != DateTime.MinValue)
            {
                return from <= now;
            }
            if (to != null && to != DateTime.MinValue)
            {
                return to >= now;
            }
            return false;
        }

        /// <summary>
        /// Sprawdza dodatkowo czy jesli data from lub to jest inactive
        /// </summary>
        /// <param name="now"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public static bool IsBetween2(this DateTime now, DateTime? from, DateTime? to)
        {
            // Unlike IsBetween, a fully open range counts as inside: both null, or from equal to
            // MinValue with to equal to MinValue or MaxValue, return true. Mixed cases still fall
            // through, so from null with to equal to MinValue reaches IsBetween and returns false.
            if (from == null && to == null)
            {
                return true;
            }
            if (from != null && from == DateTime.MinValue && to != null && (to == DateTime.MinValue || to == DateTime.MaxValue))
            {
                return true;
            }
            // A MinValue start with a real end tests only the upper bound, inclusively; to equal
            // to now returns true.
            if (from != null && from == DateTime.MinValue && to != null && to != DateTime.MinValue)
            {
                return to >= now;
            }
            return now.IsBetween(from, to);
        }
        #endregion Private methods
    }




}
