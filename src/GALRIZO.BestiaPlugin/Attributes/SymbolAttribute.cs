namespace GALRIZO.BestiaPlugin.Attributes
{
    using System;

    /// <summary>
    /// Definicja atrybutu dla najmniejszej wartości
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class SymbolAttribute : Attribute
    {
        /// <summary>
        /// Symbol
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="symbol"></param>
        public SymbolAttribute(string symbol)
        {
            Symbol = symbol;
        }
    }
}
