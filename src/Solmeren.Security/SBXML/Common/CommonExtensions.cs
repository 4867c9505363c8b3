/*
 * Small helpers: a formatter that writes a prefix, the day, the current culture's genitive month
 * name, the year and " r.", plus a forced garbage collection that swallows any error.
 */
using System;
using System.Globalization;

namespace Solmeren.Security.SBXML.Common
{
    internal static class CommonExtensions
    {
        public static string GetDateName(this string dateString, string datePrefix)
        {
            DateTime dateTime = Convert.ToDateTime(dateString);
            // MonthGenitiveNames is zero-based, so month 1 reads index 0.
            string monthName = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[dateTime.Month - 1];

            return $"{datePrefix} {dateTime.Day} {monthName} {dateTime.Year} r.";
        }

        public static void ClearMemory()
        {
            try
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch
            { }
        }
    }
}
