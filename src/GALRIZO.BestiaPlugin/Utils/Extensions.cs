/*
 * Collects general extension helpers: marshalling calls onto the thread that owns an
 * ISynchronizeInvoke object, reading attributes placed on enum members, making GUID strings, UTF-8
 * encoding and joining strings. The attribute readers share one pattern. Each looks up the field
 * named by value.ToString() and takes the first attribute of the wanted type. With no attribute it
 * falls back to the member name, and if anything throws it returns an empty string (or 0).
 * GetEnumByCategory builds on GetCategory to go from text back to an enum value.
 */
using GALRIZO.BestiaPlugin.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace GALRIZO.BestiaPlugin.Utils
{
    public static class Extensions
    {
        private const string SPECIFIED_TYPE_IS_NOT_AN_ENUM = "Wskazany typ nie jest wyliczeniem!";

        /// <summary>
        /// Off the owner thread, BeginInvoke queues the call there and EndInvoke blocks until it
        /// has run, so the caller still gets the result synchronously. On the owner thread the call
        /// runs inline.
        /// </summary>
        public static TResult SafeInvoke<T, TResult>(this T isi, Func<T, TResult> call)
       where T : ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
            {
                var result = isi.BeginInvoke(call, new Object[] { isi });
                return (TResult)isi.EndInvoke(result);
            }
            return call(isi);
        }

        /// <summary>
        /// Off the owner thread this returns without waiting, and the action runs later on the
        /// owner thread.
        /// </summary>
        public static void SafeInvoke<T>(this T isi, Action<T> call)
        where T : ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
                isi.BeginInvoke(call, new Object[] { isi });
            else call(isi);
        }

        public static string GetDescription(this Enum value)
        {
            try
            {
                // A value that is not a single named member, such as an undefined number or
                // combined flags, has no matching field. GetField then returns null and the catch
                // yields an empty string.
                var attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                return attributes.Length > 0 ? attributes[0].Description : value.ToString();
            }
            catch { return string.Empty; }
        }
        /// <summary>
        /// Matching ignores case, and members without a CategoryAttribute are matched by their
        /// name. With no match the result is default(T), the enum's zero value, which cannot be
        /// told apart from a real zero member.
        /// </summary>
        public static T GetEnumByCategory<T>(this string category)
        {
            if (!typeof(T).IsEnum)
            {
                throw new InvalidEnumArgumentException(SPECIFIED_TYPE_IS_NOT_AN_ENUM);
            }

            foreach (T value in Enum.GetValues(typeof(T)))
            {
                if (string.Compare(((Enum)(object)value).GetCategory(), category, true) == 0)
                {
                    return value;
                }
            }
            return default(T);
        }
        public static string GetEnumMember(this Enum value)
        {
            try
            {
                var attributes = (EnumMemberAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(EnumMemberAttribute), false);
                return attributes.Length > 0 ? attributes[0].Value : value.ToString();
            }
            catch { return string.Empty; }
        }
        public static string GetCategory(this Enum value)
        {
            try
            {
                var attributes = (CategoryAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CategoryAttribute), false);
                return attributes.Length > 0 ? attributes[0].Category : value.ToString();
            }
            catch { return string.Empty; }
        }

        public static string GetElementName(this Enum value)
        {
            try
            {
                var attributes = (ElementNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(ElementNameAttribute), false);
                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch { return string.Empty; }
        }

        public static int GetSortOrderValue(this Enum value)
        {
            try
            {
                var attributes = (SortOrderAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SortOrderAttribute), false);
                // Without the attribute, the member name is passed to int.Parse, which throws for
                // a named member, so the catch makes the result 0.
                return attributes.Length > 0 ? attributes[0].Sort : int.Parse(value.ToString());
            }
            catch { return 0; }
        }


        public static string GetPluralName(this Enum value)
        {
            try
            {
                var attributes = (PluralNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(PluralNameAttribute), false);
                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch { return string.Empty; }
        }


        ///Generuje nowe GUID (Identyfikator). Bez znaków {}, pisane wersalikami
        public static string GenerateId(this string text)
        {
            // The default GUID format is 36 characters of hex digits and hyphens, and ToUpper
            // makes the letters capitals. The result depends only on the new GUID, not on the
            // receiver's text.
            text = Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim();
            return text;
        }
        public static Byte[] ToByteArray(this string text)
        {
            // A null string gives null rather than an empty array.
            if (text == null) return null;
            return Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// Joins items with ", ", so ["a","b","c"] gives "a, b, c" and an empty sequence gives an
        /// empty string. The sequence is enumerated twice, once to count and once to append.
        /// </summary>
        public static String ArrayToString(this IEnumerable<string> array)
        {
            StringBuilder resultSb = new StringBuilder();
            if (array.IsNotNull())
            {
                int count = array.Count();
                if (count > 0)
                {
                    int index = 0;
                    foreach (string str in array)
                    {
                        resultSb.Append(str);
                        index++;
                        if (index < count)
                            resultSb.Append(", ");
                    }
                }
            }
            return resultSb.ToString();
        }


    }
}
