/*
 * Converts any object to a DateTime and returns MinValue instead of throwing when the conversion
 * fails.
 */
using System;

namespace System
{
    static class ObjectExtensions
    {
        public static DateTime ToDateTime(this Object o)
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
    }
}
