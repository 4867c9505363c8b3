/*
 * Builds the header of the assigned-task table through an injected generator: one row of column
 * titles, then a row that numbers the columns. The numbering row must stay in step with the
 * titles. With showParagraph true there are six titles and six numbers, and without it there are
 * five of each.
 */
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Service.AssignedTaskReport
{
    public class TableStructureHeaderAssignedTask
    {

        /// <summary>
        /// Every table, row and column is created through this helper, so the markup depends on
        /// which implementation is passed in.
        /// </summary>
        IGeneratorCommonHelper htmlGenerator;

        public TableStructureHeaderAssignedTask(IGeneratorCommonHelper _htmlgenerator)
        {
            htmlGenerator = _htmlgenerator;
        }
        public XElement GetTableStructure(bool showParagraph)
        {
            XElement table = htmlGenerator.CreateTable();

            XElement row = htmlGenerator.CreateRow();
            table.Add(row);

            XElement column1 = htmlGenerator.CreateColumn("Dział", TableColumnFormatOptions.GetColumnCenter());
            row.Add(column1);

            XElement column2 = htmlGenerator.CreateColumn("Rozdział", TableColumnFormatOptions.GetColumnCenter());
            row.Add(column2);

            // The "§" column is the only optional one, which is why the column count below varies
            // by exactly one.
            if (showParagraph)
            {
                XElement column3 = htmlGenerator.CreateColumn("§", TableColumnFormatOptions.GetColumnCenter());
                row.Add(column3);
            }

            XElement column4 = htmlGenerator.CreateColumn("Wyszczególnienie", TableColumnFormatOptions.GetColumnCenter());
            row.Add(column4);

            // Only the two amount columns use the bold centered format. The label columns are
            // centered only.
            XElement column5 = htmlGenerator.CreateColumn("Dochody", TableColumnFormatOptions.GetColumnCenterBold());
            row.Add(column5);

            XElement column6 = htmlGenerator.CreateColumn("Wydatki", TableColumnFormatOptions.GetColumnCenterBold());
            row.Add(column6);

            XElement rowNumbers = htmlGenerator.GetColumsNumbers(GeTableNumberCount(showParagraph));
            table.Add(rowNumbers);
            return table;
        }

        /// <summary>
        /// Returns the column count for the numbering row: the four fixed label columns plus the
        /// two amount columns make 6 with the paragraph column, and 5 without it. Adding or
        /// removing a title above requires changing both numbers here.
        /// </summary>
        private static int GeTableNumberCount(bool showParagraph)
        {
            int k;
            if (!showParagraph)
            {
                k = 5;
            }
            else
            {
                k = 6;
            }

            return k;
        }
    }
}
