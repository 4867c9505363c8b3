/*
 * Null checks and forgiving conversions for any object; a failed conversion falls back to 0,
 * DateTime.MinValue or false rather than throwing.
 */
using System;

namespace LegislatorWord.JALTAVEL.Extensions
{
    static class TypeExtensions
    {
        public static bool IsNull(this object o)
        {
            return o == null;
        }

        public static bool IsNotNull(this object o)
        {
            return o != null;
        }

        public static int ToInt(this object o)
        {
            try
            {
                // A boxed double is rounded to the nearest even integer, so 2.5 gives 2.
                return Convert.ToInt32(o);
            }
            catch
            {
                return 0;
            }
        }

        public static DateTime ToDateTime(this object o)
        {
            try
            {
                return Convert.ToDateTime(o);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        public static bool ToBool(this object o)
        {
            try
            {
                // Compares lowercased text, so "True", "1" and "TAK" give true; anything else,
                // including a null object whose ToString throws, gives false.
                string newO = o.ToString().ToLower();
                return newO == "true" || newO == "1" || newO == "tak" ;
            }
            catch
            {
                return false;
            }
        }
    }
}
