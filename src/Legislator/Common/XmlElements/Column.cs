namespace Legislator.Common.XmlElements
{
    /// <summary>
    /// Klasa reprezentuje kolumnę tabeli.
    /// </summary>
    public class Column
    {
        /// <summary>
        /// Element name holding a column width; DESCRIPTION is the user label.
        /// </summary>
        public const string NAME = "kolumna-szerokosc";

        public const string DESCRIPTION = "Kolumna";

        Column() { }
    }
}
