/*
 * Add-in variants the magic start check can report: Default or ForGovernment.
 */
namespace VELVENEX.Editor.Word
{
    public enum LegislatorMagicAddinType
    {

        Default,

        ForGovernment
    }
}
