using System;

namespace DALDADOR.Common.Attributes
{
    /// <summary>
    /// Oznacza stały element struktury organizacyjnej (tworzony z nią, nie przez użytkownika).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class IsFixedAttribute : Attribute
    {
    }
}
