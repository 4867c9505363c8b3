/*
 * Extension methods on XPO collections: one joins item names into text, the other makes a
 * collection hold exactly the items of another sequence.
 */
using Solmeren.Core.RepositoryFramework;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DevExpress.Xpo
{
    public static class CollectionsGenericExtension
    {

        /// <summary>
        /// Объединение имен в строку через запятую
        /// </summary>
        public static string ToNames<T>(this XPCollection<T> collection)
            where T : Solmeren.Core.DictionaryFramework.XPDictionaryObject<T>
        {
            StringBuilder sb = new StringBuilder();
            // An empty collection gives an empty string, and a separator goes before every name
            // except the first.
            foreach (var item in collection)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(item.Name);
            }
            return sb.ToString();
        }

        public static void Combine<T>(this XPCollection<T> collection, IEnumerable<T> newCollection) where T : Solmeren.Core.RepositoryFramework.XPRepositoryObject<T>
        {
            // A snapshot of the current items, so the removals below do not change a collection
            // while it is being enumerated.
            List<T> destinationList = collection.ToList();

            // Example: collection {A, B} with newCollection {B, C} gets C added and A removed,
            // leaving {B, C}.
            foreach (T item in newCollection)
            {
                if (!destinationList.Contains(item))
                {
                    collection.Add(item);
                }
            }

            foreach (T item in destinationList)
            {
                if (!newCollection.Contains(item))
                {
                    collection.Remove(item);
                }
            }
        }
    }
}
