/*
 * Attribute holding a single settable Name string, stored from the constructor exactly as given,
 * null included.
 */
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class GenetiveNameAttribute : Attribute
    {
        public string Name { get; set; }
        public GenetiveNameAttribute(string name)
        {
            this.Name = name;
        }
    }
}
