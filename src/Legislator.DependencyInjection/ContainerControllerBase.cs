/*
 * Shared base for the container adapters: it scans an assembly's public types, filters them by
 * name suffix and interface naming, and hands the survivors to the engine-specific
 * RegisterExportedTypes. InitializeAssemblyControllers drives the sequence. It makes sure the
 * engine container exists, settles which suffixes to use, collects matching types, registers them
 * and records the assembly's full name in AssemblyList. When no type matches, it appends a line to
 * a log file under the local application data folder instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Legislator.DependencyInjection
{
    public abstract class ContainerControllerBase
    {
        public abstract void Register<I, C>(bool singleton);

        public abstract void Register<TService>() where TService : class;

        public abstract TService GetInstance<TService>(Type serviceType) where TService : class;

        public abstract TService GetInstance<TService>() where TService : class;

        public abstract IEnumerable<TService> GetAllInstances<TService>() where TService : class;

        public abstract void Verify();

        /// <summary>
        /// Implementations register each type and return how many were passed in, using the suffix
        /// items to pick each type's lifetime.
        /// </summary>
        protected abstract int RegisterExportedTypes(IEnumerable<Type> exportedTypes, params AppendToContainerClassWhoseNameEndsWith[] classNameEndsWith);

        /// <summary>
        /// Full names of assemblies whose scan found at least one type.
        /// </summary>
        protected List<string> AssemblyList { get; set; }

        protected abstract void CreateContainer();

        public ContainerControllerBase()
        {
            AssemblyList = new List<string>();
        }

        public int InitializeAssemblyControllers(Assembly asm, params AppendToContainerClassWhoseNameEndsWith[] classNameEndsWith)
        {
            int count = 0;

            // Must run first so the engine container exists before anything registers into it.
            CreateContainer();

            var suffixes = InitializeAssemblyList(asm, classNameEndsWith);

            // A null result happens only when the assembly was already recorded and the caller
            // passed null suffixes; the scan is then skipped with a count of 0.
            if (suffixes != null)
            {
                classNameEndsWith = suffixes;
            }
            else
            {
                return 0;
            }

            IEnumerable<Type> exportedTypes = GetExportedTypes(asm, classNameEndsWith);

            if (exportedTypes.Count() > 0)
            {
                count = RegisterExportedTypes(exportedTypes, classNameEndsWith);

                // Recorded only when types were found, so an assembly with no matches is scanned
                // again on a later call.
                AssemblyList.Add(asm.FullName);
            }
            else
            {
                var message = $@"Nie znaleziono klas w bibliotece {asm.GetName().Name}";

                WriteLogEntry(message, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\Legislator.log"));
            }

            return count;

        }

        /// <summary>
        /// For a new assembly, missing or empty suffixes default to one transient rule for names
        /// ending in Controller. For an already recorded assembly, the caller's suffixes come back
        /// unchanged, even if null or empty.
        /// </summary>
        protected AppendToContainerClassWhoseNameEndsWith[] InitializeAssemblyList(Assembly asm, AppendToContainerClassWhoseNameEndsWith[] classNameEndsWith)
        {
            if (AssemblyList.Contains(asm.FullName))
            {
                return classNameEndsWith;
            }

            if (classNameEndsWith == null || classNameEndsWith.Length == 0)
            {
                classNameEndsWith = new[] { new AppendToContainerClassWhoseNameEndsWith() { NameEndsWith = "Controller", Singleton = false } };
            }

            return classNameEndsWith;
        }

        protected IEnumerable<Type> GetExportedTypes(Assembly asm, params AppendToContainerClassWhoseNameEndsWith[] classNameEndsWith)
        {
            return asm.GetExportedTypes().Where((type) =>
                                                EndsWith(type.Name, classNameEndsWith)
                                                && type.GetInterfaces().Any()
                                                && type.GetInterfaces().Where((i) => i.Name == "I" + type.Name).Count() > 0
                                                && !type.IsInterface
                                                && !type.IsAbstract
                                                && type.GetConstructors().Where((x) => x.IsPublic).Count() > 0
                                                );
        }

        /// <summary>
        /// Null or empty items match nothing.
        /// </summary>
        protected bool EndsWith(string text, AppendToContainerClassWhoseNameEndsWith[] items)
        {
            if (items != null && items.Length > 0)
            {
                foreach (var item in items)
                {
                    if (text.EndsWith(item.NameEndsWith))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The first item in array order wins. With suffixes Service then DataService,
        /// OrderDataService takes the Service item's lifetime. Returns null when nothing matches.
        /// </summary>
        protected AppendToContainerClassWhoseNameEndsWith GetItem(string typeName, AppendToContainerClassWhoseNameEndsWith[] items)
        {
            foreach (var item in items)
            {
                if (typeName.EndsWith(item.NameEndsWith))
                {
                    return item;
                }
            }

            return null;

        }

        /// <summary>
        /// Creates the folder and an empty UTF-8 file when the log is missing, then appends the
        /// message as one line. Returns true only when the line was written, and false for a null
        /// or empty path.
        /// </summary>
        protected bool WriteLogEntry(string message, string logPath)
        {
            bool result = false;

            if (!string.IsNullOrEmpty(logPath) && !File.Exists(logPath))
            {
                var directory = Path.GetDirectoryName(logPath);

                if (!string.IsNullOrEmpty(directory))
                    Directory.CreateDirectory(directory);

                File.WriteAllText(logPath, string.Empty, Encoding.UTF8);
            }

            if (!string.IsNullOrEmpty(logPath))
            {
                if (File.Exists(logPath))
                {
                    using (StreamWriter file = File.AppendText(logPath))
                    {
                        file.WriteLine(message);
                        file.Close();
                        result = true;
                    }
                }
            }

            return result;
        }
    }
}
