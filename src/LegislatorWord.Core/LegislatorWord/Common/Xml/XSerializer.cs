using LegislatorWord.Xml;
using CommonShared.Extensions;
using LegislatorWord.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace LegislatorWord.Common.Xml
{
    /// <summary>
    /// Maps an object's public instance properties to an XElement tree and back by reflection, with
    /// one child element per property, named after it. Serialize records the source in
    /// UnserilizedObject and builds SerializedObject, a root named after the runtime type.
    /// Deserialize records its inputs and fills an existing instance from child elements matched by
    /// local name. Enums and ints are stored as integers, Color as an ARGB integer, class and
    /// interface properties as nested elements, and other values as ToString text; XmlIgnore
    /// properties are skipped both ways. Both state properties hold only the latest call's data.
    /// </summary>
    public sealed class XSerializer : IDisposable
    {
        public object UnserilizedObject { get; private set; }
        public XElement SerializedObject { get; private set; }

        /// <summary>
        /// Optional extras for the root element: CustomAttribute becomes its Name attribute and
        /// CommentInfo an XML comment. They are read only when the root is built, so set them
        /// before Serialize.
        /// </summary>
        public string CommentInfo { get; set; }
        public string CustomAttribute { get; set; }

        public XSerializer() { }
        /// <summary>
        /// Returns false for null without touching SerializedObject, and exceptions from the walk
        /// reach the caller. For a type with no public instance properties no root is built, so
        /// SerializedObject keeps its earlier value although true is returned.
        /// </summary>
        public Boolean Serialize(object o)
        {
            if (o != null)
                try
                {
                    UnserilizedObject = o;
                    serialize();
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
            return false;
        }
        /// <summary>
        /// The target must already exist, because its properties are filled in place; a null target
        /// leaves it unchanged.
        /// </summary>
        public void Deserialize(XElement x, Object o)
        {
            SerializedObject = x;
            UnserilizedObject = o;
            deserialize(x, o);
        }
        /// <summary>
        /// A missing file raises FileNotFoundException. Errors from loading or filling are rethrown
        /// wrapped, with the original error as InnerException.
        /// </summary>
        public void Deserialize(String filename, Object o)
        {
            if (File.Exists(filename))
            {
                try
                {
                    Deserialize(XElement.Load(filename), o);
                }
                catch (Exception ex)
                {
                    throw new Exception("Can't create object based on XML file.\r\n" + ex.Message, ex);
                }
            }
            else
                throw new FileNotFoundException("Specified XML file not found");
        }
        void deserialize(XElement parent, Object o)
        {
            // Recursion stops at a null object, so an element whose target property is still null
            // is simply ignored.
            if (o != null)
            {
                Type t = o.GetType();
                if (t != null)
                {
                    // Each setter below checks CanWrite. A read-only class property that already
                    // holds an object is still filled in place by the recursive call.
                    PropertyInfo[] list = t.GetProperties(BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance);
                    if ((list != null) && (list.Length > 0))
                    {
                        foreach (PropertyInfo mi in list)
                        {
                            if (!mi.HasXmlIgnore())
                            {
                                Type miType = mi.PropertyType;

                                // Matching uses the exact, case-sensitive local name, and only the
                                // first such child is used. A property with no matching element
                                // keeps its current value.
                                IEnumerable<XElement> xl = from xe in parent.Elements() where xe.Name.LocalName == mi.Name select xe;
                                if (xl.Count() > 0)
                                {
                                    XElement xmiXml = xl.First();
                                    // Value joins the text of all descendant nodes, so a scalar
                                    // property expects its element to hold plain text.
                                    String value = xmiXml.Value;

                                    #region Ustawienie wartości w zależności od typu pola
                                    // Enums share the integer path because serialize writes them
                                    // as their numbers.
                                    if ((miType.IsEnum) || (miType == typeof(int)))
                                    { 
                                        if (mi.CanWrite)
                                            mi.SetValue(o, value.ToInt(), null);
                                    }
                                    else if (miType == typeof(String))
                                    { 
                                        if (mi.CanWrite)
                                            mi.SetValue(o, value, null);
                                    }
                                    else if (miType == typeof(Boolean))
                                    { 
                                        if (mi.CanWrite)
                                            mi.SetValue(o, value.ToBoolean(), null);
                                    }
                                    else if (miType == typeof(double))
                                    {
                                        if (mi.CanWrite)
                                            mi.SetValue(o, value.ToDouble(), null);
                                    }
                                    else if (miType == typeof(Color))
                                    {
                                        // Colors round-trip through ToArgb; opaque red is stored
                                        // as -65536. The restored Color has no known-color name,
                                        // so it does not equal Color.Red even though the ARGB
                                        // value matches.
                                        if (mi.CanWrite)
                                            mi.SetValue(o, Color.FromArgb(value.ToString().ToInt()), null);
                                    }
                                    else if (miType == typeof(Guid))
                                    {
                                        // An empty or malformed Guid text throws a
                                        // FormatException, which is not caught here.
                                        if (mi.CanWrite)
                                            mi.SetValue(o, new Guid(value), null);
                                    }
                                    else if (miType.IsClass) 
                                    {
                                        // An empty element with no children is what serialize
                                        // writes for null, so the property is set back to null.
                                        if (!xmiXml.HasElements && value.IsNullOrEmpty())
                                        {
                                            if (mi.CanWrite)
                                                mi.SetValue(o, null, null);
                                        }
                                        else
                                        {
                                            // An existing instance is reused, so values absent
                                            // from the XML survive. Otherwise a public
                                            // parameterless constructor is needed, because
                                            // Activator.CreateInstance throws without one.
                                            Object oo = mi.GetValue(o, null);
                                            if (oo == null)
                                            {
                                                oo = Activator.CreateInstance(miType);
                                                if (mi.CanWrite)
                                                    mi.SetValue(o, oo, null);
                                            }

                                            // The value is read back through GetValue, so a
                                            // non-writable property that was null passes null on,
                                            // and the recursion ignores it.
                                            deserialize(xmiXml, mi.GetValue(o, null));
                                        }
                                    }
                                    else if (miType.IsInterface)
                                    { 
                                        // Uses the same empty-element rule as the class branch to
                                        // restore null.
                                        if (!xmiXml.HasElements && value.IsNullOrEmpty())
                                        { 
                                            if (mi.CanWrite) 
                                                mi.SetValue(o, null, null); 
                                        }
                                        else
                                        {
                                            Object oo = mi.GetValue(o, null);
                                            if (oo == null)
                                            {
                                                try
                                                {
                                                    // For a null interface property, the first type in
                                                    // the interface's own assembly that implements it
                                                    // and has a public parameterless constructor is
                                                    // created. Types in other assemblies are not
                                                    // considered.
                                                    IEnumerable<Type> q = from _t in miType.Assembly.GetTypes()
                                                                          where _t.GetInterfaces().Contains(miType) 
                                                                          && _t.GetConstructor(Type.EmptyTypes).IsNotNull()
                                                                          select _t;
                              
                                                    if (q.Count() > 0)
                                                    {
                                                        oo = Activator.CreateInstance(q.First());
                                                        if (mi.CanWrite)
                                                            mi.SetValue(o, oo, null); 
                                                    }
                                                }
                                                catch { }
                                            }
                                            // If no implementation was found or creation failed,
                                            // the property stays null and this call does nothing.
                                            deserialize(xmiXml, mi.GetValue(o, null));
                                        }
                                    }
                                    else
                                    {
                                        // Other types, such as long or DateTime, first try the raw
                                        // string, which succeeds only for a property that accepts
                                        // a string. Otherwise Convert.ChangeType parses it, so
                                        // "42" becomes 42L for a long. If both fail, the error is
                                        // swallowed and the property is unchanged.
                                        try
                                        {
                                            mi.SetValue(o, value, null);
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                if (mi.CanWrite)
                                                    mi.SetValue(o, Convert.ChangeType(value, miType), null);
                                            }
                                            catch
                                            { }
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                }
            }
        }
        void serialize()
        {
            serialize(UnserilizedObject, null);
        }
        void serialize(Object o, XElement parent)
        {
            if (o != null)
            {
                Type t = o.GetType();
                if (t != null)
                {
                    // Unlike deserialize, this walk does not consider CanWrite, so read-only
                    // values are written too; on reading they are skipped when they cannot be set.
                    PropertyInfo[] list = t.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    if ((list != null) && (list.Length > 0))
                    {
                        // Only the top-level call builds the root; nested calls receive the
                        // element created for their property.
                        if (parent == null)
                        {
                            // The root takes the runtime type name, so a Settings instance yields
                            // a Settings element. deserialize never checks the root name, only its
                            // children.
                            SerializedObject = new XElement(t.Name);
                            if (!String.IsNullOrEmpty(CustomAttribute))
                                SerializedObject.Add(new XAttribute("Name", CustomAttribute));
                            if (!String.IsNullOrEmpty(CommentInfo))
                                SerializedObject.Add(new XComment(CommentInfo));

                            parent = SerializedObject;
                        }
                        foreach (PropertyInfo mi in list)
                        {
                            // Indexers are skipped because GetValue would need index arguments.
                            // For a list-like class this means the items are not written, only
                            // properties such as Count.
                            if (!mi.HasXmlIgnore() && mi.GetIndexParameters().Length == 0)
                            {
                                String miName = mi.Name.StripNonValidXMLCharacters();
                                Type miType = mi.PropertyType;

                                // Enums are stored as their numeric value, which deserialize reads
                                // back through its integer path.
                                if (miType.IsEnum)
                                    parent.Add(new XElement(miName, mi.GetValue(o, null).ToInt()));
                                else if ((miType == typeof(String)) || (miType == typeof(double)) || (miType == typeof(int)) || (miType == typeof(Boolean)))
                                {
                                    Object oo = mi.GetValue(o, null);
                                    String v = String.Empty;

                                    // A null string is written as an empty element, which
                                    // deserialize turns into an empty string, not null.
                                    if (oo == null)
                                    {
                                        if ((miType == typeof(double)) || (miType == typeof(int)))
                                            v = "0";
                                        else if (miType == typeof(Boolean))
                                            v = "False";
                                    }

                                    parent.Add(new XElement(miName, oo != null ? oo.ToString().StripNonValidXMLCharacters() : v));
                                }
                                else if (miType == typeof(Color))
                                {
                                    // Stored as the signed ARGB integer that deserialize passes
                                    // back to Color.FromArgb.
                                    Color value = (Color)mi.GetValue(o, null);
                                    parent.Add(new XElement(mi.Name, value.ToArgb().ToString()));
                                }
                                else if (miType.IsClass || miType.IsInterface)
                                {
                                    // The element is added even when the value is null;
                                    // deserialize uses the empty element to restore null. Each
                                    // nested object goes through the same walk.
                                    XElement xmiXml = new XElement(mi.Name);
                                    serialize(mi.GetValue(o, null), xmiXml);
                                    parent.Add(xmiXml);
                                }
                                else
                                {
                                    // Remaining value types, such as long, DateTime or Guid, are
                                    // written with ToString, which uses the current culture where
                                    // the type's formatting depends on it.
                                    object value = mi.GetValue(o, null);
                                    if (value.IsNotNull())
                                    {
                                        string valueText = value.ToString().StripNonValidXMLCharacters();
                                        parent.Add(new XElement(miName, valueText));
                                    }
                                    else
                                    {
                                        parent.Add(new XElement(miName, string.Empty));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        public void Dispose()
        {

        }
    }
}
