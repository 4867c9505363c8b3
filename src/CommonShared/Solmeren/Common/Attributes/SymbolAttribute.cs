using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Symbol elementu wyliczenia (dziennika, wniosku); element może mieć kilka symboli.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class SymbolAttribute : Attribute
    {
        public string Symbol { get; private set; }

        public SymbolAttribute(string value)
        {
            Symbol = value;
        }
    }
}
