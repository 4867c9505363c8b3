/*
 * Attribute carrying one Name string that only the constructor can set.
 */
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class SlaveNameAttribute : Attribute
    {
        public string Name { get; private set; }
        public SlaveNameAttribute(string name)
        {
            Name = name;
        }
    }
}
