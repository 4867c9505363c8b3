namespace Legislator.Common.XmlElements
{
    /// <summary>
    /// Klasa reprezentuje wiersz tabeli.
    /// </summary>
    public class Row
    {
        /// <summary>
        /// Element name written in the XML; DESCRIPTION is the label for a row.
        /// </summary>
        public const string NAME = "wiersz";

        public const string DESCRIPTION = "Wiersz";



        Row() { }
    }
}
