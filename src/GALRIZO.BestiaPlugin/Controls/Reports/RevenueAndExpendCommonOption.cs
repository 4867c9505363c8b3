using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    /// <summary>
    /// kontrolka częsci wspólnej dla raportów rozchodów i przychodów
    /// </summary>
    public partial class RevenueAndExpendCommonOption : UserControl, IReportBudgedConfigurationControl
    {

        /// <summary>
        /// konstruktor klasy
        /// </summary>
        public RevenueAndExpendCommonOption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Konstruktor költoujący typ danych zgodny do wyeksportowania
        /// </summary>
        /// <param name="attachmentType"></param>
        public RevenueAndExpendCommonOption(AttachmentType attachmentType) : this()
        {
            this.attachmentType = attachmentType;
        }

        /// <summary>
        /// inicjalizacja danych w oparciu o listę pozycji budżetu
        /// nie kożysta wykorzystuje typ
        /// </summary>
        /// <param name="positions"></param>
        public void Setup(List<BudgedPosition> positions)
        {
        }

        /// <summary>
        /// metoda zwraca uzupełniony obiekt konfigurujący generowany raport
        /// </summary>
        /// <returns></returns>
        public object GetConfiguration()
        {
            var result = new GenerateReportFormOptionsRevenueAndExpenditaries();
            result.ShowDetails = chbShowChapterColumn.Checked;
            // The export list always holds exactly this control's single type.
            result.AttachmentToExportList = new List<AttachmentType>() { this.attachmentType};
            return result;
        }

        /// <summary>
        /// Returns the interface type, not the concrete class that GetConfiguration creates.
        /// </summary>
        public Type GetOptionsType()
        {
            return typeof(IGenerateReportFormOptionsRevenueAndExpenditaries);
        }

        /// <summary>
        /// metoda zwraca informacje czy naszą konfigurację można zaakceptować
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Always valid, because the user has no type to choose.
            return true;
        }

    }
}
