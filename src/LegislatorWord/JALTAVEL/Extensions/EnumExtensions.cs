/*
 * Turns an enum value into display text from its DescriptionAttribute, falling back to the member
 * name.
 */
using System;

namespace LegislatorWord.JALTAVEL.Extensions
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            try
            {
                return value.GetType().GetField(value.ToString())
               .GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)
               is System.ComponentModel.DescriptionAttribute[] attributes
               ? (attributes.Length > 0 ? attributes[0].Description : value.ToString())
               : value.ToString();
            }
            catch { }

            // Reached when reflection throws, e.g. for an undefined numeric value whose name "99"
            // matches no field, so GetField returns null.
            return string.Empty;
        }
    }
}
