/*
 * Gives the program one shared entry point that forwards registration and resolution to a
 * container adapter chosen by Engine. Each adapter is created lazily and then kept. Registrations
 * made under one engine live only in that adapter's container, so switching Engine later sends
 * calls to a different container that lacks them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Legislator.DependencyInjection
{
    public class DependencyInjectionController
    {
        /// <summary>
        /// Created on first read of Instance and reused afterwards.
        /// </summary>
        static DependencyInjectionController instance;

        DryIocContainerController dryIocContainerController;

        SimpleInjectorContainerController simpleInjectorContainerController;

        AutofacContainerController autofacContainerController;

        /// <summary>
        /// Read on every call, so it should be set before the first registration.
        /// </summary>
        public DependencyInjectionEngine Engine = DependencyInjectionEngine.DryIoc;

        public static DependencyInjectionController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DependencyInjectionController();
                }

                return instance;
            }
        }

        /// <summary>
        /// Scans the assembly into the current engine's container; the base class supplies suffix
        /// defaults and the returned count.
        /// </summary>
        public int InitializeAssemblyControllers(Assembly asm,
                                                params AppendToContainerClassWhoseNameEndsWith[] classNameEndsWith)
            => CreateController().InitializeAssemblyControllers(asm, classNameEndsWith);

        /// <summary>
        /// Lifetimes follow each engine: Autofac registers non-singletons per lifetime scope, while
        /// DryIoc and Simple Injector register them as transient.
        /// </summary>
        public void Register<I, C>(bool singleton) => CreateController().Register<I, C>(singleton);

        public void Register<TService>() where TService : class => CreateController().Register<TService>();

        public TService GetInstance<TService>(Type serviceType) where TService : class => CreateController().GetInstance<TService>(serviceType);

        public TService GetInstance<TService>() where TService : class => CreateController().GetInstance<TService>();

        public IEnumerable<TService> GetAllInstances<TService>() where TService : class => CreateController().GetAllInstances<TService>();


        public void Verify() => CreateController().Verify();

        /// <summary>
        /// Each Create method builds its adapter once and returns the same object on later calls.
        /// </summary>
        SimpleInjectorContainerController CreateSimpleInjector()
        {
            if (simpleInjectorContainerController == null)
            {
                simpleInjectorContainerController = new SimpleInjectorContainerController();
            }

            return simpleInjectorContainerController;
        }

        DryIocContainerController CreateDryIoc()
        {
            if (dryIocContainerController == null)
            {
                dryIocContainerController = new DryIocContainerController();
            }

            return dryIocContainerController;
        }

        AutofacContainerController CreateAutofac()
        {
            if (autofacContainerController == null)
            {
                autofacContainerController = new AutofacContainerController();
            }

            return autofacContainerController;
        }

        /// <summary>
        /// Maps Engine to its cached adapter; a value outside the three named engines leaves the
        /// result null.
        /// </summary>
        ContainerControllerBase CreateController()
        {
            ContainerControllerBase controller = null;

            switch (Engine)
            {
                case DependencyInjectionEngine.SimpleInjector:
                    controller = CreateSimpleInjector();
                    break;
                case DependencyInjectionEngine.DryIoc:
                    controller = CreateDryIoc();
                    break;
                case DependencyInjectionEngine.Autofac:
                    controller = CreateAutofac();
                    break;

            }

            return controller;
        }
    }
}
