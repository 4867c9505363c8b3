namespace Legislator.Common.XmlElements
{
    /// <summary>
    /// Klasa reprezentuje kolumny w tabeli. Możliwe jest wielokrotne powtórzenie tego elementu w ramach jednej tabeli. 
    /// Pozwala to na utworzenie kolumn wielokrotnie dzielonych.
    /// </summary>
    public class Columns
    {
        /// <summary>
        /// May occur several times within one table, so that columns can be split more than once.
        /// </summary>
        public const string NAME = "kolumny-podzial";

        public const string DESCRIPTION = "Kolumny";

        Columns() { }
    }
}
