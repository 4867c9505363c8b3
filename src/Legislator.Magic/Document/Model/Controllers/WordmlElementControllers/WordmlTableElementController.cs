/*
 * Converts a Word table into a tabela-word element. It builds the column widths from tblGrid, then
 * delegates every row to a row controller, which in turn delegates every cell to a cell
 * controller. The table's font size is worked out once and passed down through all rows to the
 * cells as their fallback size.
 */
using Legislator.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlTableElementController : WordmlTableElementsController
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="WordmlTableElementController"/>.
        /// </summary>
        /// <param name="wordmlElementXml">Wordml element XML.</param>
        /// <param name="wordmlController">Wordml controller.</param>
        public WordmlTableElementController(XElement wordmlElementXml, BaseWordmlController wordmlController)
            : base(wordmlElementXml, wordmlController) { }

        public override XNode[] GetXml()
        {
            var xml = new List<XNode>();

            // The table's border flag is yes when any side's border attribute is yes, so a table
            // whose sides are all none or nil gets no.
            var borders = GetBorderAttributes();

            // The paragraph-spacing and edge-width attributes are always written as 0. The column
            // list is added before the rows.
            var tableXml = new XElement(N("tabela-word"),
                new XAttribute("id", WordmlElementXml.Attribute(W("id")).Value()),
                new XAttribute("obramowanie",
                    borders.Any(b => b.Value == "tak") ? "tak" : "nie"), new XAttribute("odleglosc-akapitu", 0),
                new XAttribute("szerokosc-krawedzi", 0), GetTableCols(), GetTableRows());

            xml.Add(tableXml);
            return xml.ToArray();
        }

        private IEnumerable<XNode> GetTableRows()
        {
            var rows = new List<XNode>();
            // Computed once here, so that every row and cell shares the same fallback size.
            var fontSize = GetFontSize();
            // Descendants also reaches rows inside nested tables, so each of those rows is
            // converted here as well.
            var wordRows = WordmlElementXml.Descendants(W("tr"));

            if (wordRows.Count() > 0)
            {
                foreach (var wordRow in wordRows)
                {
                    using (var wtr = new WordmlTableRowElementController(wordRow, WordmlController, fontSize))
                        rows.AddRange(wtr.GetXml());
                }
            }

            return rows;
        }

        private XElement GetTableCols()
        {
            var wordGrids = WordmlElementXml.Elements(W("tblGrid")).FirstOrDefault();

            var colsNode = new XElement(N("kolumny-podzial"));

            // Only gridCol children are read. Each width is converted from twips to points, so
            // 2880 becomes 144.
            foreach (var col in wordGrids.Elements())
            {
                if (col.Name == W("gridCol"))
                {
                    string sWidth = col.Attribute(W("w")).Value;

                    colsNode.Add(new XElement(N("kolumna-szerokosc"), UnitConverter.TwipsToPoints(sWidth.ToFloat())));
                }
            }
            return colsNode;
        }
    }
}
