/*
 * Copies values between objects with the ValueInjecter library, either into a new instance of a
 * requested type or through the library's Mapper. The two Map overloads that build their own
 * destination create it with Activator and fill it through the public InjectFrom, which forwards
 * to StaticValueInjecter. The other InjectFrom overloads forward the same way.
 */
using Omu.ValueInjecter;
using Omu.ValueInjecter.Injections;
using System;

namespace Solmeren.Extensions.ValueInjecter
{
    public static class ValueInjecterExtensions
    {
        public static object Map(this object @this, Type destinationType)
        {
            // Activator needs a public parameterless constructor on destinationType, and this
            // overload does not check the source for null.
            var destionation = Activator.CreateInstance(destinationType);
            InjectFrom(destionation, @this);
            return destionation;
        }

        public static T Map<T>(this object @this) where T : new()
        {
            // A null source returns default(T) without creating an instance, so the result is null
            // for a reference type.
            if (@this == null)
                return default(T);
            T destination = Activator.CreateInstance<T>();
            // The cast makes this call bind to the public InjectFrom(object, object).
            InjectFrom((object)destination, @this);
            return destination;
        }

        public static TDestination Map<TSource, TDestination>(this TSource @this)
        {
            // Goes through the library's Mapper, so the injection path below is not used.
            return Mapper.Map<TSource, TDestination>(@this);
        }

        public static TDestination Map<TSource, TDestination>(this TSource @this, TDestination destination)
        {
            // Fills the caller's existing destination instead of a new instance.
            return Mapper.Map<TSource, TDestination>(@this, destination);
        }

        private static IValueInjection DefaultInjection = StaticValueInjecter.DefaultInjection;

        private static object InjectFrom(this object target, INoSourceInjection injection)
        {
            return StaticValueInjecter.InjectFrom(target, injection);
        }

        /// <summary>
        /// Both Map overloads that build their own destination fill it through this method.
        /// </summary>
        public static object InjectFrom(this object target, object source)
        {
            return StaticValueInjecter.InjectFrom(target, source);
        }

        private static object InjectFrom(this object target, IValueInjection injection, object source)
        {
            return StaticValueInjecter.InjectFrom(target, injection, source);
        }

        private static object InjectFrom<T>(this object target) where T : INoSourceInjection, new()
        {
            return StaticValueInjecter.InjectFrom<T>(target);
        }

        private static object InjectFrom<T>(this object target, object source) where T : IValueInjection, new()
        {
            return StaticValueInjecter.InjectFrom<T>(target, source);
        }
    }
}
