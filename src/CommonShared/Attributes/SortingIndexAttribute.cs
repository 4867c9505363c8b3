/*
 * Attribute holding an integer SortIndex, set by the constructor and changeable later through its
 * public setter.
 */
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class SortingIndexAttribute : Attribute
    {
        public int SortIndex { get; set; }
        public SortingIndexAttribute(int sortIndex)
        {
            SortIndex = sortIndex;
        }
    }
}
