/*
 * Attribute, usable once per target on any kind of target, whose constructor stores a string that
 * is read back through Name.
 */
using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Skrócona nazwa dziennika urzędowego.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class JournalNameAttribute : Attribute
    {
        public string Name { get; private set; }

        public JournalNameAttribute(string value)
        {
            Name = value;
        }
    }
}
