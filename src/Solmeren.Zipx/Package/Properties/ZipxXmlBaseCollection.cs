using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties;

/// <summary>
/// Baza dla list/kolekcji obiektów Zipx.XmlBase
/// </summary>
public abstract class ZipxXmlBaseCollection<T> : ZipxXmlBase, IEnumerable<T>, IList<T>, IZipxList where T : ZipxXmlBase
{
	/// <summary>
	/// Lista.
	/// </summary>
	protected List<T> list { get; set; }

	/// <summary>
	/// Ctor.
	/// </summary>
	public ZipxXmlBaseCollection()
	{
		list = new List<T>();
	}

	/// <summary>
	/// Ctor.
	/// </summary>
	/// <param name="xml">
	/// Element XML reprezentujący listę.
	/// </param>
	public ZipxXmlBaseCollection(XElement xml) : this()
	{
		LoadXml(xml);
	}

	/// <summary>
	/// Pobiera element kolekcji o określonym identyfikatorze.
	/// </summary>
	/// <param name="id">
	/// Identyfikator elementu kolekcji.
	/// </param>
	/// <returns></returns>
	public T this[string id]
	{
		// The getter compares ids exactly and returns null when no item matches, so it never
		// throws for an unknown id.
		get { return list.Where(x => x.Id == id).FirstOrDefault(); }
		// Only the first item with a matching id is replaced; if none matches, the assignment does
		// nothing and nothing is added.
		set
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i].Id == id)
				{
					this[i] = value;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Sprawdza, czy na liście istnieje element o określonym identyfikatorze.
	/// </summary>
	/// <param name="id">
	/// Identyfikator elementu do sprawdzenia
	/// </param>
	/// <returns>
	/// Wartość <b>True</b>, jeżeli klasa/prawo/strona istnieje na liście.
	/// </returns>
	public bool Exists(string id)
	{
		// Unlike the id indexer, this match ignores letter case, so Exists can be true while
		// this[id] returns null.
		return list.Where(xe => xe.Id.ToLower() == id.ToLower()).Count() > 0;
	}

	/// <summary>
	/// Pobiera ReadOnlyCollection z listy.
	/// </summary>
	/// <returns></returns>
	public ReadOnlyCollection<T> GetReadOnlyCollection()
	{
		return list.AsReadOnly();
	}

	/// <summary>
	/// Pobiera enumerator tej kolekcji.
	/// </summary>
	/// <returns></returns>
	public IEnumerator<T> GetEnumerator()
	{
		return list.GetEnumerator();
	}

	/// <summary>
	/// Pobiera enumerator tej kolekcji.
	/// </summary>
	/// <returns></returns>
	IEnumerator IEnumerable.GetEnumerator()
	{
		return list.GetEnumerator();
	}

	/// <summary>
	/// Dodaje element do kolekcji.
	/// </summary>
	/// <param name="item">
	/// Element do dodania.
	/// </param>
	public void Add(ZipxXmlBase item)
	{
		// The "as" cast turns an item of another type into null, and that null is added to the
		// list.
		list.Add(item as T);
	}

	/// <summary>
	/// Dodaje kolekcję elementów
	/// </summary>
	/// <param name="items">
	/// Kolekcja elementów do dodania.
	/// </param>
	public void AddRange(IEnumerable<ZipxXmlBase> items)
	{
		// Each element is cast to T; an element of another type throws InvalidCastException.
		list.AddRange(items.Cast<T>());
	}

	/// <summary>
	/// Pobiera typ elementów na liście.
	/// </summary>
	/// <returns></returns>
	public System.Type GetItemType()
	{
		return typeof(T);
	}

	/// <summary>
	/// Zastępuje element <b>item</b> elementem <b>replace</b>.
	/// </summary>
	/// <param name="item">
	/// Element do zastąpienia.
	/// </param>
	/// <param name="replace">
	/// Element zastępujący.
	/// </param>
	public void ReplaceWith(T item, T replace)
	{
		int index = list.IndexOf(item);
		if (index != -1)
		{
			list[index] = replace;
		}
	}

	#region IList<T> Members

	/// <summary>
	/// Pobiera indeks elementu.
	/// </summary>
	/// <param name="item"></param>
	/// <returns></returns>
	public int IndexOf(T item)
	{
		return list.IndexOf(item);
	}

	/// <summary>
	/// Wstawia element w określonym miejscu.
	/// </summary>
	/// <param name="index"></param>
	/// <param name="item"></param>
	public void Insert(int index, T item)
	{
		list.Insert(index, item);
	}

	/// <summary>
	/// Usuwa element z określonym indeksem
	/// </summary>
	/// <param name="index"></param>
	public void RemoveAt(int index)
	{
		list.RemoveAt(index);
	}


	/// <summary>
	/// Pobiera element o określonym indeksie.
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public T this[int index]
	{
		get { return list[index]; }
		set { list[index] = value; }
	}

	#endregion

	#region ICollection<T> Members

	/// <summary>
	/// Dodaje element do kolekcji.
	/// </summary>
	/// <param name="item"></param>
	public void Add(T item)
	{
		// Null items are dropped without error, so Count does not grow on a null argument.
		if (item.IsNotNull())
		{
			list.Add(item);
		}
	}

	/// <summary>
	/// Czyści kolekcję.
	/// </summary>
	public void Clear()
	{
		if (list != null)
		{
			list.Clear();
		}
	}

	/// <summary>
	/// Sprawdza, czy element istnieje w kolekcji.
	/// </summary>
	/// <param name="item"></param>
	/// <returns></returns>
	public bool Contains(T item)
	{
		// Equality here means same Id, not the same instance; null entries in the list are
		// skipped.
		return item.IsNotNull() && list.Where(x => x.IsNotNull() && x.Id == item.Id).Count() > 0;
	}

	/// <summary>
	/// Kopiuje kolekcję do tablicy z określonym indeksem.
	/// </summary>
	/// <param name="array"></param>
	/// <param name="arrayIndex"></param>
	public void CopyTo(T[] array, int arrayIndex)
	{
		list.CopyTo(array, arrayIndex);
	}

	/// <summary>
	/// Pobiera ilość elementów w kolekcji.
	/// </summary>
	public int Count
	{
		get { return list.Count; }
	}

	/// <summary>
	/// Pobiera wartość False.
	/// </summary>
	public bool IsReadOnly
	{
		get { return false; }
	}

	/// <summary>
	/// Usuwa przekazany element z listy.
	/// </summary>
	/// <param name="item">
	/// Element do usunięcia
	/// </param>
	/// <returns>
	/// Wartość <b>true</b>, jeżeli element udało się usunąć.
	/// </returns>
	public bool Remove(T item)
	{
		// The same instance is removed first, after BeforeRemove.
		if (list.Contains(item))
		{
			BeforeRemove(item);
			return list.Remove(item);
		}

		// Otherwise the first item with the same Id is removed, after BeforeRemove.
		if (this.Contains(item))
		{
			BeforeRemove(item);
			return list.Remove(list.Where(x => x.IsNotNull() && x.Id == item.Id).FirstOrDefault());
		}

		return false;
	}

	/// <summary>
	/// Metoda przeciążana w klasach dziedziczących, wywoływana w momencie usuwania elementu z listy.
	/// </summary>
	/// <param name="item"></param>
	protected virtual void BeforeRemove(T item)
	{
	}

	#endregion
}

/// <summary>
/// Rozszerzenia dla Zipx.XmlBaseCollection
/// </summary>
public static class ZipxXmlBaseExtensions
{
	/// <summary>
	/// Klonuje obiekt.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="objectToClone"></param>
	/// <returns></returns>
	public static T Clone<T>(this T objectToClone) where T : ZipxXmlBase, new()
	{
		// The clone goes through a full XML round trip, so only state written by GetXml survives.
		var xml = objectToClone.GetXml();
		var t = new T();
		t.LoadXml(xml);

		return t;
	}
}
