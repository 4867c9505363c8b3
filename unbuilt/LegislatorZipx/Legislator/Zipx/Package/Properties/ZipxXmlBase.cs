using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Linq;
using System.Reflection;
using Legislator.Extensions;

namespace Legislator.Zipx.Package.Properties
{
    /// <summary>
    /// Class: ZipxXmlBase
    /// </summary>
    public abstract partial class ZipxXmlBase
    {
        #region Protected Static Constants

        /// <summary>
        /// Every property namespace is built from this root, e.g. "external" gives NAMESPACE_ROOT +
        /// "external.xsd"; changing it breaks the reading of saved files.
        /// </summary>
        protected const string NAMESPACE_ROOT = "http://legal-schemas.example/";
        public const string EMPTY = "";

        #endregion

        #region Protected Abstract Methods

        /// <summary>
        /// Imports the previous version XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        protected abstract void ImportPreviousVersionXml(XElement xml);

        /// <summary>
        /// Returns XName for specified string as local name and xsd namespace
        /// </summary>
        /// <param name="localName">Name of the local.</param>
        /// <returns></returns>
        protected abstract XName N(string localName);

        #endregion

        #region Protected Properties

        /// <summary>
        /// Marked to deletion
        /// </summary>
        /// <value>
        ///   <c>true</c> if deleted; otherwise, <c>false</c>.
        /// </value>
        protected bool Deleted { get; set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [Attributes.PropertyVisibility(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string Id { get; set; }

        /// <summary>
        /// Gets the timestamp of latest modification.
        /// </summary>
        /// <value>
        /// The modified date.
        /// </value>
        [Attributes.PropertyVisibility(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual DateTime ModifiedDate { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is main element wether leaf. 
        /// If true then element becomes node containing Id and ModifiedDate.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is main element; otherwise, <c>false</c>.
        /// </value>
        [Attributes.PropertyVisibility(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool IsMainElement { get { return false; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipxXmlBase"/> class.
        /// </summary>
        public ZipxXmlBase()
        {
            // Every instance gets a fresh Id, including clones; LoadXml must overwrite it to keep
            // the stored identity.
            this.Id = string.Empty.GenerateId();
            // Local time, and it is set at construction only, not on later edits.
            this.ModifiedDate = DateTime.Now;
        }

        #endregion

        #region Public Virtual Methods

        /// <summary>
        /// Is executed before GetXml()
        /// </summary>
        protected virtual void BeforeGetXml()
        {
            
        }

        /// <summary>
        /// Is executed after LoadXml()
        /// </summary>
        protected virtual void AfterLoadXml()
        {
        }
                
        /// <summary>
        /// Gets the XML document from object
        /// </summary>
        /// <returns></returns>
        public virtual XElement GetXml()
        {
            return this.GetXml(false);
        }

        /// <summary>
        /// Gets the XML.
        /// </summary>
        /// <param name="drillDownItems">if set to <c>true</c> [drill down items].</param>
        /// <returns></returns>
        protected XElement GetXml(bool drillDownItems)
        {
            // Lets a subclass prepare its state before the properties are read.
            this.BeforeGetXml();

            bool isId = false;
            // Checked on the declared type only, since inherit is false; a subclass needs its own
            // attribute to write the Id.
            object[] idAttributes = this.GetType().GetCustomAttributes(typeof(Attributes.IdPropertyVisibilityAttribute), false);
            if (idAttributes != null && idAttributes.Length > 0 && (idAttributes[0] as Attributes.IdPropertyVisibilityAttribute).Visible)
            {
                isId = true;
            }

            // Looked up by interface name, so any interface called IZipxList matches.
            bool thisIsList = this.GetType().GetInterface("IZipxList") != null;

            // Gets properties of this class
            PropertyInfo[] properties = this.GetType().GetProperties();
            // Sort properties by property name
            Array.Sort<PropertyInfo>(properties, new Comparison<PropertyInfo>((propertyInfo1, propertyInfo2) => propertyInfo1.Name.CompareTo(propertyInfo2.Name)));

            // Root node: <LegalActRelation 
            var root = new XElement(N(this.GetType().Name));
            // The main element, and any item nested in a list, carries both Id and ModifiedDate;
            // other elements get at most the Id.
            if (this.IsMainElement || drillDownItems)
            {
                // <LegalActRelation Id="0s0ad0a0d0sl" ModifiedDate="2012-01-01" 
                root.Add(new XAttribute("Id", Id),
                         new XAttribute("ModifiedDate", ModifiedDate));
                
                // If this is list
                if (thisIsList)
                {
                    // Create a list of elements
                    IEnumerable<object> objects = this as IEnumerable<object>;

                    // If list is not empty
                    if (objects != null)
                    {
                        foreach (var obj in objects)
                        {
                            ZipxXmlBase baseObj = obj as ZipxXmlBase;
                            if (baseObj != null)
                            {
                                // Items are always drilled down, so each one carries its Id and
                                // ModifiedDate.
                                XElement xelement = baseObj.GetXml(drillDownItems: true);
                                // Each item is renamed "Item" but keeps the list's namespace.
                                xelement.Name = XName.Get("Item", root.Name.NamespaceName);
                                root.Add(xelement);
                            }
                        }
                    }
                }
            }
            else if (isId)
            {
                root.Add(new XAttribute("Id", Id));
            }

            // Each property of this class
            foreach (var xmlItem in properties)
            {
                // If one can read
                if (xmlItem.CanRead)
                {
                    // Prevet Items and Count of this list (when current class is inherited by ZipxXmlBaseCollection<T>)
                    if (!thisIsList || (xmlItem.Name != "Item" && xmlItem.Name != "Count" && xmlItem.Name != "IsReadOnly"))
                    {
                        // A property with no visibility attribute is written; only an explicit
                        // PropertyVisibility(false) hides it.
                        object[] attributes = xmlItem.GetCustomAttributes(typeof(Attributes.PropertyVisibilityAttribute), false);

                        // if visible
                        if (attributes == null || attributes.Length == 0 || (attributes[0] as Attributes.PropertyVisibilityAttribute).Visible)
                        {
                            object value = xmlItem.GetValue(this, null);
                            if (value != null)
                            {
                                // If property is IZipxList
                                if (xmlItem.PropertyType.GetInterface("IZipxList") != null)
                                {
                                    IEnumerable<object> objects = value as IEnumerable<object>;
                                    // This list element is built without drill-down, and then its
                                    // items are added here a second time; the order of these steps
                                    // must be kept in mind when changing either part.
                                    XElement xList = (value as ZipxXmlBase).GetXml();
                                    xList.Name = XName.Get(xmlItem.Name, xList.Name.NamespaceName);

                                    if (objects != null)
                                    {
                                        foreach (var obj in objects)
                                        {
                                            ZipxXmlBase baseList = obj as ZipxXmlBase;
                                            if (baseList != null)
                                            {
                                                XElement xelement = baseList.GetXml();
                                                xelement.Name = XName.Get("Item", xList.Name.NamespaceName);
                                                xList.Add(xelement);
                                            }
                                        }
                                    }
                                    root.Add(xList);
                                }
                                // If property is another Zipx Base
                                else if (typeof(ZipxXmlBase).IsAssignableFrom(xmlItem.PropertyType))
                                {
                                    XElement xBase = (value as ZipxXmlBase).GetXml();
                                    xBase.Name = XName.Get(xmlItem.Name, xBase.Name.NamespaceName);
                                    root.Add(xBase);
                                }
                                // If property is XML
                                else if (xmlItem.PropertyType == typeof(XElement))
                                {
                                    // The XElement goes in as it is and keeps its own name, not
                                    // the property name.
                                    root.Add(value as XElement);
                                }
                                // If property is enumeraton
                                else if (xmlItem.PropertyType.IsEnum)
                                {
                                    string enumName = (value as Enum).ToString();
                                    // Inside a list, scalar values become attributes on the list
                                    // element; otherwise they become child elements.
                                    if (thisIsList)
                                        root.Add(new XAttribute(xmlItem.Name, enumName));
                                    else
                                        root.Add(new XElement(N(xmlItem.Name), enumName));
                                }
                                // If property is string
                                else if (xmlItem.PropertyType == typeof(string))
                                {
                                    if (thisIsList)
                                        root.AddOrUpdateAttribute(xmlItem.Name, value);
                                    else
                                    {
                                        // RTF is stored as base64 in CDATA and flagged with
                                        // rtf="true", so its control characters come through the
                                        // round trip unchanged.
                                        if (value.ToString().StartsWith("{\\rtf"))
                                        {
                                            string base64 = value.ToString().ToBase64String();
                                            root.Add(new XElement(N(xmlItem.Name), new XAttribute("rtf", "true"), new XCData(base64)));
                                        }
                                        else if (value.ToString().Contains(Environment.NewLine))
                                        {
                                            XElement x = new XElement(N(xmlItem.Name));
                                            // Splits on CRLF, vertical tab and LF, so any of these
                                            // become a <nl/> element; the split only happens when
                                            // the text contains Environment.NewLine.
                                            string[] lines = value.ToString().Split(new string[] { Environment.NewLine, "\v", "\n" }, StringSplitOptions.None);
                                            for (int i = 0; i < lines.Length; i++)
                                            {
                                                string text = lines[i].RemoveInvalidXmlChars();
                                                x.Add(new XText(text));
                                                // The <nl/> marker goes between lines only, so
                                                // "a\r\nb" gives "a<nl/>b".
                                                if (i != lines.Length - 1)
                                                    x.Add(new XElement(XName.Get("nl", x.Name.NamespaceName)));
                                            }
                                            root.Add(x);
                                        }
                                        else
                                            root.Add(new XElement(N(xmlItem.Name), value.ToString().RemoveInvalidXmlChars()));
                                    }
                                }
                                // If property is Nullable<int>
                                else if (xmlItem.PropertyType == typeof(int?))
                                {
                                    if (value.IsNotNull())
                                    {
                                        // A null value has already been filtered out above, so
                                        // this inner check always passes.
                                        int i = (value as Nullable<int>).Value;
                                        if (thisIsList)
                                            root.Add(new XAttribute(xmlItem.Name, i));
                                        else
                                            root.Add(new XElement(N(xmlItem.Name), i));
                                    }
                                }
                                // If property is Nullable<DateTime>
                                else if (xmlItem.PropertyType == typeof(DateTime?))
                                {
                                    if (value.IsNotNull())
                                    {
                                        DateTime i = (value as Nullable<DateTime>).Value;
                                        if (thisIsList)
                                            root.Add(new XAttribute(xmlItem.Name, i));
                                        else
                                            root.Add(new XElement(N(xmlItem.Name), i));
                                    }
                                }
                                // Default
                                else
                                {
                                    if (thisIsList)
                                        root.Add(new XAttribute(xmlItem.Name, value));
                                    else
                                        root.Add(new XElement(N(xmlItem.Name), value));
                                }
                            }
                        }
                    }
                }
            }

            return root;
        }

        /// <summary>
        /// Gets the XSD compatibile XML name.
        /// </summary>
        /// <param name="localName">Name of the local.</param>
        /// <param name="xsdName">Name of the XSD.</param>
        /// <returns></returns>
        protected XName Get(string localName, string xsdName)
        {
            string namespaceName = this.GetNamespaceName(xsdName);
            return XName.Get(localName, namespaceName);
        }

        /// <summary>
        /// Gets the XSD Namespace.
        /// </summary>
        /// <param name="xsdName">Name of the XSD.</param>
        /// <returns></returns>
        protected string GetNamespaceName(string xsdName)
        {
            // Example: " External " gives NAMESPACE_ROOT + "external.xsd"; a null xsdName throws.
            return NAMESPACE_ROOT + xsdName.ToLower().Trim() + ".xsd";
        }

        /// <summary>
        /// Marks as deleted.
        /// </summary>
        public void MarkAsDeleted()
        {
            // Only sets a flag; the object stays in any collection and is still serialized.
            this.Deleted = true;
        }

        /// <summary>
        /// Determines whether this instance is marked as deleted.
        /// </summary>
        /// <returns></returns>
        public bool IsMarkedAsDeleted()
        {
            return this.Deleted;
        }

        #endregion
    }

    /// <summary>
    /// Class: ZipxXmlBaseExtensions
    /// </summary>
    public static class ZipxXmlBaseExtensions
    {
        /// <summary>
        /// Clones the specified object through its XML representation.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectToClone">The object to clone.</param>
        /// <returns></returns>
        public static T Clone<T>(this T objectToClone)
            where T : ZipxXmlBase, new()
        {
            // A deep copy through XML: only what GetXml writes and LoadXml reads survives the
            // copy.
            XElement xml = objectToClone.GetXml();
            T clone = new T();
            clone.LoadXml(xml);
            return clone;
        }
    }
}
