/*
 * Parses numeric text into a decimal using the current UI culture's currency format, so either a
 * dot or a comma works as the decimal separator.
 */
using System;
using System.Globalization;

namespace GALRIZO.BestiaPlugin.Utils
{
    public class CurrencyParser
    {
        public static decimal GetValueData(string positionValue)
        {
            if (string.IsNullOrEmpty(positionValue) == false)
                return decimal.Parse(positionValue.Replace('.', ',').Replace(",", CultureInfo.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator), NumberStyles.Currency, CultureInfo.CurrentUICulture);
            // Null or empty input returns zero instead of throwing.
            return decimal.Zero;
        }
    }
}
