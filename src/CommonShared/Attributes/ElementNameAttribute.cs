/*
 * Tags classes with one or more names and a text alignment, and finds a class in an assembly by
 * one of those names. GetDocumentElementType walks the assembly's types and skips anything that is
 * not a concrete class. It returns the first class whose ElementNameAttribute list holds the
 * requested name. Errors while loading types or reading attributes are swallowed, and the result
 * is then null.
 */
using CommonShared.Enumerations;
using System;
using System.Reflection;

namespace CommonShared.Attributes
{
    /// <summary>
    /// AllowMultiple lets one class carry several names, and the lookup below succeeds on any of
    /// them.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ElementNameAttribute : Attribute
    {
        public TextAlignment Alignment { get; private set; }
        public string Name { get; private set; }
        public ElementNameAttribute(string name = null, TextAlignment alignment = TextAlignment.Default)
        {
            // When IsNull reports the argument as missing, Name becomes an empty string, so the
            // parameterless form gives an empty Name.
            if (name.IsNull())
                Name = string.Empty;
            else Name = name;
            Alignment = alignment;
        }

        public static Type GetDocumentElementType(string name, Assembly asm = null)
        {
            try
            {
                if (asm == null)
                    asm = Assembly.GetCallingAssembly();

                Type[] types = null;

                try
                {
                    types = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }

                if (types != null)
                {
                    var typeList = types;

                    foreach (var type in typeList)
                    {
                        if (!type.IsClass || type.IsAbstract)
                            continue;

                        try
                        {
                            var attr = (ElementNameAttribute[])type.GetCustomAttributes(typeof(ElementNameAttribute), false);

                            if ((attr != null) && (attr.Length > 0))
                            {
                                for (var i = 0; i < attr.Length; i++)
                                {
                                    // The == comparison is ordinal and case-sensitive. If two
                                    // classes carry the same name, the one that comes first in
                                    // GetTypes order wins.
                                    if (attr[i].Name == name)
                                    {
                                        return type;
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
            return null;
        }
    }
}
