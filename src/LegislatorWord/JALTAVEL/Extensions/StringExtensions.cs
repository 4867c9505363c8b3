/*
 * Lenient string conversions: each parser swallows any failure and returns a default (0 or
 * DateTime.MinValue) instead of throwing, so bad input looks the same as a real zero.
 */
using System;
using System.Globalization;

namespace LegislatorWord.JALTAVEL.Extensions
{
    static class StringExtensions
    {
        public static string TryTrim(this string text)
        {
            if (!string.IsNullOrEmpty(text))
                return text.Trim();

            // Null and empty input both come back as string.Empty, so callers never receive null.
            return string.Empty;
        }

        public static bool IsEmpty(this string text)
        {
            return text == string.Empty;
        }

        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        public static bool IsNotNullOrEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }

        public static int ToInt(this string value)
        {
            try
            {
                // Convert.ToInt32 gives 0 for a null string; non-numeric or out-of-range text is
                // caught and also yields 0.
                return Convert.ToInt32(value);
            }
            catch
            {

            }

            return 0;
        }

        public static decimal ToDecimal(this string value)
        {
            try
            {
                // Commas become dots before invariant parsing, so "3,5" and "3.5" both give 3.5,
                // while "1,000.5" turns into "1.000.5", fails, and gives 0.
                return decimal.Parse(value.Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            catch
            {

            }

            return 0;
        }

        public static double ToDouble(this string value)
        {
            try
            {
                return double.Parse(value.Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            catch
            {
            }

            return 0;
        }

        public static DateTime ToDateTime(this string value)
        {
            try
            {
                return Convert.ToDateTime(value);
            }
            catch
            {
            }

            return DateTime.MinValue;
        }
    }
}
