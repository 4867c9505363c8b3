/*
 * Queries dictionary entities (named, optionally indexed, hideable records) on top of the generic
 * repository service. It can return all of them or only those not flagged IsHidden, sorted by
 * Name, Index or SortingIndex. Most filters and sort keys are built as expression trees over the
 * getters declared on XPDictionaryObject<T>, so the collection from GetCollection receives
 * expressions rather than compiled delegates. GetAllOrderedBySortingIndex and
 * GetResultsSatisfyingCondition pass delegates, so they filter or sort in memory. The creation
 * methods throw unless a subclass overrides them.
 */
using Solmeren.Core.RepositoryFramework;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Solmeren.Core.DictionaryFramework
{
    public class DictionaryServiceBase<T> : RepositoryServiceBase<T>, IDictionaryService<T> where T : XPDictionaryObject<T>
    {
        public DictionaryServiceBase(UnitOfWork unitOfWork) : base(unitOfWork) { }


        /// <summary>
        /// Unlike the other queries, this one runs the query at once through ToList, so the caller
        /// gets a finished list instead of a deferred sequence.
        /// </summary>
        public override IEnumerable<T> GetAllSorted()
        {
            var entityCollection = GetCollection();
            var parameter = Expression.Parameter(typeof(T), "q");

            return
                entityCollection.
                  OrderBy(Expression.Lambda<Func<T, String>>(Expression.Property(parameter, typeof(XPDictionaryObject<T>).GetMethod("get_Name")), parameter)).OfType<T>().ToList();
        }

        /// <summary>
        /// Throws unless a derived service overrides it to build a new entity from the name.
        /// </summary>
        public virtual T GetNewEntity(string name)
        {

            throw new NotImplementedException();
        }

        /// <summary>
        /// Same as the single-argument overload, but it also takes an index; it throws unless
        /// overridden.
        /// </summary>
        public virtual T GetNewEntity(string name, int index)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<T> GetAllOrderedByName()
        {
            var entityCollection = GetCollection();
            var parameter = Expression.Parameter(typeof(T), "q");

            // The result is deferred: the query runs each time the caller enumerates it.
            return entityCollection.OrderBy(Expression.Lambda<Func<T, String>>(Expression.Property(parameter, typeof(XPDictionaryObject<T>).GetMethod("get_Name")), parameter));

        }

        public IEnumerable<T> GetAllOrderedByIndex()
        {
            var entityCollection = GetCollection();
            var parameter = Expression.Parameter(typeof(T), "q");

            // Index is int?, so the key type is Func<T, int?>; a Func<T, int> would not match the
            // getter's return type.
            return entityCollection.OrderBy(Expression.Lambda<Func<T, int?>>(Expression.Property(parameter, typeof(XPDictionaryObject<T>).GetMethod("get_Index")), parameter));
        }
        public IEnumerable<T> GetAllOrderedBySortingIndex()
        {
            // GetAllVisible returns IEnumerable<T>, so this OrderBy is the in-memory one: hidden
            // entries are left out first, and a null SortingIndex sorts before every number.
            return GetAllVisible().OrderBy(q => q.SortingIndex);
        }

        public IEnumerable<T> GetAllVisibleOrderedByName()
        {
            var entityCollection = GetCollection();
            var parameter = Expression.Parameter(typeof(T), "q");

            // The filter is q => !q.IsHidden, built by hand so the collection receives it as an
            // expression.
            var t = entityCollection.Where(Expression.Lambda<Func<T, bool>>(Expression.Not(Expression.Property(parameter, typeof(XPDictionaryObject<T>).GetMethod("get_IsHidden"))), parameter));
            // The sort lambda gets a parameter of its own, separate from the one used by the
            // filter.
            parameter = Expression.Parameter(typeof(T), "q");
            return t.OrderBy(Expression.Lambda<Func<T, String>>(Expression.Property(parameter, typeof(XPDictionaryObject<T>).GetMethod("get_Name")), parameter));
        }

        public IEnumerable<T> GetAllVisibleOrderedByIndex()
        {
            var entityCollection = GetCollection();
            var parameter = Expression.Parameter(typeof(T), "q");

            var t = entityCollection.Where(Expression.Lambda<Func<T, bool>>(Expression.Not(Expression.Property(parameter, typeof(XPDictionaryObject<T>).GetMethod("get_IsHidden"))), parameter));
            parameter = Expression.Parameter(typeof(T), "q");
            return t.OrderBy(Expression.Lambda<Func<T, int?>>(Expression.Property(parameter, typeof(XPDictionaryObject<T>).GetMethod("get_Index")), parameter));
        }
        public IEnumerable<T> GetAllVisibleOrderedBySortingIndex()
        {

            var entityCollection = GetCollection();
            var parameter = Expression.Parameter(typeof(T), "q");

            var t = entityCollection.Where(Expression.Lambda<Func<T, bool>>(Expression.Not(Expression.Property(parameter, typeof(XPDictionaryObject<T>).GetMethod("get_IsHidden"))), parameter));
            parameter = Expression.Parameter(typeof(T), "q");
            // Same shape as the two methods above; only the sort key changes, here to
            // SortingIndex.
            return t.OrderBy(Expression.Lambda<Func<T, int?>>(Expression.Property(parameter, typeof(XPDictionaryObject<T>).GetMethod("get_SortingIndex")), parameter));
        }

        public IEnumerable<T> GetAllVisible()
        {
            var entityCollection = GetCollection();
            var parameter = Expression.Parameter(typeof(T), "q");

            // Only the filter is applied here, so the result keeps the collection's own order.
            return entityCollection.Where(Expression.Lambda<Func<T, bool>>(Expression.Not(Expression.Property(parameter, typeof(XPDictionaryObject<T>).GetMethod("get_IsHidden"))), parameter));
        }

        public IEnumerable<T> GetResultsSatisfyingCondition(Func<T, bool> predicate)
        {
            // The predicate is a compiled delegate, not an expression, so the filter runs in
            // memory over the enumerated collection.
            return GetCollection().Where(predicate);
        }
    }
}
