/*
 * Adapts DryIoc to the shared container controller, registering straight into one Container that
 * later calls resolve from. The Container stays null until CreateContainer runs, which happens
 * only inside InitializeAssemblyControllers, so that call must come before any Register or
 * GetInstance.
 */
using DryIoc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Legislator.DependencyInjection
{
    class DryIocContainerController : ContainerControllerBase
    {
        Container Container { get; set; }

        public DryIocContainerController()
        {
        }

        /// <summary>
        /// Non-singletons are transient, so each resolve builds a new instance.
        /// </summary>
        public override void Register<I, C>(bool singleton) => Container.Register(typeof(I), typeof(C), singleton ? Reuse.Singleton : Reuse.Transient);

        public override void Register<TService>() => Container.Register<TService>();

        /// <summary>
        /// Returns null if the resolved object is not a TService.
        /// </summary>
        public override TService GetInstance<TService>(Type serviceType) => Container.Resolve(serviceType) as TService;

        public override TService GetInstance<TService>() => Container.Resolve<TService>();

        public override IEnumerable<TService> GetAllInstances<TService>() => Container.ResolveMany<TService>();

        /// <summary>
        /// Validate reports problems as key-value pairs; their values, the individual exceptions,
        /// are thrown together as one AggregateException.
        /// </summary>
        public override void Verify()
        {
            var errors = Container.Validate();
            if (errors.Any())
                throw new AggregateException(errors.Select(e => e.Value));
        }

        /// <summary>
        /// The first suffix item matching the type name sets the lifetime. Returns how many types
        /// were passed in, including any skipped.
        /// </summary>
        protected override int RegisterExportedTypes(IEnumerable<Type> exportedTypes, params AppendToContainerClassWhoseNameEndsWith[] classNameEndsWith)
        {
            var regs = exportedTypes.Select(type => new
            {
                Service = type.GetInterfaces().Where((i) => i.Name == "I" + type.Name).FirstOrDefault(),
                Implementation = type,
                Singleton = GetItem(type.Name, classNameEndsWith).Singleton
            }).ToList();

            if (regs.Count > 0)
            {
                regs.ForEach(reg =>
                {
                    if (reg.Service != null && reg.Implementation != null)
                    {
                        // Registering the same service and implementation again keeps the first
                        // registration, so scanning one assembly twice leaves the container working.
                        Container.Register(reg.Service, reg.Implementation, (reg.Singleton) ? Reuse.Singleton : Reuse.Transient);
                    }
                });
            }

            return regs.Count;
        }

        protected override void CreateContainer()
        {
            if (Container == null)
                Container = new Container();
        }
    }
}
