using System.Collections.Generic;
using System.Linq;

namespace System
{
    /// <summary>
    /// Wynik wyszukiwania słowa kluczowego: pozycja w tekście i znalezione słowo.
    /// </summary>
    public class StringSearchResult
    {
        public StringSearchResult(int index, string keyword)
        {
            Index = index;
            Keyword = keyword;
        }

        public int Index { get; private set; }

        public string Keyword { get; private set; }
    }

    /// <summary>
    /// Wyszukiwanie wielu słów kluczowych w tekście (używane przez StringExtensions.ContainsAny/FindAll/FindFirst).
    /// </summary>
    public class StringSearch : IDisposable
    {
        public string[] Keywords { get; set; }

        /// <summary>
        /// Wszystkie wystąpienia słów kluczowych, w kolejności pozycji w tekście.
        /// </summary>
        public StringSearchResult[] FindAll(string text)
        {
            var results = new List<StringSearchResult>();
            if (text == null || Keywords == null)
                return results.ToArray();
            foreach (var keyword in Keywords.Where(k => !string.IsNullOrEmpty(k)))
            {
                for (int i = text.IndexOf(keyword, StringComparison.Ordinal); i >= 0; i = text.IndexOf(keyword, i + 1, StringComparison.Ordinal))
                    results.Add(new StringSearchResult(i, keyword));
            }
            return results.OrderBy(r => r.Index).ToArray();
        }

        /// <summary>
        /// Pierwsze wystąpienie któregokolwiek słowa kluczowego albo null.
        /// </summary>
        public StringSearchResult FindFirst(string text)
        {
            return FindAll(text).FirstOrDefault();
        }

        public bool ContainsAny(string text)
        {
            return FindFirst(text) != null;
        }

        public void Dispose()
        {
        }
    }
}
