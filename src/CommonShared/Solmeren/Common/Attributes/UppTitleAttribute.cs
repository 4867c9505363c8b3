/*
 * Attribute carrying a settable title string; it may be put on any element, and more than once.
 */
using System;
using System.Linq;
using CommonShared.Enumerations;



namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// AllowMultiple lets one element carry several titles, so a reader gets back an array.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class UppTitleAttribute : System.Attribute
    {
        public string Title { get; set; }

        public UppTitleAttribute(string title)
        {
            this.Title = title;
        }

    }
}
