/*
 * Five citation kinds; None is 0, so unassigned values mean None.
 */
namespace LegislatorWord.JALTAVEL.TreeProcess
{
    public enum CitationElementType
    {
        None,
        OtherType,
        CitationByLetter,
        CitationByTiret,
        CitationByArtPoint
    }
}
