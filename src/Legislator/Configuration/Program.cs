/*
 * Registers this assembly's types with the dependency injection container when the code really
 * runs. Main passes InitializeAssemblyControllers four name-suffix rules. Types whose names end in
 * Controller, ContentControl or ContainerControl are registered as non-singletons, and those
 * ending in ControllerSingleton are registered as singletons.
 */
using Solmeren.Security;
using Legislator.DependencyInjection;
using System.Reflection;
using Legislator.Configuration.Controllers;
using Solmeren.Zipx.Package.Properties;
using System.ComponentModel;
using Solmeren.Zipx.Package.Properties.MarkElements;

    namespace Legislator.Configuration
    {
        public static class Program
        {
            public static void Main()
            {
                // LicenseManager.UsageMode reports Designtime when a visual designer hosts the
                // code, so registration is skipped there and Main does nothing.
                if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
                {
                    Assembly currentAssembly = Assembly.GetExecutingAssembly();
                    DependencyInjectionController.Instance.InitializeAssemblyControllers(currentAssembly, new AppendToContainerClassWhoseNameEndsWith[]
                    {
                        new AppendToContainerClassWhoseNameEndsWith()
                        {
                            NameEndsWith = "Controller",
                            Singleton = false
                        },
                        new AppendToContainerClassWhoseNameEndsWith()
                        {
                            NameEndsWith = "ControllerSingleton",
                            Singleton = true
                        },
                        new AppendToContainerClassWhoseNameEndsWith()
                        {
                            NameEndsWith = "ContentControl",
                            Singleton = false
                        },
                        new AppendToContainerClassWhoseNameEndsWith()
                        {
                            NameEndsWith = "ContainerControl",
                            Singleton = false
                        }
                    });
                }
            }
        }
    }
