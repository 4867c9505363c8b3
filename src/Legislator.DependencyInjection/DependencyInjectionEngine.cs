/*
 * Names the container libraries the controller can delegate to; DryIoc is its default.
 */
namespace Legislator.DependencyInjection
{
    public enum DependencyInjectionEngine
    {
        SimpleInjector,
        DryIoc,
        Autofac
    }
}
