/*
 * Helpers for lists and sequences: finding an item's neighbour by IndexOf, turning an object into
 * a typed sequence, typed first-or-default and iteration, lazy flattening, and ordered
 * combinations. AsEnumerable reads an object's Length and Count through the GetPropertyValue
 * helpers in TypeExtensions. The non-generic Each filters its items with OfType and passes them to
 * the generic one.
 */
using System.Collections.Generic;
using System.Linq;
using CommonShared;

namespace System.Collections.Generic
{
	/// <summary>
	/// Zawiera metody rozszerzające dla interfejsu <see cref="System.Collections.Generic.IEnumerable{T}"/> oraz obiektów objętych tym interfesjem.
	/// </summary>
	public static class IEnumerableExtensions
	{
		/// <summary>
		/// A missing item gives IndexOf -1, so a missing item and the first element both return
		/// default(T).
		/// </summary>
		public static T PreviousOf<T>(this IList<T> list, T item)
		{
			if (list.IndexOf(item) - 1 < 0)
				return default(T);
			else
				return list[list.IndexOf(item) - 1];
		}

		/// <summary>
		/// A missing item gives index -1, so the check passes and the list's first element is
		/// returned if the list is non-empty.
		/// </summary>
		public static T NextOf<T>(this IList<T> list, T item)
		{
			if (list.IndexOf(item) + 1 >= list.Count)
				return default(T);
			else
				return list[list.IndexOf(item) + 1];
		}

		/// <summary>
		/// Wymusza rzutowanie obiektu do listy generycznych obiektów
		/// </summary>
		/// <typeparam name="T">Typ elementu</typeparam>
		/// <param name="o">Obiekt</param>
		public static IEnumerable<T> AsEnumerable<T>(this object o) where T : class
		{
			if (o is System.Collections.IEnumerable)
				return (o as System.Collections.IEnumerable).Cast<T>();
			List<T> list = new List<T>();
			System.Reflection.PropertyInfo prop = null;
			// An object that is not enumerable is read through its first indexer, with int
			// positions from 0 up to its Length, or its Count when Length is missing or 0. Null
			// elements and elements that are not T are dropped. An object with no indexer yields
			// an empty list.
			foreach (var p in o.GetType().GetProperties())
			{
				if (p.GetIndexParameters().Length > 0)
				{
					prop = p;
					break;
				}
			}
			if (prop.IsNotNull())
			{
				int count = 0;
				try
				{
					count = o.GetPropertyValue<int>("Length");
				}
				catch { }
				try
				{
					if (count == 0)
						count = o.GetPropertyValue<int>("Count");
				}
				catch { }
				for (int i = 0; i < count; i++)
				{
					var p = prop.GetValue(o, new object[] { i });
					if (p.IsNotNull())
					{
						var val = p as T;
						if (val.IsNotNull())
							list.Add(val);
					}
				}
			}

			return list;
		}

		public static T FirstOrDefault<T>(this System.Collections.IEnumerable items) where T : class
		{
			var list = items.OfType<T>();
			if (list.IsNotNull())
			{
				return list.FirstOrDefault();
			}
			return null;
		}

		public static void Each<T>(this System.Collections.IEnumerable items, Action<T> action)
		{
			var list = items.OfType<T>();
			if (list.IsNotNull())
			{
				Each(list, action);
			}
		}

		public static void Each<T>(this IEnumerable<T> items, Action<T> action)
		{
			// Count() walks the sequence once before the loop walks it again.
			if (items.IsNotNull() && items.Count() > 0)
			{
				foreach (T item in items)
				{
					action(item);
				}
			}
		}

		public static IEnumerable<TResult> MergeResults<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, IEnumerable<TResult>> selector)
		{
			foreach (var i in source)
			{
				foreach (var j in selector(i))
				{
					yield return j;
				}
			}
		}

		/// <summary>
		/// Takes one item from each inner sequence, each at a strictly greater position in its own
		/// sequence than the previous pick. For [[a,b],[c,d]], step one gives [a] and [b], and step
		/// two keeps only [a,d]. Passing the same sequence k times yields its k-element
		/// combinations in order.
		/// </summary>
		public static IEnumerable<IEnumerable<T>> Combinations<T>(this IEnumerable<IEnumerable<T>> sequences)
		{
			IEnumerable<IEnumerable<IndexedItem<T>>> EmptyProduct = new[] { Enumerable.Empty<IndexedItem<T>>() };
			var indexedSequences =
				from seq in sequences
				select seq.Select((item, idx) => new IndexedItem<T>(item, idx));

			var query =
				from accumulator in indexedSequences.Aggregate(
											  EmptyProduct,
											  (accumulator, sequence) =>
												 from accseq in accumulator
												 from item in sequence.Except(accseq)
												 where accseq.Count() == 0 || accseq.Last().Index < item.Index
												 select accseq.Concat(new[] { item })).ToArray()
				select accumulator.Select(i => i.Item);

			return query;
		}

        private class IndexedItem<T>
        {
            public T Item { get; private set; }
            public int Index { get; set; }
            public IndexedItem(T item, int index)
            {
                Item = item;
                Index = index;
            }
        }
	}
}
