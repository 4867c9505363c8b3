/*
 * Adapts Autofac to the shared container controller. Registrations go into a ContainerBuilder,
 * Verify builds the container and opens one lifetime scope, and every resolution goes through that
 * scope. All registration must therefore finish before Verify, and GetInstance works only after
 * it, because Scope stays null until then.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Legislator.DependencyInjection
{
    class AutofacContainerController : ContainerControllerBase
    {
        ContainerBuilder ContainerBuilder;

        IContainer Container;

        ILifetimeScope Scope;

        /// <summary>
        /// This engine does not offer enumeration of all implementations, so callers always get
        /// NotSupportedException.
        /// </summary>
        public override IEnumerable<TService> GetAllInstances<TService>()
        {
            throw new NotSupportedException();
        }

        public override TService GetInstance<TService>(Type serviceType) => Scope.Resolve(serviceType) as TService;

        public override TService GetInstance<TService>() => Scope.Resolve<TService>();

        /// <summary>
        /// Non-singletons are per lifetime scope. Since all resolutions share the one Scope from
        /// Verify, they still resolve to a single instance within that scope.
        /// </summary>
        public override void Register<I, C>(bool singleton)
        {
            if (singleton)
                ContainerBuilder.RegisterType<C>().As<I>().SingleInstance();
            else
                ContainerBuilder.RegisterType<C>().As<I>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers the type as itself, with Autofac's default of a new instance per resolve.
        /// </summary>
        public override void Register<TService>() => ContainerBuilder.RegisterType<TService>();

        public override void Verify()
        {
            Container = ContainerBuilder.Build();
            Scope = Container.BeginLifetimeScope();
        }


        protected override void CreateContainer()
        {
            if (ContainerBuilder == null)
                ContainerBuilder = new ContainerBuilder();
        }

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
                        var i = ContainerBuilder.RegisterType(reg.Implementation).As(reg.Service);

                        if (reg.Singleton)
                        {
                            i.SingleInstance();
                        }
                        else
                        {
                            i.InstancePerLifetimeScope();
                        }
                    }
                });
            }

            return regs.Count;

        }
    }
}
