/*
 * Result of asking whether magic can start: a success flag plus the add-in type.
 */
namespace VELVENEX.Editor.Word
{
    public interface ICanStartMagicResult
    {
        bool Success { get; }

        LegislatorMagicAddinType Type { get; }
    }
}
