/*
 * Reflection helpers that call a method or get or set a property chosen by name on any object.
 * InvokeMethod gets every same-named overload from GetMethodsByName and runs the first one whose
 * parameters fit the arguments, using getBaseType to accept subclasses. The property helpers look
 * at public members before non-public instance ones. Nothing is cached, so each call repeats the
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VELVENEX.UI.CommandLine.Utils
{
    /// <summary>
    /// Klasa bazowa dla klas używającycch Reflection
    /// </summary>
    internal class InvokerBase : IDisposable
    {
        public InvokerBase()
        {

        }

        /// <summary>
        /// Collects public instance and static methods first, then non-public instance methods,
        /// skipping duplicates. This order decides which overload InvokeMethod tries first.
        /// Non-public static methods are never included.
        /// </summary>
        protected MethodInfo[] GetMethodsByName(Type type, string methodName)
        {
            List<MethodInfo> list = new List<MethodInfo>();

            foreach (MethodInfo mi in type.GetMethods())
                if (mi.Name == methodName)
                    list.Add(mi);

            foreach (MethodInfo mi in type.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance))
                if (mi.Name == methodName)
                    if (!list.Contains(mi))
                        list.Add(mi);

            return list.ToArray();
        }

        /// <summary>
        /// A null result becomes default(T), for example 0 for int. That covers a void method and a
        /// failed match. Any other result is cast directly to T.
        /// </summary>
        public T InvokeMethod<T>(object instance, string methodName, params object[] parameters)
        {
            object result = InvokeMethod(instance, methodName, parameters);

            return result != null ? (T)result : default(T);
        }

        /// <summary>
        /// Runs the first overload whose parameter count equals the argument count and where every
        /// non-null argument fits its parameter. A null instance or no fitting overload yields
        /// null, the same as a void method does.
        /// </summary>
        public object InvokeMethod(object instance, string methodName, params object[] parameters)
        {
            if (instance != null)
            {
                MethodInfo[] methods = GetMethodsByName(instance.GetType(), methodName);

                foreach (MethodInfo method in methods)
                {
                    if (method.Name == methodName)
                    {
                        bool interference = false;
                        ParameterInfo[] methodParameterInfo = method.GetParameters();
                        // A null parameters array matches only parameterless methods; its
                        // Length is then not read.
                        if (methodParameterInfo.Length == 0 || parameters != null)
                        {
                            if (methodParameterInfo.Length == (parameters != null ? parameters.Length : 0))
                            {
                                if (methodParameterInfo.Length > 0)
                                {
                                    for (int i = 0; i < methodParameterInfo.Length; i++)
                                    {
                                        // A null argument is accepted for any parameter type.
                                        if (parameters[i] != null)
                                        {
                                            Type parameterType = parameters[i].GetType();
                                            // No numeric widening is attempted: a boxed int passed
                                            // for a long parameter fails every test below, so that
                                            // overload is skipped.
                                            if ((methodParameterInfo[i].ParameterType != parameterType))
                                            {
                                                bool converted = false;
                                                // An Int32 argument is accepted for an enum
                                                // parameter.
                                                if (methodParameterInfo[i].ParameterType.IsEnum && parameterType == typeof(System.Int32))
                                                    converted = true;

                                                if (!converted && methodParameterInfo[i].ParameterType.IsInterface)
                                                    foreach (Type interfaceType in parameterType.GetInterfaces())
                                                        if (methodParameterInfo[i].ParameterType == interfaceType)
                                                        {
                                                            converted = true;
                                                            break;
                                                        }

                                                // Covers class parameters, including object. For
                                                // example, a string argument fits an object
                                                // parameter because String's base type is Object.
                                                if (!converted)
                                                    if (getBaseType(parameterType, methodParameterInfo[i].ParameterType))
                                                        converted = true;

                                                if (!converted)
                                                {
                                                    interference = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    if (interference) continue;
                                }

                                return method.Invoke(instance, parameters);
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sets the first property with that exact name, public before non-public instance. It
        /// returns false when no property is found or when setting throws, for example on a
        /// read-only property or a wrongly typed value, because all exceptions are swallowed.
        /// </summary>
        public bool SetPropertyValue(object instance, string property, object value)
        {

            if (instance == null) throw new ArgumentNullException("source");

            try
            {
                Type type = instance.GetType();

                var results = type.GetProperties().Where(s => s.Name.Equals(property));

                if (results.Count() == 0)
                    results = type.GetProperties(BindingFlags.Instance |
                                                     BindingFlags.NonPublic).Where(s => s.Name.Equals(property));

                if (results.Count() > 0)
                {
                    results.First().SetValue(instance, value, null);
                    return true;
                }
            }
            catch { }

            return false;

        }

        public T GetPropertyValue<T>(object instance, string propertyName) { 
            object value = GetPropertyValue(instance, propertyName);

            return value != null ? (T)value : default(T);
        }

        /// <summary>
        /// Tries a public property, then non-public ones, and returns the value of the first found.
        /// It returns null when no property has that name; a null instance throws on GetType.
        /// </summary>
        public object GetPropertyValue(object instance, string propertyName)
        {
            var prop = instance.GetType().GetProperty(propertyName);

            if (prop != null)
                return prop.GetValue(instance, null);

            prop = instance.GetType().GetProperty(propertyName, BindingFlags.NonPublic);

            if (prop != null)
                return prop.GetValue(instance, null);

            prop = instance.GetType().GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance);

            if (prop != null)
                return prop.GetValue(instance, null);

            return null;
        }

        #region Metody prywatne
        /// <summary>
        /// Rekurencyjna metoda sprawdzająca czy podany typ ma na liście dziedziczenia szukany typ
        /// </summary>
        /// <param name="type">Badany typ</param>
        /// <param name="baseType">Typ, na którego zgodność sprawdzamy</param>
        private bool getBaseType(Type type, Type baseType)
        {
            // Only strict ancestors match. getBaseType(typeof(int), typeof(object)) walks Int32,
            // then ValueType, then Object and returns true, while a type compared with itself
            // returns false.
            if (type.BaseType != null)
            {
                if (type.BaseType == baseType)
                    return true;

                return getBaseType(type.BaseType, baseType);
            }

            return false;
        }
        #endregion


        public void Dispose()
        {

        }

    }
}
