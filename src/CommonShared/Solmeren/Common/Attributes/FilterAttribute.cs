using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Filtr okna wyboru pliku dla formatu.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class FilterAttribute : Attribute
    {
        public string Filter { get; private set; }

        public FilterAttribute(string value)
        {
            Filter = value;
        }
    }
}
