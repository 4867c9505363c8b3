/*
 * Provides revenue and expenditure report options. Setup fills a checked list with the attachment
 * types present in the positions and may disable the details box. GetConfiguration builds a fresh
 * options object from the checked items and the details box, and IsValid requires at least one
 * checked item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.Enums;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    /// <summary>
    /// kontrolka konfigurująca raport przychodów / rozchodów
    /// </summary>
    public partial class ReportRevenueExpendConfigControll : UserControl, IReportBudgedConfigurationControl
    {
        /// <summary>
        /// konstruktor klasy
        /// </summary>
        public ReportRevenueExpendConfigControll()
        {
            InitializeComponent();
        }

        /// <summary>
        /// inicjalizacja danych w oparciu o listę pozycji budżetu
        /// </summary>
        /// <param name="positions"></param>
        public void Setup(List<BudgedPosition> positions)
        {
            // The designer's two default items are cleared, so an empty list of positions leaves
            // nothing to check and IsValid returns false.
            this.chlistReportType.Items.Clear();
            var selectedBudged = positions.FirstOrDefault();
            if (selectedBudged != null)
            {
                // Only the first position's TaskName decides. The box is never re-enabled here, so
                // it stays disabled across later Setup calls.
                if (string.IsNullOrEmpty(selectedBudged.TaskName))
                {
                    this.chbShowChapterColumn.Enabled = false;
                }

                // Each type is added once, checked, if any position has it; when all positions are
                // Rozchody, only the Rozchody item appears.
                if (positions.Where((pos) => (pos.AttachmentType == AttachmentType.Przychody)).Count() > 0)
                {
                    this.chlistReportType.Items.Add(AttachmentType.Przychody.GetDescription(), true);
                }
                if (positions.Where((pos) => (pos.AttachmentType == AttachmentType.Rozchody)).Count() > 0)
                {
                    this.chlistReportType.Items.Add(AttachmentType.Rozchody.GetDescription(), true);
                }
            }
        }

        /// <summary>
        /// metoda zwraca uzupełniony obiekt konfigurujący generowany raport
        /// </summary>
        /// <returns></returns>
        public object GetConfiguration()
        {
            // A new object is created per call, so earlier results are not changed by later calls.
            var result = new GenerateReportFormOptionsRevenueAndExpenditaries();
            var selectedAttachmentToExport = chlistReportType.GetSelectedAttachments();
            result.ShowDetails = chbShowChapterColumn.Checked;
            result.AttachmentToExportList = selectedAttachmentToExport;

            return result;
        }
        /// <summary>
        /// metoda zwraca informacje czy naszą konfigurację można zaakceptować
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            var selectedAttachmentToExport = chlistReportType.GetSelectedAttachments();
            if (selectedAttachmentToExport.Count == 0)
            {
                return false;
            }
            return true;
        }

    }
}
