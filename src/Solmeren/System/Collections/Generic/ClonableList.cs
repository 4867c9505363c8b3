/*
 * A List<T> subclass whose Clone copies the items into an array and re-adds them to a new list:
 * the lists are separate, but reference-type items are shared.
 */
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Web.Compilation;
using System.Xml.Serialization;

namespace System.Collections.Generic
{
	public class ClonableList<T> : List<T>
	{
		public ClonableList()
			: base()
		{
		}

		public ClonableList(IEnumerable<T> collection)
			: base(collection)
		{
		}

		public ClonableList(int capacity)
			: base(capacity)
		{
		}

		public ClonableList<T> Clone()
		{
			T[] arr = new T[this.Count];
			this.CopyTo(arr);

			ClonableList<T> cl = new ClonableList<T>();
			foreach (T item in arr)
			{
				cl.Add(item);
			}
			return cl;
		}
	}
}
