namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// Controller of the application options; it holds no state.
    /// </summary>
    public interface IApplicationOptionsController
    {
    }
}
