/*
 * Registers this assembly's classes with the dependency injection container, but only when
 * LicenseManager reports runtime use, so loading in the designer skips registration. Classes are
 * picked by name suffix: those ending in ControllerSingleton are registered as singletons, and
 * those ending in Controller, ContentControl or ContainerControl as non-singletons.
 * RegisterDialogForm is registered separately, because its name ends in none of these suffixes.
 */
using Solmeren.Security.Controllers;
using CommonShared;
using Legislator.BackstageViewControls.Forms;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Security.Controllers;
using Legislator.Startup;
using System.ComponentModel;

namespace Legislator.BackstageViewControls.OptionsControls
{
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        public static void Main()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                var callingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // GetExecutingAssembly returns the assembly containing this code, so only its
                // classes are scanned.
                DependencyInjectionController.Instance.InitializeAssemblyControllers(callingAssembly, new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "Controller", Singleton = false },
                                                                                                      new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ControllerSingleton", Singleton = true },
                                                                                                      new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ContentControl", Singleton = false },
                                                                                                      new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ContainerControl", Singleton = false });

                DependencyInjectionController.Instance.Register<RegisterDialogForm>();
            }
        }
    }
}
