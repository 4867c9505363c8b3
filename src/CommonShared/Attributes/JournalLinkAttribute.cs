/*
 * Repeatable attribute that passes its name straight to the BaseNameAttribute constructor and adds
 * nothing.
 */
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class JournalLinkAttribute : BaseNameAttribute
    {
        public JournalLinkAttribute(string name) : base(name) { }
    }
}
