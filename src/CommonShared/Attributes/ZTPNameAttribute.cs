/*
 * Attribute with one settable Name string, taken unchanged from the constructor.
 */
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class ZTPNameAttribute : Attribute
    {
        public string Name { get; set; }
        public ZTPNameAttribute(string name)
        {
            this.Name = name;
        }
    }
}
