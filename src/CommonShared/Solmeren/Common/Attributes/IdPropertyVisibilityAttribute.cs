/*
 * A class-only attribute holding a Visible flag that only its constructor can set, because the
 * setter is private.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class IdPropertyVisibilityAttribute : System.Attribute
    {
        public bool Visible { get; private set; }

        public IdPropertyVisibilityAttribute(bool visible)
        {
            Visible = visible;
        }
    }
}
