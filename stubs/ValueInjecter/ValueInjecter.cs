// Stand-in for the ValueInjecter library (Omu.ValueInjecter): copies the values of properties that
// have the same name and type from one object to another. Only the members the suite calls.
using System;
using System.Linq;
using Omu.ValueInjecter.Injections;

namespace Omu.ValueInjecter.Injections
{
    /// <summary>An injection that takes values from a source object.</summary>
    public interface IValueInjection
    {
        object Map(object source, object target);
    }

    /// <summary>An injection that fills the target without a source.</summary>
    public interface INoSourceInjection
    {
        object Map(object target);
    }

    /// <summary>Copies every readable source property to the writable target property of the same name and type.</summary>
    internal sealed class SameNameAndTypeInjection : IValueInjection
    {
        public object Map(object source, object target)
        {
            if (source == null || target == null)
                return target;
            foreach (var sp in source.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var tp = target.GetType().GetProperty(sp.Name);
                if (tp != null && tp.CanWrite && tp.PropertyType == sp.PropertyType && tp.GetIndexParameters().Length == 0)
                    tp.SetValue(target, sp.GetValue(source, null), null);
            }
            return target;
        }
    }
}

namespace Omu.ValueInjecter
{
    public static class StaticValueInjecter
    {
        public static IValueInjection DefaultInjection { get; set; } = new SameNameAndTypeInjection();

        public static object InjectFrom(this object target, object source)
        {
            return DefaultInjection.Map(source, target);
        }

        public static object InjectFrom(object target, IValueInjection injection, object source)
        {
            return injection.Map(source, target);
        }

        public static object InjectFrom(object target, INoSourceInjection injection)
        {
            return injection.Map(target);
        }

        public static object InjectFrom<T>(object target) where T : INoSourceInjection, new()
        {
            return new T().Map(target);
        }

        public static object InjectFrom<T>(object target, object source) where T : IValueInjection, new()
        {
            return new T().Map(source, target);
        }
    }

    public static class Mapper
    {
        public static TDestination Map<TSource, TDestination>(TSource source)
        {
            return Map(source, Activator.CreateInstance<TDestination>());
        }

        public static TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
        {
            return (TDestination)StaticValueInjecter.InjectFrom(destination, source);
        }
    }
}
