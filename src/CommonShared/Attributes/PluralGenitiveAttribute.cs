/*
 * Attribute holding one settable Name string, filled from the constructor's symbol argument.
 */
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class PluralGenitiveAttribute : Attribute
    {
        public string Name { get; set; }
        public PluralGenitiveAttribute(string symbol)
        {
            Name = symbol;
        }
    }
}
