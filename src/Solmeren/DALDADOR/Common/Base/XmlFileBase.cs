/*
 * Base for wrappers around an XML tree held in Xml. It gives derived classes static helpers that
 * find child elements by numeric id and find or create container elements. The overloads taking
 * the name before the id read ids from attributes. The overloads taking the id before the name
 * read them from child elements' text. Lookups that find nothing return null.
 */
using System;
using System.Xml.Linq;
using System.Linq;


namespace DALDADOR.Common.Base
{
    public abstract class XmlFileBase
    {
        public virtual XElement Xml { get; protected set; }

        public XmlFileBase(XElement xml)
        {
            this.Xml = xml;
        }

        /// <summary>
        /// This internal parameterless constructor leaves Xml null until a derived class sets it.
        /// </summary>
        internal XmlFileBase() { }

        /// <summary>
        /// Requires an id attribute equal to id. An element then passes if it has no
        /// legal-act-instittution-id attribute, or if that attribute equals legalactInstitutionId
        /// or 0. For example, with institution 7, elements marked 7, 0 or unmarked pass, while one
        /// marked 8 does not. int.Parse throws on a non-numeric value. Returns the first match.
        /// </summary>
        protected static XElement GetElement(XElement root, string name, int id, int legalactInstitutionId)
        {
            return root.Elements(name).Where(
                la =>
                {
                    return la.Attribute("id") != null && int.Parse(la.Attribute("id").Value) == id && (la.Attribute("legal-act-instittution-id") == null || int.Parse(la.Attribute("legal-act-instittution-id").Value) == legalactInstitutionId || int.Parse(la.Attribute("legal-act-instittution-id").Value) == 0);
                }
            ).FirstOrDefault();
        }

        protected static XElement GetElement(XElement root, string name, int id)
        {
            return root.Elements(name).Where(
                la =>
                {
                    return la.Attribute("id") != null && int.Parse(la.Attribute("id").Value) == id;
                }
            ).FirstOrDefault();
        }

        /// <summary>
        /// Same filter as the attribute overload, but id and legal-act-instittution-id are read
        /// from child elements' text.
        /// </summary>
        protected static XElement GetElement(XElement root, int id, string name, int legalactInstitutionId)
        {
            return root.Elements(name).Where(
                la =>
                {
                    return la.Element("id") != null && int.Parse(la.Element("id").Value) == id && (la.Element("legal-act-instittution-id") == null || int.Parse(la.Element("legal-act-instittution-id").Value) == legalactInstitutionId || int.Parse(la.Element("legal-act-instittution-id").Value) == 0);
                }
            ).FirstOrDefault();
        }

        protected static XElement GetElement(XElement root, int id, string name)
        {
            return root.Elements(name).Where(
                la =>
                {
                    return la.Element("id") != null && int.Parse(la.Element("id").Value) == id;
                }
            ).FirstOrDefault();
        }

        protected static XElement GetCollection(XElement root, string name)
        {
            return GetCollection(root, name, false);
        }

        /// <summary>
        /// With a null root, returns a new detached element named "pusty", so callers get no null
        /// in that case, but anything added to it stays outside the tree. With a non-null root and
        /// createIfAny false, a missing collection yields null.
        /// </summary>
        protected static XElement GetCollection(XElement root, string name, bool createIfAny)
        {
            if (root != null)
            {
                XElement collection = root.Element(name);
                if (createIfAny && collection == null)
                {
                    collection = new XElement(name);
                    root.Add(collection);
                }

                return collection;
            }
            else
                return new XElement("pusty");
        }

        /// <summary>
        /// Unlike GetCollection, this has no null guard on parent. A created element is appended as
        /// the parent's last child.
        /// </summary>
        protected XElement GetOrCreateElement(XElement parent, string name)
        {
            XElement element = parent.Element(name);
            if (element == null)
            {
                element = new XElement(name);
                parent.Add(element);
            }

            return element;
        }
    }
}
