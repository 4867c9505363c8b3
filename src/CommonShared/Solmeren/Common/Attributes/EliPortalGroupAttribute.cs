using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Nazwa grupy dziennika w portalu ELI.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class EliPortalGroupAttribute : Attribute
    {
        public string GroupName { get; private set; }

        public EliPortalGroupAttribute(string value)
        {
            GroupName = value;
        }
    }
}
