using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Adres strony, na której dziennik publikuje akty.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class PublishAddressAttribute : Attribute
    {
        public string Address { get; private set; }

        public PublishAddressAttribute(string value)
        {
            Address = value;
        }
    }
}
