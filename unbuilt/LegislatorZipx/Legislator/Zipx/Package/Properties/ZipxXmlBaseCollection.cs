using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties
{
    /// <summary>
    /// Class: ZipxXmlBaseCollection
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class ZipxXmlBaseCollection<T> : ZipxXmlBase, IList<T>, IZipxList
        where T: ZipxXmlBase
    {
        #region Protected Properties

        /// <summary>
        /// Null only if a subclass sets it that way; Clear guards against this but other members do
        /// not.
        /// </summary>
        protected List<T> list { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipxXmlBaseCollection&lt;T&gt;"/> class.
        /// </summary>
        public ZipxXmlBaseCollection()
            : base()
        {
            this.list = new List<T>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipxXmlBaseCollection&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public ZipxXmlBaseCollection(XElement xml)
            : this()
        {
            // Runs after the list has been created by this().
            this.LoadXml(xml);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the <see cref="T"/> with the specified id.
        /// </summary>
        /// <value>
        /// The <see cref="T"/>.
        /// </value>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public T this[string id]
        {
            get
            {
                // Exact, case-sensitive Id match that returns null when nothing is found, while
                // Exists ignores case.
                return this.Where(x => x.Id == id).FirstOrDefault();
            }
            set
            {
                // Only the first item with a matching Id is replaced; an unknown Id adds nothing.
                for (int i = 0; i < this.Count; i++)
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
        /// Determines whether is exists the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public bool Exists(string id)
        {
            // Compares ignoring case; a null id, or an item whose Id is null, throws.
            return this.list.Where(xe => xe.Id.ToLower() == id.ToLower()).Count() > 0;
        }

        /// <summary>
        /// Gets the read only collection.
        /// </summary>
        /// <returns></returns>
        public ReadOnlyCollection<T> GetReadOnlyCollection()
        {
            return this.list.AsReadOnly();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="IEnumerator{T}"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<T> GetEnumerator()
        {
            return (IEnumerator<T>)this.list.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// Zwraca obiekt <see cref="T:System.Collections.IEnumerator"/>, który może służyć do przechodzenia przez kolekcję.
        /// </returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (System.Collections.IEnumerator)this.list.GetEnumerator();
        }

        /// <summary>
        /// Adds a <see cref="ZipxXmlBase"/>
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add(ZipxXmlBase item)
        {
            // A value that is not a T is added as null, unlike Add(T), which skips nulls.
            this.list.Add(item as T);
        }

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="items">The items.</param>
        public void AddRange(IEnumerable<ZipxXmlBase> items)
        {
            // Each element is cast to T; an element of another type throws InvalidCastException.
            this.list.AddRange(items.Cast<T>());
        }

        /// <summary>
        /// Gets the item type.
        /// </summary>
        /// <returns></returns>
        public Type GetItemType()
        {
            return typeof(T);
        }

        /// <summary>
        /// Replaces with another item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="replace">The replace.</param>
        public void ReplaceWith(T item, T replace)
        {
            int i = this.list.IndexOf(item);
            if (i != -1)
            {
                this.list[i] = replace;
            }
        }

        /// <summary>
        /// Determines the index of specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public int IndexOf(T item)
        {
            return this.list.IndexOf(item);
        }

        /// <summary>
        /// Inserts to specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        public void Insert(int index, T item)
        {
            this.list.Insert(index, item);
        }

        /// <summary>
        /// Removes at specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            this.list.RemoveAt(index);
        }

        /// <summary>
        /// Gets the <see cref="T"/> at the specified index.
        /// </summary>
        /// <value>
        /// The <see cref="T"/>.
        /// </value>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public T this[int index]
        {
            get
            {
                return this.list[index];
            }
            set
            {
                this.list[index] = value;
            }
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add(T item)
        {
            // Null items are silently ignored.
            if (item.IsNotNull())
                this.list.Add(item);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            if (this.list != null)
                this.list.Clear();
        }

        /// <summary>
        /// Determines whether the specified item is contains.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public bool Contains(T item)
        {
            // Matching is by Id, not by reference; a different instance that has the same Id
            // counts as contained.
            return item.IsNotNull() && this.list.Where(x => x.IsNotNull() && x.Id == item.Id).Count() > 0;
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            this.list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public int Count
        {
            get { return this.list.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public bool Remove(T item)
        {
            // The same instance is removed first, after BeforeRemove.
            if (this.list.Contains(item))
            {
                this.BeforeRemove(item);
                return this.list.Remove(item);
            }
            // Otherwise the first item with the same Id is removed, after BeforeRemove.
            if (this.Contains(item) && item.IsNotNull())
            {
                this.BeforeRemove(item);
                return this.list.Remove(this.list.Where(x => x.IsNotNull() && x.Id == item.Id).FirstOrDefault());
            }
            return false;
        }

        #endregion

        #region Protected Virtual Methods

        /// <summary>
        /// Befores the remove.
        /// </summary>
        /// <param name="item">The item.</param>
        protected virtual void BeforeRemove(T item)
        {

        }

        #endregion
    }

}
