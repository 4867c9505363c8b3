/*
 * Orders strings by ordinal code points while ignoring case, as an IComparer<string>.
 */
using System.Collections.Generic;

namespace System
{
    public class CaseInsensitiveComparer: IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
        }
    }
}
