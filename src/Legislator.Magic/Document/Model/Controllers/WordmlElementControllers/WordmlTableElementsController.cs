/*
 * Shared base for the table, row and cell controllers. It works out border flags and a default
 * font size from the element itself, from the referenced table style in the document's styles, or
 * from the document defaults. GetXml returns null here, so the base class is used only through its
 * subclasses, which call these helpers while building their own elements.
 */
using Legislator.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlTableElementsController : WordmlElementController
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="WordmlTableElementsController"/>.
        /// </summary>
        /// <param name="wordmlElementXml">Wordml element XML.</param>
        /// <param name="wordmlController">Wordml controller.</param>
        public WordmlTableElementsController(XElement wordmlElementXml, BaseWordmlController wordmlController) : base(wordmlElementXml, wordmlController) { }

        /// <summary>
        /// Subclasses override this; the base class produces no nodes.
        /// </summary>
        public override XNode[] GetXml()
        {
            return null;
        }

        protected IEnumerable<XAttribute> GetBorderAttributes()
        {
            return GetBorderAttributes(null);
        }

        /// <summary>
        /// Lookup order: the given borders element, then the first tblBorders anywhere under this
        /// element, then the tblBorders of the table style whose styleId matches tblStyle. If none
        /// of these supplies a border, four tak attributes are used.
        /// </summary>
        protected IEnumerable<XAttribute> GetBorderAttributes(XElement wordTableBorders)
        {
            string tblStyleValue;
            var attributes = new List<XAttribute>();
            if (wordTableBorders.IsNull())
            {
                wordTableBorders = WordmlElementXml.Descendants(W("tblBorders")).FirstOrDefault();
            }

            if (wordTableBorders.IsNotNull())
            {
                GetBorderAttributes(attributes, wordTableBorders);
            }
            else
            {
                var styles = WordmlController.GetStyles();
                var tblStyle = WordmlElementXml.Descendants(W("tblStyle")).FirstOrDefault();
                if (tblStyle.IsNotNull())
                {
                    // Value is given Normal Table as its fallback argument for the style id.
                    tblStyleValue = tblStyle.Attribute(W("val")).Value("Normal Table");
                    var thisStyle = styles.Descendants(W("style")).Where(x => x.Attribute(W("styleId")).Value() == tblStyleValue).FirstOrDefault();
                    if (thisStyle.IsNotNull())
                    {
                        wordTableBorders = thisStyle.Descendants(W("tblBorders")).FirstOrDefault();
                        if (wordTableBorders.IsNotNull())
                            GetBorderAttributes(attributes, wordTableBorders);
                    }
                }

                // Four default border attributes stand in only when the style supplied none.
                if (attributes.Count == 0)
                    attributes.AddRange(new XAttribute[] {
                        new XAttribute("obramowanie-dolne", "tak"),
                        new XAttribute("obramowanie-gorne", "tak"),
                        new XAttribute("obramowanie-lewe", "tak"),
                        new XAttribute("obramowanie-prawe", "tak")
                    });
            }

            return attributes;
        }

        /// <summary>
        /// Only the top, left, right and bottom children are read; other border children are
        /// ignored. Any of those four sides that is not listed is added as tak, so every call
        /// appends at least four attributes.
        /// </summary>
        protected void GetBorderAttributes(List<XAttribute> attributes, XElement wordTableBorders)
        {
            var leftAdded = false;
            var rightAdded = false;
            var topAdded = false;
            var bottomAdded = false;

            // A border whose val is nil or none is written as no and every other value as yes,
            // so the attribute holds whether the border is present.
            var tstValues = new List<string>(new[] { "nil", "none" });

            foreach (var border in wordTableBorders.Elements())
            {
                if (border.Name == W("top"))
                {
                    attributes.Add(new XAttribute("obramowanie-gorne", (tstValues.Contains(border.Attribute(W("val")).Value) ? "nie" : "tak")));
                    topAdded = true;
                }
                else if (border.Name == W("left"))
                {
                    attributes.Add(new XAttribute("obramowanie-lewe", (tstValues.Contains(border.Attribute(W("val")).Value) ? "nie" : "tak")));
                    leftAdded = true;
                }
                else if (border.Name == W("right"))
                {
                    attributes.Add(new XAttribute("obramowanie-prawe", (tstValues.Contains(border.Attribute(W("val")).Value) ? "nie" : "tak")));
                    rightAdded = true;
                }
                else if (border.Name == W("bottom"))
                {
                    attributes.Add(new XAttribute("obramowanie-dolne", (tstValues.Contains(border.Attribute(W("val")).Value) ? "nie" : "tak")));
                    bottomAdded = true;
                }
            }
            if (!topAdded)
            {
                attributes.Add(new XAttribute("obramowanie-gorne", "tak"));
            }
            if (!bottomAdded)
            {
                attributes.Add(new XAttribute("obramowanie-dolne", "tak"));
            }
            if (!leftAdded)
            {
                attributes.Add(new XAttribute("obramowanie-lewe", "tak"));
            }
            if (!rightAdded)
            {
                attributes.Add(new XAttribute("obramowanie-prawe", "tak"));
            }
        }

        /// <summary>
        /// Tries the size from the table's style, or from the document defaults via
        /// FindDefaultFontSize. If neither gives a size, it takes the first sz, or failing that
        /// szCs, anywhere in the table. Half-points are halved, so 22 becomes 11; the result is
        /// empty when nothing is found.
        /// </summary>
        protected string GetFontSize()
        {
            string fontSize = string.Empty;

            var tblStyle = WordmlElementXml.Descendants(W("tblStyle")).FirstOrDefault();
            if (tblStyle != null)
            {
                var val = tblStyle.Attribute(W("val")).Value;
                fontSize = FindDefaultFontSize(val, "table");
            }
            if (fontSize.IsNullOrEmpty())
            {
                var sizeNode = WordmlElementXml.Descendants(W("sz")).FirstOrDefault();
                if (sizeNode.IsNull())
                    sizeNode = WordmlElementXml.Descendants(W("szCs")).FirstOrDefault();
                if (sizeNode.IsNotNull())
                    fontSize = (sizeNode.Attribute(W("val")).Value().ToInt() / 2).ToString();
            }
            return fontSize;
        }

        /// <summary>
        /// Matches the style by both its type and its styleId and uses the first sz under its rPr.
        /// If that fails, it uses the first sz under docDefaults. Values are halved with integer
        /// division, so 21 becomes 10, and null is returned when neither source has a size.
        /// </summary>
        protected string FindDefaultFontSize(string styleName, string styleType)
        {
            var styles = WordmlController.GetStyles();
            var style = styles.Descendants(W("style")).Where(ss => ss.Attribute(W("type")).Value() == styleType && ss.Attribute(W("styleId")).Value() == styleName).FirstOrDefault();
            XElement runProp;
            if (style.IsNotNull())
            {
                var runProps = style.Descendants(W("rPr")).FirstOrDefault();
                if (runProps.IsNotNull())
                {
                    var sz = runProps.Descendants(W("sz")).FirstOrDefault();
                    if (sz.IsNotNull())
                    {
                        return (Convert.ToInt16(sz.Attribute(W("val")).Value) / 2).ToString();
                    }
                }
            }

            runProp = styles.Descendants(W("docDefaults")).FirstOrDefault();
            if (runProp.IsNotNull())
            {
                var sizeNode = runProp.Descendants(W("sz")).FirstOrDefault();
                if (sizeNode.IsNotNull())
                {
                    return (Convert.ToInt16(sizeNode.Attribute(W("val")).Value) / 2).ToString();
                }
            }
            return null;
        }
    }
}
