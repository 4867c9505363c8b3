/*
 * Defines the income summary rows once and leaves the markup to subclasses. The public and
 * internal methods build rows from abstract primitives, which the HTML and XML generators
 * implement. Rows under a task kind have a label cell spanning 3 or 4 columns plus a value cell,
 * so they fit a table of 4 or 5 columns. The bottom summary instead puts the rows for every
 * argument into one new two-column table. Each group of rows is gathered under a temporary
 * container element and returned as its children.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Service.IncomeReports.XMLGenerator
{
    public abstract class IncomeSummaryGeneratorBase
    {
        /// <summary>
        /// Text of the second summary row, drawn under the first row in both the under-task and the
        /// bottom summaries.
        /// </summary>
        public const string CONST_SummaryInfoText = "w tym z tytułu dotacji i środków na finansowanie wydatków na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3";

        protected abstract XElement CreateColumnWithBorderSpan(string columnText, bool isBold, CellTextAligment cellTextAligment, int colSpan);

        public abstract XElement CreateTable();
        protected abstract XElement CreateColumnWithBorder(string value, bool isBold, CellTextAligment cellTextAligment);
        protected abstract XElement CreateColumn(XAttribute attribute);
        protected abstract XAttribute GetColspan(int value);
        protected abstract XElement CreateRow();
        protected abstract XElement CreateColumnWithStyleBorderSolid(XElement xml);
        protected abstract XElement CreateColumnWithStyleBorderSolidAndTextRight(XElement xml);
        protected abstract XElement AddAttributeTextBold(XElement xml);
        protected abstract XAttribute GetCellSpacing(int value);
        protected abstract XAttribute GetTableStyleBorderNone();
        protected abstract XElement CreateNewLine();
        protected abstract XElement CreateColumnMargin();
        protected abstract XElement CreateColumn();

        /// <summary>
        /// Yields two rows, or three when RowType is GeneralForTask, in which case a spacer row
        /// with one empty cell spanning spanCount columns comes first. The first summary row is
        /// bold, with the row type's description and ValueGeneral. The second is plain, with the
        /// fixed text and ValueInGroup.
        /// </summary>
        public IEnumerable<XElement> AddTableSummaryUnderTaskKind(IncomeSummaryArgs args)
        {
            int spanCount = GetSpanCount(args);

            // Serves only as a temporary parent. When the returned elements are added to another
            // parent, LINQ to XML copies them because they still have this parent.
            XElement xAll = new XElement("container");

            if (args.RowType == IncomeSummaryRowType.GeneralForTask)
            {
                XElement xRow = CreateRow();
                xRow.Add(CreateColumn(GetColspan(spanCount)));
                xAll.Add(xRow);
            }

            var xRowGeneralSum = GetTableSummaryFirstRow(args);
            var xRowSummary = DrawSummarySecondRow(args);

            xAll.Add(xRowGeneralSum);
            xAll.Add(xRowSummary);

            return xAll.Elements();
        }

        private XElement GetTableSummaryFirstRow(IncomeSummaryArgs args)
        {
            XElement xRow = CreateRow();

            int colSpan = GetColumnSpan(args);

            bool isBold = true;
            XElement xColumnKodZadania = CreateColumnWithBorderSpan(args.RowType.GetDescription(), isBold, CellTextAligment.Left, colSpan);
            xRow.Add(xColumnKodZadania);

            XElement xColumnWartość = CreateColumnWithBorder(XmlHelper.ValueToDoublePrecision(args.ValueGeneral), isBold, CellTextAligment.Right);
            xRow.Add(xColumnWartość);

            return xRow;
        }

        /// <summary>
        /// Example: with ShowChapterColumn true the label spans 4 columns and the value takes the
        /// fifth, matching the five header columns.
        /// </summary>
        private static int GetColumnSpan(IncomeSummaryArgs args)
        {
            if (!args.ShowChapterColumn)
                return 3;

            return 4;
        }

        private XElement DrawSummarySecondRow(IncomeSummaryArgs args)
        {
            bool isBold = false;

            XElement xRow = CreateRow();

            int colSpan = GetColumnSpan(args);

            XElement xColumnKodZadania = CreateColumnWithBorderSpan(CONST_SummaryInfoText, isBold, CellTextAligment.Left, colSpan);
            xRow.Add(xColumnKodZadania);

            XElement xColumnWartość = CreateColumnWithBorder(XmlHelper.ValueToDoublePrecision(args.ValueInGroup), isBold, CellTextAligment.Right);
            xRow.Add(xColumnWartość);

            return xRow;
        }

        /// <summary>
        /// na dole raportu
        /// </summary>
        /// <param name="sumaryArguments"></param>
        /// <returns></returns>
        internal List<XElement> AddTableSummaryForReport(List<IncomeSummaryArgs> sumaryArguments)
        {
            // Returns a line break followed by one table holding the rows for every argument, in
            // list order. An empty list gives the break and an empty table.
            List<XElement> xList = new List<XElement>();

            XElement xColumnMargin = CreateColumnMargin();
            xList.Add(CreateNewLine());

            var xTable = CreateTable();

            foreach (var item in sumaryArguments)
            {
                xTable.Add(AddTableSummaryForBottom(item));
            }

            xList.Add(xTable);
            return xList;
        }

        /// <summary>
        /// Same structure as AddTableSummaryUnderTaskKind but with no spans: each row has two cells
        /// and the GeneralForTask spacer is two empty cells, so the table is two columns wide.
        /// </summary>
        private IEnumerable<XElement> AddTableSummaryForBottom(IncomeSummaryArgs args)
        {
            XElement xAll = new XElement("container");

            if (args.RowType == IncomeSummaryRowType.GeneralForTask)
            {
                XElement xRow = CreateRow();
                xRow.Add(CreateColumn());
                xRow.Add(CreateColumn());
                xAll.Add(xRow);
            }

            var xRowGeneralSum = GetTableSummaryFirstRowForBotom(args);
            var xRowSummary = DrawSummarySecondRowForBottom(args);

            xAll.Add(xRowGeneralSum);
            xAll.Add(xRowSummary);

            return xAll.Elements();
        }

        private XElement DrawSummarySecondRowForBottom(IncomeSummaryArgs args)
        {
            bool isBold = false;

            XElement xRow = CreateRow();

            XElement xColumnKodZadania = CreateColumnWithBorder(CONST_SummaryInfoText, isBold, CellTextAligment.Left);
            xRow.Add(xColumnKodZadania);

            XElement xColumnWartość = CreateColumnWithBorder(XmlHelper.ValueToDoublePrecision(args.ValueInGroup), isBold, CellTextAligment.Right);
            xRow.Add(xColumnWartość);

            return xRow;
        }

        private XElement GetTableSummaryFirstRowForBotom(IncomeSummaryArgs args)
        {
            bool isBold = true;

            XElement xRow = CreateRow();

            XElement xColumnKodZadania = CreateColumnWithBorder(args.RowType.GetDescription(), isBold, CellTextAligment.Left);
            xRow.Add(xColumnKodZadania);

            XElement xColumnWartość = CreateColumnWithBorder(XmlHelper.ValueToDoublePrecision(args.ValueGeneral), isBold, CellTextAligment.Right);
            xRow.Add(xColumnWartość);

            return xRow;
        }

        /// <summary>
        /// Gives the same values as GetColumnSpan, 3 without the chapter column and 4 with it, and
        /// is used as the span of the spacer row.
        /// </summary>
        private static int GetSpanCount(IncomeSummaryArgs args)
        {
            if (!args.ShowChapterColumn)
                return 3;

            return 4;
        }
    }
}
