/*
 * Contract for the backstage view host, which exposes shared product-key, message box,
 * configuration and log controllers, refreshes user info and selects its default tab.
 */
namespace Legislator
{
    public interface ILegislatorBackstageView
    {
        #region Controllers
        BackstageViewControls.Controllers.ILegislatorProductsKeysControllerSingleton LegislatorProductsKeysController { get; }
        Forms.Controllers.IMessageBoxControllerSingleton MessageBoxController { get; }
        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }

        Configuration.Controllers.ILogFileControllerSingleton LogFileController { get; }

        #endregion


        void UpdateUserInfo();

        /// <summary>
        /// Read-only flag callers can query to learn whether the view has finished initializing.
        /// </summary>
        bool IsInitialized { get; }

        void SelectDefaultTab();
    }
}
