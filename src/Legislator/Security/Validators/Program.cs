/*
 * Registers this assembly's classes with the dependency injection controller, but only at run time
 * and not at design time. Each rule pairs a class-name suffix with a Singleton flag.
 */
using System.ComponentModel;
using System.Reflection;
using Legislator.DependencyInjection;

namespace Legislator.Security.Validators
{
  public static class Program
  {
    public static void Main()
    {
      // Under a visual designer, UsageMode is Designtime, so nothing is registered.
      if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
      {
        Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
        DependencyInjectionController.Instance.InitializeAssemblyControllers(assem,
          new AppendToContainerClassWhoseNameEndsWith[] {
            new AppendToContainerClassWhoseNameEndsWith {
              // A name ending in "ControllerSingleton" does not end in "Controller", so this rule
              // and the singleton rule never match the same class.
              NameEndsWith = "Controller",
              Singleton = false
            },
            new AppendToContainerClassWhoseNameEndsWith {
              NameEndsWith = "ControllerSingleton",
              Singleton = true
            },
            new AppendToContainerClassWhoseNameEndsWith {
              NameEndsWith = "ContentControl",
              Singleton = false
            },
            new AppendToContainerClassWhoseNameEndsWith {
              NameEndsWith = "ContainerControl",
              Singleton = false
            }});
      }
    }
  }
}
