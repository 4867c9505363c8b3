/*
 * Base for controllers that expose a WordprocessingML document as one XML tree. Subclasses supply
 * the raw XML through GetXmlString and resolve font and paragraph formatting from style objects or
 * style names. This base parses that string on the first call to GetFootnotes, GetStyles or
 * GetRelationships and caches the result in Wordml, which subclasses may also set themselves.
 * Element controllers call back into it, for example to resolve hyperlink targets through the
 * relationships.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Legislator.Magic.Document.Model.Formatting;
using Legislator.Magic.Document.Model.Styles;

namespace Legislator.Magic.Document.Model.Controllers
{
    public abstract class BaseWordmlController : IDisposable
    {
        public const string DOCUMENT = "document";
        public const string PARAGRAPH = "p";
        public const string TABLE = "tbl";
        public const string ELEMENT_NR = "nr";

        public abstract StylesConfiguration Styles { get; }

        protected abstract string GetXmlString();

        public abstract FontSettings GetFontSettings(StyleConfiguration style);

        public abstract ParagraphFormat GetParagraphFormat(StyleConfiguration style);

        public abstract FontSettings GetFontSettings(string styleName);

        public abstract ParagraphFormat GetParagraphFormat(string styleName);

        /// <summary>
        /// Created empty in the constructor and settable only here, so callers can add images but
        /// never find the list null.
        /// </summary>
        public IList<ImageInfo> RecognizedImages { get; private set; }

        public BaseWordmlController()
        {
            RecognizedImages = new List<ImageInfo>();
        }

        /// <summary>
        /// Null until one of the getters below parses GetXmlString or a subclass assigns it; once
        /// set, the getters never parse again.
        /// </summary>
        public XElement Wordml { get; protected set; }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Zwraca elementy wordml dla przypisów
        /// </summary>
        public XElement GetFootnotes()
        {
            if (Wordml == null)
            {
                Wordml = XElement.Parse(GetXmlString());
            }

            return Wordml.Descendants(W("footnotes")).FirstOrDefault();
        }

        public XElement GetStyles()
        {
            if (Wordml == null)
            {
                Wordml = XElement.Parse(GetXmlString());
            }

            return Wordml.Descendants(W("styles")).FirstOrDefault();
        }

        public XElement GetRelationships()
        {
            if (Wordml == null)
            {
                Wordml = XElement.Parse(GetXmlString());
            }

            // In a flat package the relationships sit inside a part whose name attribute is
            // /word/_rels/document.xml.rels; only direct children of the root are checked for that
            // part.
            var element =
                Wordml.Elements().Where(x =>
                    CommonSharedXAttributeExtensions.Value(x.Attribute(XName.Get("name", "http://schemas.microsoft.com/office/2006/xmlPackage"))) ==
                    "/word/_rels/document.xml.rels").FirstOrDefault();

            if (element != null)
            {
                return element.Descendants(XName.Get("Relationships",
                    "http://schemas.openxmlformats.org/package/2006/relationships")).FirstOrDefault();
            }
            else
            {
                // Without such a part, the first Relationships element anywhere in the tree is
                // used, or null when there is none.
                return Wordml.Descendants(XName.Get("Relationships",
                    "http://schemas.openxmlformats.org/package/2006/relationships")).FirstOrDefault();
            }
        }

        protected XName W(string localName)
        {
            return OfficeConsts.W(localName);
        }
    }
}
