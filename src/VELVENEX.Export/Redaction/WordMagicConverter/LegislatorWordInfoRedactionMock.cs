/*
 * Derives from LegislatorInfoBase without adding or overriding any member.
 */
namespace VELVENEX.Export.Redaction.WordMagicConverter
{
    using LegislatorWord.Common.Configuration;

    public class LegislatorWordInfoRedactionMock : LegislatorInfoBase
    {
    }
}
