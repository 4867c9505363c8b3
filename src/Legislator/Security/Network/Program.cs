/*
 * At runtime only, and not at design time, registers this assembly's classes with the dependency
 * injection container by name suffix. Classes ending in "ControllerSingleton" are registered with
 * the Singleton flag set. Those ending in "Controller", "ContentControl" or "ContainerControl" are
 * registered without it. LicFileControllerSingleton ends in "ControllerSingleton" but not in
 * "Controller", so only the singleton rule matches it.
 */
using System.ComponentModel;
using System.Reflection;
using Legislator.DependencyInjection;

namespace Legislator.Security.Network
{
    public static class Program
    {
        public static void Main()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                var assembly = Assembly.GetExecutingAssembly();

                DependencyInjectionController.Instance.InitializeAssemblyControllers(assembly,
                    new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "Controller", Singleton = false },
                    new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ControllerSingleton", Singleton = true },
                    new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ContentControl", Singleton = false },
                    new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ContainerControl", Singleton = false }
                );
            }
        }
    }
}
