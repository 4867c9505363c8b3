namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// Controller of the account page.
    /// </summary>
    public interface IAccountController : ILegislatorContentControlControllerBase
    {
    }
}
