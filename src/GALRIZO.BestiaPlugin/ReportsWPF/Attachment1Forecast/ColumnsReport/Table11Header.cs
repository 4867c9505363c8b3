/*
 * Builds four header rows for the column report: three caption rows at font size 7, then a row of
 * column numbers. Row 1 holds three top captions, row 2 eight captions and row 3 four. Footnote
 * markers are added as child elements after the caption text in the cells that carry them. Each
 * CreateColumn call that takes extra numeric arguments passes them through to the shared element
 * helper unchanged.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class Table11Header : TableHeader
    {
        public Table11Header(IGeneratorCommonHelper htmlGenerator)
            : base(htmlGenerator)
        {
        }

        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            var format = TableColumnFormatOptions.GetColumnCenter();
            format.FontSize = 7;


            var row1 = htmlGenerator.CreateRow();

            var cell1 = htmlGenerator.CreateColumn("Wyszczególnienie", format, 3);
            var cell2 = htmlGenerator.CreateColumn("Dane uzupełniające o długu i jego spłacie", format, 0, 7);
            var cell3 = htmlGenerator.CreateColumn("Dane dotyczące emitowanych obligacji przychodowych", format, 0, 3);
            // Index 16 goes inside the third top caption cell, after its text.
            cell3.Add(htmlGenerator.CreateIndex(16));


            row1.Add(cell1);
            row1.Add(cell2);
            row1.Add(cell3);

            var row2 = htmlGenerator.CreateRow();
            var cell21 = htmlGenerator.CreateColumn(" Spłaty rat kapitałowych oraz wykup papierów wartościowych, o których mowa w pkt. 5.1., wynikające wyłącznie z tytułu zobowiązań już zaciągniętych", format, 2);
            // Each upper index x is a child of its caption cell and is created with the same
            // format object as the cell.
            cell21.Add(htmlGenerator.CreateUpperIndex("x", format));

            var cell22 = htmlGenerator.CreateColumn("Kwota długu, którego planowana spłata dokona się z wydatków budżetu", format, 2);
            cell22.Add(htmlGenerator.CreateUpperIndex("x", format));

            var cell23 = htmlGenerator.CreateColumn("Wydatki zmniejszające dług", format, 2);
            cell23.Add(htmlGenerator.CreateUpperIndex("x", format));

            // This caption takes no footnote marker, unlike most of its neighbours in row 2.
            var cell24 = htmlGenerator.CreateColumn("w tym:", format, 0, 3);

            var cell25 = htmlGenerator.CreateColumn("Wynik operacji niekasowych wpływających na kwotę długu ( m.in. umorzenia, różnice kursowe)", format, 2);
            cell25.Add(htmlGenerator.CreateUpperIndex("x", format));

            var cell26 = htmlGenerator.CreateColumn("Środki z przedsięwzięcia gromadzone na rachunku bankowym,  w tym:", format, 2);

            var cell27 = htmlGenerator.CreateColumn("w tym:", format);

            var cell28 = htmlGenerator.CreateColumn("Wydatki bieżące z tytułu świadczenia emitenta należnego obligatariuszom,  nieuwzględniane  w limicie spłaty zobowiązań, o którym mowa w art. 243 ustawy", format, 2);





            row2.Add(cell21);
            row2.Add(cell22);
            row2.Add(cell23);
            row2.Add(cell24);
            row2.Add(cell25);
            row2.Add(cell26);
            row2.Add(cell27);
            row2.Add(cell28);



            // Every one of row 3's four captions ends with an upper index x.
            var row3 = htmlGenerator.CreateRow();
            var cell31 = htmlGenerator.CreateColumn("spłata zobowiązań wymagalnych z lat poprzednich, innych niż w pkt 14.3.3", format);
            cell31.Add(htmlGenerator.CreateUpperIndex("x", format));

            var cell32 = htmlGenerator.CreateColumn("  związane z umowami zaliczanymi do tytułów dłużnych wliczanych do państwowego długu publicznego", format);
            cell32.Add(htmlGenerator.CreateUpperIndex("x", format));

            var cell33 = htmlGenerator.CreateColumn("wypłaty z tytułu wymagalnych poręczeń i gwarancji", format);
            cell33.Add(htmlGenerator.CreateUpperIndex("x", format));

            var cell34 = htmlGenerator.CreateColumn("środki na zaspokojenie roszczeń obligatariuszy", format);
            cell34.Add(htmlGenerator.CreateUpperIndex("x", format));

            row3.Add(cell31);
            row3.Add(cell32);
            row3.Add(cell33);
            row3.Add(cell34);


            // The number row is built from columnHeaderPositons, so its cells follow the caller's
            // symbol list rather than a count fixed here.
            var row4 = HeaderGeneratorHelper.AddLpNumbers(htmlGenerator, format, columnHeaderPositons);

            // Rows are returned top to bottom; the table generator appends them in this order
            // ahead of the body.
            return new List<XElement>
            {
                row1,
                row2,
                row3,
                 row4


            }.ToArray();


        }


    }
}
