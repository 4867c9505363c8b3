/*
 * Attribute, usable once per target on any kind of target, whose constructor stores a string that
 * is read back through Value.
 */
using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Klasa CSS kontekstu (tła).
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class CssContextClassAttribute : Attribute
    {
        public string Value { get; private set; }

        public CssContextClassAttribute(string value)
        {
            Value = value;
        }
    }
}
