/*
 * Attribute, usable once per target on any kind of target, whose constructor stores a string that
 * is read back through ContentType.
 */
using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Typ MIME formatu pliku.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class ContentTypeAttribute : Attribute
    {
        public string ContentType { get; private set; }

        public ContentTypeAttribute(string value)
        {
            ContentType = value;
        }
    }
}
