/*
 * Attribute, usable once per target on any kind of target, whose constructor stores a string read
 * back through Value.
 */
using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Klasa CSS tekstu.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class CssTextClassAttribute : Attribute
    {
        public string Value { get; private set; }

        public CssTextClassAttribute(string value)
        {
            Value = value;
        }
    }
}
