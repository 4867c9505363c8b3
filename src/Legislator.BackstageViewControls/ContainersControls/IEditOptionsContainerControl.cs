/*
 * Contract for an options panel that loads its data and raises events when orphan and widow
 * removal or advanced options change.
 */
namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface IEditOptionsContainerControl
    {
        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }
        void LoadData();
        event System.EventHandler DisableRemovingOrphansAndWidowsChanged;
        event System.EventHandler AdvencedOptionsChanged;
    }
}
