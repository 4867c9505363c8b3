using System;
using System.Linq;
using CommonShared;
using Legislator.Attributes.Enumerations;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// What this attribute does: defines how a number is formatted:
    /// prefix and/or postfix, roman numerals if IsRoman=true, amendment name and short name.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class NumberFormatAttribute : System.Attribute
    {
        /// <summary>
        /// A prefix counts as present when IsPrefixDefault is set, even with Prefix null or empty.
        /// </summary>
        public bool HasPrefix => !string.IsNullOrEmpty(Prefix) || IsPrefixDefault;
        public bool HasPostfix => !string.IsNullOrEmpty(Postfix);
        public bool HasAmendmentName => AmendmentName.IsNotNullOrEmpty();
        public bool HasAmendmentShortName => AmendmentShortName.IsNotNullOrEmpty();
        public string Prefix { get; set; }
        public string Postfix { get; set; }
        public bool IsRoman { get; set; }
        public string AmendmentName { get; set; }
        public string AmendmentShortName { get; set; }
        public bool HasValue => !string.IsNullOrEmpty(Value);
        public string Value { get; set; }
        public bool IsPrefixDefault { get; set; }

        /// <summary>
        /// Amendment names start empty rather than null, so HasAmendmentName and
        /// HasAmendmentShortName are false until set.
        /// </summary>
        public NumberFormatAttribute()
        {
            AmendmentName = string.Empty;
            AmendmentShortName = string.Empty;
        }
    }
}
