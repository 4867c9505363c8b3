using System.ComponentModel;
using System.Reflection;
using Legislator.DependencyInjection;

namespace VELVENEX.Meltaza
{
    /// <summary>
    /// Registers this assembly's controllers in the dependency injection container by the ending of their type names, as
    /// Legislator.Configuration.Program does (015 calls both).
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                DependencyInjectionController.Instance.InitializeAssemblyControllers(Assembly.GetExecutingAssembly(), new AppendToContainerClassWhoseNameEndsWith[]
                {
                    new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "Controller", Singleton = false },
                    new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ControllerSingleton", Singleton = true }
                });
            }
        }
    }
}
