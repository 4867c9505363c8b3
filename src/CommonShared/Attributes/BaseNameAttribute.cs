using System;

namespace CommonShared.Attributes
{
    /// <summary>
    /// Abstarky atrybut dziedzicący wszelkie informacje o nazwie
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public abstract class BaseNameAttribute : Attribute
    {
        /// <summary>
        /// Nazwa interfejsu
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Konstruktor tworzący nowy obiekt klasy BaseNameAttribute
        /// </summary>
        /// <param name="name">Nazwa</param>
        public BaseNameAttribute(string name)
        {
            // AllowMultiple on this base lets derived name attributes be applied more than once to
            // one target.
            this.Name = name;
        }
    }
}
