namespace System.Xml.Linq
{
    /// <summary>
    /// Wartość atrybutu bez sprawdzania null po stronie wywołującego.
    /// </summary>
    public static class CommonSharedXAttributeExtensions
    {
        /// <summary>
        /// Wartość atrybutu; brak atrybutu daje pusty tekst.
        /// </summary>
        public static string Value(this XAttribute attribute)
        {
            return Value(attribute, string.Empty);
        }

        /// <summary>
        /// Wartość atrybutu; brak atrybutu albo pusta wartość daje <paramref name="defaultValue"/>.
        /// </summary>
        public static string Value(this XAttribute attribute, string defaultValue)
        {
            if (attribute != null && !string.IsNullOrEmpty(attribute.Value))
                return attribute.Value;
            return defaultValue;
        }
    }
}
