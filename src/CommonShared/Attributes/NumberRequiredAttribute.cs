/*
 * Marker attribute with no data, so a target either carries it or does not.
 */
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class NumberRequiredAttribute : Attribute
    {
        public NumberRequiredAttribute() { }
    }
}
