/*
 * Reflection-based XML serializer built on XLinq. It writes an object's public instance properties
 * into an XElement tree and fills an existing object back from such a tree. Serialize stores its
 * argument in UnserilizedObject and leaves the result in SerializedObject, so callers read that
 * property after the call. Deserialize overwrites both properties with its inputs. Enums, int,
 * string, double, bool and Color are stored as element text, and other class-typed properties
 * become nested elements handled recursively. The internal extension methods turn element text
 * back into values and return a default instead of throwing.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Globalization;

namespace CommonShared
{
    /// <summary>
    /// Prosty serializer XML wykorzystujący XLinq
    /// </summary>
    public sealed class XSerializer
    {
        /// <summary>
        /// CommentInfo is added as an XComment and CustomAttribute as a "Name" attribute, only on
        /// the root element and only when non-empty.
        /// </summary>
        public string CommentInfo { get; set; }
        public string CustomAttribute { get; set; }

        /// <summary>
        /// Both properties are overwritten by every Serialize or Deserialize call. One instance
        /// therefore holds the state of only its last call.
        /// </summary>
        public object UnserilizedObject { get; private set; }
        public XElement SerializedObject { get; private set; }

        /// <summary>
        /// Serializuje obiekt
        /// </summary>
        /// <param name="o"></param>
        /// <returns>true dla sukcesu, false dla niepowodzenia</returns>
        public bool Serialize(object o)
        {
            // A null object returns false without touching SerializedObject.
            if (o != null)
            {
                try
                {
                    UnserilizedObject = o;
                    this.serialize();
                    return true;
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            return false;
        }

        /// <summary>
        /// Deserializuje element do podanego obiektu (referencja)
        /// </summary>
        /// <param name="x"></param>
        /// <param name="o"></param>
        public void Deserialize(XElement x, object o)
        {
            // Fills the given object in place rather than creating one, so the caller must pass an
            // instance that already exists.
            SerializedObject = x;
            UnserilizedObject = o;
            this.deserialize(x, o);
        }

        /// <summary>
        /// Deserializuje obiekt z pliku XML
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="o"></param>
        public void Deserialize(string filename, object o)
        {
            // A missing file throws FileNotFoundException. Load or fill errors are wrapped in an
            // Exception whose message contains the inner message.
            if (File.Exists(filename))
            {
                try
                {
                    XElement x = XElement.Load(filename);

                    this.Deserialize(x, o);
                }
                catch (Exception ex)
                {
                    throw new Exception("Can't create object based on XML file.\r\n" + ex.Message, ex);
                }
            }
            else
            {
                throw new FileNotFoundException("Specified XML file not found");
            }
        }

        private void deserialize(XElement parent, object o)
        {
            if (o != null)
            {
                Type oType = o.GetType();

                if (oType != null)
                {
                    // SetProperty does not exclude read-only properties, so read-only properties are
                    // skipped unless they hold a class object that can be filled in place.
                    PropertyInfo[] miPis = oType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty);
                    if (miPis != null && miPis.Length > 0)
                    {
                        foreach (PropertyInfo mi in miPis)
                        {

                            // A read-only property is visited only if it holds a class other than
                            // string, which can be filled in place. String and value-type
                            // properties without a setter are skipped.
                            if (Attribute.IsDefined(mi, typeof(XmlIgnoreAttribute)) == false
                                && (mi.CanWrite || (mi.PropertyType.IsClass && mi.PropertyType != typeof(string))))
                            {
                                Type prt = mi.PropertyType;

                                // Elements are matched by local name only. The first match wins,
                                // and a property with no matching element keeps its current value.
                                var lst = (from xe in parent.Elements() where xe.Name.LocalName == mi.Name select xe);
                                if (lst.Count() > 0)
                                {
                                    XElement node = lst.First();

                                    // XElement.Value concatenates the text of all descendants.
                                    // Each converter below yields 0, false or 0.0 when that text
                                    // cannot be parsed.
                                    string val = node.Value;

                                    //int
                                    if (prt.IsEnum || prt == typeof(int))
                                        mi.SetValue(o, val.ToInt(), null);
                                    //string
                                    else if (prt == typeof(string))
                                        mi.SetValue(o, val, null);
                                    //bool
                                    else if (prt == typeof(bool))
                                        mi.SetValue(o, val.ToBoolean(), null);
                                    //double
                                    else if (prt == typeof(double))
                                        mi.SetValue(o, val.ToDouble(), null);
                                    //color
                                    else if (prt == typeof(System.Drawing.Color))
                                    {
                                        // The text is read back as the ARGB integer written by
                                        // serialize. Unparseable text becomes 0, which is fully
                                        // transparent black.
                                        mi.SetValue(o, Color.FromArgb(val.ToString().ToInt()), null);
                                    }
                                    //class
                                    else if (prt.IsClass)
                                    {
                                        // A null property value is replaced by a new instance
                                        // first. This needs a public parameterless constructor on
                                        // the property type.
                                        object propValue = mi.GetValue(o, null);
                                        if (propValue == null)
                                        {
                                            propValue = Activator.CreateInstance(prt);
                                            mi.SetValue(o, propValue, null);
                                        }

                                        // The nested element is read back through the getter, so
                                        // the recursion fills whatever object the property now
                                        // holds.
                                        this.deserialize(node, mi.GetValue(o, null));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void serialize()
        {
            // A null parent tells the overload below to create the root element.
            this.serialize(this.UnserilizedObject, null);
        }

        private void serialize(object o, XElement parent)
        {

            if (o != null)
            {
                Type oType = o.GetType();

                if (oType != null)
                {
                    // Unlike deserialize, read-only properties are written too. Indexed properties
                    // are filtered out later by GetIndexParameters.
                    PropertyInfo[] miPis = oType.GetProperties(BindingFlags.Public | BindingFlags.Instance );
                    if (miPis != null && miPis.Length > 0)
                    {
                        if (parent == null)
                        {
                            // The root is named after the runtime type. Deserialization never
                            // checks the root name, only its child elements.
                            this.SerializedObject = new XElement(oType.Name);
                            if (!string.IsNullOrEmpty(this.CustomAttribute))
                            {
                                this.SerializedObject.Add(new XAttribute("Name", CustomAttribute));
                            }

                            if (!String.IsNullOrEmpty(this.CommentInfo))
                            {
                                this.SerializedObject.Add(new XComment(this.CommentInfo));
                            }

                            parent = this.SerializedObject;
                        }

                        foreach (PropertyInfo mi in miPis)
                        {
                            //najpierw sprawdzam czy atrybut nie pochodzi od XmlIgnore
                            if (Attribute.IsDefined(mi, typeof(XmlIgnoreAttribute)) == false && mi.GetIndexParameters().Length == 0)
                            {

                                // Properties of any type not listed below, such as long, DateTime,
                                // nullable values or structs other than Color, are silently left
                                // out.
                                Type prt = mi.PropertyType;

                                //enums
                                if (prt.IsEnum)
                                {
                                    // Enums are written as their integer value. For example, a
                                    // member with value 3 is stored as "3".
                                    parent.Add(new XElement(mi.Name, mi.GetValue(o, null).ToInt()));
                                }
                                //system types, int, string, double, bool
                                else if (prt == typeof(string) || prt == typeof(double) || prt == typeof(int) || prt == typeof(bool))
                                {
                                    object val = mi.GetValue(o, null);
                                    string defaultValue = string.Empty;
                                    if (val == null)
                                    {
                                        if (prt == typeof(double) || prt == typeof(int))
                                        {
                                            defaultValue = "0";
                                        }
                                        else if (prt == typeof(bool))
                                        {
                                            defaultValue = "False";
                                        }
                                    }

                                    parent.Add(new XElement(mi.Name, (val != null ? val.ToString() : defaultValue)));
                                }
                                //colors
                                else if (prt == typeof(System.Drawing.Color))
                                {
                                    Color c = (Color)mi.GetValue(o, null);
                                    // Stored as the signed ARGB integer. Opaque red, for example,
                                    // is written as "-65536".
                                    parent.Add(new XElement(mi.Name, c.ToArgb().ToString()));
                                }
                                //klasy
                                else if (prt.IsClass)
                                {
                                    // A null value still adds an empty element here. On
                                    // deserialization that element produces a fresh instance
                                    // instead of null.
                                    XElement refElement = new XElement(mi.Name);
                                    serialize(mi.GetValue(o, null), refElement);
                                    parent.Add(refElement);
                                }
                            }
                        }
                    }
                }
            }
        }

    }

    #region converter rozszerzenie stringa

    /// <summary>
    /// String and object conversions used by XSerializer. Each one catches its own exceptions and
    /// returns a default value.
    /// </summary>
    internal static class _XSerializerExtensions
    {
        public static int ToInt(this String value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // Uses the current culture, so text such as "12a" or a number past the int
                    // range yields 0.
                    return Convert.ToInt32(value);
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        public static bool ToBoolean(this String value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // Accepts "True" or "false" in any case. Other text, such as "1", throws
                    // inside the call and returns false.
                    return Convert.ToBoolean(value);
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public static double ToDouble(this String value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // The comma is replaced by a dot before an invariant parse, so "1,5" gives
                    // 1.5. Text with both separators, like "1.234,5", fails and gives 0.0.
                    return Double.Parse(value.Replace(',', '.'), CultureInfo.InvariantCulture);
                }
                else
                {
                    return 0.0;
                }
            }
            catch
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Convert.ToInt32 handles boxed enums, which is how serialize writes enum values. An empty
        /// string or null gives 0.
        /// </summary>
        public static int ToInt(this Object o)
        {
            if (o == null) return 0;

            if (o is String && String.IsNullOrEmpty(o.ToString())) return 0;

            try
            {
                return Convert.ToInt32(o);
            }
            catch
            {
                return 0;
            }
        }
    }

    #endregion
}
