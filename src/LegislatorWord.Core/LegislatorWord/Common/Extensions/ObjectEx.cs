/*
 * Lenient conversions that fall back to a default instead of throwing, plus queue and recursive
 * search helpers for lists whose elements may themselves be lists of the same element type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonShared.Extensions;

namespace LegislatorWord.Common.Extensions
{
    public static class ObjectEx
    {
        /// <summary>
        /// Null and any conversion failure both map to DateTime.MinValue, so a caller cannot tell
        /// them apart from a real minimum date.
        /// </summary>
        public static DateTime ToDateTime(this object o) 
        {
            if (o == null)
                return DateTime.MinValue;
            try
            {
                return Convert.ToDateTime(o);
            }
            catch 
            {
                return DateTime.MinValue;
            }
        }
        public static int ToInt(this object o, int defaultValue)
        {
            if (o == null)
                return defaultValue;

            // Empty strings return the default without relying on the exception: with default 5,
            // "" gives 5, "12" gives 12, and "abc" gives 5 through the catch.
            if (o is string && o.ToString().IsNullOrEmpty())
                return defaultValue;

            try
            {
                return Convert.ToInt32(o);
            }
            catch
            {
                return defaultValue;
            }
        }
        public static void PushRange<T>(this Queue<T> stack, IEnumerable<T> range)
        {
            foreach (var e in range)
                stack.Enqueue(e);
        }
        /// <summary>
        /// Collects the direct matches of this list first, then, for each element that is itself an
        /// IList&lt;T&gt;, that list's matches gathered recursively in element order. The result is
        /// the filled queue, not a lazy sequence.
        /// </summary>
        public static IEnumerable<T> GetDescendants<T>(this IEnumerable<T> list, Func<T, bool> condition)
        {
            Queue<T> q = new Queue<T>();
            IEnumerable<T> ie = list.Where(condition);
            if ((ie.IsNotNull()) && (ie.Count() > 0))
                q.PushRange(ie);
            foreach (var e in list)
            {
                if (e is IList<T>)
                {
                    IEnumerable<T> ie2 = GetDescendants(e as IList<T>, condition);
                    if ((ie2.IsNotNull()) && (ie2.Count() > 0))
                        q.PushRange(ie2);
                }
            }
            return q;
        }
        /// <summary>
        /// Direct matches win over nested ones. Nested lists are searched only when no direct
        /// element matches, and default(T) means nothing was found.
        /// </summary>
        public static T GetDescendantsFirst<T>(this IList<T> list, Func<T, bool> condition)
        {
            IEnumerable<T> ie = list.Where(condition);
            if ((ie.IsNotNull()) && (ie.Count() > 0))
                return ie.First();
            foreach (var e in list)
            {
                if (e is IList<T>)
                {
                    T res = GetDescendantsFirst(e as IList<T>, condition);
                    if (res.IsNotNull())
                        return res;
                }
            }
            return default(T);
        }
    }
}
