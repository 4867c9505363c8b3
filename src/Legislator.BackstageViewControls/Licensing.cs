/*
 * Holds the start-up routine: outside the designer, it registers this assembly's classes with the
 * dependency injection container by name suffix, then hands control to the options controls entry
 * point. Also holds an extension that finds the container item on a recent tab.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls.OptionsControls;
using Legislator.DependencyInjection;

namespace Legislator.BackstageViewControls
{
    public static class Program
    {
        public static void Main()
        {
            // Runtime is reported only outside design time, so the designer triggers no
            // registration or start-up.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                var currentAssembly = Assembly.GetExecutingAssembly();
                // Only ControllerSingleton is registered as a singleton; a name ending in
                // ControllerSingleton never ends in Controller, so the first two suffixes cannot
                // overlap.
                DependencyInjectionController.Instance.InitializeAssemblyControllers(currentAssembly, new AppendToContainerClassWhoseNameEndsWith
                {
                    NameEndsWith = "Controller",
                    Singleton = false
                }, new AppendToContainerClassWhoseNameEndsWith
                {
                    NameEndsWith = "ControllerSingleton",
                    Singleton = true
                }, new AppendToContainerClassWhoseNameEndsWith
                {
                    NameEndsWith = "ContentControl",
                    Singleton = false
                }, new AppendToContainerClassWhoseNameEndsWith
                {
                    NameEndsWith = "ContainerControl",
                    Singleton = false
                });
                BackstageViewControls.OptionsControls.Program.Main();
            }
        }
    }
}

namespace Legislator.BackstageViewControls.Extensions
{
    internal static class RecentTabItemExtensions
    {
        public static DevExpress.XtraBars.Ribbon.RecentControlContainerItem GetRecentControlContainerItem( this DevExpress.XtraBars.Ribbon.RecentTabItem e )
        {
            // Yields the first RecentControlContainerItem in the panel's items, or null when there
            // is none.
            return e.TabPanel.Items.Cast<DevExpress.XtraBars.Ribbon.RecentItemBase>().Where( x => x is DevExpress.XtraBars.Ribbon.RecentControlContainerItem ).FirstOrDefault() as DevExpress.XtraBars.Ribbon.RecentControlContainerItem;
        }
    }
}
