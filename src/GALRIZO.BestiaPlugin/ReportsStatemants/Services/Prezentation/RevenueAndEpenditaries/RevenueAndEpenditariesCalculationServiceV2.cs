/*
 * Builds the revenue and expenditure rows for statements from 2014 on, summing rows the same way
 * as the older calculator but with a different D-symbol layout. Expenditures have four sub-rows,
 * D21 to D24, with D24 as "inne cele"; there is no D25 row, so D25 positions do not appear.
 * Revenues keep D11 to D17 numbered 1 to 7, but here D15 is privatisation, D16 the free funds line
 * and D17 other sources. Totals come directly from the D1 and D2 positions, and GetReportModels
 * lists revenues before expenditures.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries
{
    public class RevenueAndEpenditariesCalculationServiceV2 : IRevenueExpCalculationService
    {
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

            // Each row filters the full list by exact symbol, and the order of the Add calls below
            // is the display order.
            var generalRowExpenditures = itemCalc.GetGeneralRowValue(positions, "D2", "ROZCHODY OGÓŁEM, z tego:", "II.");
            var wRowExpendituresFir = itemCalc.GetGeneralRowValue(positions, "D21", "spłaty kredytów i pożyczek", "1.");
            var wRowExpendituresSec = itemCalc.GetGeneralRowValue(positions, "D22", "pożyczki (udzielone)", "2.");
            var wRowExpendituresThi = itemCalc.GetGeneralRowValue(positions, "D23", "wykup papierów wartościowych", "3.");
            var wRowExpenditures = itemCalc.GetGeneralRowValue(positions, "D24", "inne cele", "4.");

            allReports.Add(generalRowExpenditures);
            allReports.Add(wRowExpendituresFir);
            allReports.Add(wRowExpendituresSec);
            allReports.Add(wRowExpendituresThi);
            allReports.Add(wRowExpenditures);

            return allReports;
        }
        public List<RevExoReportModel> GetRevenueModel(List<StatementPosition> positions)
        {
            List<RevExoReportModel> allReports = new List<RevExoReportModel>();

            var generalRowRevenue = itemCalc.GetGeneralRowValue(positions, "D1", "PRZYCHODY OGÓŁEM, z tego:", "I.");
            var wRowRevenueFir = itemCalc.GetGeneralRowValue(positions, "D11", "kredyty i pożyczki", "1.");
            var wRowRevenueSec = itemCalc.GetGeneralRowValue(positions, "D12", "spłata pożyczek udzielonych", "2.");
            var wRowRevenueThi = itemCalc.GetGeneralRowValue(positions, "D13", "nadwyżka z lat ubiegłych", "3.");
            var wRowRevenueFourth = itemCalc.GetGeneralRowValue(positions, "D14", "papiery wartościowe", "4.");
            var wRowRevenueFifth = itemCalc.GetGeneralRowValue(positions, "D15", "prywatyzacja majątku jst", "5.");
            // D16 carries the free funds line here, while the older calculator uses D16 for
            // privatisation. Any label change must keep this symbol-to-label pairing for its
            // period.
            var wRowRevenueSixed = itemCalc.GetGeneralRowValue(positions, "D16", "wolne środki, o których mowa w art. 217 ust. 2 pkt 6 u. o  f.p.", "6.");
            var wRowRevenue = itemCalc.GetGeneralRowValue(positions, "D17", "inne źródła", "7.");

            allReports.Add(generalRowRevenue);
            allReports.Add(wRowRevenueFir);
            allReports.Add(wRowRevenueSec);
            allReports.Add(wRowRevenueThi);
            allReports.Add(wRowRevenueFourth);
            allReports.Add(wRowRevenueFifth);
            allReports.Add(wRowRevenueSixed);
            allReports.Add(wRowRevenue);

            return allReports;
        }

    }
}
