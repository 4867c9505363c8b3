using System;

namespace CommonShared.Attributes
{
    /// <summary>
    /// Atrybut nazwy w dopełniaczu
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class GenitiveAttribute : Attribute
    {
        /// <summary>
        /// Nazwa w dopełniaczu
        /// </summary>
        public string Name { get; set; }

        public GenitiveAttribute(string name)
        {
            Name = name;
        }
    }
}
