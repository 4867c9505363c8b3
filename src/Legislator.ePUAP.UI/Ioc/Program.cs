using System.ComponentModel;
using System.Reflection;
using Legislator.DependencyInjection;

namespace Legislator.ePUAP.UI.Ioc
{
    /// <summary>
    /// Registers the wizard's controllers (MineroControllerSingleton, EpuapControllerSingleton) in
    /// the container, in the style of the other registrars.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                DependencyInjectionController.Instance.InitializeAssemblyControllers(Assembly.GetExecutingAssembly(),
                    new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "Controller", Singleton = false },
                    new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ControllerSingleton", Singleton = true });
            }
        }
    }
}
