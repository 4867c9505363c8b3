/*
 * Provides income report options in a user control. One of two Setup overloads fills task kinds
 * into a checked list. GetConfiguration copies the list selection, the chapter column box, the
 * grouping radio choice and the zero-row box into the options object held by the form. IsValid
 * rejects a configuration with no task kind chosen.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.Enums;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    /// <summary>
    /// control configurujący raport przychodów
    /// </summary>
    public partial class ReportIncomeConfigControl : UserControl, IReportBudgedConfigurationControl
    {
        /// <summary>
        /// konstruktor
        /// </summary>
        public ReportIncomeConfigControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// inicjalizacja controlki w oparciu o listę pozycji budżetów
        /// </summary>
        /// <param name="positions"></param>
        public void Setup(List<BudgedPosition> positions)
        {
            // Delegates filling to the shared list helper; this overload leaves the background
            // colours as designed.
            CheckedListBoxExtension.InitializeTaskKindCheckBoxList(positions, chlistReportType);
        }

        public void Setup(IEnumerable<TaskKind> kindList,Color backgroundColor)
        {
            // Clearing first drops the designer's default items, so a null list leaves it empty
            // and IsValid false until it is refilled.
            this.chlistReportType.Items.Clear();
            if (kindList != null)
            {
                // Brak is skipped, and every other kind is added checked, stored as its
                // description text rather than as the enum value.
                foreach (var attachType in kindList.Where(t=>t!=TaskKind.Brak))
                {
                    string text = attachType.GetDescription();
                    this.chlistReportType.Items.Add(text, true);
                }
            }
            this.BackColor = backgroundColor;
            this.chlistReportType.BackColor = backgroundColor;
        }

        /// <summary>
        /// metoda zwraca uzupełniony obiekt konfigurujący generowany raport
        /// </summary>
        /// <returns></returns>
        public object GetConfiguration()
        {
            var choosenTaskKind = chlistReportType.GetSelectedBudedKind();
            // The same reportOptions instance is changed and returned on every call, so an object
            // returned earlier reflects later calls.
            reportOptions.ChoosenTaskKind = choosenTaskKind;
            reportOptions.ShowChapterColumn = chbShowChapterColumn.Checked;
            reportOptions.GroupByTaskKindAndParagraphGroupType = radioGroupByTaskKindAndParagraphGroup.Checked;
            reportOptions.NotShowChapterSummaryForValueZero = chbNotChapterSummaryWithValueZero.Checked;
            return reportOptions;
        }
        /// <summary>
        /// metoda zwraca informacje czy naszą konfigurację można zaakceptować
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            var choosenTaskKind = chlistReportType.GetSelectedBudedKind();
            if (choosenTaskKind == null || choosenTaskKind.Count == 0)
            {
                return false;
            }
            return true;
        }
    }
}
