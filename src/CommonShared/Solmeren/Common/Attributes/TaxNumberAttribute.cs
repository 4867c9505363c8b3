/*
 * Attribute, usable once per target on any kind of target, whose constructor stores a string read
 * back through Value.
 */
using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// NIP wydawcy dziennika.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class TaxNumberAttribute : Attribute
    {
        public string Value { get; private set; }

        public TaxNumberAttribute(string value)
        {
            Value = value;
        }
    }
}
