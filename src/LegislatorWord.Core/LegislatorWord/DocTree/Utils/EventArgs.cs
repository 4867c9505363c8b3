/*
 * Generic event argument classes carrying one, two or three typed values. Each level derives from
 * the previous one, so a handler expecting fewer values can still read the leading ones.
 */
using System;

namespace LegislatorWord.DocTree.Utils
{
    public class EventArgs<T> : EventArgs
    {
        public T Entity { get; private set; }

        public EventArgs(T entity)
        {
            this.Entity = entity;
        }

        protected EventArgs() { }

        /// <summary>
        /// Hides EventArgs.Empty and returns a new instance on every access, with Entity left at
        /// its type's default value by the protected constructor.
        /// </summary>
        public static new EventArgs<T> Empty
        {
            get { return new EventArgs<T>(); }
        }
    }

    public class EventArgs<T, V> : EventArgs<T>
    {
        public V Entity2 { get; private set; }

        public EventArgs(T entity1, V entity2)
            : base(entity1)
        {
            this.Entity2 = entity2;
        }

        protected EventArgs() { }

        public static new EventArgs<T, V> Empty
        {
            get { return new EventArgs<T, V>(); }
        }
    }

    public class EventArgs<T, V, Y> : EventArgs<T, V>
    {
        public Y Entity3 { get; private set; }

        public EventArgs(T entity1, V entity2, Y entity3)
            : base(entity1, entity2)
        {
            this.Entity3 = entity3;
        }

        protected EventArgs() { }

        public static new EventArgs<T, V, Y> Empty
        {
            get { return new EventArgs<T, V, Y>(); }
        }
    }
}
