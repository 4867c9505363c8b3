/*
 * Attribute holding an integer Order, set by the constructor and writable afterwards.
 */
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class GeoOrderAttribute : Attribute
    {
        public int Order { get; set; }
        public GeoOrderAttribute(int order)
        {
            Order = order;
        }
    }
}
