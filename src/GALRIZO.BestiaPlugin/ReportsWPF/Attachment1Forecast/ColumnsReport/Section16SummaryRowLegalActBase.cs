/*
 * Extension on WpfHeader that picks the text of the first section-16 header cell. The choice
 * depends on the legal-basis code in PodstawaPrawnaProcNaprawczejWPF.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public static class Section16SummaryRowLegalActBase
    {
        public static string GetSymbol16ColumnHeaderText(this WpfHeader wpfHeader)
        {
            #region XN S16.C1H
            // Stays empty for any code other than 1, 2 or 3. For example, code 0 returns "".
            var symbol16Header1Cell = "";

            switch (wpfHeader.PodstawaPrawnaProcNaprawczejWPF)
            {
                case 1: symbol16Header1Cell = "Stopnie relacji określonych w art. 242-244 ustawy w przypadku określonym w art. 240a ust. 4 ustawy"; break;
                case 2: symbol16Header1Cell = "Stopnie niezachowania relacji określonych w art. 242-244 ustawy w przypadku określonym w art. 240a ust. 8 ustawy"; break;
                case 3: symbol16Header1Cell = "Stopnie niezachowania relacji określonych w art. 242-244 ustawy w przypadku określonym w art. 240b ustawy"; break;
            }
            #endregion
            return symbol16Header1Cell;
        }
    }
}
