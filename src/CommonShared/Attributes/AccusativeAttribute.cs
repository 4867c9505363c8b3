using System;

namespace CommonShared.Attributes
{
    /// <summary>
    /// Atrybut nazwy w bierniku
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class AccusativeAttribute : Attribute
    {
        /// <summary>
        /// Symbol
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="symbol">Nazwa w bierniku</param>
        public AccusativeAttribute(string symbol)
        {
            // The accusative name is held in Name even though the parameter is called symbol.
            Name = symbol;
        }
    }
}
