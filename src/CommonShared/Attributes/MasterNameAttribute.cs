/*
 * Attribute carrying one Name string, fixed by the constructor because its setter is private.
 */
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class MasterNameAttribute : Attribute
    {
        public string Name { get; private set; }
        public MasterNameAttribute(string name)
        {
            Name = name;
        }
    }
}
