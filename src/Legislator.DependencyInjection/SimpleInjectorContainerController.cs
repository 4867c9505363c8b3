/*
 * Adapts Simple Injector to the shared container controller, registering into one Container that
 * also serves resolutions and verification. As with the other adapters, the Container is created
 * only through InitializeAssemblyControllers, which must run before other calls.
 */
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Legislator.DependencyInjection
{
    class SimpleInjectorContainerController : ContainerControllerBase
    {
        Container Container { get; set; }

        public SimpleInjectorContainerController()
        {
            AssemblyList = new List<string>();
        }

        /// <summary>
        /// Non-singletons get a new instance on every resolve.
        /// </summary>
        public override void Register<I, C>(bool singleton) => Container.Register(typeof(I), typeof(C), singleton ? Lifestyle.Singleton : Lifestyle.Transient);

        public override void Register<TService>() => Container.Register<TService>();

        public override TService GetInstance<TService>(Type serviceType) => Container.GetInstance(serviceType) as TService;

        public override TService GetInstance<TService>() => Container.GetInstance<TService>();

        public override IEnumerable<TService> GetAllInstances<TService>() => Container.GetAllInstances<TService>();

        /// <summary>
        /// VerifyOnly checks that registrations can be built, without running the diagnostic
        /// analysis.
        /// </summary>
        public override void Verify()
        {
            Container.Verify(VerificationOption.VerifyOnly);
        }

        protected override int RegisterExportedTypes(IEnumerable<Type> exportedTypes, params AppendToContainerClassWhoseNameEndsWith[] classNameEndsWith)
        {
            var regs = exportedTypes.Select(type => new
            {
                Service = type.GetInterfaces().Where((i) => i.Name == "I" + type.Name).FirstOrDefault(),
                Implementation = type,
                LifeStyle = (GetItem(type.Name, classNameEndsWith).Singleton) ? Lifestyle.Singleton : Lifestyle.Transient
            }).ToList();

            if (regs.Count > 0)
            {
                regs.ForEach(reg =>
                {
                    if (reg.Service != null && reg.Implementation != null)
                    {
                        Container.Register(reg.Service, reg.Implementation, reg.LifeStyle);
                    }
                });
            }

            return regs.Count;
        }

        protected override void CreateContainer()
        {
            if (Container == null)
            {
                Container = new Container();
                // Lets a later registration of the same service replace the earlier one instead of
                // throwing, so rescanning an assembly with explicit suffixes succeeds.
                Container.Options.AllowOverridingRegistrations = true;
            }
        }
    }
}
