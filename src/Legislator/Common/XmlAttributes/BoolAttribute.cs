namespace Legislator.Common.XmlAttributes
{
    /// <summary>
    /// Klasa reprezentuje atrybut boolean.
    /// </summary>
    public class BoolAttribute
    {
        /// <summary>
        /// Boolean attributes are written in Polish as "tak" (true) and "nie" (false).
        /// </summary>
        public const string TRUE = "tak";
        public const string FALSE = "nie";

        BoolAttribute() { }


    }
}
