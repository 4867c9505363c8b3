/*
 * Serves as the base for package parts that write themselves to XML by reflection and read it back
 * the same way. GetXml walks the public readable properties in name order and writes each one by
 * its type: nested parts and lists become child elements, and strings get RTF or line-break
 * handling. Other scalars become attributes when the type is a list and child elements otherwise.
 * LoadXml mirrors this, rebuilding list items and nested parts through parameterless constructors,
 * and hands XML from another namespace to ImportPreviousVersionXml. Subclasses supply the
 * namespace through N and can hook in through BeforeGetXml and AfterLoadXml.
 */
namespace Solmeren.Zipx.Package.Properties
{
    using Solmeren.Common.Attributes;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// 
    /// </summary>
    public abstract class ZipxXmlBase : IProducesXml
    {
        /// <summary>
        /// 
        /// </summary>
        public const string EMPTY = "";

        /// <summary>
        /// 
        /// </summary>
        protected const string NAMESPACE_ROOT = "http://zipx.example/";

        /// <summary>
        /// 
        /// </summary>
        protected bool Deleted { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [PropertyVisibility(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string Id { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [PropertyVisibility(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual DateTime ModifiedDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [PropertyVisibility(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool IsMainElement => false;

        /// <summary>
        /// 
        /// </summary>
        public ZipxXmlBase()
        {
            // Every new part gets a fresh Id and the current time; LoadXml replaces both when the
            // root element carries them.
            this.Id = string.Empty.GenerateId();
            this.ModifiedDate = DateTime.Now;
        }

        /// <summary>
        /// 
        /// </summary>
        protected virtual void BeforeGetXml()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        protected virtual void AfterLoadXml()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xml"></param>
        protected virtual void ImportPreviousVersionXml(XElement xml)
        {
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="localName"></param>
        /// <returns></returns>
        protected abstract XName N(string localName);

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual XElement GetXml()
        {
            // Writes without drilling down, so Id and ModifiedDate appear only when IsMainElement
            // is true, and Id alone when the type's IdPropertyVisibility attribute is visible.
            return this.GetXml(false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="drillDownItems"></param>
        /// <returns></returns>
        protected XElement GetXml(bool drillDownItems)
        {
            // The subclass hook runs before any property is read, so values it sets are the ones
            // serialized.
            this.BeforeGetXml();

            var idVisible = false;

            // Only the first IdPropertyVisibility attribute declared on the type itself counts;
            // the false argument excludes inherited attributes.
            if (this.GetType().GetCustomAttributes(typeof(IdPropertyVisibilityAttribute), false) is object[] idAttributes && idAttributes.Length > default(int) && (idAttributes[default(int)] as IdPropertyVisibilityAttribute).Visible)
            {
                idVisible = true;
            }

            // A list is recognised by an interface named IZipxList, matched by name only.
            var isZipxList = this.GetType().GetInterface("IZipxList").IsNotNull();

            var properties = this.GetType().GetProperties();
            // Sorting by name gives a fixed element order, since GetProperties does not guarantee
            // one; a property Alpha is written before Beta whatever their declaration order.
            Array.Sort(properties, (propertyInfo1, propertyInfo2) => propertyInfo1.Name.CompareTo(propertyInfo2.Name));

            var main = new XElement(this.N(this.GetType().Name));
            // The root and drilled-down list items carry Id and ModifiedDate, and a list in this
            // mode also writes its items as Item children, each drilled down in turn so nested
            // items keep their ids.
            if (this.IsMainElement | drillDownItems)
            {
                main.Add(new XAttribute("Id", this.Id),
                         new XAttribute("ModifiedDate", this.ModifiedDate)
                    );

                if (isZipxList)
                {
                    if (this as IEnumerable is IEnumerable enumerable)
                    {
                        foreach (var item in enumerable)
                        {
                            if (item is ZipxXmlBase xmlBase)
                            {
                                var itemElement = xmlBase.GetXml(true);
                                // Items are renamed to Item in the list's namespace, which is what
                                // LoadXml looks for; the item's type name is not kept, so reading
                                // takes the type from GetItemType.
                                itemElement.Name = XName.Get("Item", main.Name.NamespaceName);
                                main.Add(itemElement);
                            }
                        }
                    }
                }
            }
            else if (idVisible)
            {
                main.Add(new XAttribute("Id", this.Id));
            }

            // For each property, the first matching branch below decides its shape; null values
            // are skipped, so a null property reads back as whatever the constructor sets.
            foreach (var property in properties.Where(x => x.CanRead))
            {
                // Item is the indexer, which GetValue cannot read without an index, and Count and
                // IsReadOnly are collection state, not part data.
                if (isZipxList && (property.Name == "Item" || property.Name == "Count" || property.Name == "IsReadOnly"))
                    continue;

                var visibility = property.GetCustomAttributes(typeof(PropertyVisibilityAttribute), false);
                // Properties marked PropertyVisibility(false), such as Id, stay out of the element
                // loop; Id reaches the XML only as a root attribute.
                if (visibility.IsNotNull() && visibility.Length > default(int) && (visibility[default(int)] as PropertyVisibilityAttribute).Visible == false)
                    continue;

                var value = property.GetValue(this, null);
                if (value.IsNull())
                    continue;

                // A list property is written as the list's own element renamed to the property
                // name, with each item added as an Item child; LoadXml matches it back by local
                // name only.
                if (property.PropertyType.GetInterface("IZipxList").IsNotNull()) // Wszystkie listy (IZipxList, IList)
                {
                    var items = value as IEnumerable;
                    var itemElement = (value as ZipxXmlBase).GetXml();
                    itemElement.Name = XName.Get(property.Name, itemElement.Name.NamespaceName);
                    if (items.IsNotNull())
                    {
                        foreach (var item in items)
                        {
                            if (item is ZipxXmlBase xmlBase)
                            {
                                var xitem = xmlBase.GetXml();
                                xitem.Name = XName.Get("Item", itemElement.Name.NamespaceName);
                                itemElement.Add(xitem);
                            }
                        }
                    }
                    main.Add(itemElement);
                }
                else if (typeof(ZipxXmlBase).IsAssignableFrom(property.PropertyType)) // ZipxXmlBase
                {
                    var itemElement = (value as ZipxXmlBase).GetXml();
                    itemElement.Name = XName.Get(property.Name, itemElement.Name.NamespaceName);
                    main.Add(itemElement);
                }
                else if (property.PropertyType == typeof(XElement)) // XElement
                {
                    // Written under the property name, where LoadXml looks for it.
                    main.Add(new XElement(this.N(property.Name), (value as XElement).Attributes(), (value as XElement).Nodes()));
                }
                else if (property.PropertyType.IsEnum) // Enums
                {
                    // Enums are written by name, which ReadValue parses case-insensitively.
                    var enumValue = value.ToString();
                    if (isZipxList)
                        main.Add(new XAttribute(property.Name, enumValue));
                    else
                        main.Add(new XElement(this.N(property.Name), enumValue));
                }
                else if (property.PropertyType == typeof(string))
                {
                    if (isZipxList)
                    {
                        // In a list, strings become attributes, so the RTF and line-break
                        // encodings do not apply there.
                        main.AddOrUpdateAttribute(property.Name, value);
                    }
                    else if (value.ToString().StartsWith(@"{\rtf"))
                    {
                        // A value starting with the RTF header is stored Base64-encoded and
                        // flagged with rtf="true", which LoadXml decodes.
                        var sTemp = value.ToString().ToBase64String();
                        main.Add(new XElement(this.N(property.Name), new XAttribute("rtf", "true"), new XText(sTemp)));
                    }
                    else if (value.ToString().Contains("\r\n"))
                    {
                        var changeLevel = new XElement(this.N(property.Name));
                        // Only a value containing \r\n takes this branch, but then \v and a lone
                        // \n split it too: "a\r\nb\vc" becomes a, nl, b, nl, c. LoadXml turns each
                        // nl back into \r\n, so \v and \n come back as \r\n.
                        var texts = value.ToString().Split(new[] { "\r\n", "\v", "\n" }, StringSplitOptions.None);
                        for (var i = 0; i < texts.Length; i++)
                        {
                            var text = texts[i].RemoveInvalidXmlChars();
                            changeLevel.Add(new XText(text));
                            if (i != texts.Length - 1)
                            {
                                changeLevel.Add(new XElement(XName.Get("nl", changeLevel.Name.NamespaceName)));
                            }
                        }

                        main.Add(changeLevel);
                    }
                    else
                    {
                        main.Add(new XElement(this.N(property.Name), value.ToString().RemoveInvalidXmlChars()));
                    }
                }
                else if (property.PropertyType == typeof(int?)) // Nullable<int>
                {
                    if ((value as int?).IsNotNull())
                    {
                        var sTemp = (value as int?).Value;
                        if (isZipxList)
                            main.Add(new XAttribute(property.Name, sTemp));
                        else
                            main.Add(new XElement(this.N(property.Name), sTemp));
                    }
                }
                else if (property.PropertyType == typeof(DateTime?)) // Nullable<DateTime>
                {
                    if ((value as DateTime?).IsNotNull())
                    {
                        // DateTime values pass through XElement or XAttribute, which format them
                        // with XmlConvert in round-trip mode, matching the RoundtripKind parse in
                        // ReadValue.
                        var sTemp = (value as DateTime?).Value;
                        if (isZipxList)
                            main.Add(new XAttribute(property.Name, sTemp));
                        else
                            main.Add(new XElement(this.N(property.Name), sTemp));
                    }
                }
                else // Common
                {
                    // Other values rely on LINQ to XML formatting: a bool becomes "true" or
                    // "false" and numbers use the invariant culture, which ReadValue expects.
                    if (isZipxList)
                        main.Add(new XAttribute(property.Name, value));
                    else
                        main.Add(new XElement(this.N(property.Name), value));
                }
            }

            return main;
        }

        /// <summary>
        /// Reads back what GetXml writes: Id and ModifiedDate from the root, the items of a list
        /// from its "Item" children, scalar values of a list from attributes and of other parts
        /// from child elements named after the property. An element from another namespace is
        /// an older file format and goes to ImportPreviousVersionXml.
        /// </summary>
        public virtual void LoadXml(XElement xml)
        {
            // A null element is ignored, and AfterLoadXml is not called.
            if (xml.IsNull())
            {
                return;
            }

            // Only the namespace is compared, not the element name, so any element in this type's
            // namespace is read as this type.
            if (xml.Name.NamespaceName != this.N(this.GetType().Name).NamespaceName)
            {
                this.ImportPreviousVersionXml(xml);
                this.AfterLoadXml();
                return;
            }

            if (xml.Attribute("Id") != null)
            {
                this.Id = xml.Attribute("Id").Value;
            }

            if (xml.Attribute("ModifiedDate") != null)
            {
                // Round-trip parsing keeps the DateTimeKind that GetXml wrote.
                this.ModifiedDate = XmlConvert.ToDateTime(xml.Attribute("ModifiedDate").Value, XmlDateTimeSerializationMode.RoundtripKind);
            }

            var isZipxList = this.GetType().GetInterface("IZipxList").IsNotNull();
            if (isZipxList)
            {
                // The list is rebuilt from scratch: Clear runs before the Item children are added,
                // so loading twice does not double the items. Activator may use a non-public
                // parameterless constructor, and each item loads its own element.
                var itemType = this.GetType().GetMethod("GetItemType").Invoke(this, null) as Type;
                var add = this.GetType().GetMethod("Add", new[] { itemType });
                this.GetType().GetMethod("Clear").Invoke(this, null);
                foreach (var itemElement in xml.Elements().Where(x => x.Name.LocalName == "Item"))
                {
                    var item = (ZipxXmlBase)Activator.CreateInstance(itemType, true);
                    item.LoadXml(itemElement);
                    add.Invoke(this, new object[] { item });
                }
            }

            // Only public, non-indexed properties that have a setter are read; the setter itself
            // may be non-public.
            foreach (var property in this.GetType().GetProperties().Where(x => x.CanWrite && x.GetSetMethod(true).IsNotNull() && x.GetIndexParameters().Length == 0))
            {
                if (isZipxList && (property.Name == "Item" || property.Name == "Count" || property.Name == "IsReadOnly"))
                    continue;

                var visibility = property.GetCustomAttributes(typeof(PropertyVisibilityAttribute), false);
                // Hidden properties are skipped on reading as on writing, so Id comes only from
                // the root attribute, never from a child element.
                if (visibility.Length > default(int) && (visibility[default(int)] as PropertyVisibilityAttribute).Visible == false)
                    continue;

                var type = property.PropertyType;
                if (type.GetInterface("IZipxList").IsNotNull() || typeof(ZipxXmlBase).IsAssignableFrom(type))
                {
                    // Nested parts are matched by local name in any namespace; a missing element
                    // leaves the current value in place.
                    var element = xml.Elements().FirstOrDefault(x => x.Name.LocalName == property.Name);
                    if (element.IsNotNull())
                    {
                        // The declared property type is instantiated, so a property typed as a
                        // base class reads back as that base class.
                        var value = (ZipxXmlBase)Activator.CreateInstance(type, true);
                        value.LoadXml(element);
                        property.SetValue(this, value, null);
                    }
                    continue;
                }

                if (type == typeof(XElement))
                {
                    var element = xml.Element(this.N(property.Name));
                    if (element.IsNotNull())
                    {
                        // A copy of the element is stored, so the value is detached from the
                        // document being read.
                        property.SetValue(this, new XElement(element), null);
                    }
                    continue;
                }

                string text = null;
                if (isZipxList)
                {
                    // List scalars come from attributes, as GetXml writes them; a missing
                    // attribute leaves the property unchanged.
                    text = xml.Attribute(property.Name)?.Value;
                }
                else
                {
                    var element = xml.Element(this.N(property.Name));
                    if (element.IsNotNull())
                    {
                        // The rtf flag and the nl children undo the string encodings of GetXml; a,
                        // nl, b reads back as a\r\nb.
                        if (type == typeof(string) && element.Attribute("rtf")?.Value == "true")
                            text = element.Value.FromBase64String();
                        else if (type == typeof(string) && element.Elements().Any(x => x.Name.LocalName == "nl"))
                            text = string.Concat(element.Nodes().Select(x => x is XElement ? "\r\n" : (x as XText)?.Value));
                        else
                            text = element.Value;
                    }
                }

                if (text.IsNull())
                    continue;

                try
                {
                    // Nullable properties are parsed as their underlying type. A bad value that
                    // raises FormatException or ArgumentException leaves the property unchanged,
                    // while other exceptions, such as an overflow from Convert.ChangeType,
                    // propagate.
                    property.SetValue(this, ReadValue(Nullable.GetUnderlyingType(type) ?? type, text), null);
                }
                catch (FormatException) { }
                catch (ArgumentException) { }
            }

            // The hook runs after every property is set, so it sees the loaded state.
            this.AfterLoadXml();
        }

        private static object ReadValue(Type type, string text)
        {
            // Types are tested in order, and anything not listed falls to Convert.ChangeType with
            // the invariant culture, so "1.5" reads as 1.5 for a double.
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(DateTime)) return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            // Lower-casing lets "True" parse as well as the "true" that XmlConvert writes.
            if (type == typeof(bool)) return XmlConvert.ToBoolean(text.ToLowerInvariant());
            if (type == typeof(Guid)) return new Guid(text);
            if (type == typeof(TimeSpan)) return XmlConvert.ToTimeSpan(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="localName"></param>
        /// <param name="xsdName"></param>
        /// <returns></returns>
        protected XName Get(string localName, string xsdName)
        {
            // The namespace is NAMESPACE_ROOT plus the trimmed, lower-cased xsd name and ".xsd";
            // Get("Mark", " Settings ") gives Mark in the namespace ending in settings.xsd.
            var uri = NAMESPACE_ROOT + xsdName.ToLower().Trim() + ".xsd";
            return XName.Get(localName, uri);
        }

        /// <summary>
        /// 
        /// </summary>
        public void MarkAsDeleted()
        {
            // The flag is held only in memory: Deleted is protected, so the public-property loop
            // of GetXml never writes it.
            this.Deleted = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool IsMarkedAsDeleted()
        {
            return this.Deleted;
        }
    }
}
