namespace Legislator.Common.XmlElements
{
    /// <summary>
    /// Klasa reprezentujaca akapity.
    /// </summary>
    public class Par
    {
        /// <summary>
        /// Element name written in the XML; DESCRIPTION is the label for a paragraph.
        /// </summary>
        public const string NAME = "akapit";

        public const string DESCRIPTION = "Akapit";

        Par() { }
    }
}
