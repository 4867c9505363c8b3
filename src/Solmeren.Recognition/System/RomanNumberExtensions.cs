namespace System
{
    /// <summary>
    /// Roman numerals as they stand in unit marks, e.g. "rozdział IV".
    /// </summary>
    public static class RomanNumberExtensions
    {
        /// <summary>
        /// "xiv" or "XIV" gives "14". Text that is not a Roman numeral gives "0".
        /// </summary>
        public static string RomanToArabicString(this string roman)
        {
            if (string.IsNullOrWhiteSpace(roman))
            {
                return "0";
            }

            int result = 0;
            int previous = 0;
            var text = roman.Trim().ToUpperInvariant();
            for (int i = text.Length - 1; i >= 0; i--)
            {
                int value = "IVXLCDM".IndexOf(text[i]) < 0 ? 0 : new[] { 1, 5, 10, 50, 100, 500, 1000 }["IVXLCDM".IndexOf(text[i])];
                if (value == 0)
                {
                    return "0";
                }

                result += value < previous ? -value : value;
                previous = Math.Max(previous, value);
            }

            return result.ToString();
        }
    }
}
