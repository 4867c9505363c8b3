using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// What this attribute does: suppresses automatic document generation for tagged property
    /// Why: to avoid showing ids for nested classes.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class PropertyVisibilityAttribute : System.Attribute
    {
        public bool Visible { get; private set; }

        /// <summary>
        /// Passing false hides the tagged member; GetPropertyVisibility treats an untagged member
        /// as visible.
        /// </summary>
        public PropertyVisibilityAttribute(bool visible)
        {
            Visible = visible;
        }
    }
}
