/*
 * Enumerates three document kinds: LegalAct, Comment and JaltavelTemplate.
 */
namespace Legislator.Enumerations
{
    public enum LegalActDocumentType
    {
        LegalAct,
        Comment,
        JaltavelTemplate,
    }
}
