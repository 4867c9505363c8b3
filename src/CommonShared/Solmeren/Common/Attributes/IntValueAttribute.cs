/*
 * Attribute, usable once per target on any kind of target, whose constructor stores an integer
 * read back through Value.
 */
using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Wartość liczbowa elementu wyliczenia.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class IntValueAttribute : Attribute
    {
        public int Value { get; private set; }

        public IntValueAttribute(int value)
        {
            Value = value;
        }
    }
}
