namespace Legislator.Common.XmlElements
{
    /// <summary>
    /// Klasa reprezentuje tabulator w tekście.
    /// </summary>
    public class Tab
    {
        /// <summary>
        /// Element name written in the XML; DESCRIPTION is the label for a tab.
        /// </summary>
        public const string NAME = "tab";
        public const string DESCRIPTION = "Tabulator";

        public Tab()
        {
           
        }
    }
}
