/*
 * Holds the data-source filters for several statement reports. Each filter picks the rows of one
 * statement group (Rb-28s, Rb-27s, Rb-50W, Rb-50D or Rb-NDS) out of the source list. Some filters
 * then narrow the rows by a paragraph list or a symbol prefix. The expense, commissioned-expense
 * and income-source filters also pass their rows through GetWithChapterDivisionAndParagraph. Only
 * the capital expenditures filter reads the options, and the combined commissioned filter joins
 * the results of two other filters.
 */
using GALRIZO.BestiaPlugin;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters
{

    public class CapitalExpendituresFilterService : IReportDatasourceFilter
    {
        /// <summary>
        /// Paragraphs appended when the grants option is on. They are compared by exact string
        /// equality with Paragraph.
        /// </summary>
        private readonly string[] grandsPositions = new string[] { "613", "614", "617", "619", "620", "621", "622", "623", "630", "656", "657", "659", "661"
        , "662","663","664","665"
        };

        /// <summary>
        /// options must not be null, because CapitalExpendituresOptions is read without a check.
        /// The output is grouped by rule, not kept in source order: with both flags on, the 605/658
        /// rows come first, then the 606 rows, then the grant-paragraph rows.
        /// </summary>
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options)
        {
            // Rb28s stays a deferred query, so each AddRange below scans the source again.
            var Rb28s = source.Where(typ => typ.StatementGroupRB.Name == "Rb-28s");
            var OutputRange = Rb28s.Where(typ => typ.Paragraph == "605" || typ.Paragraph == "658").ToList();

            if (options.CapitalExpendituresOptions.ShowParaghapExpenseExpenditures)
            {
                OutputRange.AddRange(Rb28s.Where(typ => typ.Paragraph == "606"));
            }

            if (options.CapitalExpendituresOptions.ShowParaghapExpenseGrandsExpense)
            {
                var grantRange = Rb28s.Where(x => grandsPositions.Contains(x.Paragraph));

                OutputRange.AddRange(grantRange);
            }


            return OutputRange;
        }
    }

    public class ExpenseCommisionedFilterServie : IReportDatasourceFilter
    {
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            var ouputData = source.Where(typ => typ.StatementGroupRB.Name == "Rb-50W");
            // The Rb-50W rows are put into a list before GetWithChapterDivisionAndParagraph, which
            // works on a List.
            return ouputData.ToList().GetWithChapterDivisionAndParagraph();
        }
    }

    public class ExpenseFilterService : IReportDatasourceFilter
    {
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            var ouputData = source.Where(typ => typ.StatementGroupRB.Name == "Rb-28s");
            return ouputData.ToList().GetWithChapterDivisionAndParagraph();
        }
    }

    internal class IcomeExpenseCommisionedFilterService : IReportDatasourceFilter
    {
        IncomeCommisionedFilterServie incomeFilter = new IncomeCommisionedFilterServie();
        ExpenseCommisionedFilterServie expenseFilter = new ExpenseCommisionedFilterServie();

        /// <summary>
        /// Income rows (Rb-50D) come first and expense rows (Rb-50W) follow. options is not passed
        /// on; both inner filters ignore it anyway.
        /// </summary>
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            var result = new List<StatementPosition>();
            result.AddRange(incomeFilter.GetPositons(source));
            result.AddRange(expenseFilter.GetPositons(source)); 
            return result;
        }
    }

    public class IncomeCommisionedFilterServie : IReportDatasourceFilter
    {
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            return source.Where(typ => typ.StatementGroupRB.Name == "Rb-50D").ToList();
        }
    }

    public class GrantsFilterServie : IReportDatasourceFilter
    {

        private readonly string[] allowedParagraph2017 = new[] { "200", "201", "202", "203", "204", "205", "206", "211", "212", "213", "216", "221", "222", "223", "224", "225", "227", "228", "231", "232", "233", "238", "241", "243", "244", "248", "249", "251", "252", "253", "255", "256", "257", "259", "262", "264", "265", "271", "273", "278", "280", "284", "287", "288", "291", "295", "620", "621", "622", "625", "626", "630", "631", "632", "633", "634", "641", "642", "643", "644", "645", "651", "652", "653", "654", "655", "656", "657", "661","662","663","664","666","669" };

        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            // Keeps Rb-27s rows whose Paragraph is in allowedParagraph2017. For example, paragraph
            // "200" stays and "207" is dropped.
            var ouputData = source.Where(typ => typ.StatementGroupRB.Name == "Rb-27s").ToList().Where(x => allowedParagraph2017.Contains(x.Paragraph));

            return ouputData.ToList();
        }
    }

    public class ExpenditariesAndRevenueFilterService : IReportDatasourceFilter
    {
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            // Keeps Rb-NDS rows whose Symbol begins with "D".
            var ouputData = source.Where(typ => typ.StatementGroupRB.Name == "Rb-NDS" && typ.Symbol.StartsWith("D"));
            return ouputData.ToList();
        }
    }

    public class IncomeSourceFilterServiceImp : IReportDatasourceFilter
    {
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            var ouputData = source.Where(typ => typ.StatementGroupRB.Name == "Rb-27s");
            // Unlike GrantsFilterServie, this filter applies no paragraph restriction before
            // GetWithChapterDivisionAndParagraph.
            return ouputData.ToList().GetWithChapterDivisionAndParagraph();
        }
    }
}
