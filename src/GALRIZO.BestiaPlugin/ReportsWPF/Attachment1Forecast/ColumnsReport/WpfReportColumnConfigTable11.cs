/*
 * Configures the column report around a section 15 check, made by Sectoin15VisibleManager for the
 * document given to the constructor. The check picks both the symbol list (ten symbols with
 * section 15, seven without) and the header builder: Table11Header or Table11HeaderNoSection5.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table_11_From;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
public class WpfReportColumnConfigTable11 : IWpfColumsReportHeaderConfiguration
    {
        private PlaningDocumentModel document;

        public WpfReportColumnConfigTable11(PlaningDocumentModel document)
        {
            this.document = document;

        }

        private Sectoin15VisibleManager section15VisibleManegr = new Sectoin15VisibleManager();

        private bool ShowSection15()
        {
            return section15VisibleManegr.ShowSection15(document);
        }



        /// <summary>
        /// Rebuilt on every read from the section 15 check, and assignments are ignored. The header
        /// and body therefore get the same list as long as the check's answer does not change.
        /// </summary>
        public  List<string> PositionsSymbol
        {
            get
            {
                if (ShowSection15())
                {
                    return new List<string> { "14.1", "14.2", "14.3", "14.3.1", "14.3.2", "14.3.3", "14.4", "15.1", "15.1.1", "15.2" };
                }
                else
                {
                    return new List<string> { "14.1", "14.2", "14.3", "14.3.1", "14.3.2", "14.3.3", "14.4" };
                }

            }
            set { }
        }



        /// <summary>
        /// The section 15 check reads the stored document; the document parameter is only passed on
        /// to the header builder.
        /// </summary>
        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {
            ITableHeader table2Header = null;

            if (ShowSection15())
            {
                table2Header = new Table11Header(htmlGenerator);
            }
            else
            {
                table2Header = new Table11HeaderNoSection5(htmlGenerator);
            }

            return table2Header.GetTableHeader(PositionsSymbol, document);
        }


    }


}
