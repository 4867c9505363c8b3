/*
 * Contract exposing the configuration file controller and a read-only flag telling callers whether
 * the free version applies.
 */
namespace Legislator.BackstageViewControls.Controllers
{
    public interface ILegislatorProductsKeysControllerSingleton
    {
        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }

        bool IsFreeVersion { get; }

    }
}
