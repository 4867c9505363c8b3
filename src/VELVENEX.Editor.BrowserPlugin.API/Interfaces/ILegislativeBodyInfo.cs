/*
 * A body's name in two grammatical cases, nominative and genitive.
 */
namespace VELVENEX.Editor.BrowserPlugin.API.Interfaces
{

    public interface ILegislativeBodyInfo
    {
        string NameInNominative { get; set; }
        string NameInGenetive { get; set; }
    }
}
