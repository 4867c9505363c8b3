/*
 * Attribute recording a visibility flag, which is true when the constructor gets no argument.
 */
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class VisibleAttribute : Attribute
    {
        public bool IsVisible { get; private set; }
        public VisibleAttribute(bool isVisible = true)
        {
            IsVisible = isVisible;
        }
    }
}
