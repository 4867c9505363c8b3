/*
 * Reaches non-public instance properties and methods of objects through reflection, returning null
 * or a default struct value instead of failing when a property is missing. The reference-type
 * helpers cast with as, so a value of the wrong type also comes back as null. The struct helpers
 * use a direct cast, which throws when the boxed type does not match. Only the generic
 * InvokeInternalMethod catches exceptions; the other helpers let reflection errors reach the
 * caller.
 */
using System;
using System.Reflection;

namespace Legislator.Editor
{
    internal static class ClassHelper
    {
        /// <summary>
        /// The property is looked up on the object's runtime type, so a null obj throws before any
        /// lookup.
        /// </summary>
        public static T GetInternalProperty<T>(object obj, string propertyName) where T : class
        {
            var pi = obj.GetType().GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (pi != null)
            {
                var value = pi.GetValue(obj, null);
                return value != null ? value as T : null;
            }
            return null;
        }

        public static T GetInternalPropertyStruct<T>(object obj, string propertyName) where T : struct
        {
            var pi = obj.GetType().GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (pi != null)
            {
                var value = pi.GetValue(obj, null);
                if (value != null)
                {
                    return (T)value;
                }
            }
            // A missing property or a null value yields default(T), for example 0 for int, which
            // cannot be told apart from a real zero.
            return new T();
        }

        public static void InvokeInternalMethod(object obj, string methodName, params object[] args)
        {
            obj.GetType().InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance, null, obj,
                args);
        }

        public static T InvokeInternalMethod<T>(object obj, string methodName, params object[] args) where T : class
        {
            try
            {
                var value = obj.GetType().InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance,
                    null, obj,
                    args);
                return value != null ? value as T : null;
            }
            catch
            {
                // Any failure gives null, whether the method was not found or the invoked method
                // itself threw.
                return null;
            }
        }

        public static T InvokeInternalMethodStruct<T>(object obj, string methodName, params object[] args) where T : struct
        {
            var value = obj.GetType().InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance,
                null, obj,
                args);
            if (value != null)
            {
                return (T)value;
            }
            return new T();
        }

        /// <summary>
        /// Unlike InvokeInternalMethod&lt;T&gt;, this helper and its struct variant let exceptions
        /// and cast mismatches reach the caller.
        /// </summary>
        public static T InvokeStaticMethod<T>(Type type, string methodName, params object[] args) where T : class
        {
            var value = type.InvokeMember(methodName, BindingFlags.InvokeMethod, Type.DefaultBinder, "",
                args);
            return value != null ? value as T : null;
        }

        public static T InvokeStaticMethodStruct<T>(Type type, string methodName, params object[] args) where T : struct
        {
            var value = type.InvokeMember(methodName, BindingFlags.InvokeMethod, Type.DefaultBinder, "",
                args);
            if (value != null)
            {
                return (T)value;
            }
            return new T();
        }
    }
}
