using System;
using System.Globalization;
using System.Threading;

namespace System
{
    public static class DateTimeExtensions
    {
        public static string ToShortDateStringPL(this DateTime date)
        {
            // The dashes are literal in a custom format, so the result is always like 2012-12-12
            // whatever the culture.
            return $"{date:yyyy-MM-dd}";
        }

        /// <summary>
        /// Zwraca zapis daty w postaci: yyyy-mm-dd jako: {dzień} {miesiąc nazwa} {rok}
        /// np: 2012-12-12  to => <b>12</b> <b>grudnia</b> <b>2012 r.</b>
        /// </summary>
        public static string GetDateName(this DateTime date)
        {
            // Uses "dnia" as the default prefix, e.g. "dnia 12 grudnia 2012 r.".
            return GetDateName(date.ToShortDateStringPL().ToDateTime(), "dnia");
        }

        /// <summary>
        /// Zwraca zapis daty w postaci: yyyy-mm-dd jako: {dzień} {miesiąc nazwa} {rok}
        /// np: 2012-12-12  to => <b>12</b> <b>grudnia</b> <b>2012 r.</b>
        /// </summary>
        public static string GetDateName(this DateTime date, string datePrefix)
        {
            return GetDateName(date, datePrefix, "r.");
        }

        /// <summary>
        /// Zwraca zapis daty w postaci: yyyy-mm-dd jako: {dzień} {miesiąc nazwa} {rok}
        /// np: 2012-12-12  to => <b>12</b> <b>grudnia</b> <b>2012 r.</b>
        /// </summary>
        public static string GetDateName(this DateTime date, string datePrefix, string datePostfiks)
        {
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            // The thread culture is switched to Polish only long enough to read the genitive month
            // names, then switched back. It is restored only if it was changed.
            CultureInfo polishCulture = new CultureInfo("pl-Pl");
            if (polishCulture.Name != currentCulture.Name)
                Thread.CurrentThread.CurrentCulture = polishCulture;
            // MonthGenitiveNames is zero-based, so December (12) reads index 11, "grudnia".
            string month = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];
            if (polishCulture.Name != currentCulture.Name)
                Thread.CurrentThread.CurrentCulture = currentCulture;
            return
                $"{datePrefix} {date.Day} {month} {date.Year} {datePostfiks}";
        }
    }
}
