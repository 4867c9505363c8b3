/*
 * Holds the line-break element's XML name and description; unlike most siblings, its constructor
 * is public.
 */
namespace Legislator.Common.XmlElements
{
    /// <summary>
    /// Klasa reprezentuje enter.
    /// </summary>
    public class LineBreak
    {
        public const string NAME = "nl";
        public const string DESCRIPTION = "Nowa linia";

        public LineBreak()
        {

        }
    }
}
