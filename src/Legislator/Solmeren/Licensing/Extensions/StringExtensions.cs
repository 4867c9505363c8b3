namespace Solmeren.Licensing.Extensions
{
    /// <summary>
    /// The conversions of key element texts, handed on to the common helpers of namespace System: numbers, and
    /// dates written as yyMMdd (System.TypeExtensions.ToDate, whose DateTime overload writes them).
    /// </summary>
    public static class StringExtensions
    {
        public static long ToInt64(string value) => long.TryParse(value, out long result) ? result : 0L;

        public static int ToInt(string value) => System.StringExtensions.ToInt(value);

        public static System.DateTime ToDate(string value) => System.TypeExtensions.ToDate(value);
    }
}
