using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table_11_From
{
    public class Table11HeaderNoSection5 : TableHeader
    {
        public Table11HeaderNoSection5(IGeneratorCommonHelper htmlGenerator)
            : base(htmlGenerator)
        {
        }

        /// <summary>
        /// Returns four header rows in order: the top titles, the debt columns, the "w tym"
        /// sub-columns and the numbering row from columnHeaderPositons.
        /// </summary>
        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            TableColumnFormatOptions formatCenter = TableColumnFormatOptions.GetColumnCenterBold();
            formatCenter.FontSize = 7;
            XElement xElement = base.htmlGenerator.CreateRow();
            // Spans three rows, so the next two rows hold no cell for this column and stay aligned
            // under the data columns.
            XElement wyszczegonienia = base.htmlGenerator.CreateColumn("Wyszczególnienie", formatCenter, 3, 0, 0.0);
            // Spans seven columns: four single columns from the second row plus the three "w tym"
            // sub-columns.
            XElement uzupenia = base.htmlGenerator.CreateColumn("Dane uzupełniające o długu i jego spłacie", formatCenter, 0, 7, 0.0);
            xElement.Add(wyszczegonienia);
            xElement.Add(uzupenia);
            XElement xElement2 = base.htmlGenerator.CreateRow();
            // Each two-row cell here fills the second and third header rows, leaving the third row
            // only the "w tym" sub-cells.
            XElement elementN = base.htmlGenerator.CreateColumn(" Spłaty rat kapitałowych oraz wykup papierów wartościowych, o których mowa w pkt. 5.1., wynikające wyłącznie z tytułu zobowiązań już zaciągniętych", formatCenter, 2, 0, 0.0);
            elementN.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            XElement xElement3 = base.htmlGenerator.CreateColumn("Kwota długu, którego planowana spłata dokona się z wydatków budżetu", formatCenter, 2, 0, 0.0);
            xElement3.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            XElement xElement4 = base.htmlGenerator.CreateColumn("Wydatki zmniejszające dług", formatCenter, 2, 0, 0.0);
            xElement4.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            // Spans three columns, one for each sub-column added to the third row; changing that
            // count means changing this span.
            XElement w_tym = base.htmlGenerator.CreateColumn("w tym:", formatCenter, 0, 3, 0.0);
            XElement xElement5 = base.htmlGenerator.CreateColumn("Wynik operacji niekasowych wpływających na kwotę długu ( m.in. umorzenia, różnice kursowe)", formatCenter, 2, 0, 0.0);
            xElement5.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            xElement2.Add(elementN);
            xElement2.Add(xElement3);
            xElement2.Add(xElement4);
            xElement2.Add(w_tym);
            xElement2.Add(xElement5);
            XElement xElement6 = base.htmlGenerator.CreateRow();
            XElement element = base.htmlGenerator.CreateColumn("spłata zobowiązań wymagalnych z lat poprzednich, innych niż w pkt 14.3.3", formatCenter, 0, 0, 0.0);
            element.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            XElement xElement7 = base.htmlGenerator.CreateColumn("  związane z umowami zaliczanymi do tytułów dłużnych wliczanych do państwowego długu publicznego", formatCenter, 0, 0, 0.0);
            xElement7.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            XElement xElement8 = base.htmlGenerator.CreateColumn("wypłaty z tytułu wymagalnych poręczeń i gwarancji", formatCenter, 0, 0, 0.0);
            xElement8.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            xElement6.Add(element);
            xElement6.Add(xElement7);
            xElement6.Add(xElement8);
            XElement xElement9 = HeaderGeneratorHelper.AddLpNumbers(base.htmlGenerator, formatCenter, columnHeaderPositons);
            // The numbering row must come last so that it sits directly above the body rows.
            return new List<XElement> { xElement, xElement2, xElement6, xElement9 }.ToArray();
        }
    }
}
