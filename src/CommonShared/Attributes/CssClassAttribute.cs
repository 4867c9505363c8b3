using System;

namespace CommonShared.Attributes
{
    /// <summary>
    /// Atrybut klasy css
    /// </summary>
    public class CssClassAttribute : Attribute
    {
        /// <summary>
        /// Klasa css
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Konstruktor atrybutu klasy css
        /// </summary>
        /// <param name="css">Klasa css</param>
        public CssClassAttribute(string css)
        {
            // With no AttributeUsage, this attribute can be placed once on any target.
            Value = css;
        }
    }
}
