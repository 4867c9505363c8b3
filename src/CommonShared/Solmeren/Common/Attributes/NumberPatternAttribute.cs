using System;
using System.Collections.Generic;
using System.Linq;
using CommonShared;
using Legislator.Attributes.Enumerations;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// What this attribute is for: holds regex patterns used to validate a declaration property.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class NumberPatternAttribute : System.Attribute
    {
        public string GroupName { get; set; }
        public bool IgnoreCase { get; set; }
        /// <summary>
        /// Only the first pattern is checked, so an empty first entry makes HasPattern false even
        /// when later entries hold text.
        /// </summary>
        public bool HasPattern { get { return Patterns.Count > 0 && Patterns.First().IsNotNullOrEmpty(); } }
        public List<string> Patterns { get; private set; }

        /// <summary>
        /// Private, so attribute usage must always pass at least one pattern argument.
        /// </summary>
        NumberPatternAttribute()
        {
            Patterns = new List<string>();
        }
        public NumberPatternAttribute(string pattern)
        {
            // Patterns is still null here because only the private constructor sets it; this
            // creates the list.
            if (Patterns.IsNull()) { Patterns = new List<string>(); }
            Patterns.Add(pattern);
        }

        public NumberPatternAttribute(params string[] patterns)
        {
            if (Patterns.IsNull()) { Patterns = new List<string>(); }
            // Passing nothing gives an empty list, so HasPattern stays false.
            Patterns.AddRange(patterns);
        }
    }
    /// <summary>
    /// What this class is for: stores a value together with its group name.
    /// </summary>
    public class NumberPatternResult
    {
        public string GroupName { get; set; }
        public string Value { get; set; }

        public NumberPatternResult(){}
    }
}
