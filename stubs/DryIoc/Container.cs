// Stand-in for DryIoc (not served here): a small working container with the members that
// 025 Legislator.DependencyInjection calls: Register, Resolve, ResolveMany, Validate, Reuse.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DryIoc
{
    /// <summary>How long a resolved instance lives.</summary>
    public interface IReuse
    {
    }

    public static class Reuse
    {
        sealed class NamedReuse : IReuse
        {
            readonly string name;

            public NamedReuse(string name) => this.name = name;

            public override string ToString() => name;
        }

        /// <summary>One instance per registration, made on first resolve.</summary>
        public static readonly IReuse Singleton = new NamedReuse("Singleton");

        /// <summary>A new instance on every resolve.</summary>
        public static readonly IReuse Transient = new NamedReuse("Transient");
    }

    public class ContainerException : InvalidOperationException
    {
        public ContainerException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }

    public class Container
    {
        sealed class Registration
        {
            public Type Implementation;
            public IReuse Reuse;
            public object Instance;
        }

        readonly object sync = new object();

        readonly Dictionary<Type, List<Registration>> registrations = new Dictionary<Type, List<Registration>>();

        /// <summary>
        /// Registers an implementation of a service. Registering the same implementation again keeps the
        /// first registration (and its singleton instance), so scanning one assembly twice leaves Resolve
        /// working; another implementation is added and becomes the default of Resolve.
        /// </summary>
        public void Register(Type serviceType, Type implementationType, IReuse reuse = null)
        {
            if (serviceType == null) throw new ArgumentNullException(nameof(serviceType));
            if (implementationType == null) throw new ArgumentNullException(nameof(implementationType));
            if (implementationType.IsAbstract || implementationType.IsInterface || !serviceType.IsAssignableFrom(implementationType))
                throw new ContainerException($"{implementationType} cannot be registered as {serviceType}.");

            lock (sync)
            {
                if (!registrations.TryGetValue(serviceType, out var list))
                    registrations[serviceType] = list = new List<Registration>();

                if (list.Any(r => r.Implementation == implementationType))
                    return;

                list.Add(new Registration { Implementation = implementationType, Reuse = reuse ?? Reuse.Transient });
            }
        }

        public void Register<TService>(IReuse reuse = null) => Register(typeof(TService), typeof(TService), reuse);

        public void Register<TService, TImplementation>(IReuse reuse = null) where TImplementation : TService
            => Register(typeof(TService), typeof(TImplementation), reuse);

        public object Resolve(Type serviceType)
        {
            lock (sync)
            {
                if (!registrations.TryGetValue(serviceType, out var list) || list.Count == 0)
                    throw new ContainerException($"Unable to resolve {serviceType}: it is not registered.");

                // With several registrations the last one is returned, while DryIoc by default
                // throws when more than one default registration matches.
                return Create(list[list.Count - 1], new Stack<Type>());
            }
        }

        public TService Resolve<TService>() => (TService)Resolve(typeof(TService));

        public IEnumerable<TService> ResolveMany<TService>()
        {
            lock (sync)
            {
                if (!registrations.TryGetValue(typeof(TService), out var list))
                    return Enumerable.Empty<TService>();

                return list.Select(r => (TService)Create(r, new Stack<Type>())).ToList();
            }
        }

        /// <summary>
        /// Checks that every registration can be built from the registered services, and returns the
        /// problems found (empty when all resolve).
        /// </summary>
        public KeyValuePair<Type, ContainerException>[] Validate()
        {
            var errors = new List<KeyValuePair<Type, ContainerException>>();

            lock (sync)
            {
                foreach (var pair in registrations)
                {
                    foreach (var registration in pair.Value)
                    {
                        try
                        {
                            // This only checks that a constructor with registered parameter types
                            // exists, without building an instance or following deeper
                            // dependencies; DryIoc's Validate resolves each registration.
                            SelectConstructor(registration.Implementation, new Stack<Type>());
                        }
                        catch (ContainerException ex)
                        {
                            errors.Add(new KeyValuePair<Type, ContainerException>(pair.Key, ex));
                        }
                    }
                }
            }

            return errors.ToArray();
        }

        object Create(Registration registration, Stack<Type> path)
        {
            if (registration.Reuse == Reuse.Singleton && registration.Instance != null)
                return registration.Instance;

            var constructor = SelectConstructor(registration.Implementation, path);

            path.Push(registration.Implementation);
            object instance;
            try
            {
                var arguments = constructor.GetParameters()
                    .Select(p => Create(registrations[p.ParameterType].Last(), path))
                    .ToArray();
                instance = constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex)
            {
                throw new ContainerException($"Unable to create {registration.Implementation}: {ex.InnerException?.Message}", ex.InnerException);
            }
            finally
            {
                path.Pop();
            }

            if (registration.Reuse == Reuse.Singleton)
                registration.Instance = instance;

            return instance;
        }

        /// <summary>The public constructor with the most parameters that are all registered services.</summary>
        ConstructorInfo SelectConstructor(Type implementation, Stack<Type> path)
        {
            if (path.Contains(implementation))
                throw new ContainerException($"Recursive dependency of {implementation}.");

            // Among several public constructors, the one with the most parameters that are all
            // registered wins; DryIoc by default requires a single public constructor and throws
            // otherwise.
            var constructor = implementation.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => registrations.ContainsKey(p.ParameterType)));

            return constructor ?? throw new ContainerException($"Unable to resolve {implementation}: no public constructor whose parameters are registered.");
        }
    }
}
