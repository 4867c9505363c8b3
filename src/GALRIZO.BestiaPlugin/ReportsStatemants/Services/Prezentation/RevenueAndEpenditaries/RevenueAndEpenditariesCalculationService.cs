/*
 * Builds the revenue and expenditure rows for statements up to 2013, each row summed on its own
 * from the positions carrying one fixed symbol. The revenue section is total "I." from D1,
 * followed by D11 to D17 numbered 1 to 7. The expenditure section is total "II." from D2, followed
 * by D21 to D25 numbered 1 to 5. Totals come from their own D1 and D2 positions, not from adding
 * the sub-rows, so they agree with the sub-rows only when the source data does. GetReportModels
 * places the revenue section before the expenditure section.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries
{
    public class RevenueAndEpenditariesCalculationService : IRevenueExpCalculationService
    {
        /// <summary>
        /// Row summer used by both sections. It is a public field, so replacing it changes how
        /// every row is computed.
        /// </summary>
        public RevenuExenditariesItemCalulator itemCalc = new RevenuExenditariesItemCalulator();
        public List<RevExoReportModel> GetReportModels(List<StatementPosition> positions)
        {
            List<RevExoReportModel> allReports = new List<RevExoReportModel>();

            allReports.AddRange(GetRevenueModel(positions));
            allReports.AddRange(GetExpenditariesModel(positions));
            return allReports;
        }

        public List<RevExoReportModel> GetExpenditariesModel(List<StatementPosition> positions)
        {
            List<RevExoReportModel> allReports = new List<RevExoReportModel>();

            // Each call scans the full positions list again, and the order in which rows are added
            // to allReports is the display order.
            var generalRowExpenditures = GetGeneralRowValue(positions, "D2", "ROZCHODY OGÓŁEM, z tego:", "II.");
            var wRowExpendituresFir = GetGeneralRowValue(positions, "D21", "spłaty kredytów i pożyczek", "1.");
            var wRowExpenditures = GetGeneralRowValue(positions, "D22", "pożyczki (udzielone)", "2.");
            var wRowFifteenExpenditures = GetGeneralRowValue(positions, "D23", "wykup papierów wartościowych", "3.");
            var wRowEightExpenditures = GetGeneralRowValue(positions, "D24", "wykup obligacji samorządowych", "4.");
            var wRowEleventExpenditures = GetGeneralRowValue(positions, "D25", "inne cele", "5.");


            allReports.Add(generalRowExpenditures);
            allReports.Add(wRowExpendituresFir);
            allReports.Add(wRowExpenditures);
            allReports.Add(wRowFifteenExpenditures);
            allReports.Add(wRowEightExpenditures);
            allReports.Add(wRowEleventExpenditures);
            return allReports;
        }

        /// <summary>
        /// Forwards to itemCalc. The V2 calculator calls itemCalc directly instead.
        /// </summary>
        private RevExoReportModel GetGeneralRowValue(List<StatementPosition> positions, string symbol, string name, string lp)
        {
           return itemCalc.GetGeneralRowValue(positions, symbol, name, lp);
        }

        

        public List<RevExoReportModel> GetRevenueModel(List<StatementPosition> positions)
        {
            List<RevExoReportModel> allReports = new List<RevExoReportModel>();

            // In this layout D15 is local government bonds, D16 privatisation and D17 other
            // sources. The V2 calculator gives D15 and D16 other meanings.
            var generalRowRevenue = GetGeneralRowValue(positions, "D1", "PRZYCHODY OGÓŁEM, z tego:", "I.");
            var wRowRevenueFir = GetGeneralRowValue(positions, "D11", "kredyty i pożyczki", "1.");
            var wRowRevenue = GetGeneralRowValue(positions, "D12", "spłata pożyczek udzielonych", "2.");
            var wRowRevenueSec = GetGeneralRowValue(positions, "D13", "nadwyżka z lat ubiegłych", "3.");
            var wRowRevenueThi = GetGeneralRowValue(positions, "D14", "papiery wartościowe", "4.");
            var wRowRevenueFifteen = GetGeneralRowValue(positions, "D15", "obligacje jednostek samorządowych oraz związków komunalnych", "5.");
            var wRowRevenueEight = GetGeneralRowValue(positions, "D16", "prywatyzacja majątku jst", "6.");
            var wRowRevenueEleven = GetGeneralRowValue(positions, "D17", "inne źródła", "7.");

            allReports.Add(generalRowRevenue);
            allReports.Add(wRowRevenueFir);
            allReports.Add(wRowRevenue);
            allReports.Add(wRowRevenueSec);
            allReports.Add(wRowRevenueThi);
            allReports.Add(wRowRevenueFifteen);
            allReports.Add(wRowRevenueEight);
            allReports.Add(wRowRevenueEleven);
            return allReports;
        }
    }
}
