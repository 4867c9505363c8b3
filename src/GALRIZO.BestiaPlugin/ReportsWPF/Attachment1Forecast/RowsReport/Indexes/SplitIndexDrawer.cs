/*
 * Chooses how a footnote marker is drawn. When the flag passed in is set, it creates a linked
 * index carrying both number and id; otherwise it creates an upper index from only the number's
 * text, without the id.
 */
using GALRIZO.BestiaPlugin.Service;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes
{
    public class SplitIndexDrawer : ISplitIndexDrawManager
    {

        bool IsFirsttable;

        public SplitIndexDrawer(IGeneratorCommonHelper htmlGenerator, bool isFirsttable)
        {
            IsFirsttable = isFirsttable;
            this.htmlGenerator = htmlGenerator;
        }
        public IGeneratorCommonHelper htmlGenerator { get; set; }

        public XElement AddIndexOrSub(int nr, string id)
        {

            if (IsFirsttable)
            {
                return htmlGenerator.CreateIndex(nr, id);
            }
            return htmlGenerator.CreateUpperIndex(nr.ToString());
                      
        }

    }
}
