/*
 * Attribute with a single settable Name string, set from the constructor argument as given.
 */
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class PluralNameAttribute : Attribute
    {
        public string Name { get; set; }
        public PluralNameAttribute(string name)
        {
            this.Name = name;
        }
    }
}
