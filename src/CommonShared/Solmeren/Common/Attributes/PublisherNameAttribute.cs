/*
 * Attribute, usable once per target on any kind of target, whose constructor stores a string that
 * is read back through Name.
 */
using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Nazwa wydawcy dziennika (w dopełniaczu).
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class PublisherNameAttribute : Attribute
    {
        public string Name { get; private set; }

        public PublisherNameAttribute(string value)
        {
            Name = value;
        }
    }
}
