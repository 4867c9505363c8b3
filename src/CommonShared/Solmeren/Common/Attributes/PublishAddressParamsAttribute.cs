using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Wzorzec końcówki adresu aktu ({0} rok, {1} pozycja), dopisywany do adresu publikacji.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class PublishAddressParamsAttribute : Attribute
    {
        public string Params { get; private set; }

        public PublishAddressParamsAttribute(string value)
        {
            Params = value;
        }
    }
}
