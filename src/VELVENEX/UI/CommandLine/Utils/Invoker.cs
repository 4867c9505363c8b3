/*
 * Calls into libraries in a configured folder by reflection, using only assembly, type and member
 * names given as strings. Each public lookup first turns the assembly name into a file name. It
 * then searches this instance's list of known assemblies by file name, and otherwise loads the
 * file from LegislatorPath and adds it to that list. Static members are found by exact simple type
 * name across the assembly's modules, while instance paths take the first concrete class whose
 * name matches ignoring case and create a fresh object of it. The constructor seeds the list from
 * the current AppDomain and registers an AssemblyResolve handler that serves dependency requests
 * from the same folder, so LegislatorPath has to be set before any load reaches Path.Combine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Reflection.Emit;

namespace VELVENEX.UI.CommandLine.Utils
{
    /// <summary>
    /// Holds one assembly list per instance, so an assembly loaded by one call is reused by later
    /// calls on the same Invoker, while a new Invoker starts its own list and its own resolve
    /// handler.
    /// </summary>
    internal class Invoker : InvokerBase
    {
        /// <summary>
        /// Folder that every uncached library is loaded from. Only the public constructor sets it,
        /// and it stays null when that constructor gets an empty path, in which case any load that
        /// reaches Path.Combine throws ArgumentNullException.
        /// </summary>
        public string LegislatorPath { get; private set; }
        /// <summary>
        /// Cache searched by GetLoadedAssembly, matched on the file name of each assembly's
        /// Location, so two libraries with the same file name in different folders count as one
        /// entry.
        /// </summary>
        private List<Assembly> Assemblies;

        private Invoker()
        {
            // Created before the early return so the cache is never null, even when nothing is
            // collected from the AppDomain.
            Assemblies = new List<Assembly>();

            var currentDomain = AppDomain.CurrentDomain;
            var entryAssembly = Assembly.GetEntryAssembly();

            // When the entry assembly is VELVENEX.UI, the cache stays empty and no resolve handler
            // is attached, so libraries come only from explicit loads out of LegislatorPath.
            if (entryAssembly != null
                && entryAssembly.GetName().Name == "VELVENEX.UI")
            {
                return;
            }

            foreach (Assembly asm in currentDomain.GetAssemblies())
            {
                // Dynamic assemblies are left out because their Location cannot be read, and
                // GetLoadedAssembly needs it. Global assembly cache entries and the assembly
                // containing this class, compared by CodeBase, are skipped as well.
                if (!(asm is AssemblyBuilder) &&
                     asm.GetType().FullName != "System.Reflection.Emit.InternalAssemblyBuilder" &&
                     asm.GlobalAssemblyCache == false &&
                     asm.CodeBase != Assembly.GetExecutingAssembly().CodeBase)
                {
                    this.Assemblies.Add(asm);
                }
            }

            // Each Invoker built this way adds its own handler to the AppDomain; the handler works
            // with this instance's LegislatorPath and cache, and nothing here detaches it.
            currentDomain.AssemblyResolve += new ResolveEventHandler(currentDomain_AssemblyResolve);
        }

        public Invoker(string legislatorPath)
            : this()
        {
            // LegislatorPath is still null after the private constructor, so the first test always
            // holds here and the argument is taken whenever it is non-empty.
            if (string.IsNullOrEmpty(this.LegislatorPath) && !string.IsNullOrEmpty(legislatorPath))
            {
                this.LegislatorPath = legislatorPath;
            }

            // The preload runs only once a folder is known and only while the third of the five
            // files below is not cached; addAssembly skips any of them that is missing from the
            // folder without raising an error.
            if (!string.IsNullOrEmpty(this.LegislatorPath) && GetLoadedAssembly("Aspose.Words.dll") == null) //bo inaczej przy ładowaniu Aspose nic się nie wyczyści
            {
                addAssembly("Aspose.Pdf.dll");
                addAssembly("Aspose.Pdf.Kit.dll");
                addAssembly("Aspose.Words.dll");
                addAssembly("Aspose.Cells.dll");
                addAssembly("Aspose.Slides.dll");
            }
        }

        /// <summary>
        /// Typed wrapper for value-type results. A null result, including the case where no method
        /// matched, yields default(T), for example false for bool; a non-null result is unboxed,
        /// which throws InvalidCastException when the boxed type is not T.
        /// </summary>
        public T InvokeMethod<T>(string assemblyName, string className, bool isStaticClass, string methodName, params object[] parameters) where T : struct
        {
            var result = InvokeMethod(assemblyName, className, isStaticClass, methodName, parameters);

            if (result != null)
            {
                return (T)result;
            }

            return new T();
        }

        /// <summary>
        /// Wywołuje metodę statyczną z zapisaną encją
        /// </summary>
        /// <param name="assemblyName">Nazwa biblioteki</param>
        /// <param name="className">Nazwa typu klasy</param>
        /// <param name="isStaticClass">Czy ma szukać typu w klasie statycznej</param>
        /// <param name="methodName">Nazwa metody statycznej do wywołania</param>
        /// <param name="parameters">Parametry do przekazania do wywołania metody</param>
        /// <returns>Obiekt zwracany przez metodę</returns>
        public object InvokeMethod(string assemblyName, string className, bool isStaticClass, string methodName, params object[] parameters)
        {
            // Names without .dll or .exe get .dll appended, e.g. "Solmeren.Zipx" becomes
            // "Solmeren.Zipx.dll". The cache lookup then compares file names ignoring case.
            var assemblyFileName = assemblyName.ToLower().EndsWith(".dll") || assemblyName.ToLower().EndsWith(".exe") ? assemblyName : assemblyName + ".dll";
            var assembly = this.GetLoadedAssembly(assemblyFileName);

            // Not cached yet: the file is loaded with Assembly.LoadFile and added to the cache, so
            // GetLoadedAssembly and the resolve handler return this same assembly on later
            // requests.
            if (assembly == null)
            {
                string filePath = Path.Combine(this.LegislatorPath, assemblyFileName);
                if (File.Exists(filePath))
                {
                    assembly = Assembly.LoadFile(filePath);
                    this.Assemblies.Add(assembly);
                }
                else
                {
                    // A missing file ends the call with a plain Exception carrying the name as the
                    // caller passed it, without the added extension.
                    throw new Exception("Nie znaleziono biblioteki " + assemblyName);
                }
            }

            // Static lookup compares simple type names case-sensitively and ignores namespaces.
            // Overloads are tried in the order GetMethods returns them, and the first one that
            // passes the checks below is invoked.
            if (isStaticClass)
            {
                foreach (Module module in assembly.GetModules())
                {
                    foreach (Type type in module.GetTypes())
                    {
                        if (type.Name == className)
                        {
                            foreach (var method in type.GetMethods(BindingFlags.Static | BindingFlags.Public))
                            {
                                if (method.Name == methodName)
                                {
                                    // Becomes true when an argument fails every type test below;
                                    // the overload is then skipped and the loop moves on.
                                    bool isOk = false;

                                    var delegateParameters = method.GetParameters();
                                    // A null argument array can only match a method without
                                    // parameters.
                                    if (delegateParameters.Length == 0 || parameters != null)
                                    {
                                        // The counts differ, for example three arguments for a
                                        // one-parameter method, or one argument for a method whose
                                        // later parameters are optional.
                                        if (delegateParameters.Length != (parameters != null ? parameters.Length : 0))
                                        {
                                            // The argument array has the same type as the only
                                            // parameter, an array. It is passed whole as that
                                            // single argument.
                                            if (delegateParameters.Length == 1
                                                && parameters.GetType().IsArray
                                                && delegateParameters[delegateParameters.Length - 1].ParameterType.IsArray
                                                && delegateParameters[delegateParameters.Length - 1].ParameterType == parameters.GetType())
                                            {
                                                //Jeżeli metoda bierze w parametrach obiekt typu object lub obiekty object[], to 
                                                //nie da się rozróżnić czy chcemy przekazać obiekty do parametrów czy ma to być obiekt do object[]
                                                //na szczęscie wykonanie poniższych instrukcji poprawnie wywołuje funkcję

                                                return method.Invoke(null, new Object[] { parameters });
                                            }

                                            // More arguments than parameters, outside the
                                            // whole-array case above, means this overload cannot
                                            // take them.
                                            if (delegateParameters.Length <= parameters.Length)
                                            {
                                                continue;
                                            }
                                            // Too few arguments are padded with defaults only when
                                            // none is missing before the first optional parameter
                                            // with a non-null default value.
                                            int reqParamsLength = GetRequriedParametersLength(delegateParameters);
                                            if (delegateParameters.Length <= reqParamsLength || parameters.Length < reqParamsLength)
                                            {
                                                continue;
                                            }
                                            // Example: M(string a, int b = 5, bool c = true)
                                            // called with the single argument "x" has a required
                                            // length of 1, so the arguments become "x", 5, true
                                            // before the type checks.
                                            parameters = AppendOptionalParameters(delegateParameters, parameters);
                                        }
                                        // A parameterless method skips the type checks and is
                                        // invoked directly.
                                        if (delegateParameters.Length != 0 && !isOk)
                                        {
                                            for (int i = 0; i < delegateParameters.Length; i++)
                                            {
                                                // Null arguments are not type-checked here;
                                                // method.Invoke decides whether null fits the
                                                // parameter.
                                                if (parameters[i] != null)
                                                {
                                                    var paramType = parameters[i].GetType();
                                                    // An exact runtime type match needs no further test;
                                                    // otherwise the looser tests below are tried in
                                                    // turn.
                                                    if (delegateParameters[i].ParameterType != paramType)
                                                    {
                                                        bool isParamOK = false; //sprawdzanie czy typy nazwami są te same - ale inne asemblacje

                                                        string delegateParamName = delegateParameters[i].ParameterType.Name;
                                                        string paramTypeName = paramType.Name;
                                                        // Simple names are compared with by-reference
                                                        // markers removed, so Int32& matches Int32, and two
                                                        // classes with the same name loaded from different
                                                        // files also match.
                                                        if (delegateParamName.Replace("&", "") == paramTypeName.Replace("&", ""))
                                                        {
                                                            isParamOK = true;
                                                        }

                                                        if (!isParamOK && delegateParameters[i].ParameterType.IsEnum
                                                             && paramType == typeof(int))
                                                        {
                                                            //metoda przyjmuje enuma dajemy zmienną int
                                                            isParamOK = true;
                                                        }

                                                        if (!isParamOK && delegateParameters[i].ParameterType == typeof(Enum)
                                                             && paramType.IsEnum)
                                                        {
                                                            //metoda przyjmuje Enum dajemy wartość enuma
                                                            isParamOK = true;
                                                        }

                                                        // An interface parameter accepts the argument when
                                                        // its runtime type lists that exact interface among
                                                        // those it implements.
                                                        if (!isParamOK && delegateParameters[i].ParameterType.IsInterface)
                                                        {
                                                            foreach (Type interfaceType in parameters[i].GetType().GetInterfaces())
                                                            {
                                                                if (delegateParameters[i].ParameterType == interfaceType)
                                                                {
                                                                    isParamOK = true;
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                        // A base-class match accepts this argument; the
                                                        // following arguments are still checked.
                                                        if (!isParamOK && isInInheritanceHierarchy(paramType, delegateParameters[i].ParameterType))
                                                        {
                                                            isParamOK = true;
                                                        }
                                                        // No test accepted this argument, so the overload is
                                                        // rejected and the remaining arguments are not
                                                        // examined.
                                                        if (!isParamOK)
                                                        {
                                                            isOk = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            if (isOk)
                                            {
                                                continue;
                                            }
                                        }
                                        // Reached when all arguments passed. Exceptions thrown by
                                        // the called method reach the caller wrapped by reflection
                                        // in TargetInvocationException.
                                        return method.Invoke(null, parameters);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                Type classType = null;

                foreach (Type type in assembly.GetTypes())
                {
                    // Instance lookup ignores case and takes the first concrete class in GetTypes
                    // order, so "zipxcontroller" finds ZipxController.
                    if (type.IsClass && !type.IsAbstract && type.Name.ToLower() == className.ToLower())
                    {
                        classType = type;
                        break;
                    }
                }

                if (classType != null)
                {
                    // A new object is created for every call without constructor arguments, so no
                    // state carries over between calls made this way.
                    object oClass = assembly.CreateInstance(classType.FullName, false, BindingFlags.CreateInstance, null, null, null, null);
                    // The return value of the instance call is returned to the caller.
                    return InvokeMethod(oClass, methodName, parameters);
                }
                else
                {
                    // Only the instance branch throws for an unknown class name; the static branch
                    // falls through to null instead.
                    throw new Exception("Nie znaleziono typu " + className + "!");
                }
            }

            // Reached when no type or no overload matched in the static branch, so the caller gets
            // null and no exception.
            return null;
        }

        /// <summary>
        /// Odczytuje wartość definicji statycznego zdarzenia
        /// </summary>
        /// <param name="assemblyName">Nazwa biblioteki</param>
        /// <param name="className">Nazwa typu klasy</param>
        /// <param name="eventName">nazwa zdarzenia</param>
        /// <returns>Referencja do zdarzenia</returns>
        public System.Reflection.EventInfo GetStaticEvent(string assemblyName, string className, string eventName)
        {
            // Same name-to-file mapping and load-or-throw sequence as InvokeMethod.
            var assemblyFileName = assemblyName.ToLower().EndsWith(".dll") || assemblyName.ToLower().EndsWith(".exe") ? assemblyName : assemblyName + ".dll";
            var assembly = this.GetLoadedAssembly(assemblyFileName);

            if (assembly == null)
            {
                string filePath = Path.Combine(this.LegislatorPath, assemblyFileName);
                if (File.Exists(filePath))
                {
                    assembly = Assembly.LoadFile(filePath);
                    this.Assemblies.Add(assembly);
                }
                else
                {
                    throw new Exception("Nie znaleziono biblioteki " + assemblyName);
                }
            }

            // The search stops at the first type whose simple name matches, whether or not it
            // declares the event; GetEvent returns null for an unknown public event name.
            foreach (Module module in assembly.GetModules())
            {
                foreach (Type type in module.GetTypes())
                {
                    if (type.Name == className)
                    {
                        return type.GetEvent(eventName);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Odczytuje wartość publicznej zmiennej statycznej
        /// </summary>
        /// <param name="assemblyName">Nazwa biblioteki</param>
        /// <param name="className">Nazwa typu klasy</param>
        /// <param name="propertyName">nazwa pola</param>
        /// <returns>Obiekt z pola</returns>
        public object GetStaticPropertyValue(string assemblyName, string className, string propertyName)
        {
            var assemblyFileName = assemblyName.ToLower().EndsWith(".dll") || assemblyName.ToLower().EndsWith(".exe") ? assemblyName : assemblyName + ".dll";
            var assembly = this.GetLoadedAssembly(assemblyFileName);

            if (assembly == null)
            {
                string filePath = Path.Combine(this.LegislatorPath, assemblyFileName);
                if (File.Exists(filePath))
                {
                    assembly = Assembly.LoadFile(filePath);
                    this.Assemblies.Add(assembly);
                }
                else
                {
                    throw new Exception("Nie znaleziono biblioteki " + assemblyName);
                }
            }

            foreach (Module module in assembly.GetModules())
            {
                foreach (Type type in module.GetTypes())
                {
                    if (type.Name == className)
                    {
                        // A null target in GetValue reads the static property of the first type
                        // whose simple name matches exactly.
                        return type.GetProperty(propertyName).GetValue(null, null);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Odczytuje wartość publicznej zmiennej w klasie
        /// </summary>
        /// <param name="assemblyName">Nazwa biblioteki</param>
        /// <param name="className">Nazwa typu klasy</param>
        /// <param name="isStaticClass">Czy szuka tylko po klasach statycznych</param>
        /// <param name="fieldName">nazwa pola</param>
        /// <returns>Obiekt z pola</returns>
        public object GetFieldValue(string assemblyName, string className, bool isStaticClass, string fieldName)
        {
            var assemblyFileName = assemblyName.ToLower().EndsWith(".dll") || assemblyName.ToLower().EndsWith(".exe") ? assemblyName : assemblyName + ".dll";
            var assembly = this.GetLoadedAssembly(assemblyFileName);

            if (assembly == null)
            {
                string filePath = Path.Combine(this.LegislatorPath, assemblyFileName);
                if (File.Exists(filePath))
                {
                    assembly = Assembly.LoadFile(filePath);
                    this.Assemblies.Add(assembly);
                }
                else
                {
                    throw new Exception("Nie znaleziono biblioteki " + assemblyName);
                }
            }

            // The static branch reads the field from the first type with an exactly matching
            // simple name, passing no target object.
            if (isStaticClass)
            {
                foreach (Module module in assembly.GetModules())
                {
                    foreach (Type type in module.GetTypes())
                    {
                        if (type.Name == className)
                        {
                            return type.GetField(fieldName).GetValue(null);
                        }
                    }
                }
            }
            else
            {
                Type classType = null;

                foreach (Type type in assembly.GetTypes())
                {
                    if (type.IsClass && !type.IsAbstract && type.Name.ToLower() == className.ToLower())
                    {
                        classType = type;
                        break;
                    }
                }

                if (classType != null)
                {
                    object oClass = assembly.CreateInstance(classType.FullName, false, BindingFlags.CreateInstance, null, null, null, null);
                    // The field is read from a freshly created object, so the value is what that
                    // class's constructor and field initializers produce, not the state of any
                    // object the caller holds.
                    return oClass.GetType().GetField(fieldName).GetValue(oClass);
                }
                else
                {
                    throw new Exception("Nie znaleziono typu " + className + "!");
                }
            }

            return null;
        }

        /// <summary>
        /// Ustawia wartość publicznej zmiennej w klasie
        /// </summary>
        /// <param name="assemblyName">Nazwa biblioteki</param>
        /// <param name="className">Nazwa typu klasy</param>
        /// <param name="isStaticClass">Czy szuka tylko po klasach statycznych</param>
        /// <param name="fieldName">nazwa pola</param>
        /// <param name="value">Obiekt ustawiany w polu</param>
        public void SetFieldValue(string assemblyName, string className, bool isStaticClass, string fieldName, object value)
        {
            var assemblyFileName = assemblyName.ToLower().EndsWith(".dll") || assemblyName.ToLower().EndsWith(".exe") ? assemblyName : assemblyName + ".dll";
            var assembly = this.GetLoadedAssembly(assemblyFileName);

            if (assembly == null)
            {
                string filePath = Path.Combine(this.LegislatorPath, assemblyFileName);
                if (File.Exists(filePath))
                {
                    assembly = Assembly.LoadFile(filePath);
                    this.Assemblies.Add(assembly);
                }
                else
                {
                    throw new Exception("Nie znaleziono biblioteki " + assemblyName);
                }
            }

            if (isStaticClass)
            {
                foreach (Module module in assembly.GetModules())
                {
                    foreach (Type type in module.GetTypes())
                    {
                        if (type.Name == className)
                        {
                            // The loop does not stop after a match, so every type with this simple
                            // name across all modules gets the value.
                            type.GetField(fieldName).SetValue(null, value);
                        }
                    }
                }
            }
            else
            {
                Type classType = null;

                foreach (Type type in assembly.GetTypes())
                {
                    if (type.IsClass && !type.IsAbstract && type.Name.ToLower() == className.ToLower())
                    {
                        classType = type;
                        break;
                    }
                }

                if (classType != null)
                {
                    object oClass = assembly.CreateInstance(classType.FullName, false, BindingFlags.CreateInstance, null, null, null, null);
                    oClass.GetType().GetField(fieldName).SetValue(oClass, value);
                }
                else
                {
                    throw new Exception("Nie znaleziono typu " + className + "!");
                }
            }
        }

        /// <summary>
        /// Tworzy instancję klasy i przekazuje do metody
        /// </summary>
        /// <param name="assemblyName">Nazwa biblioteki</param>
        /// <param name="className">Nazwa typu klasy</param>
        /// <param name="parameters">Parametry do przekazania do konstruktora</param>
        /// <returns></returns>
        public object GetClassInstance(string assemblyName, string className, params object[] parameters)
        {
            var assemblyFileName = assemblyName.ToLower().EndsWith(".dll") || assemblyName.ToLower().EndsWith(".exe") ? assemblyName : assemblyName + ".dll";
            var assembly = this.GetLoadedAssembly(assemblyFileName);

            //jeżeli biblioteka nie jest pusta to została wcześniej załadowana
            if (assembly == null)
            {
                string filePath = Path.Combine(this.LegislatorPath, assemblyFileName);
                if (File.Exists(filePath))
                {
                    assembly = Assembly.LoadFile(filePath);
                    this.Assemblies.Add(assembly);
                }
                else
                {
                    throw new Exception("Nie znaleziono biblioteki " + assemblyName);
                }
            }

            Type classType = null;

            foreach (Type type in assembly.GetTypes())
            {
                // Same first-match, case-insensitive class search as the instance branch of
                // InvokeMethod.
                if (type.IsClass && !type.IsAbstract && type.Name.ToLower() == className.ToLower())
                {
                    classType = type;
                    break;
                }
            }

            if (classType != null)
            {
                try
                {
                    // Here the arguments go to the constructor, so the runtime binder picks
                    // whichever public constructor fits them.
                    return assembly.CreateInstance(classType.FullName, false, BindingFlags.CreateInstance, null, parameters, null, null);
                }
                catch (Exception e)
                {
                    // Constructor exceptions arrive wrapped by reflection, and the inner one is
                    // rethrown; an exception without an inner exception is swallowed, and the
                    // method then returns null.
                    if (e.InnerException != null)
                    {
                        throw e.InnerException;
                    }
                }
            }
            else
            {
                throw new Exception("Nie znaleziono typu " + className + "!");
            }

            return null;
        }

        /// <summary>
        /// Unlike the public lookups, no .dll is appended, so relativePath must carry its
        /// extension; the cache check compares it with bare file names.
        /// </summary>
        internal void LoadAssembly(string relativePath)
        {
            var assembly = GetLoadedAssembly(relativePath);
            if (assembly == null)
            {
                string filePath = Path.Combine(LegislatorPath, relativePath);
                if (File.Exists(filePath))
                {
                    assembly = Assembly.LoadFile(filePath);
                    this.Assemblies.Add(assembly);
                    return;
                }
                else
                {
                    throw new Exception("Nie znaleziono biblioteki " + relativePath);
                }
            }
        }

        /// <summary>
        /// Returns the index of the first optional parameter whose default is not null, or the full
        /// count when there is none. For (string a, int b = 5, bool c = true) it returns 1; for
        /// (string a, object b = null, int c = 2) it returns 2, because a null default does not
        /// count.
        /// </summary>
        private int GetRequriedParametersLength(ParameterInfo[] mip)
        {
            for (int i = 0; i < mip.Length; i++)
            {
                if (mip[i].IsOptional && mip[i].DefaultValue != null)
                {
                    return i;
                }
            }
            return mip.Length;
        }

        /// <summary>
        /// Copies the supplied arguments and appends, in declaration order, the default of each
        /// optional parameter past their end; a trailing parameter that is not optional gets
        /// nothing appended.
        /// </summary>
        private object[] AppendOptionalParameters(ParameterInfo[] mip, object[] parameters)
        {
            List<object> objs = new List<object>();
            objs.AddRange(parameters);
            for (int i = 0; i < mip.Length; i++)
            {
                if (i > parameters.Length - 1 && mip[i].IsOptional)
                {
                    objs.Add(mip[i].DefaultValue);
                }
            }
            return objs.ToArray();
        }

        /// <summary>
        /// Case-insensitive file-name match, so "solmeren.zipx.dll" finds an assembly loaded from
        /// any folder as Solmeren.Zipx.dll; null when nothing matches.
        /// </summary>
        private Assembly GetLoadedAssembly(string libName)
        {
            foreach (var assembly in this.Assemblies)
            {
                if (Path.GetFileName(assembly.Location).ToLower() == libName.ToLower())
                {
                    return assembly;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks the BaseType chain and returns true when an ancestor equals maybeInherit; the type
        /// itself is not compared. ArgumentNullException against Exception passes ArgumentException
        /// and SystemException and returns true, and a chain that reaches object without a match
        /// ends at a null BaseType and returns false.
        /// </summary>
        private bool isInInheritanceHierarchy(Type type, Type maybeInherit)
        {
            if (type.BaseType == maybeInherit)
                return true;
            else if (type.BaseType == null)
                return false;
            else
                return (isInInheritanceHierarchy(type.BaseType, maybeInherit));
        }

        /// <summary>
        /// Runs when the runtime cannot find an assembly by itself, which includes dependencies of
        /// libraries loaded with Assembly.LoadFile, because those are not probed in their own
        /// folder; it maps the request to a file in LegislatorPath.
        /// </summary>
        private Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            var fileName = args.Name;
            // A display name has no extension, so "Solmeren.Zipx, Culture=neutral" is cut at the
            // first comma to Solmeren.Zipx and then becomes Solmeren.Zipx.dll.
            if (!fileName.EndsWith(".dll") && !fileName.EndsWith(".exe"))
            {
                string fileNameStatic = string.Empty;
                if (fileName.Contains(","))
                {
                    fileNameStatic = fileName.Substring(0, fileName.IndexOf(','));

                }
                else if (fileName.Contains("&"))
                {
                    // A name without a comma is cut at the first ampersand instead, if it has one.
                    fileNameStatic = fileName.Substring(0, fileName.IndexOf('&'));
                }
                else
                {
                    fileNameStatic = fileName;
                }

                // A name starting with a brace triggers the same five-file preload as the
                // constructor and then returns no assembly for the request itself.
                if(fileNameStatic.StartsWith("{"))
                {
                    addAssembly("Aspose.Pdf.dll");
                    addAssembly("Aspose.Pdf.Kit.dll");
                    addAssembly("Aspose.Words.dll");
                    addAssembly("Aspose.Cells.dll");
                    addAssembly("Aspose.Slides.dll");
                    return null;
                }

                fileName = fileNameStatic + ".dll";
            }

            string filePath = Path.Combine(this.LegislatorPath, fileName);

            // Satellite resource requests are checked against the main library's file, so a
            // request for X.resources.dll tests for X.dll in the folder.
            if (filePath.EndsWith(".resources.dll"))
            {
                filePath = filePath.Replace(".resources.dll", ".dll");
            }

            // addAssembly returns the cached assembly when one is already known, so a repeated
            // request does not load the file a second time.
            if (File.Exists(filePath))
            {
                return addAssembly(fileName);
            }
            // A dependency missing from the folder returns null, so other resolve handlers and
            // the default probing can try.
            return null;
        }

        /// <summary>
        /// Checks the cache first and then the folder. Unlike LoadAssembly and the public lookups,
        /// a missing file yields null and no exception, which lets the preload list name files that
        /// are not installed.
        /// </summary>
        private Assembly addAssembly(string dllName)
        {
            Assembly ret = GetLoadedAssembly(dllName);
            if (ret == null)
            {
                string filePath = Path.Combine(LegislatorPath, dllName);
                if (File.Exists(filePath))
                {
                    ret = Assembly.LoadFile(filePath);
                    if (ret != null)
                    {
                        Assemblies.Add(ret);
                    }
                }
            }

            return ret;
        }
    }
}
