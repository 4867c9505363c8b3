/*
 * Converts a Word table row into a wiersz element, adding a height in points with its rule, and
 * then one komorka per direct cell. The table's font size passes through unchanged to each cell
 * controller.
 */
using Legislator.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlTableRowElementController : WordmlTableElementsController
    {
        /// <summary>
        /// Gets the size of the font.
        /// </summary>
        /// <value>The size of the font.</value>
        public string FontSize { get; private set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="WordmlTableRowElementController"/>.
        /// </summary>
        /// <param name="wordmlElementXml">Wordml element XML.</param>
        /// <param name="wordmlController">Wordml controller.</param>
        /// <param name="fontSize">Размер шрифта.</param>
        public WordmlTableRowElementController(XElement wordmlElementXml, BaseWordmlController wordmlController,
            string fontSize)
            : base(wordmlElementXml, wordmlController)
        {
            FontSize = fontSize;
        }

        public override XNode[] GetXml()
        {
            var xml = new List<XNode>();

            var tableRow = new XElement(N("wiersz"));
            // The first trHeight anywhere under the row is used. A row without it, or with an
            // empty value, gets no height attributes at all.
            var rowHeight = WordmlElementXml.Descendants(W("trHeight")).FirstOrDefault();

            if (rowHeight.IsNotNull())
            {
                var height = rowHeight.Attribute(W("val")).Value();
                if (height.IsNotNullOrEmpty())
                {
                    // Twips to points: 360 becomes 18.
                    var rowPointHeight = UnitConverter.TwipsToPoints(height.ToFloat());

                    // A zero height is not written, but the height type below is still added.
                    if (rowPointHeight != 0)
                    {
                        tableRow.Add(new XAttribute("wysokosc", rowPointHeight));
                    }

                    if(rowHeight.Attribute(W("hRule")).IsNotNull())
                    {
                        // The hRule value, such as exact or atLeast, is copied, with auto as the
                        // fallback argument; a missing hRule also gives auto.
                        tableRow.Add(new XAttribute("wysokosc-typ", rowHeight.Attribute(W("hRule")).Value("auto")));
                    }
                    else
                    {
                        tableRow.Add(new XAttribute("wysokosc-typ", "auto"));
                    }
                }
            }

            // Only direct tc children are taken, so cells of nested tables are not added to this
            // row.
            var cells = WordmlElementXml.Elements(W("tc"));

            if (cells.Count() > 0)
            {
                foreach (var wordCell in cells)
                {
                    using (var wtc = new WordmlTableCellElementController(wordCell, WordmlController, FontSize))
                        tableRow.Add(wtc.GetXml());
                }
            }
            xml.Add(tableRow);

            return xml.ToArray();
        }
    }
}
