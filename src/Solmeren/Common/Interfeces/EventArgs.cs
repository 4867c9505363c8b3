/*
 * Generic event-argument classes that carry one to four typed values, each arity inheriting the
 * previous one so a handler taking fewer values can accept a richer argument. Values are set only
 * through the constructor.
 */
using System;

namespace Solmeren.Common.Interfeces
{
    public class EventArgs<T> : EventArgs
    {
        public T Entity { get; private set; }

        public EventArgs(T entity)
        {
            this.Entity = entity;
        }

        /// <summary>
        /// Protected so that only Empty and subclasses can create an instance without values.
        /// </summary>
        protected EventArgs()
        {
        }

        /// <summary>
        /// Hides the base Empty and builds a new instance on every access, so Entity holds
        /// default(T) and the results of two calls are never the same reference.
        /// </summary>
        public static new EventArgs<T> Empty
        {
            get
            {
                return new EventArgs<T>();
            }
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

        protected EventArgs()
        {
        }

        /// <summary>
        /// Same pattern as above: both values stay at their type defaults.
        /// </summary>
        public static new EventArgs<T, V> Empty
        {
            get
            {
                return new EventArgs<T, V>();
            }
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

        protected EventArgs()
        {
        }

        public static new EventArgs<T, V, Y> Empty
        {
            get
            {
                return new EventArgs<T, V, Y>();
            }
        }
    }

    public class EventArgs<T, V, Y, Z> : EventArgs<T, V, Y>
    {
        public Z Entity4 { get; private set; }
        public EventArgs(T entity1, V entity2, Y entity3, Z entity4)
            : base(entity1, entity2, entity3)
        {
            this.Entity4 = entity4;
        }

        protected EventArgs()
        {
        }

        public static new EventArgs<T, V, Y, Z> Empty
        {
            get
            {
                return new EventArgs<T, V, Y, Z>();
            }
        }
    }
}
