/*
 * Builds the four header rows of a table 11 variant, returned top to bottom as an array. Row 1
 * holds a "Wyszczególnienie" cell and a group cell for supplementary debt data. Row 2 holds the
 * group's captions, row 3 the sub-captions under "w tym:", and row 4 the ordinal numbers. All
 * caption cells share one bold, centered format at font size 7, and most carry an upper "x"
 * marker.
 */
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

        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            // formatCenter is a single instance passed to every cell and upper-index marker below,
            // so its FontSize of 7 applies across the whole header.
            TableColumnFormatOptions formatCenter = TableColumnFormatOptions.GetColumnCenterBold();
            formatCenter.FontSize = 7;
            XElement row1 = base.htmlGenerator.CreateRow();
            // The integer arguments are 3 and 0 here, and 0 and 7 for the group cell. That 7
            // equals the columns of row 2 (1+1+1 for the first three cells, 3 for "w tym:", and 1
            // for the last cell). The 3 of "w tym:" in turn equals the three cells of row 3.
            XElement wyszczegonienia = base.htmlGenerator.CreateColumn("Wyszczególnienie", formatCenter, 3, 0, 0.0);
            XElement uzupenia = base.htmlGenerator.CreateColumn("Dane uzupełniające o długu i jego spłacie", formatCenter, 0, 7, 0.0);
            row1.Add(wyszczegonienia);
            row1.Add(uzupenia);
            XElement row2 = base.htmlGenerator.CreateRow();
            XElement cell21 = base.htmlGenerator.CreateColumn(" Spłaty rat kapitałowych oraz wykup papierów wartościowych, o których mowa w pkt. 5.1., wynikające wyłącznie z tytułu zobowiązań już zaciągniętych", formatCenter, 2, 0, 0.0);
            // The upper "x" is added as a child of the caption cell, after its text.
            cell21.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            XElement cell22 = base.htmlGenerator.CreateColumn("Kwota długu, którego planowana spłata dokona się z wydatków budżetu", formatCenter, 2, 0, 0.0);
            cell22.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            XElement cell23 = base.htmlGenerator.CreateColumn("Wydatki zmniejszające dług", formatCenter, 2, 0, 0.0);
            cell23.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            XElement w_tym = base.htmlGenerator.CreateColumn("w tym:", formatCenter, 0, 3, 0.0);
            XElement cell25 = base.htmlGenerator.CreateColumn("Wynik operacji niekasowych wpływających na kwotę długu ( m.in. umorzenia, różnice kursowe)", formatCenter, 2, 0, 0.0);
            cell25.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            row2.Add(cell21);
            row2.Add(cell22);
            row2.Add(cell23);
            row2.Add(w_tym);
            row2.Add(cell25);
            // Holds only the three sub-captions under "w tym:", matching the 3 given to that cell
            // in row 2.
            XElement row3 = base.htmlGenerator.CreateRow();
            XElement cell31 = base.htmlGenerator.CreateColumn("spłata zobowiązań wymagalnych z lat poprzednich, innych niż w pkt 14.3.3", formatCenter, 0, 0, 0.0);
            cell31.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            XElement cell32 = base.htmlGenerator.CreateColumn("  związane z umowami zaliczanymi do tytułów dłużnych wliczanych do państwowego długu publicznego", formatCenter, 0, 0, 0.0);
            cell32.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            XElement cell33 = base.htmlGenerator.CreateColumn("wypłaty z tytułu wymagalnych poręczeń i gwarancji", formatCenter, 0, 0, 0.0);
            cell33.Add(base.htmlGenerator.CreateUpperIndex("x", formatCenter));
            row3.Add(cell31);
            row3.Add(cell32);
            row3.Add(cell33);
            // The numbering row comes from HeaderGeneratorHelper.AddLpNumbers and is built from
            // columnHeaderPositons, so its cells follow that list rather than the captions above.
            XElement row4 = HeaderGeneratorHelper.AddLpNumbers(base.htmlGenerator, formatCenter, columnHeaderPositons);
            return new List<XElement> { row1, row2, row3, row4 }.ToArray();
        }
    }
}
