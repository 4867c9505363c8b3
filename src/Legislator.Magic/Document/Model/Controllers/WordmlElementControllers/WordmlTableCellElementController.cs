/*
 * Converts one Word table cell into a komorka element. The cell's tcPr properties become width,
 * vertical alignment, border, merge, text-direction, alignment and font-size attributes, and each
 * direct paragraph then becomes an akapit child. The row controller supplies the table-level font
 * size, which is used only when the cell's first paragraph has no size of its own.
 * SetVerticalMerge must run before SetAlignAndFontSize, because a continued vertical merge makes
 * the cell skip alignment and font-size lookup.
 */
using Legislator.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlTableCellElementController : WordmlTableElementsController
    {
        /// <summary>
        /// Gets the font size.
        /// </summary>
        /// <value>The size of the font.</value>
        public string FontSize { get; private set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="WordmlTableCellElementController"/>.
        /// </summary>
        /// <param name="wordmlElementXml">Wordml element XML.</param>
        /// <param name="wordmlController">Wordml controller.</param>
        /// <param name="fontSize">Размер шрифта.</param>
        public WordmlTableCellElementController(XElement wordmlElementXml, BaseWordmlController wordmlController,
            string fontSize) : base(wordmlElementXml, wordmlController)
        {
            FontSize = fontSize;
        }

        public override XNode[] GetXml()
        {
            var xml = new List<XNode>();
            var tableCell = new XElement(N("komorka"));
            var cellProperties = WordmlElementXml.Element(W("tcPr"));
            // A cell without tcPr gets no attributes; only its paragraphs are copied.
            if (cellProperties.IsNotNull())
            {
                // Set by SetVerticalMerge only for a cell that continues a vertical merge; such a
                // cell then gets left alignment and no font size.
                var merged = false;
                SetCellWidth(tableCell, cellProperties);
                SetVerticalAlign(tableCell, cellProperties);
                SetBorders(tableCell, cellProperties);
                SetHorizontalMerge(tableCell, cellProperties);
                SetVerticalMerge(tableCell, cellProperties, ref merged);
                SetTextDirection(tableCell, cellProperties);
                SetAlignAndFontSize(tableCell, merged);
                // Content goes in after all attributes, so the attributes come first on the
                // komorka element.
                AddCellContent(tableCell);
            }
            else
            {
                AddCellContent(tableCell);
            }
            xml.Add(tableCell);
            return xml.ToArray();
        }

        /// <summary>
        /// Only direct w:p children are taken. Each one gets its own akapit with a freshly
        /// generated id, and its runs come from a paragraph controller that is disposed after use.
        /// </summary>
        private void AddCellContent(XElement cell)
        {
            var paragraphs = WordmlElementXml.Elements(W("p"));

            foreach (var para in paragraphs)
            {
                var legalActParagraph = new XElement(N("akapit"),
                    new XAttribute("id", string.Empty.GenerateId()));
                using (var wep = new WordmlParagraphElementController(para, WordmlController))
                    legalActParagraph.Add(wep.GetXml());
                cell.Add(legalActParagraph);
            }
        }

        /// <summary>
        /// Reads alignment and size from the first paragraph found anywhere in the cell. The
        /// alignment defaults to do-lewej, which is also used for any jc value not listed below,
        /// such as left.
        /// </summary>
        private void SetAlignAndFontSize(XElement cell, bool merged)
        {
            var align = "do-lewej";
            var fontSize = "";

            if (!merged)
            {
                var firstParagraph = WordmlElementXml.Descendants(W("p")).FirstOrDefault();
                var pProperties = firstParagraph.Elements(W("pPr")).FirstOrDefault();
                if (pProperties.IsNotNull())
                {
                    var allign = pProperties.Elements(W("jc")).FirstOrDefault();
                    if (allign.IsNotNull())
                    {
                        var val = allign.Attribute(W("val")).Value;
                        if (val == "both")
                        {
                            align = "wyjustowane";
                        }
                        else if (val == "right")
                        {
                            align = "do-prawej";
                        }
                        else if (val == "center")
                        {
                            align = "wysrodkowane";
                        }
                    }
                }

                var sizeNode = firstParagraph.Descendants(W("sz")).FirstOrDefault();

                if (sizeNode.IsNotNull())
                {
                    fontSize = sizeNode.Attribute(W("val")).Value;
                    // Word stores sizes in half-points, so the value is halved with integer
                    // division: 24 becomes 12 and 23 becomes 11.
                    fontSize = (Convert.ToInt16(fontSize) / 2).ToString();
                }
                else fontSize = FontSize;
            }
            cell.Add(new XAttribute("wyrownanie", align));
            // An empty size, which is always the case for a continued merged cell, produces no
            // rozmiar-czcionki attribute.
            if (fontSize.IsNotNullOrEmpty())
            {
                cell.Add(new XAttribute("rozmiar-czcionki", fontSize));
            }
        }

        private void SetTextDirection(XElement cell, XElement wordCellProperties)
        {
            var wordTextDirection = wordCellProperties.Descendants(W("textDirection")).FirstOrDefault();
            if (wordTextDirection.IsNotNull())
            {
                var textDir = wordTextDirection.Attribute(W("val")).Value;
                if (textDir.IsNotNullOrEmpty())
                {
                    // Only the two rotated directions are mapped, btLr to gora-dol and tbRl to
                    // dol-gora; any other value, including lrTb, yields no attribute.
                    if (textDir == "btLr")
                    {
                        textDir = "gora-dol";
                    }
                    else if (textDir == "tbRl")
                    {
                        textDir = "dol-gora";
                    }
                    else
                    {
                        textDir = "";
                    }
                    if (textDir.IsNotNullOrEmpty())
                    {
                        cell.Add(new XAttribute("kierunek-tekstu", textDir));
                    }
                }
            }
        }

        /// <summary>
        /// A vMerge with val restart opens a merge and leaves merged false. A vMerge with no val,
        /// or with any other value, marks a continuation cell and sets merged.
        /// </summary>
        private void SetVerticalMerge(XElement cell, XElement wordCellProperties, ref bool merged)
        {
            var vertMerge = wordCellProperties.Elements(W("vMerge")).FirstOrDefault();
            if (vertMerge != null)
            {
                var attrib = vertMerge.Attribute(W("val"));
                if (attrib != null && attrib.Value == "restart")
                {
                    cell.Add(new XAttribute("scal-pionowo-start", "tak"));
                    return;
                }

                cell.Add(new XAttribute("scalona-pionowo", "tak"));
                merged = true;
            }
        }

        private void SetHorizontalMerge(XElement cell, XElement wordCellProperties)
        {
            var gridSpan = wordCellProperties.Elements(W("gridSpan")).FirstOrDefault();

            // The gridSpan value, the number of grid columns the cell covers, is copied unchanged.
            if (gridSpan != null)
                cell.Add(new XAttribute("scal-poziomo", gridSpan.Attribute(W("val")).Value));
        }

        /// <summary>
        /// Uses the cell's own tcBorders when present. Otherwise the shared lookup searches this
        /// cell for tblBorders or a table style and, failing that, supplies all four sides as tak.
        /// </summary>
        private void SetBorders(XElement cell, XElement wordCellProperties)
        {
            IEnumerable<XAttribute> borders = new List<XAttribute>();
            var bordersElement = wordCellProperties.Elements(W("tcBorders")).FirstOrDefault();

            if (bordersElement.IsNotNull())
            {
                borders = GetBorderAttributes(bordersElement);
            }
            else
            {
                borders = GetBorderAttributes();
            }

            if (borders.IsNotNull())
            {
                cell.Add(borders);
            }

        }

        private void SetVerticalAlign(XElement cell, XElement wordCellProperties)
        {
            var wordVerticalAlign = wordCellProperties.Elements(W("vAlign")).FirstOrDefault();
            var vAlign = "do-gory";
            if (wordVerticalAlign != null)
            {
                var wordVerticalAlignValue = wordVerticalAlign.Attribute(W("val")).Value();
                // A missing vAlign leaves do-gory. The value bottom gives do-dolu, top gives
                // do-gory, and anything else, such as center, gives wysrodkowane.
                vAlign = wordVerticalAlignValue == "bottom" ? "do-dolu" : wordVerticalAlignValue == "top" ? "do-gory" : "wysrodkowane";
            }

            cell.Add(new XAttribute("wyrownanie-w-pionie", vAlign));
        }

        private void SetCellWidth(XElement cell, XElement wordCellProperties)
        {
            // A cell without tcW gets no width; the width is stored in twips and
            // converted to points, so 1440 twips is 72 points.
            var widthElement = wordCellProperties.Elements(W("tcW")).FirstOrDefault();
            if (widthElement == null)
                return;
            string width = widthElement.Attribute(W("w")).Value();
            float pointWidth = UnitConverter.TwipsToPoints(width.ToFloat());

            cell.Add(new XAttribute("szerokosc", pointWidth));
        }
    }
}
