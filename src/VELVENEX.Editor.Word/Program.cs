/*
 * At runtime, registers this assembly's classes in the dependency injection container by name
 * suffix: those ending in "Controller" as non-singletons, those ending in "ControllerSingleton" as
 * singletons.
 */
using System.ComponentModel;
using System.Reflection;
using Legislator.DependencyInjection;

namespace VELVENEX.Editor.Word
{
    public static class Program
    {
        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>
        public static void Main()
        {
            // Skips registration when a designer hosts the code rather than running it.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                DependencyInjectionController.Instance.InitializeAssemblyControllers(assembly,
                    new AppendToContainerClassWhoseNameEndsWith {NameEndsWith = "Controller", Singleton = false},
                    new AppendToContainerClassWhoseNameEndsWith {NameEndsWith = "ControllerSingleton", Singleton = true});
            }
        }
    }
}
