/*
 * Orders strings by ordinal comparison ignoring case, so "abc" and "ABC" compare equal; null sorts
 * before any string.
 */
using System;
using System.Collections.Generic;

namespace LegislatorWord.Common.Strings
{
    public class CaseInsensitiveComparer : System.Collections.Generic.IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
        }
    }
}
