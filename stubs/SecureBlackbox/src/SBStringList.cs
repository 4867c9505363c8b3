// Stand-in for the SecureBlackbox unit SBStringList: a list of strings with the Delphi-style Text property.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SBStringList
{
    public class TElStringList
    {
        private readonly List<string> items = new List<string>();

        public int Count { get { return items.Count; } }

        public int Add(string value)
        {
            items.Add(value);
            return items.Count - 1;
        }

        public void AddRange(TElStringList other)
        {
            items.AddRange(other.items);
        }

        public void Clear()
        {
            items.Clear();
        }

        /// <summary>The items one a line; setting it replaces them.</summary>
        public string Text
        {
            get { return string.Join(Environment.NewLine, items); }
            set
            {
                items.Clear();
                items.AddRange((value ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        internal IEnumerable<string> Items { get { return items.Distinct(StringComparer.OrdinalIgnoreCase); } }
    }
}
