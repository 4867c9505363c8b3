/*
 * Attribute, usable once per target on any kind of target, whose constructor stores a string that
 * is read back through Symbol.
 */
using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Symbol dziennika w identyfikatorze ELI.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class SymbolEliAttribute : Attribute
    {
        public string Symbol { get; private set; }

        public SymbolEliAttribute(string value)
        {
            Symbol = value;
        }
    }
}
