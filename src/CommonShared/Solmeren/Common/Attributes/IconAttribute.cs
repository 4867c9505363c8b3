/*
 * Attribute, usable once per target on any kind of target, whose constructor stores a string read
 * back through Value.
 */
using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Nazwa ikony elementu wyliczenia.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class IconAttribute : Attribute
    {
        public string Value { get; private set; }

        public IconAttribute(string value)
        {
            Value = value;
        }
    }
}
