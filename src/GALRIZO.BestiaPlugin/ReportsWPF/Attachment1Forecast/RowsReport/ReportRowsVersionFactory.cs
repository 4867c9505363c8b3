/*
 * Picks the row generator for a planning document header. A header with
 * ContainsPodstawaPrawnaProcNaprawczejWPF set gets ReportRowsGeneratorVersion2; any other header
 * throws a plain Exception with a Polish message, so callers never get a null generator.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using System;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport
{
    public class ReportRowsVersionFactory
    {
        public static ReportRowsGeneratorBase GetReportGeneratorByVersion(WpfHeader header, IGeneratorCommonHelper htmlGenerator)
        {
            ReportRowsGeneratorBase reportService = null;
            if (header.ContainsPodstawaPrawnaProcNaprawczejWPF)
            {
                reportService = new ReportRowsGeneratorVersion2(htmlGenerator);
            }
            else
            {
                throw new Exception("Ten plik nie jest zgodny z aktualnym raportem");
            }
            return reportService;
        }
    }
}
