/*
 * Converts a WordprocessingML run into one "fragment" element holding its text, drawings, tabs,
 * breaks, nested tags and footnote references, with formatting written as attributes. PopulateRun
 * walks the run's children once. It collects formatting flags from rPr, both direct elements and,
 * through the style id, the controller's font settings. It also appends each content child's
 * converted nodes to the fragment. The private GetXml then adds one "tak" attribute per set flag,
 * plus the font size, and the public GetXml returns the fragment as a one-element array.
 */
using System;
using System.Collections.Generic;
using CommonShared.Extensions;
using System.Linq;
using System.Xml.Linq;
using Legislator.Magic.Document.Model.Formatting;
using Legislator.Extensions;
using Legislator.Attributes.Enumerations;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlRunElementController : WordmlElementController
    {
        #region Properties

        #endregion

        #region Constructors

        public WordmlRunElementController(XElement wordmlElementXml, BaseWordmlController wordmlController) : base(wordmlElementXml, wordmlController)
        {
        }

        #endregion

        #region Methods

        public override XNode[] GetXml()
        {
            List<XNode> list = new List<XNode>();

            // Content and attributes collect on this element unless a footnote reference replaces
            // it.
            XElement run = new XElement(N("fragment"));
            GetXml(list, run);

            return list.ToArray();
        }

        private void GetXml(List<XNode> list, XElement run)
        {
            bool b = false, i = false, u = false, caps = false, sup = false, sub = false;
            int fontSize = 0;

            PopulateRun(ref run, ref b, ref i, ref u, ref caps, ref sup, ref sub, ref fontSize);

            // Attributes are added in a fixed order: bold, underline, italic, caps, superscript,
            // subscript, then font size.
            if (b || i || u || caps || sup || sub || fontSize != 0)
            {
                if (b)
                {
                    run.Add(new XAttribute("wytluszczenie", "tak"));
                }
                if (u)
                {
                    run.Add(new XAttribute("podkreslenie", "tak"));
                }
                if (i)
                {
                    run.Add(new XAttribute("kursywa", "tak"));
                }
                if (caps)
                {
                    run.Add(new XAttribute("wszystkie-wersaliki", "tak"));
                }
                if (sup)
                {
                    run.Add(new XAttribute("indeks-gorny", "tak"));
                }
                if (sub)
                {
                    run.Add(new XAttribute("indeks-dolny", "tak"));
                }
                if (fontSize != 0)
                {
                    // w:sz is in half-points, so sz="24" becomes 12, and an odd value such as 25
                    // is truncated to 12 by integer division.
                    run.Add(new XAttribute("rozmiar-czcionki", (fontSize / 2).ToInt()));
                }
            }

            // The fragment is added even when it has no children or attributes.
            list.Add(run);
        }

        /// <summary>
        /// run is passed by ref so the footnote branch can substitute a different element for the
        /// caller's fragment.
        /// </summary>
        private void PopulateRun(ref XElement run, ref bool b, ref bool i, ref bool u, ref bool caps, ref bool sup, ref bool sub, ref int fontSize)
        {
            foreach (var element in WordmlElementXml.Elements())
            {
                // Direct w:b, w:i, w:u and w:caps switch their flag on by presence alone; their
                // w:val is not read.
                if (element.Name.LocalName == "rPr")
                {
                    if (element.Element(W("b")).IsNotNull())
                    {
                        b = true;
                    }
                    if (element.Element(W("i")).IsNotNull())
                    {
                        i = true;
                    }
                    if (element.Element(W("u")).IsNotNull())
                    {
                        u = true;
                    }
                    if (element.Element(W("caps")).IsNotNull())
                    {
                        caps = true;
                    }
                    if (element.Element(W("sz")).IsNotNull())
                    {
                        fontSize = element.Element(W("sz")).Attribute(W("val")).Value("0").ToInt();
                    }

                    // vertAlign sets both sup and sub from its value, so "baseline" clears both;
                    // the style below can still switch either back on.
                    var vertAlign = element.Element(W("vertAlign"));
                    if (vertAlign.IsNotNull())
                    {
                        string val = vertAlign.Attribute(W("val")).Value();
                        sup = val == "superscript";
                        sub = val == "subscript";
                    }

                    // pStyle is taken first with rStyle as fallback, so only one style id is used
                    // per rPr.
                    var pStyle = element.Element(W("pStyle"));
                    if (pStyle.IsNull())
                    {
                        pStyle = element.Element(W("rStyle"));
                    }
                    if (pStyle.IsNotNull())
                    {
                        var styleId = pStyle.Attribute(W("val")).Value();
                        if (styleId.IsNotNullOrEmpty())
                        {
                            // A style value counts only when it is TriState.True; any other state
                            // leaves the flag as it already is, so styles only switch flags on.
                            FontSettings fs = WordmlController.GetFontSettings(styleId);
                            if (fs.AllCaps == TriState.True)
                            {
                                caps = true;
                            }
                            if (fs.Italic == TriState.True)
                            {
                                i = true;
                            }
                            if (fs.Bold == TriState.True)
                            {
                                b = true;
                            }
                            if (fs.Underline == TriState.True)
                            {
                                u = true;
                            }
                            if (fs.Sup == TriState.True)
                            {
                                sup = true;
                            }
                            if (fs.Sub == TriState.True)
                            {
                                sub = true;
                            }
                        }
                    }
                }
                else if (element.Name.LocalName == "t")
                {
                    // Content children are appended in source order, so text, tabs and breaks keep
                    // their sequence inside the fragment.
                    using (WordmlRunTextElementController text = new WordmlRunTextElementController(element, WordmlController))
                    {
                        run.Add(text.GetXml());
                    }
                }
                else if (element.Name.LocalName == "drawing")
                {
                    using (WordmlRunDrawingElementController drawing = new WordmlRunDrawingElementController(element, WordmlController))
                    {
                        run.Add(drawing.GetXml());
                    }
                }
                else if (element.Name.LocalName == "tab")
                {
                    using (WordmlRunTabElementController tab = new WordmlRunTabElementController(element, WordmlController))
                    {
                        run.Add(tab.GetXml());
                    }
                }
                else if (element.Name.LocalName == "sdt")
                {
                    using (WordmlSdtElementController sdt = new WordmlSdtElementController(element, WordmlController))
                    {
                        run.Add(sdt.GetXml());
                    }
                }
                else if (element.Name.LocalName == "br")
                {
                    using (WordmlRunLineBreakElementController br = new WordmlRunLineBreakElementController(element, WordmlController))
                    {
                        run.Add(br.GetXml());
                    }
                }
                else if (element.Name.LocalName == "footnoteReference")
                {
                    // A footnote reference becomes a "przypis" element. When the run's Value() is
                    // null or empty, that element replaces the fragment. The run's output is then
                    // the bare reference, and the formatting attributes are added onto it.
                    // Otherwise the reference is nested inside the fragment.
                    using (WordmlRunFootnoteReferenceElementController text = new WordmlRunFootnoteReferenceElementController(element, WordmlController))
                    {
                        var xml = text.GetXml();
                        if (WordmlElementXml.Value().IsNullOrEmpty())
                        {
                            run = xml.FirstElement();
                        }
                        else
                        {
                            run.Add(xml);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
