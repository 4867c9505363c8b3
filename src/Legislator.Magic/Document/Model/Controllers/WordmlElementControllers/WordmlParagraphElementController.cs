/*
 * Converts a WordprocessingML paragraph into output nodes and records its layout with a formatting
 * controller. GetXml sends each child run, structured-document tag, hyperlink or bookmark start to
 * its own controller and joins their nodes in document order. AppendFormatting stores the
 * paragraph's pPr in ParagraphProperies and adds one formatting item to the latest formatting
 * section. It first opens a new section when the paragraph holds a rendered page break.
 * AppendSectionProperties reads ParagraphProperies, so AppendFormatting must run first on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Extensions;
using Legislator.Common;
using Legislator.Extensions;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlParagraphElementController : WordmlElementController
    {
        #region Properties

        /// <summary>
        /// Set by AppendFormatting to the paragraph's pPr element and read by
        /// AppendSectionProperties.
        /// </summary>
        public XElement ParagraphProperies { get; private set; }

        #endregion

        #region Constructors

        public WordmlParagraphElementController(XElement wordmlElementXml, BaseWordmlController wordmlController) : base(wordmlElementXml, wordmlController)
        {
        }

        #endregion


        #region Methods

        public override XNode[] GetXml()
        {
            List<XNode> list = new List<XNode>();
            
            // Children not matched below, such as pPr, produce no output.
            foreach (var element in WordmlElementXml.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "r":
                        using (var run = new WordmlRunElementController(element, WordmlController))
                        {
                            list.AddRange(run.GetXml());
                        }
                        break;
                    case "sdt":
                        using (var sdt = new WordmlSdtElementController(element, WordmlController))
                        {
                            list.AddRange(sdt.GetXml());
                        }
                        break;
                    case "hyperlink":
                        using (var hyperlink = new WordmlHyperlinkElementController(element, WordmlController))
                        {
                            list.AddRange(hyperlink.GetXml());
                        }
                        break;
                    case "bookmarkStart":
                        using (var bookmarkStart = new WordmlBookmarkElementController(element, WordmlController))
                        {
                            list.AddRange(bookmarkStart.GetXml());
                        }
                        break;
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// The item is added to controller.Last(), so it lands in whichever section was added most
        /// recently.
        /// </summary>
        public void AppendFormatting(WordFormattingController controller)
        {
            //Sekcja formatowania tekstu
            if (WordmlElementXml.Descendants(W("lastRenderedPageBreak")).Count() > 0)
            {
                // A lastRenderedPageBreak anywhere inside the paragraph starts a new section
                // before the item is added, so this paragraph's item opens that section.
                controller.Add(new WordFormattingSection());
            }

            ParagraphProperies = WordmlElementXml.Element(W("pPr"));
            // Without pPr no formatting item is added at all.
            if (ParagraphProperies.IsNotNull())
            {
                // Number and Id come from the w:nr and w:id attributes on the paragraph element
                // itself.
                WordFormattingItem formattingItem = new WordFormattingItem
                {
                    Number = WordmlElementXml.Attribute(W("nr")).Value().ToInt(),
                    Id = WordmlElementXml.Attribute(W("id")).Value()
                };

                var spacing = ParagraphProperies.Element(W("spacing"));
                if (spacing.IsNotNull())
                {
                    // Spacing is given in twips (1/20 point), so after="240" becomes 12 points.
                    formattingItem.SpaceAfter = UnitConverter.TwipsToPoints(spacing.Attribute(W("after")).Value("0").ToFloat());
                    formattingItem.SpaceBefore = UnitConverter.TwipsToPoints(spacing.Attribute(W("before")).Value("0").ToFloat());
                }

                var indent = ParagraphProperies.Element(W("ind"));
                if (indent.IsNotNull())
                {
                    formattingItem.LeftIndent = UnitConverter.TwipsToPoints(indent.Attribute(W("left")).Value("0").ToFloat());
                    formattingItem.RightIndent = UnitConverter.TwipsToPoints(indent.Attribute(W("right")).Value("0").ToFloat());
                }

                // Only "right", "center" and "both" get their own values; any other w:val,
                // including "left", falls back to "do-lewej".
                var valign = ParagraphProperies.Element(W("jc"));
                if (valign.IsNotNull())
                {
                    string v = valign.Attribute(W("val")).Value();
                    if (v == "right")
                        formattingItem.Alignment = "do-prawej";
                    else if (v == "center")
                        formattingItem.Alignment = "wysrodkowane";
                    else if (v == "both")
                        formattingItem.Alignment = "wyjustowane";
                    else
                        formattingItem.Alignment = "do-lewej";
                }

                //Dodanie obiektu formatowania tekstu do sekcji formatowania
                controller.Last().Add(formattingItem);
            }
        }

        /// <summary>
        /// Writes page orientation and paper size onto xml, and page margins onto the last
        /// formatting section, only when the paragraph's properties contain a sectPr.
        /// </summary>
        public void AppendSectionProperties(WordFormattingController formattingController, XElement xml)
        {
            //Sekcja właściwości strony
            var sectPr = ParagraphProperies.Element(W("sectPr"));
            if (sectPr.IsNotNull())
            {
                SetPaperKindAndOrientationAttributes(xml, sectPr);
                SetFormattingSectionAttributes(formattingController, sectPr);
            }
        }

        private void SetFormattingSectionAttributes(WordFormattingController formattingController, XElement sectPr)
        {
            var formattingSection = formattingController.Last();
            // A missing pgMar is replaced by an empty element, so all four margins are still set,
            // each read from its own attribute and converted from twips.
            var pgMar = sectPr.Element(W("pgMar")) ?? new XElement(W("pgMar"));
            formattingSection.LeftMargin = UnitConverter.TwipsToPoints(pgMar.Attribute(W("left")).Value("0").ToFloat());
            formattingSection.RightMargin = UnitConverter.TwipsToPoints(pgMar.Attribute(W("right")).Value("0").ToFloat());
            formattingSection.TopMargin = UnitConverter.TwipsToPoints(pgMar.Attribute(W("top")).Value("0").ToFloat());
            formattingSection.BottomMargin = UnitConverter.TwipsToPoints(pgMar.Attribute(W("bottom")).Value("0").ToFloat());
        }

        /// <summary>
        /// Orientation comes from GetPaperSize's out flag; any paper kind other than A3 is written
        /// as "A4".
        /// </summary>
        public void SetPaperKindAndOrientationAttributes(XElement xml, XElement sectPr)
        {
            bool landscape = false;
            PaperKind paperKind = base.GetPaperSize(sectPr.Element(W("pgSz")), out landscape);
            xml.Add(new XAttribute("orientacja", landscape ? "pozioma" : "pionowa"));
            xml.Add(new XAttribute("rozmiar-papieru", paperKind == PaperKind.A3 ? "A3" : "A4"));           
        }

        #endregion
    }
}
