/*
 * A reflection-based XML mapper: Serialize walks an object's public instance properties into a
 * tree of elements named after the properties, and Deserialize walks such a tree back into an
 * existing object. Enums and ints, strings, bools, doubles and Colors become element text, and
 * other class-typed properties recurse into child elements. Both directions skip members marked
 * XmlIgnore. The last results are kept in SerializedObject and UnserilizedObject, so each caller
 * uses a fresh instance.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Linq;
using System.Reflection;
using System.Drawing;
using CommonShared;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    /// <summary>
    /// Internal to this assembly; DocumentOptionsData is the only shown user.
    /// </summary>
    class XSerializer
    {
        /// <summary>
        /// Obiekt tymczasowy poddany serializacji.
        /// </summary>
        public object UnserilizedObject { get; private set; }

        /// <summary>
        /// Obiekt tymczasowy poddany deserializacji. Dokonuje odczytu właściwości
        /// (deserializacja) i odwzorowania jej na strukturę danych.
        /// </summary>
        public XElement SerializedObject { get; private set; }

        /// <summary>
        /// Informacja opisowa dodawana do znacznika '<!--{0}-->' .
        /// </summary>
        public string CommentInfo { get; set; }

        /// <summary>
        /// Dodatkowa cecha dodawana jako element główny.
        /// </summary>
        public string CustomAttribute { get; set; }

        // constructors
        public XSerializer()
        {
        }

        // methods
        /// <summary>
        /// Serializuje obiket do pliku XML.
        /// </summary>
        /// <param name="o">Obiekt serializowany.</param>
        /// <returns>True - obiekt został poprawnie zserializowany.</returns>
        public bool Serialize(object o)
        {
            // A null object produces no element and returns false.
            if (o != null)
            {
                try
                {
                    UnserilizedObject = o;
                    serialize();

                    return true;
                }
                catch (Exception x)
                {
                    throw x;
                }
            }

            return false;
        }

        /// <summary>
        /// Fills o in place from x. Properties without a matching child element keep their current
        /// values.
        /// </summary>
        public void Deserialize(XElement x, object o)
        {
            SerializedObject = x;
            UnserilizedObject = o;

            deserialize(x, o);
        }

        /// <summary>
        /// Odczytuje obiekt z pliku XML.
        /// </summary>
        /// <param name="filename">Nazwa pliku XML.</param>
        /// <param name="o">Obiekt z właściwościami.</param>
        public void Deserialize(string filename, object o)
        {
            // A missing file gives FileNotFoundException; any parse or mapping failure is wrapped
            // with its message appended and kept as the inner exception.
            if (File.Exists(filename))
            {
                try
                {
                    XElement x = XElement.Load(filename);

                    Deserialize(x, o);
                }
                catch (Exception x)
                {
                    throw new Exception("Can't create object based on XML file." + Environment.NewLine + x.Message, x);
                }
            }
            else
            {
                throw new FileNotFoundException("Specified XML file not found");
            }
        }

        /// <summary>
        /// Recursive worker: for each property, reads the first child of parent with the same local
        /// name and converts its text by the property type.
        /// </summary>
        private void deserialize(XElement parent, object o)
        {
            if (o != null)
            {
                Type t = o.GetType();

                if (t != null)
                {
                    // Instance plus Public limits the walk to public instance properties, so
                    // static members such as Default are never touched.
                    PropertyInfo[] bi = t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);

                    if ((bi != null) && (bi.Length > 0))
                    {
                        foreach (var mi in bi)
                        {
                            // Read-only properties pass only when they hold a non-string class
                            // instance, which can be filled in place through the getter.
                            if (!Attribute.IsDefined(mi, typeof(XmlIgnoreAttribute))
                                && (mi.CanWrite || (mi.PropertyType.IsClass && mi.PropertyType != typeof(string))))
                            {
                                var type = mi.PropertyType;

                                // Duplicate elements are ignored after the first; no element means
                                // the property is skipped.
                                var xelement = parent.Elements().Where(xe => xe.Name.LocalName == mi.Name);
                                if (xelement.Count() > 0)
                                {
                                    var xe = xelement.First();
                                    string value = xe.Value;

                                    // Enums go through the same integer conversion as ints,
                                    // matching the integer form Serialize writes.
                                    if (type.IsEnum || type == typeof(int))
                                    {
                                        mi.SetValue(o, value.ToInt(), null);
                                    }
                                    else if (type == typeof(string))
                                    {
                                        mi.SetValue(o, value, null);
                                    }
                                    else if (type == typeof(bool))
                                    {
                                        mi.SetValue(o, value.ToBoolean(), null);
                                    }
                                    else if (type == typeof(double))
                                    {
                                        mi.SetValue(o, value.ToDouble(), null);
                                    }
                                    else if (type == typeof(Color))
                                    {
                                        // Text is read as an int and turned into a colour by ARGB,
                                        // the inverse of ToArgb in serialize.
                                        mi.SetValue(o, Color.FromArgb(value.ToString().ToInt()), null);
                                    }
                                    else if (type.IsClass)
                                    {
                                        // An existing nested object is reused; otherwise one is
                                        // made with its parameterless constructor and stored
                                        // before the recursion fills it.
                                        var cr = mi.GetValue(o, null);
                                        if (cr == null)
                                        {
                                            cr = Activator.CreateInstance(type);
                                            mi.SetValue(o, cr, null);
                                        }

                                        deserialize(xe, mi.GetValue(o, null));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point that starts the walk with no parent, so the root element gets created.
        /// </summary>
        private void serialize()
        {
            serialize(UnserilizedObject, null);
        }

        /// <summary>
        /// Recursive worker: appends one child element per eligible property of o to parent. A null
        /// o adds nothing, so a null nested object leaves an empty element.
        /// </summary>
        private void serialize(object o, XElement parent)
        {
            if (o != null)
            {
                Type t = o.GetType();
                if (t != null)
                {
                    PropertyInfo[] bi = t.GetProperties(BindingFlags.Instance | BindingFlags.Public);

                    if ((bi != null) && (bi.Length > 0))
                    {
                        // Only the top call creates the root, named after the runtime type, with
                        // the optional Name attribute and comment inside it.
                        if (parent == null)
                        {
                            SerializedObject = new XElement(t.Name);

                            if (!string.IsNullOrEmpty(CustomAttribute))
                            {
                                SerializedObject.Add(new XAttribute("Name", CustomAttribute));
                            }

                            if (!string.IsNullOrEmpty(CommentInfo))
                            {
                                SerializedObject.Add(new XComment(CommentInfo));
                            }

                            parent = SerializedObject;
                        }

                        foreach (var mi in bi)
                        {
                            // Indexers are skipped, since they cannot be read without arguments.
                            if (!Attribute.IsDefined(mi, typeof(XmlIgnoreAttribute)) && mi.GetIndexParameters().Length == 0)
                            {
                                Type type = mi.PropertyType;

                                // Enums are written through ToInt so that deserialize can read
                                // them back with its integer conversion.
                                if (type.IsEnum)
                                {
                                    parent.Add((new XElement(mi.Name, mi.GetValue(o, null).ToInt())));
                                }
                                else if ((type == typeof(string)) || (type == typeof(double)) || (type == typeof(int)) || (type == typeof(bool)))
                                {
                                    var v = mi.GetValue(o, null);
                                    string nullValue = string.Empty;

                                    // A null string property is written as an empty element, which
                                    // reads back as an empty string.
                                    if (v == null)
                                    {
                                        if (type == typeof(double) || type == typeof(int))
                                        {
                                            nullValue = "0";
                                        }

                                        if (type == typeof(bool))
                                        {
                                            nullValue = "False";
                                        }
                                    }

                                    parent.Add((new XElement(mi.Name, v != null ? v.ToString() : nullValue)));
                                }
                                else if (type == typeof(Color))
                                {
                                    // Colours are stored as their signed ARGB integer in decimal
                                    // text.
                                    var c = (Color)mi.GetValue(o, null);
                                    parent.Add((new XElement(mi.Name, c.ToArgb().ToString())));
                                }
                                else if (type.IsClass)
                                {
                                    // Any other class-typed property gets a wrapper element named
                                    // after the property, and its own properties go inside it.
                                    XElement instance = new XElement(mi.Name);
                                    serialize(mi.GetValue(o, null), instance);

                                    parent.Add(instance);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
