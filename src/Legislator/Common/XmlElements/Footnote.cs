/*
 * Holds the footnote element's XML name and display description; it cannot be instantiated.
 */
namespace Legislator.Common.XmlElements
{
    /// <summary>
    /// Klasa reprezentujaca przypisy.
    /// </summary>
    public class Footnote
    {
        public const string NAME = "przypis";
        public const string DESCRIPTION = "Przypis";

        Footnote() { }
    }
}
