/*
 * Reads a member's visibility flag from its attribute, defaulting to visible.
 */
using System.Reflection;
using Legislator.Attributes;

namespace System
{
    public static class TypeExtensions
    {
        public static bool GetPropertyVisibility(this MemberInfo memberInfo)
        {
            try
            {
                var attributes = (PropertyVisibilityAttribute[])memberInfo.GetCustomAttributes(typeof(PropertyVisibilityAttribute), false);
                // Only the first attribute declared on the member itself counts, since inherit is
                // false; with none, the member is visible.
                return (attributes.Length > 0) ? attributes[0].Visible : true;
            }
            catch
            {
                // Any failure while reading or casting the attributes also yields visible.
                return true;
            }
        }
    }
}
