using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Xml
{
    /// <summary>
    /// Base for schema elements: GetXml validates, builds this element, then appends non-null child
    /// elements in order.
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public abstract class XmlElementBase : IXmlElementBase
    {
        public abstract string Name { get; }

        public abstract string Namespace { get; }

        /// <summary>
        /// Wartość elementu
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Elementy potomne (np. dostępność jest elementem potomnym w stosunku do dostępu)
        /// </summary>
        protected List<IXmlElementBase> Elements { get; set; }
        /// <summary>
        /// Atrybuty elementu
        /// </summary>
        protected List<IXmlAttributeBase> Attributes { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public XmlElementBase()
        {
            this.Elements = new List<IXmlElementBase>();
            this.Attributes = new List<IXmlAttributeBase>();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="value">Wartość elementu typu string</param>
        public XmlElementBase(string value)
            : this()
        {
            this.Value = value;
        }

        /// <summary>
        /// Walidacja danych wchodzących do XML
        /// </summary>
        public virtual void Validate()
        { }

        /// <summary>
        /// Tworzy wstępną strukturę XML
        /// </summary>
        protected virtual void SetElements()
        { }

        /// <summary>
        /// Tworzy wstępną strukturę XML z istniejącego XML
        /// </summary>
        /// <param name="xml">Strukrura XML</param>
        protected virtual void SetElements(XElement xml)
        { }

        /// <summary>
        /// Tworzy listę atrybutów
        /// </summary>
        protected virtual void SetAttributes()
        { }

        /// <summary>
        /// Tworzy listę atrybutów z istniejącego XML
        /// </summary>
        /// <param name="xml">Strukrura XML</param>
        protected virtual void SetAttributes(XElement xml)
        { }

        /// <summary>
        /// Pobiera gotowy XML (po wszystkich walidacjach i działaniach)
        /// </summary>
        /// <returns>Gotowa do wykorzystania strukrura XML</returns>
        public XElement GetXml()
        {
            try
            {
                this.Validate();
                XElement element = this.ToXml();
                // Children are listed after ToXml, so a subclass's SetElements can rely on
                // validation having passed.
                this.SetElements();
                // SetElements appends to Elements without clearing it, so a second GetXml call
                // emits children twice.
                foreach (IXmlElementBase item in Elements)
                {
                    if (item != null)
                    {
                        element.Add(item.GetXml());
                    }
                }
                return element;
            }
            catch (Exception ex)
            {
                // Rethrowing this way resets the stack trace to this method.
                throw ex;
            }
        }

        /// <summary>
        /// Bazując na istniejącym XML tworzy nową instancję klasy
        /// </summary>
        /// <param name="xml">Strukrura XML</param>
        public void SetXml(XElement xml)
        {
            // Input whose local name differs is silently ignored and leaves the object empty; the
            // namespace is not compared.
            if (xml != null && xml.Name.LocalName == this.Name)
            {
                this.FromXml(xml);
                this.SetElements(xml);
            }
        }

        /// <summary>
        /// Konwertuje obiekt na obiekt XML
        /// </summary>
        /// <returns>Obiek XML</returns>
        public virtual XElement ToXml()
        {
            // Attributes are also appended on every call, so repeated ToXml calls add duplicate
            // attributes, which XElement rejects.
            this.SetAttributes();
            XElement element = string.IsNullOrEmpty(this.Namespace) ? new XElement(this.Name) : new XElement(XName.Get(this.Name, this.Namespace));
            
            // A null value leaves the element empty; an empty string gives an explicit empty
            // value.
            if (this.Value!=null)
            {
                element.Value = this.Value;
            }

            foreach (IXmlAttributeBase item in Attributes)
            {
                element.Add(item.ToAttribute());
            }
            return element;
        }

        /// <summary>
        /// Konwertuje istniejący XML do obiektu
        /// </summary>
        /// <param name="xml">Obiek XML</param>
        public void FromXml(XElement xml)
        {
            // xml.Value concatenates all descendant text, so elements with children take no
            // value of their own.
            this.Value = xml.HasElements ? null : xml.Value;
            SetAttributes(xml);
        }
    }

    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public abstract class NotEmptyValueXmlElementBase : XmlElementBase, IXmlElementBase
    {
        public NotEmptyValueXmlElementBase() : base() { }

        public NotEmptyValueXmlElementBase(string value) : base(value) { }

        /// <summary>
        /// Null and empty values both fail, before any XML is built.
        /// </summary>
        public override void Validate()
        {
            if (string.IsNullOrEmpty(this.Value))
            {
                throw new Exception(string.Format("Wartość elementu: {0} nie może być pusta!", this.Name));
            }
        }
    }
}
