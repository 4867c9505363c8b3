/*
 * Holds a success flag and a type value, both settable only inside this assembly.
 */
namespace VELVENEX.Editor.Word
{
    internal sealed class CanStartMagicResult : ICanStartMagicResult
    {
        public bool Success { get; internal set; }
        public LegislatorMagicAddinType Type { get; internal set; }
    }
}
