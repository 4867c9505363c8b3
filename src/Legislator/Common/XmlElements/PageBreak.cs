namespace Legislator.Common.XmlElements
{
    /// <summary>
    /// Klasa reprezentuje podział strony.
    /// </summary>
    public class PageBreak
    {
        /// <summary>
        /// Element name written in the XML; DESCRIPTION is the label for a page break.
        /// </summary>
        public const string NAME = "podzial-strony";
        public const string DESCRIPTION = "Podział strony";

        PageBreak() { }
    }
}
