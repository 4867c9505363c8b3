/*
 * Builds one header row of column numbers. The symbol list goes through
 * HeaderColumnExtension.ClonePositionsAndAddLP, and each resulting entry becomes one cell in the
 * given format, in order.
 */
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class HeaderGeneratorHelper
    {
        public static XElement AddLpNumbers(IGeneratorCommonHelper htmlGenerator, TableColumnFormatOptions optionAlignCenter, List<string> nubers)
        {
            // set column lp
            var nubers2 = HeaderColumnExtension.ClonePositionsAndAddLP(nubers);

            var row = htmlGenerator.CreateRow();
            foreach (var number in nubers2)
            {
                var sObj2 = htmlGenerator.CreateColumn(number, optionAlignCenter);
                row.Add(sObj2);
            }

            return row;

        }
    }
}
