/*
 * Extends the repository contract for dictionary entities with read methods. These combine two
 * choices: all records or only visible ones, and the order by name, index or sorting index. A
 * further method filters by an arbitrary predicate.
 */
using System;
using System.Collections.Generic;
using Solmeren.Core.RepositoryFramework;

namespace Solmeren.Core.DictionaryFramework
{
    public interface IDictionaryService<T> : IRepositoryService<T> where T : XPDictionaryObject<T>
    {
        IEnumerable<T> GetAllVisible();
        IEnumerable<T> GetAllOrderedByName();
        IEnumerable<T> GetAllOrderedByIndex();
        IEnumerable<T> GetAllOrderedBySortingIndex();
        IEnumerable<T> GetAllVisibleOrderedByName();
        IEnumerable<T> GetAllVisibleOrderedByIndex();
        IEnumerable<T> GetAllVisibleOrderedBySortingIndex();
        /// <summary>
        /// The filter is a compiled delegate, not an expression tree.
        /// </summary>
        IEnumerable<T> GetResultsSatisfyingCondition(Func<T, bool> predicate);
    }
}
