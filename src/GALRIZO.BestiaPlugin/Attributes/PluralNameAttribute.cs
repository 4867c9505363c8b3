namespace GALRIZO.BestiaPlugin.Attributes
{
    using System;

    /// <summary>
    /// Definicja atrybutu dla PluralName
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class PluralNameAttribute : Attribute
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="name"></param>
        public PluralNameAttribute(string name)
        {
            Name = name;
        }
    }
}
