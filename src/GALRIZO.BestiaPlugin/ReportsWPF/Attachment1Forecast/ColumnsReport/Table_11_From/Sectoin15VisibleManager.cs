/*
 * Decides whether section 15 is shown. It is shown only when position 15.1 exists and at least one
 * of its forecasts, in any year, reads as greater than zero.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table_11_From
{
    public class Sectoin15VisibleManager : ISectoin15VisibleManager
    {
        public bool ShowSection15(PlaningDocumentModel document)
        {
            // Uses the first position with symbol 15.1; if there is none, the section stays
            // hidden.
            PositionWPF positionWPF = document.WPF.Positions.Where((PositionWPF a) => a.Symbol == "15.1").FirstOrDefault();
            if (positionWPF == null)
            {
                return false;
            }
            // Stops at the first positive forecast; an empty forecast list, or one where every
            // value reads as zero or less, gives false.
            using (IEnumerator<Forecast> enumerator = positionWPF.Forecasts.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (XmlHelper.ValueDecimal(enumerator.Current.Value) > 0m)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
