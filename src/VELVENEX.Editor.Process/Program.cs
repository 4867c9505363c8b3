/*
 * Entry point that, outside the designer, registers this assembly's classes in the
 * dependency-injection container by class-name suffix: Controller and Service classes as
 * non-singletons, ControllerSingleton classes as singletons.
 */
using Legislator.DependencyInjection;
using System.ComponentModel;
using System.Windows.Forms;

namespace VELVENEX.Editor.Process
{
    public static class Program
    {
        public static void Main()
        {
            // The designer can run this code, and there registration would be wrong, so it returns
            // at once.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();

            DependencyInjectionController.Instance.InitializeAssemblyControllers(assembly,
                new AppendToContainerClassWhoseNameEndsWith() { NameEndsWith = "Controller", Singleton = false },
                new AppendToContainerClassWhoseNameEndsWith() { NameEndsWith = "Service", Singleton = false },
                new AppendToContainerClassWhoseNameEndsWith() { NameEndsWith = "ControllerSingleton", Singleton = true });
        }
    }
}
