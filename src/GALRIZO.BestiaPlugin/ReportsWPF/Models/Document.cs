/*
 * Holds the planning document a report is built from: its header, printer settings, RTF texts and
 * the two attachment models. It derives the budget year and the report variant from them. The
 * constructor creates empty WPF and ventures models, so positions can be added without null
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using GALRIZO.BestiaPlugin.Model.UnifiedBudged;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public class PlaningDocumentModel
    {
        public WpfHeader Header { get; set; }
        public PrinterSettings PrinterSettings { get; set; }
        public string AttachmentRTF { get; set; }
        public string ExplanationRTF { get; set; }
        public VenturesAttachmentModel Ventures { get; set; }
        public WpfAttachmentModel WPF { get; set; }

        /// <summary>
        /// Falls back to 0 when there is no header, so a document without a header is always
        /// classed as Before2020 by WpfReportType.
        /// </summary>
        public int BudgedYear { get { return Header == null ? 0 : Header.BudgedYear; } }

        public WpfReportType WpfReportType
        {
            get
            {
                // The year is checked first. From 2020 on, any WPF position with symbol "10.10"
                // selects the Covid variant; for example, BudgedYear 2021 with such a position
                // gives Since2020Covid, and without one gives Since2020.
                if (BudgedYear < 2020) return WpfReportType.Before2020;

                if (WPF.IsNotNull())
                {
                    if (WPF.Positions.Where(x => x.Symbol == "10.10").Count() > 0) return WpfReportType.Since2020Covid;
                }

                return WpfReportType.Since2020;
            }
        }

        public int ProjectWpfLastYear { get { return Header == null ? 0 : Header.OstRokLimituWydatkowWPF; } }

        public PlaningDocumentModel()
        {
            WPF = new WpfAttachmentModel();
            Ventures = new VenturesAttachmentModel();
        }
    }

    public class WpfAttachmentModel
    {
        public string Description { get;  set; } = string.Empty;

        public List<PositionWPF> Positions { get; set; }
        public WpfAttachmentModel()
        {
            Positions = new List<PositionWPF>();
        }
    }
}
