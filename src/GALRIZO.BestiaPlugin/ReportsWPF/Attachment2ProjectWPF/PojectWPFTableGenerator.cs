/*
 * Builds one table for a single year range: header rows from TableHeaderProjectWPF, then for each
 * position in the document a bold summary row followed by rows for its visible intentions. Dynamic
 * cells in both kinds of row are added in the header's order (total expenditures, obligation limit
 * at the beginning, one limit per year, obligation limit at the end), each gated by the same
 * SplitTableOptions flags and sized by that options' column calculator. Position descriptions come
 * from a symbol-keyed dictionary filled in the constructor.
 */
using System;
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.Service;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Models.PositionModel;
using System.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF.Header;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF
{
    public class PojectWPFTableGenerator
    {
        /// <summary>
        /// Applied to every body cell format, main and intention rows alike.
        /// </summary>
        private const int DefaultFontSize = 8;
        /// <summary>
        /// Maps position symbols to the description text shown in main rows; built by
        /// InitPositionDescription.
        /// </summary>
        private Dictionary<string, string> positionDescription;
        private const string currentExpense = "- wydatki bieżące";
        private const string assetsExpense = "- wydatki majątkowe";

        public IGeneratorCommonHelper htmlGenerator { get; set; }

        private TableHeaderProjectWPF headerGenerator;

        public PojectWPFTableGenerator(IGeneratorCommonHelper htmlGenerator1)
        {
            this.htmlGenerator = htmlGenerator1;
            // The header generator shares the same helper, so header and body cells come from one
            // builder.
            headerGenerator = new TableHeaderProjectWPF(htmlGenerator1);
            // Fills the dictionary here so GenerateTable can look up main-row descriptions.
            this.InitPositionDescription();
        }

        /// <summary>
        /// Called once per split option; each call emits a full table with its own header, so every
        /// split table repeats the header.
        /// </summary>
        public TableContentOutput GenerateTable(WpfReportOptions options, PlaningDocumentModel document, SplitTableOptions splitOptions)
        {
            TableContentOutput output = new TableContentOutput();
            var wpfReportOptions = options.ProjectWpf;

            var table = this.htmlGenerator.CreateTable();

            XElement[] headerRows = headerGenerator.GetTableHeader(splitOptions);
            table.Add(headerRows);

            // Header rows go in first, then each position is followed immediately by its visible
            // intentions.
            foreach (PositionProj item in document.Ventures.Positions)
            {
                XElement positionRow = this.AddMainRow(item, splitOptions);
                table.Add(positionRow);
                // Numbering restarts at 1 for each position.
                int intentionlp = 1;
                foreach (IntentionWpf intention in item.WpfIntentions)
                {

                    if (this.ShouldShowIntention(intention, options))
                    {
                        // An explicit Order resets the counter and later intentions continue from
                        // it: with symbol 1.1 and orders none, 5, none the numbers are 1.1.1,
                        // 1.1.5, 1.1.6.
                        if (intention.Order.HasValue)
                        {
                            intentionlp = intention.Order.Value;
                        }

                        string intentionLp = string.Format("{0}.{1}", item.Symbol, intentionlp);

                        XElement intentionRow = this.AddIntentionRow(intention, intentionLp, splitOptions);
                        table.Add(intentionRow);
                        // Only shown intentions advance the counter, so hidden ones leave no gaps.
                        intentionlp++;
                    }

                }
            }

            output.XmlTable = table;
            output.PageSize = options.ProjectWpf.PageSize;
            // Always landscape; only the page size comes from the options.
            output.IsLandscape = true;
            return output;

        }

        private bool ShouldShowIntention(IntentionWpf intention, WpfReportOptions options)
        {

            // An intention is dropped only when all its values are zero and the hide option is on;
            // either condition alone keeps it.
            if (intention.HasAllIntentinZeroValued() && options.ProjectWpf.HideItemsWitZeroValueLimits)
            {
                return false;
            }

            return true;
        }

        private XElement AddMainRow(PositionProj item, SplitTableOptions splitOption)
        {
            var wpfOptions = splitOption.ColumnCalculator;
            XElement tableRow = this.htmlGenerator.CreateRow();

            // Main rows use the bold variants of the same three formats the intention rows use.
            var colProp = TableColumnFormatOptions.GetColumnCenterBold(true);
            var moneyColPorp = TableColumnFormatOptions.GetColumnAlignRightBold(true);
            var nameColPorp = TableColumnFormatOptions.GetColumnAlignLeftBold(true);

            colProp.FontSize = DefaultFontSize;
            moneyColPorp.FontSize = DefaultFontSize;
            nameColPorp.FontSize = DefaultFontSize;

            // The Lp cell shows the position symbol itself.
            XElement lpColumn = this.htmlGenerator.CreateColumn(item.Symbol, colProp, 0, 0, wpfOptions.GetColumnLpWidth);
            string description = GetColumnDescription(item);
            // The description cell gets the combined width of the name, unit and both year columns
            // and passes 4 where other cells pass 0, sized to cover the four columns intention
            // rows fill separately.
            XElement typeColumn = htmlGenerator.CreateColumn(description, nameColPorp, 0, 4, wpfOptions.MargedNameWidth);

            tableRow.Add(lpColumn);
            tableRow.Add(typeColumn);

            // Each dynamic cell must follow the header's order and flags exactly, or values shift
            // under the wrong headings.
            if (splitOption.ShowTotalExpenditaries)
            {
            XElement expendColumn = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision(item.Expenditures), moneyColPorp, 0, 0, wpfOptions.GetWidthForSingleDynamicColumn());
                tableRow.Add(expendColumn);
            }

            if (splitOption.ShowObligationLimitAtBegining)
            {
                XElement obligationColumn = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision(item.ObligationLimit), moneyColPorp, 0, 0, wpfOptions.GetWidthForSingleDynamicColumn());
                tableRow.Add(obligationColumn);
            }


            int end = splitOption.EndYear + 1;
            for (int yeearLimit = splitOption.StartYear; yeearLimit < end; yeearLimit++)
            {
                // A year with no limit entry yields an empty string here, whereas intention rows
                // use 0,00.
                var limit = item.Limits.Where(a => a.Year == yeearLimit).FirstOrDefault();
                string limitValue = String.Empty;
                if (limit != null)
                {
                    limitValue = limit.Value;
                }
                XElement limitColumn = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision(limitValue), moneyColPorp, 0, 0, wpfOptions.GetWidthForSingleDynamicColumn());
                tableRow.Add(limitColumn);
            }

            if (splitOption.ShowObligationLimitAtEnd)
            {
                XElement obligationColumn = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision(item.ObligationLimit), moneyColPorp, 0, 0, wpfOptions.GetWidthForSingleDynamicColumn());
                tableRow.Add(obligationColumn);
            }

            return tableRow;
        }

        private XElement AddIntentionRow(IntentionWpf intention, string lpNumber, SplitTableOptions splitOption)
        {
            // The calculator was built around this same options object, so its widths reflect
            // these flags and years.
            var wpfOptions = splitOption.ColumnCalculator;
            XElement tableRow = this.htmlGenerator.CreateRow();

            var colProp = TableColumnFormatOptions.GetColumnCenter(true);
            var moneyColPorp = TableColumnFormatOptions.GetColumnAlignRight(true);
            var nameColPorp = TableColumnFormatOptions.GetColumnAlignLeft(true);

            colProp.FontSize = DefaultFontSize;
            moneyColPorp.FontSize = DefaultFontSize;
            nameColPorp.FontSize = DefaultFontSize;

            XElement positionColumn = this.htmlGenerator.CreateColumn(lpNumber, colProp,0,0, wpfOptions.GetColumnLpWidth);
            // Intention rows fill the name, unit, from and to columns separately, each with the
            // width the header uses.
            XElement typeColumn = this.htmlGenerator.CreateColumn(intention.Name, nameColPorp,0,0, wpfOptions.GetNameColumnWidth());
            XElement unitColumn = this.htmlGenerator.CreateColumn(intention.ResponsibleUnit, colProp,0 , 0,wpfOptions.GetColumnBodyWidth);

            XElement startYear = this.htmlGenerator.CreateColumn(Convert.ToString(intention.YearFrom), colProp,0 ,0, wpfOptions.GetColumnFromYearWidth);
            XElement endYearColumn = this.htmlGenerator.CreateColumn(Convert.ToString(intention.YearTo), colProp,0,0,wpfOptions.GetColumnToYearWidth);

            tableRow.Add(positionColumn);
            tableRow.Add(typeColumn);
            tableRow.Add(unitColumn);
            tableRow.Add(startYear);
            tableRow.Add(endYearColumn);
            // Same flag gating as the main row, so position and intention cells line up in each
            // dynamic column.
            if (splitOption.ShowTotalExpenditaries)
            {
                XElement expendColumn = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision(intention.Expenditures),moneyColPorp, 0, 0, wpfOptions.GetWidthForSingleDynamicColumn());
                tableRow.Add(expendColumn);
            }

            if (splitOption.ShowObligationLimitAtBegining)
            {
                XElement obligationColumn = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision(intention.ObligationLimit), moneyColPorp, 0, 0, wpfOptions.GetWidthForSingleDynamicColumn());
                tableRow.Add(obligationColumn);
            }

            int end = splitOption.EndYear + 1;
            for (int yeearLimit = splitOption.StartYear; yeearLimit < end; yeearLimit++)
            {
                var limit = intention.Limits.Where(a => a.Year == yeearLimit).FirstOrDefault();
                // A missing year defaults to 0,00 before formatting, written with a comma as the
                // decimal separator.
                string limitValue = limit == null ? "0,00" : limit.Value;
                XElement limitColumn = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision(limitValue), moneyColPorp, 0, 0, wpfOptions.GetWidthForSingleDynamicColumn());
                tableRow.Add(limitColumn);
            }

            if (splitOption.ShowObligationLimitAtEnd)
            {
                XElement obligationColumn = htmlGenerator.CreateColumn(XmlHelper.ValueToDoublePrecision(intention.ObligationLimit), moneyColPorp, 0, 0, wpfOptions.GetWidthForSingleDynamicColumn());
                tableRow.Add(obligationColumn);
            }

            return tableRow;

        }

        private string GetColumnDescription(PositionProj item)
        {
            string result = String.Empty;

            // Unknown symbols get an empty description; a null symbol would make ContainsKey
            // throw.
            if (this.positionDescription.ContainsKey(item.Symbol))
            {
                result = this.positionDescription[item.Symbol];
            }

            return result;
        }

        internal void InitPositionDescription()
        {
            // Starts from a new dictionary, so a repeated call rebuilds it rather than hitting
            // Add's duplicate-key exception.
            this.positionDescription = new Dictionary<string, string>();
            this.positionDescription.Add("1", "Wydatki na przedsięwzięcia-ogółem (1.1+1.2+1.3)");
            // The .a/.b sub-items and every third-level .1/.2 key reuse the two shared current and
            // asset expense labels.
            this.positionDescription.Add("1.a", currentExpense);
            this.positionDescription.Add("1.b", assetsExpense);

            this.positionDescription.Add("1.1", "Wydatki na programy, projekty lub zadania związane z programami realizowanymi z udziałem środków, o których mowa w art.5 ust.1 pkt 2 i 3 ustawy z dnia 27 sierpnia 2009.r. o finansach publicznych (Dz.U. z 2017 r. poz. 2077, z późn.zm.), z tego:");
            this.positionDescription.Add("1.1.1", currentExpense);
            this.positionDescription.Add("1.1.2", assetsExpense);

            this.positionDescription.Add("1.2", "Wydatki na programy, projekty lub zadania związane z umowami partnerstwa publiczno-prywatnego, z tego:");
            this.positionDescription.Add("1.2.1", currentExpense);
            this.positionDescription.Add("1.2.2", assetsExpense);

            this.positionDescription.Add("1.3", "Wydatki na programy, projekty lub zadania pozostałe (inne niż wymienione w pkt 1.1 i 1.2), z tego");
            this.positionDescription.Add("1.3.1", currentExpense);
            this.positionDescription.Add("1.3.2", assetsExpense);

        }
    }
}
